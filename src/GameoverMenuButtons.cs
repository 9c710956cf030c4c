/*
 * Wires the game-over Main Menu and Restart DialogButtons: pressing either one plays the click
 * sound, and releasing it acts.
 */
using UnityEngine;

public class GameoverMenuButtons : MonoBehaviour {
	private AudioListenerScript mAudioScript; 
	public GameObject MainMenuButton;
	public GameObject restart;
	public GameObject PauseObj;
	public GameObject Controls;
	private GameObject btnClick;
	void  Start () {
		mAudioScript = GameObject.Find("HUDCamera").GetComponent<AudioListenerScript> ();
		// Either button may be left unassigned, and its listeners are then not attached.
		if (MainMenuButton != null) {
			MainMenuButton.GetComponent<DialogButton> ().TouchDown_Click_Event += MainMenuClickListener;
			MainMenuButton.GetComponent<DialogButton> ().TouchUp_Click_Event += MainMenuUpClickListener;

		}
		if (restart != null) {
		restart.GetComponent<DialogButton> ().TouchDown_Click_Event += restartClickListener;
		restart.GetComponent<DialogButton> ().TouchUp_Click_Event += restartUpClickListener;

		}

	}

	void MainMenuClickListener(GameObject sender)	{

		mAudioScript.playButtonClickSound ();

	}
	void MainMenuUpClickListener(GameObject sender)	{
		// Time.timeScale survives a scene load, and the failure screen leaves it at 0, so it is
		// reset before leaving.
		Time.timeScale = 1f;
		

		PlayerPrefs.SetInt ("ChartBoastPart", 1);
		Application.LoadLevel ("mainmenu");
	}
	void restartClickListener(GameObject sender)	{

		mAudioScript.playButtonClickSound ();

	}
	void restartUpClickListener(GameObject sender)	{
		Time.timeScale = 1f;
		PauseObj.SetActive(false);
		Controls.SetActive (false);

		// Reloads the current scene by index after hiding the pause panel and the controls.
		Application.LoadLevel (Application.loadedLevel);
	}
}
