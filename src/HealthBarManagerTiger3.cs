/*
 * Keeps player health on a scene slider and runs the defeat sequence when it hits zero. Every
 * attacker's hit handler reads the saved health_level1, picks a damage amount by comparing it with
 * a StaticVariables threshold, and applies it only while that attacker's gate is open. It then
 * closes the gate until a coroutine has waited one animation clip. A hit that takes the slider to
 * zero or below sets a pending flag, which Update handles once by hiding the linked attacker,
 * showing the front camera, playing a sound and starting endtime. endtime pauses the game and
 * opens the failure panel two seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class HealthBarManagerTiger3 : MonoBehaviour {
	private AudioListenerScript mAudioScript;
	public Slider slider;
	public Text elephenttxt;
	public Text horsetxt;
	public Text deertxt;
	public Text lionxt;
	private float health=1;
	public GameObject ourlife, failedlevel, controls,runbutton, redsign;
	public GameObject attackbtn;
	public GameObject elephent,lion,frontcam,zebra,horse,wolf,tiger,lastimage;
	/// <summary>
	/// Running total lowered alongside most hits, sometimes by a different amount than the slider;
	/// nothing here reads it for the defeat check.
	/// </summary>
	public float lifeRange = 1;
	/// <summary>
	/// Gate per attacker: a hit counts only while its flag is true, and the matching Normalizing
	/// coroutine sets it back after the clip wait.
	/// </summary>
	public bool elep=true,zeb=true,hor=true,wol=true,tig=true,lin=true ;
	/// <summary>
	/// Raised by a hit handler when health is gone; Update clears each one as it runs that
	/// attacker's defeat block.
	/// </summary>
	private bool forelep,forzeb,forhor,forwol,fortig,forlin;

	// Use this for initialization
	void Start () {
		// Needs the inspector slider assigned, since it is touched before the lookup below swaps
		// in the scene object named Slider.
		slider.interactable=false;
		lastimage.SetActive (false);
		redsign.SetActive (false);
		mAudioScript = GameObject.Find ("HUDCamera2").GetComponent<AudioListenerScript> ();
		// All later health reads and writes use this looked-up slider.
		slider = GameObject.Find ("Slider").GetComponent<Slider> ();
		frontcam.SetActive (false);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Clearing the flag first keeps each block to a single run; several flags set together
		// start several endtime coroutines.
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
		// A missing health_level1 key reads as 0. Zebra hits only subtract 0.05 when the level is
		// above the deer threshold; otherwise the slider is untouched.
		int level = PlayerPrefs.GetInt ("health_level1");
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
		int level = PlayerPrefs.GetInt ("health_level1");
		// Horse hits follow the zebra's rule with 0.02, taken from both slider and lifeRange.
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
		
		int level = PlayerPrefs.GetInt ("health_level1");
		// Below the tiger threshold a hit costs 0.3, equal 0.2, above 0.09; for example, starting
		// at 0.25, one 0.3 hit gives -0.05 and sets fortig.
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
		
		int level = PlayerPrefs.GetInt ("health_level1");
		// Wolf damage on the slider is 0.2, 0.1 or 0.09 for a level below, at or above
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
		
		int level = PlayerPrefs.GetInt ("health_level1");
		// Shares the tiger threshold and damage, and a defeat here sets fortig, so Update hides
		// the tiger object.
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
		
		int level = PlayerPrefs.GetInt ("health_level1");
		// Elephant damage on the slider is 0.3, 0.1 or 0.09 for a level below, at or above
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
		
		// Both the tiger and lion gates wait for the Take 001 clip length on the tiger's Animation
		// before reopening.
		yield return new WaitForSeconds (tiger.GetComponent<Animation>()["Take 001"].length);
		
		tig = true;
	}
	IEnumerator NormalizingLion(){
		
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
	/// The two-second wait must come before Time.timeScale is set to 0, because WaitForSeconds
	/// counts scaled time and would stall once the game is paused.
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
