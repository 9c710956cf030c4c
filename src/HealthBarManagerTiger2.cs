/*
 * Tracks the player's health on a scene slider and ends the level when it runs out. Each attacker
 * has a hit handler that works only while its gate flag is open: it subtracts damage chosen by
 * comparing the saved health_level2 with a StaticVariables threshold, closes the gate, and starts
 * a coroutine that reopens it after one attack clip, so an attacker lands at most one hit per
 * clip. A hit that leaves the slider at or below zero raises a pending flag. Update consumes that
 * flag once, hides the attacker object tied to it, turns on the front camera, plays a sound and
 * starts endtime, which hides the controls and two seconds later pauses the game and shows the
 * failure panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class HealthBarManagerTiger2 : MonoBehaviour {
	private AudioListenerScript mAudioScript;
	public Slider slider;
	public Text elephenttxt;
	public Text horsetxt;
	public Text deertxt;
	public Text lionxt;
	private float health=1;
	public GameObject ourlife, failedlevel, controls, runbutton, redsign;
	public GameObject attackbtn;
	public GameObject elephent,lion,frontcam,zebra,horse,wolf,tiger, lastimage;
	/// <summary>
	/// Separate running total lowered on most hits, not always by the same amount as the slider;
	/// the defeat checks read only slider.value.
	/// </summary>
	public float lifeRange = 1;
	/// <summary>
	/// Per-attacker gates: true means that attacker's next hit is applied; each handler closes its
	/// gate and a Normalizing coroutine reopens it.
	/// </summary>
	public bool elep=true,zeb=true,hor=true,wol=true,tig=true,lin=true ;
	/// <summary>
	/// Pending-defeat flags set by the hit handlers and cleared by Update once it has run the
	/// defeat sequence.
	/// </summary>
	private bool forelep,forzeb,forhor,forwol,fortig,forlin;

	// Use this for initialization
	void Start () {
		// The slider assigned in the inspector must be present, because it is used here before the
		// name lookup below replaces the reference.
		slider.interactable = false;
		lastimage.SetActive (false);
		redsign.SetActive (false);
		mAudioScript = GameObject.Find ("HUDCamera2").GetComponent<AudioListenerScript> ();
		// From here on every read and write of health goes to the scene object named Slider.
		slider = GameObject.Find ("Slider").GetComponent<Slider> ();
		frontcam.SetActive (false);
	
	}

	// Update is called once per frame
	void Update () {

		// Each block fires once per flag because it clears its flag first; if several flags are
		// set in one frame, every matching block runs and starts its own endtime.
		if (slider.value <= 0 && forelep) {
			forelep=false;
			frontcam.SetActive (true);
			elephent.SetActive (false);
			slider.value =0;
			mAudioScript.playMusic (111);
			StartCoroutine(endtime ());
		}
		if (slider.value <= 0 && forlin) {
			forlin=false;
			frontcam.SetActive (true);
			lion.SetActive (false);
			slider.value =0;
			mAudioScript.playMusic (111);
			StartCoroutine(endtime ());
		}
		if (slider.value <= 0 && fortig) {
			fortig=false;
			frontcam.SetActive (true);
			tiger.SetActive (false);
			slider.value =0;
			mAudioScript.playMusic (111);
			lion.GetComponent<Animation>().Play ("Lion_Idle");
			StartCoroutine(endtime ());
		}
		if (slider.value <= 0 && forhor) {
			forhor=false;
			frontcam.SetActive (true);
			horse.SetActive (false);
			slider.value =0;
			lion.GetComponent<Animation>().Play ("Lion_Idle");
			mAudioScript.playMusic (111);
			StartCoroutine(endtime ());
		}
		if (slider.value <= 0 && forzeb) {
			forzeb=false;
			frontcam.SetActive (true);
			zebra.SetActive (false);
			slider.value =0;
			lion.GetComponent<Animation>().Play ("Lion_Idle");
			mAudioScript.playMusic (111);
			StartCoroutine(endtime ());
		}
		if (slider.value <= 0 && forwol) {
			forwol=false;
			frontcam.SetActive (true);
			wolf.SetActive (false);
			slider.value =0;
			lion.GetComponent<Animation>().Play ("Lion_Idle");
			mAudioScript.playMusic (111);
			StartCoroutine(endtime ());
		}
	
	}
	void attackAgainElephent(){

	}
	
	void HealthManagerZebra(){
		// PlayerPrefs.GetInt gives 0 for a key never saved. Zebra hits cost 0.05 only above the
		// deer threshold; at or below it nothing is subtracted, though the defeat check still
		// runs.
		int level = PlayerPrefs.GetInt ("health_level2");
		if (level > StaticVariables.health_level_deer && zeb) {
			zeb = false;
			
			slider.value = slider.value - 0.05f;
			StartCoroutine(NormalizingDear());
		}
	
		if (slider.value <= 0) {
			forzeb=true;
		}
	}
	void HealthManagerHorse(){
		int level = PlayerPrefs.GetInt ("health_level2");
		// Same rule as the zebra, with 0.02 per hit also taken off lifeRange.
		if (level > StaticVariables.health_level_deer && hor) {
			hor = false;
			
			slider.value = slider.value - 0.02f;
			lifeRange =lifeRange - 0.02f;
			StartCoroutine(NormalizingHorse());
		}
		
		if (slider.value <= 0) {
			forhor=true;
		}
	}
	
	void HealthManagerTiger(){
		
		int level = PlayerPrefs.GetInt ("health_level2");
		// Damage falls as the saved level rises: below the tiger threshold a hit costs 0.3, at it
		// 0.2, above it 0.09. From a full slider of 1, four low-level hits leave 0.7, 0.4, 0.1 and
		// then -0.2, which sets fortig.
		if (level < StaticVariables.health_level_tiger && tig) {
			tig = false;
			
			slider.value = slider.value - 0.3f;
			lifeRange =lifeRange - 0.3f;
			StartCoroutine(NormalizingTiger());
		} else if (level == StaticVariables.health_level_tiger && tig) {
			
			tig = false;
			slider.value = slider.value - 0.2f;
			lifeRange =lifeRange - 0.2f;
			StartCoroutine (NormalizingTiger ());
		} else if (level > StaticVariables.health_level_tiger && tig) {
			
			tig = false;
			slider.value = slider.value - 0.09f;
			lifeRange =lifeRange - 0.09f;
			StartCoroutine(NormalizingTiger());
		}
		
		
		if (slider.value <= 0) {
			fortig=true;
		}
		
	}
	void HealthManagerWolf(){
		
		int level = PlayerPrefs.GetInt ("health_level2");
		// Wolf hits take 0.2, 0.1 or 0.09 off the slider for a level below, at or above
		// health_level_wolf.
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
			forwol=true;
		}
	}
	void HealthManagerLion(){
		
		int level = PlayerPrefs.GetInt ("health_level2");
		// Uses the tiger threshold and amounts, and a defeat here raises fortig, so Update runs
		// the tiger block and hides the tiger object.
		if (level < StaticVariables.health_level_tiger && lin) {
			
			lin = false;
			
			slider.value = slider.value - 0.3f;
			lifeRange =lifeRange - 0.3f;
			StartCoroutine(NormalizingLion());
		} else if (level == StaticVariables.health_level_tiger && lin) {
			
			lin = false;
			slider.value = slider.value - 0.2f;
			lifeRange =lifeRange - 0.2f;
			StartCoroutine (NormalizingLion ());
		} else if (level > StaticVariables.health_level_tiger && lin) {
			
			lin = false;
			slider.value = slider.value - 0.09f;
			lifeRange =lifeRange- 0.09f;
			StartCoroutine(NormalizingLion());
		}
		
		
		if (slider.value <= 0) {
			fortig=true;
		}
		
	}
	void HealthManager(){
		
		int level = PlayerPrefs.GetInt ("health_level2");
		// Elephant hits take 0.3, 0.1 or 0.09 off the slider for a level below, at or above
		// health_level_elephent.
		if (level < StaticVariables.health_level_elephent && elep) {
		
			elep = false;
			lifeRange =lifeRange - 0.2f;
			slider.value = slider.value - 0.3f;
			
			StartCoroutine(Normalizing());
		} else if (level == StaticVariables.health_level_elephent && elep) {
			elep = false;
			slider.value = slider.value - 0.1f;
			lifeRange =lifeRange - 0.2f;
			StartCoroutine(Normalizing());
		} else if (level > StaticVariables.health_level_elephent && elep) {
			elep = false;
			slider.value = slider.value - 0.09f;
			lifeRange =lifeRange - 0.09f;
			StartCoroutine(Normalizing());
		}
		

		if (slider.value <= 0) {
			forelep=true;
		}
	}
	
	IEnumerator NormalizingTiger(){
		
		// The gate reopens after the Lion_Attack_Start clip length on the tiger's Animation; if
		// that clip is absent the coroutine stops and the gate stays closed.
		yield return new WaitForSeconds (tiger.GetComponent<Animation>()["Lion_Attack_Start"].length);
		
		tig = true;
	}
	IEnumerator NormalizingLion(){
		
		// The lion gate is timed by the Take 001 clip on the tiger object.
		yield return new WaitForSeconds (tiger.GetComponent<Animation>()["Take 001"].length);
		
		lin = true;
	}
	IEnumerator NormalizingWolf(){
		
		yield return new WaitForSeconds (wolf.GetComponent<Animation>()["Attack"].length);
		
		wol = true;
	}
	IEnumerator NormalizingDear(){
		
		yield return new WaitForSeconds (zebra.GetComponent<Animation>()["getHit"].length);
		
		zeb = true;
	}
	IEnumerator NormalizingHorse(){
		
		yield return new WaitForSeconds (horse.GetComponent<Animation>()["horse_kick"].length);
		
		hor = true;
	}
	IEnumerator Normalizing(){
		
		yield return new WaitForSeconds (elephent.GetComponent<Animation>()["attack"].length);
		
		elep = true;
	}
	/// <summary>
	/// Controls are hidden at once, and the pause comes after the wait, because WaitForSeconds runs
	/// on scaled time and would never finish once Time.timeScale is 0.
	/// </summary>
	IEnumerator endtime(){
		attackbtn.SetActive (false);
		lastimage.SetActive (false);
		controls.SetActive (false);
		runbutton.SetActive(false);
		redsign.SetActive (true);
		yield return new WaitForSeconds (2);
		
		Time.timeScale = 0;
		failedlevel.SetActive (true);
	}
}
