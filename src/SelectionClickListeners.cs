/*
 * Runs the animal selection screen. Start caches a Chartboost interstitial, sets TigerID to 1, and
 * wires each button's touch-down to the click sound and its touch-up to its action. The arrow
 * buttons flip StaticVariables.TigerID between 1 and 2. Update shows the lion for 1 or the tiger
 * for 2, sliding the shown animal toward pos while parking the hidden one at the tiger's start
 * position. Select shows the cached ad if one is ready and swaps the buttons for the help panel;
 * showhelpbtn then loads the scene for whichever animal is active and records it in lvl_check.
 */
using UnityEngine;
using ChartboostSDK;

public class SelectionClickListeners : MonoBehaviour 
{
public GameObject loadingpane;
public GameObject MainMenu;
public GameObject Select;
public GameObject ArrowForward;
public GameObject ArrowBackward;
private AudioListenerScript mAudioScript;
public bool isNextbuttonPressed;
public bool isBackbuttonPressed;
public static string lvl_check;
	public int chose;
public GameObject help;
public GameObject tiger,lion;
public Transform pos;
Vector3 startpos;
	// Use this for initialization
	void Start ()
	{
		Chartboost.cacheInterstitial (CBLocation.Default);

				   loadingpane.SetActive(false);
				   // Captured before Update moves anything; whichever animal is hidden is reset to
				   // this same point.
				   startpos = tiger.transform.position;
		help.SetActive(false);
		tiger.GetComponent<Animation>()["run"].speed=0.6f;
		StaticVariables.TigerID = 1;
		mAudioScript=GameObject.Find("HUDCamera").GetComponent<AudioListenerScript>();
		MainMenu.GetComponent<DialogButton>().TouchDown_Click_Event+=MainMenuClickListener;
		MainMenu.GetComponent<DialogButton>().TouchUp_Click_Event+=MainMenuUpClickListener;
		Select.GetComponent<DialogButton>().TouchDown_Click_Event+=SelectClickListener;
		Select.GetComponent<DialogButton>().TouchUp_Click_Event+=SelectUpClickListener;
		ArrowForward.GetComponent<DialogButton>().TouchDown_Click_Event+=ArrowForwardClickListener;
		ArrowForward.GetComponent<DialogButton>().TouchUp_Click_Event+=ArrowForwardUpClickListener;
		ArrowBackward.GetComponent<DialogButton>().TouchDown_Click_Event+=ArrowBackwardClickListener;
		ArrowBackward.GetComponent<DialogButton>().TouchUp_Click_Event+=ArrowBackwardUpClickListener;
	mAudioScript.playMusic(-1);
	}
	
	void MainMenuClickListener(GameObject sender)
	{
		mAudioScript.playButtonClickSound();					
	}
	void MainMenuUpClickListener(GameObject sender)
	{
		PlayerPrefs.SetInt("ChartBoastPart",1);
		Application.LoadLevel("mainmenu");				
	}
	
	void SelectClickListener(GameObject sender)
	{
		mAudioScript.playButtonClickSound();					
	}
	void SelectUpClickListener(GameObject sender)
	{
	 		if(Chartboost.hasInterstitial(CBLocation.Default))
	{
		// show the cached Interstitial
		Chartboost.showInterstitial (CBLocation.Default);
	}
	help.SetActive(true);
		MainMenu.SetActive(false);
		Select.SetActive(false);
		ArrowForward.SetActive(false);
		ArrowBackward.SetActive(false);
	}
public void showhelpbtn()
{
	 loadingpane.SetActive(true);
        GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().Starrt();

	   if(tiger.activeSelf)
	   {
		// LoadLevel returns and the next line still runs, so lvl_check is set in this call. If
		// both animals were active, the lion's load and value come last.
		Application.LoadLevel("scene");
		lvl_check = "tiger";
	   }
	   if(lion.activeSelf)
	   {
		Application.LoadLevel("Lion_Scene");
		lvl_check = "lion";
	   }
}
	void ArrowForwardClickListener(GameObject sender)
	{
		mAudioScript.playButtonClickSound();					
	}
	void ArrowForwardUpClickListener(GameObject sender)
	{
		chose = 1;
		// With only two ids, forward and backward both toggle: 1 goes to 2, and 2 wraps to 1.
		StaticVariables.TigerID++;
		if(StaticVariables.TigerID > 2)
		{
		StaticVariables.TigerID = 1;		
		}
		
	}
	
	void ArrowBackwardClickListener(GameObject sender)
	{
		mAudioScript.playButtonClickSound();					
	}
void ArrowBackwardUpClickListener(GameObject sender)
	{
		chose = 0;
		StaticVariables.TigerID--;
		if(StaticVariables.TigerID < 1)
		{
		StaticVariables.TigerID = 2;		
		}
	}
	// Update is called once per frame
	void Update () 
	{
		if(StaticVariables.TigerID == 1)
		{
		tiger.SetActive(false);
			 lion.SetActive(true);
			// MoveTowards advances at most 5 units per second and stops exactly on pos without
			// overshooting.
			lion.transform.position = Vector3.MoveTowards(lion.transform.position,pos.transform.position,5*Time.deltaTime);
			tiger.transform.position = startpos;
		}
		else if(StaticVariables.TigerID == 2)
		{
		lion.SetActive(false);
			tiger.SetActive(true);
			tiger.transform.position = Vector3.MoveTowards(tiger.transform.position,pos.transform.position,5*Time.deltaTime);	
			lion.transform.position = startpos;		
		}
	}
	
}
