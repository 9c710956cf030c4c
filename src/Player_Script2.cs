using UnityEngine;
using UnityEngine.UI;

public class player_script2 : MonoBehaviour
{
    private int temp;
	public Text level;
	public Slider slider_run2;
	// Use this for initialization
	void Start () {

		slider_run2.interactable = false;
		temp=PlayerPrefs.GetInt("health_level2");
		// The stored level starts at 1000 at minimum; any higher saved value is kept.
		if (temp <= 1000) {
			PlayerPrefs.SetInt ("health_level2", 1000);
		} else {
			PlayerPrefs.SetInt ("health_level2", temp);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		temp=PlayerPrefs.GetInt("health_level2");
		// Writing back the same value leaves it unchanged; the label shows the current stored
		// level.
		PlayerPrefs.SetInt ("health_level2", temp);
		level.text = temp+ "";
}
}
