/*
 * Raises the stored health_level1 to 1000 when it is at or below that value and makes the run
 * slider display-only; Update writes back the value it reads each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class player_script1 : MonoBehaviour {

	// Use this for initialization
	int storedLevel;
	public Text level;
	int a;
	public Slider slider_run;
	void Start () {
		slider_run.interactable = false;
		storedLevel = PlayerPrefs.GetInt ("health_level1");
		// A stored value of 1000 or below, including the default 0 for a missing key, becomes
		// 1000.
		if (storedLevel <= 1000) {
			PlayerPrefs.SetInt ("health_level1", 1000);
		} 
		else {
			PlayerPrefs.SetInt("health_level1",storedLevel);
		}
	}
	
	// Update is called once per frame
	void Update () {
		storedLevel= PlayerPrefs.GetInt("health_level1");
		PlayerPrefs.SetInt("health_level1",storedLevel);
	}
}
