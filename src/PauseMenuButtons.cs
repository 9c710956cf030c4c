/*
 * Wires the pause dialog's buttons. On touch-down, each button plays the click sound through the
 * AudioListenerScript found on the HUDCamera object. On touch-up, each button acts: it goes to the
 * main menu, reloads the current level, or resumes play. Before leaving or resuming, the score and
 * the shared pause flag are cleared so that the next scene starts unpaused.
 */
using UnityEngine;

public class PauseMenuButtons : MonoBehaviour
{
public GameObject MainMenuButton;
public GameObject restart;
public GameObject PauseObj;
public GameObject Controls;
public GameObject resume;
private	AudioListenerScript mAudioScript;
private GameObject btnClick;

	// Use this for initialization
	void Start ()
	{
	mAudioScript=GameObject.Find("HUDCamera").GetComponent<AudioListenerScript>();
		// Each button is optional; a null reference leaves that button unwired.
		if(MainMenuButton != null)
		{
			MainMenuButton.GetComponent<DialogButton>().TouchDown_Click_Event+=MainMenuClickListener;
			MainMenuButton.GetComponent<DialogButton>().TouchUp_Click_Event+=MainMenuUpClickListener;
		}
		if(restart != null)
		{
		restart.GetComponent<DialogButton>().TouchDown_Click_Event+=restartClickListener;
		restart.GetComponent<DialogButton>().TouchUp_Click_Event+=restartUpClickListener;
		}
		if(resume != null)
		{
		resume.GetComponent<DialogButton>().TouchDown_Click_Event+=resumeClickListener;
		resume.GetComponent<DialogButton>().TouchUp_Click_Event+=resumeUpClickListener;
		}
		
	}
	
	void MainMenuClickListener(GameObject sender)
	{
		mAudioScript.playButtonClickSound();					
	}
void MainMenuUpClickListener(GameObject sender)
	{
	StaticVariables.score = 0;
	
	StaticVariables.game_Pause = false;
		PlayerPrefs.SetInt("ChartBoastPart",1);
		Application.LoadLevel("mainmenu");				
	}
	void restartClickListener(GameObject sender)
	{
		mAudioScript.playButtonClickSound();					
	}	
void restartUpClickListener(GameObject sender)
	{
		StaticVariables.score = 0;
		StaticVariables.game_Pause = false;
		// The pause panel is hidden and the controls are shown before the current level is
		// reloaded by its index.
		PauseObj.SetActive(false);
		Controls.SetActive(true);
		Application.LoadLevel(Application.loadedLevel);				
	}
	
void resumeClickListener(GameObject sender)
	{
		mAudioScript.playButtonClickSound();					
	}
	
	
void resumeUpClickListener(GameObject sender)
	{
		// Only resume sets timeScale back to 1; leaving for the menu or restarting loads a scene
		// without changing it.
		Time.timeScale=1;
		StaticVariables.game_Pause = false;
		PauseObj.SetActive(false);
		Controls.SetActive(true);			
	}	
}
