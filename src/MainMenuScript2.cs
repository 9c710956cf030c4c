/*
 * Drives the main menu. Start hides the instructions panel and its close button and starts music
 * through the audio script found on HUDCamera2. The public methods are UI handlers that play the
 * click sound, load the animal selection scene, toggle the instructions panel, or open an external
 * store page in the browser.
 */
using UnityEngine;

public class MainMenuScript2 : MonoBehaviour {


	public static string moreApps;
	public GameObject playButtonSound;
	public GameObject rateUsButtonSound;
	public GameObject moreAppsButtonSound;
	private AudioListenerScript mAudioScript;
	public GameObject ins;
	public GameObject cross;

	// Use this for initialization
	void Start () {

		ins.SetActive (false);
		cross.SetActive (false);
		mAudioScript = GameObject.Find ("HUDCamera2").GetComponent<AudioListenerScript>();		
		mAudioScript.playMusic (-1);

	}
	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)) {

		}
	}
	public void playButton()
	{
		Application.LoadLevel ("animalselection");


	}
	public void afterPlay()
	{
	}
	/// <summary>
	/// Showing the instructions hides the play, rate and more-apps objects; crossButtonup reverses
	/// all five of these changes.
	/// </summary>
	public void InsButton()
	{
		ins.SetActive (true);
		cross.SetActive (true);
		playButtonSound.SetActive (false);
		rateUsButtonSound.SetActive (false);
		moreAppsButtonSound.SetActive (false);
	}
	public void InsButtonup()
	{
		mAudioScript.playButtonClickSound ();
	}
	public void crossButtonup()
	{
		ins.SetActive (false);
		cross.SetActive (false);
		playButtonSound.SetActive (true);
		rateUsButtonSound.SetActive (true);
		moreAppsButtonSound.SetActive (true);
	}
	public void playCLickEvent()
	{
		mAudioScript.playButtonClickSound ();
	}
	public void moreappsCLickEvent()
	{
		mAudioScript.playButtonClickSound ();
	}
	public void moreAppsButton(){
		Debug.Log ("more apps entered");
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
	}
	public void rateusCLickEvent()
	{
		mAudioScript.playButtonClickSound ();
	}
	
	public void rateButton(){
				
	}

}
