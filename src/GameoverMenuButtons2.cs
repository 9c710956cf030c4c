/*
 * Hooks the game-over screen's main-menu and restart buttons to their DialogButton components. A
 * press on either plays the click sound, and the release leaves the scene, either for the main
 * menu or by reloading the current level.
 */
using UnityEngine;

public class GameoverMenuButtons2 : MonoBehaviour {


	public GameObject MainMenuButton;
	public GameObject restart;
	public GameObject PauseObj, Controls;
	private AudioListenerScript mAudioScript;
	GameObject btnClick;
	// Use this for initialization
	void Start () {
		mAudioScript = GameObject.Find ("HUDCamera2").GetComponent<AudioListenerScript> ();
		if (MainMenuButton != null) {
			MainMenuButton.GetComponent<DialogButton>().TouchDown_Click_Event += MainMenuClickListener;
			MainMenuButton.GetComponent<DialogButton>().TouchUp_Click_Event+=MainMenuUpClickListener;
		}		
		if (restart != null) {
			restart.GetComponent<DialogButton>().TouchDown_Click_Event += restartClickListener;
			restart.GetComponent<DialogButton>().TouchUp_Click_Event+=restartUpClickListener;
		}
	}
	
	private void MainMenuClickListener(GameObject sender)
	{		
		mAudioScript.playButtonClickSound ();	
	}
	private void MainMenuUpClickListener(GameObject sender)
	{
		// Time.timeScale carries over into the loaded scene, so the pause left by game over is
		// lifted first.
		Time.timeScale = 1;
		PlayerPrefs.SetInt ("ChartBoastPart", 1);
		Application.LoadLevel ("mainmenu");
	}

	private void restartClickListener(GameObject sender)
	{		
		mAudioScript.playButtonClickSound ();	
	}
	private void restartUpClickListener(GameObject sender)
	{
		Time.timeScale = 1;
		// Hides the pause and control objects before the current level is reloaded.
		PauseObj.SetActive (false);
		Controls.SetActive (false);
		Application.LoadLevel (Application.loadedLevel);
	}
}
