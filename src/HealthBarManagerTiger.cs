/*
 * Runs the player's health slider and the level-failed sequence. Each HealthManager method applies
 * one attacker's hit. It reads the saved "health_level1", compares it with a StaticVariables
 * threshold, and lowers the slider and lifeRange by a step chosen from the comparison. It then
 * blocks further hits from that attacker until a coroutine has waited one of its animation
 * lengths. A hit that leaves the slider at zero or below raises a for-flag. Update handles that
 * flag once: it hides the attacker, shows the front camera, plays music and starts endtime.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HealthBarManagerTiger : MonoBehaviour {
	
	private AudioListenerScript mAudioScript; 
	public Slider slider;
	private float health = 1f;
	public float lifeRange=1f;
	public Text elephenttxt;
	public Text horsetxt;
	public Text deertxt;
	public Text lionxt;
	public bool elep=true;
	public bool zeb=true;
	public bool hor=true;
	public bool wol=true;
	public bool tig=true;
	public bool lin=true;
	public GameObject ourlife;
	public GameObject failedlevel;
	public GameObject controls;
	public GameObject runbutton;
	public GameObject redsign;
	public GameObject attackbtn;
	public GameObject elephent;
	public GameObject lion;
	public GameObject frontcam;
	public GameObject zebra;
	public GameObject horse;
	public GameObject wolf;
	public GameObject tiger;
	public GameObject lastimage;

    /// <summary>
    /// Each for-flag means that attacker's hit left the slider empty. Update clears the flag on its
    /// first pass, so the failure sequence starts once per flag.
    /// </summary>
    private bool forelep;
    private bool forzeb;
    private bool forhor;
    private bool forwol;
    private bool fortig;
    private bool forlin;
	// Use this for initialization
	void Start () {
		// This applies to the inspector-assigned slider; the field is then replaced by the object
		// named "Slider".
		slider.interactable=false;
		lastimage.SetActive (false);
		redsign.SetActive (false);
		mAudioScript = GameObject.Find ("HUDCamera").GetComponent<AudioListenerScript> ();
		slider = GameObject.Find ("Slider").GetComponent<Slider> ();
          
		frontcam.SetActive (false);

	}
	
	// Update is called once per frame
	void Update () {
		// Each block clears its flag before acting, so its music and endtime start only once.
		if (slider.value <= 0 && forelep) {
			forelep = false;
			frontcam.SetActive (true);
			elephent.SetActive (false);
			slider.value = 0;
			mAudioScript.playMusic(111);
			StartCoroutine (endtime ());
		}
		if (slider.value <= 0 && forlin) {
			forlin = false;
			frontcam.SetActive (true);
			lion.SetActive (false);
			slider.value = 0;
			mAudioScript.playMusic(111);
			StartCoroutine (endtime ());
		}
		if(slider.value<=0 && fortig){
            fortig=false;
			frontcam.SetActive (true);
			tiger.SetActive (false);
			slider.value = 0;
			mAudioScript.playMusic(111);
			lion.GetComponent<Animation> ().Play ("idle");
			StartCoroutine (endtime ());
		}
		if (slider.value <= 0 && forhor) {
            forhor = false;
			frontcam.SetActive (true);
			horse.SetActive (false);
			slider.value = 0;
			lion.GetComponent<Animation> ().Play ("idle");
			mAudioScript.playMusic(111);
			StartCoroutine (endtime ());
		}
		if (slider.value <= 0 && forzeb) {
            forzeb = false;
			frontcam.SetActive (true);
			zebra.SetActive (false);
			slider.value = 0;
			lion.GetComponent<Animation> ().Play ("idle");
			mAudioScript.playMusic(111);
			StartCoroutine (endtime ());
		}
		if (slider.value <= 0 && forwol) {
            forwol = false;
			frontcam.SetActive (true);
			wolf.SetActive (false);
			slider.value = 0;
			lion.GetComponent<Animation> ().Play ("idle");
			mAudioScript.playMusic(111);
			StartCoroutine (endtime ());
		}

	}
	void attackAgainElephent(){
		
	}
	//zebra	
	void HealthManagerZebra(){	
		// Zebra and horse share the deer threshold and do damage only when the level is above it.
		int level = PlayerPrefs.GetInt ("health_level1");
		if (level > StaticVariables.health_level_deer && zeb) {
			zeb = false;
			slider.value = slider.value - 0.05f;
			StartCoroutine(NormalizingDear());
		}
		// This is checked even when this call did no damage, so a slider that is already empty
		// still raises the flag.
		if (slider.value <= 0) {
            forzeb = true;
		}
	}

	void HealthManagerHorse(){
		int level = PlayerPrefs.GetInt ("health_level1");
		if (level > StaticVariables.health_level_deer && hor) {
			hor = false;
			slider.value = slider.value - 0.02f;
			lifeRange = lifeRange - 0.02f;
			StartCoroutine(NormalizingHorse());
		}
		if (slider.value <= 0) {
            forhor = true;
		}
	}

	void HealthManagerTiger(){
		int level = PlayerPrefs.GetInt ("health_level1");
		// Tiger steps are 0.3 below the threshold, 0.2 at it and 0.09 above it. With a full slider
		// of 1 and a low level, the hits leave 0.7, 0.4 and 0.1, and the fourth empties it.
		if (level < StaticVariables.health_level_tiger && tig) {
			tig = false;
			slider.value = slider.value - 0.3f;
			lifeRange = lifeRange - 0.3f;
			StartCoroutine(NormalizingTiger());
		} else if (level == StaticVariables.health_level_tiger && tig) {
			tig = false;
			slider.value = slider.value - 0.2f;
			lifeRange = lifeRange - 0.2f;
			StartCoroutine(NormalizingTiger());
		} else if (level > StaticVariables.health_level_tiger && tig) {
			tig = false;
			slider.value = slider.value - 0.09f;
			lifeRange = lifeRange - 0.09f;
			StartCoroutine(NormalizingTiger());
		}
		if (slider.value <= 0) {
            fortig = true;
		}
	}

	void HealthManagerWolf(){
		int level = PlayerPrefs.GetInt ("health_level1");
		// Wolf slider steps are 0.2, 0.1 and 0.09 for below, at and above its threshold, with
		// larger lifeRange steps in the first two cases.
		if (level < StaticVariables.health_level_wolf && wol) {
			
			wol = false;
			slider.value = slider.value - 0.2f;
			lifeRange =lifeRange - 0.3f;
			StartCoroutine(NormalizingWolf());
		} else if (level == StaticVariables.health_level_wolf && wol) {
			
			wol = false;
			slider.value = slider.value - 0.1f;
			lifeRange =lifeRange - 0.2f;
			StartCoroutine(NormalizingWolf());
		} else if (level > StaticVariables.health_level_wolf && wol) {
			
			wol = false;
			slider.value = slider.value - 0.09f;
			lifeRange =lifeRange - 0.09f;
			StartCoroutine(NormalizingWolf());
		}
		if (slider.value <= 0) {
            forwol = true;
		}
	}

	void HealthManagerLion(){
		// Lion hits compare against the tiger threshold and use the tiger's damage steps.
		int level = PlayerPrefs.GetInt ("health_level1");
		if (level < StaticVariables.health_level_tiger && lin) {
			
			lin = false;
			slider.value = slider.value - 0.3f;
			lifeRange =lifeRange - 0.3f;
			StartCoroutine(NormalizingLion());
		} else if (level == StaticVariables.health_level_tiger && lin) {
			
			lin = false;
			slider.value = slider.value - 0.2f;
			lifeRange =lifeRange - 0.2f;
			StartCoroutine(NormalizingLion());
		} else if (level > StaticVariables.health_level_tiger && lin) {
			
			lin = false;
			slider.value = slider.value - 0.09f;
			lifeRange =lifeRange - 0.09f;
			StartCoroutine(NormalizingLion());
		}
		if (slider.value <= 0) {
			fortig=true;
		}
	}

	//for elephent
	void HealthManager(){
		int level=PlayerPrefs.GetInt ("health_level1");
		// Elephant steps are 0.3 below the threshold, 0.1 at it and 0.09 above it, so two hits at
		// a level above the threshold take 0.18 off.
		if (level <StaticVariables.health_level_elephent && elep) {
			elep = false;
			lifeRange = lifeRange - 0.2f;
			slider.value = slider.value - 0.3f;
			StartCoroutine(Normalizing());
		}
		else if (level ==StaticVariables.health_level_elephent && elep) {
			elep = false;

			slider.value = slider.value - 0.1f;
			lifeRange = lifeRange - 0.2f;
			StartCoroutine(Normalizing());
		}
		else if (level > StaticVariables.health_level_elephent && elep) {

			elep = false;

			slider.value = slider.value - 0.09f;
			lifeRange = lifeRange - 0.09f;
			StartCoroutine(Normalizing());
		}


		if (slider.value<=0) {
            forelep = true;
		}
	}
	
	
	/// <summary>
	/// Each of these coroutines waits one named clip length in scaled time, then re-arms its
	/// attacker flag. A clip name missing from the Animation makes the indexer return null, and
	/// reading length then throws.
	/// </summary>
	IEnumerator NormalizingTiger(){

		yield return new WaitForSeconds (tiger.GetComponent<Animation> () ["Take 001"].length);
		tig = true;
	}
	IEnumerator NormalizingLion(){

		yield return new WaitForSeconds (tiger.GetComponent<Animation> () ["Lion_Attack_Start"].length);
		lin = true;
	}
	IEnumerator NormalizingWolf(){
		yield return new WaitForSeconds (wolf.GetComponent<Animation> () ["Attack"].length);
		wol = true;
	}
	IEnumerator NormalizingDear(){
		yield return new WaitForSeconds (zebra.GetComponent<Animation> () ["getHit"].length);
		zeb = true;
	}
	IEnumerator NormalizingHorse(){

		yield return new WaitForSeconds (horse.GetComponent<Animation> () ["horse_kick"].length);
		hor = true;
	}
	
	IEnumerator Normalizing(){
		yield return new WaitForSeconds (elephent.GetComponent<Animation> () ["attack"].length);
		elep = true;
	}
	
	/// <summary>
	/// Hides the controls and shows the red sign, then after 2 seconds of scaled time freezes the
	/// game with timeScale 0 and shows the failure panel. The game-over buttons set timeScale back
	/// to 1.
	/// </summary>
	IEnumerator endtime(){
		attackbtn.SetActive (false);
		lastimage.SetActive (false);
		controls.SetActive (false);
		runbutton.SetActive (false);
		redsign.SetActive (true);
		yield return new WaitForSeconds (2f);
		Time.timeScale = 0f;
		failedlevel.SetActive (true);
		
	}
}
