/*
 * Keeps the saved "health_level2" value at 1000 or more on start, then shows it in the level text
 * every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class player_script2 : MonoBehaviour
{
    private int storedLevel;
	public Text level;
	public Slider slider_run2;
	// Use this for initialization
	void Start () {

		slider_run2.interactable = false;
		storedLevel=PlayerPrefs.GetInt("health_level2");
		// A missing key reads as 0, so a new save starts at 1000.
		if (storedLevel <= 1000) {
			PlayerPrefs.SetInt ("health_level2", 1000);
		} else {
			PlayerPrefs.SetInt ("health_level2", storedLevel);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		storedLevel=PlayerPrefs.GetInt("health_level2");
		PlayerPrefs.SetInt ("health_level2", storedLevel);
		level.text = storedLevel+ "";
}
}
