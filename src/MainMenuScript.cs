/*
 * Runs the main menu. The play button shows a loading panel and loads "Lion_Scene" after three
 * seconds. The other buttons play click sounds, toggle an instructions panel or open store pages.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {
   
    
    public static string moreApps;

    public GameObject Loadingpanel;
    public GameObject BG;
    private bool isLoading;
    private float timer;
    public GameObject playButtonSound;

    public GameObject rateUsButtonSound;

    public GameObject moreAppsButtonSound;

    private AudioListenerScript mAudioScript; 

    public GameObject ins;
    public GameObject cross;
    // Use this for initialization
    void Start () {
        BG.SetActive(true);
        Loadingpanel.SetActive(false);
		// Asks the ad SDK to cache an interstitial for the default location, so one is ready to
		// show later.
		ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Default);
        ins.SetActive(false);
         cross.SetActive(false);
        mAudioScript = GameObject.Find("HUDCamera").GetComponent<AudioListenerScript>();
        mAudioScript.playMusic (-1);
    }

    // Update is called once per frame
    void Update () {
        if (isLoading)
        {
            timer += Time.deltaTime;
            // The timer adds scaled deltaTime, so it only advances while timeScale is above 0. It
            // is reset together with the flag, so the load is requested once.
            if (timer >3)
            {
				Application.LoadLevel ("Lion_Scene");
				timer = 0;
				isLoading = false;
			}
		}
	}

    public void playButton()
    {
        GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().Starrt();
        BG.SetActive(false);
        Loadingpanel.SetActive(true);
        isLoading = true;
    }
   public void afterPlay() {
   
   }

    public void InsButton()
    {
        // The instructions panel and its close button replace the play, rate and more-apps buttons
        // until crossButtonup swaps them back.
        ins.SetActive(true);
        cross.SetActive(true);
        playButtonSound.SetActive(false);
        rateUsButtonSound.SetActive(false);
        moreAppsButtonSound.SetActive(false);
    }
public void InsButtonup(){
 	mAudioScript.playButtonClickSound ();

 

}
    public void crossButtonup()
   {
        ins.SetActive(false);
        cross.SetActive(false);
        playButtonSound.SetActive(true);
        rateUsButtonSound.SetActive(true);
        moreAppsButtonSound.SetActive(true);
    }
    public void playCLickEvent()
	{
		mAudioScript.playButtonClickSound ();
		
	}
	public void moreappsCLickEvent()
	{
		mAudioScript.playButtonClickSound ();
		
	}
    public void moreAppsButton()
    {
   
        // Opens the store page outside the app.
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Games%20Studio&hl=en");
    }
	public void rateusCLickEvent()
	{
		mAudioScript.playButtonClickSound ();
		
	}
    public void rateButton()
    {
     
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.angrylion.junglesurvival3d");
    }
}
