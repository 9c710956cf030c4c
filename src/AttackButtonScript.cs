/*
 * Drives the attack, eat and skip controls of a hunt scene. Start wires touch-down and touch-up
 * events from button components, the handlers set flags and the time scale, and Update turns those
 * flags into per-frame changes to two sliders and to button positions. An attack, by button or
 * space key, slows time to half, plays the attack clip and starts Normalizing, which restores
 * normal speed after the clip. Holding the eat button fills slider2 frame by frame; at 0.74 the
 * main slider is raised and the eat controls are hidden. The static tiger flag set here is read by
 * cancelinfinite to choose which scene to reload.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class AttackButtonScript:MonoBehaviour {
	public  GameObject SideCamera;
	public  GameObject MainCamera;
	public  GameObject Controls;
	public GameObject eatbutton;
	public GameObject AttackButton;
	public GameObject attack;
	public GameObject Player;
	public GameObject Bars;
	public  GameObject Skip;
	public GameObject runbut;
	public GameObject pauseobj;
	public GameObject sliderhidden;
	AudioListenerScript mAudioScript;
	public Slider slider; 
	public Slider slider2;
	public bool eating;
	public bool backwrd;
	public bool check;
	public static bool tiger;
	void Start() {
		// Tiger and lion flags are set as a pair so that cancelinfinite picks the tiger scene
		// index.
		tiger = true;

		AttackButtonScript2.lion=false;
		pauseobj.SetActive (false);
		slider = GameObject.Find ("Slider").GetComponent<Slider>();
		mAudioScript = GameObject.Find ("HUDCamera").GetComponent<AudioListenerScript> ();
		if(AttackButton != null) {
			// The same event also takes EatClickListener, which only accepts a GameObject, so
			// these subscriptions bind the GameObject overloads; the parameterless public
			// overloads are separate entry points.
			AttackButton.GetComponent<DialogButton>().TouchDown_Click_Event += AttackButtonClickListener;
			AttackButton.GetComponent<DialogButton>().TouchUp_Click_Event += AttackButtonUpClickListener;
		}
		if(Skip != null) {
			Skip.GetComponent<DialogButton>().TouchDown_Click_Event += SkipClickListener;
			Skip.GetComponent<DialogButton>().TouchUp_Click_Event += SkipUpClickListener;
		}
		if (eatbutton != null){
			eatbutton.GetComponent<DialogButton>().TouchDown_Click_Event += EatClickListener;
			eatbutton.GetComponent<DialogButton>().TouchUp_Click_Event += EatUpClickListener;

		}

	}

	void EatClickListener(GameObject sender) {
		slider2.interactable = false;
		Player.GetComponent<Animation>().Play("idle");
		eating = true;
		// Clearing backwrd stops the drain so Update fills from the current value; check is set
		// when the bar was already at 0.74 or more on press.
		backwrd = false;
		if (slider2.value>=0.74f)
			check = true;
		 StartCoroutine (eat());
	}
	IEnumerator eat ()
	{
		
		// WaitForSeconds counts scaled time, so while the game is paused at time scale 0 this wait
		// does not end.
		yield return new WaitForSeconds(Player.GetComponent<Animation>()["idle"].length);
	 	   
		Player.GetComponent<Animation>().Play("idle");
	
	}

	void EatUpClickListener(GameObject sender) {
		// After release backwrd stays true and Update subtracts 0.05 each frame until the Slider
		// clamps at its minimum; for example, a bar at 0.5 empties in 10 frames.
		backwrd = true;
		eating = false;
		if (slider2.value>=0.74f)
			check = true;
	}
	public void PauseClickListener()
	{ GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().Starrt();
		mAudioScript.playButtonClickSound ();
						
	}
	public void PauseUpClickListener()
	{
		
		Time.timeScale = 0.0f;
		pauseobj.SetActive (true);
		
	}

	public void AttackButtonClickListener() {
	}


	void AttackButtonClickListener(GameObject sender) {
		mAudioScript.playMusic (111);
	}
	
	public void AttackButtonUpClickListener() {
		StaticVariables.CrocodileHealth = false;
		StaticVariables.TigerAttack = true;
		// Half speed slows the clip as well, and Normalizing waits the clip length in scaled time,
		// so a 2-second clip restores normal speed after about 4 real seconds.
		Time.timeScale = 0.5f;
		mAudioScript.playMusic (111);
		
		Player.GetComponent<Animation>().Play("Take 001");
		StartCoroutine (Normalizing ());
		
	}
	
	void AttackButtonUpClickListener(GameObject sender) {
		
		mAudioScript.playMusic (6);
		Player.GetComponent<Animation>().Play("Take 001");
		
		StartCoroutine (Normalizing ());
		
		
	}

	void SkipClickListener(GameObject sender) {
	}
	
	public void SkipUpClickListener(GameObject sender) {
		
		mAudioScript.stopWalkingSound ();
		Skip.SetActive (false);
		Time.timeScale = 1;
		SideCamera.SetActive (false);
		MainCamera.SetActive (true);
		Controls.SetActive (true);
		runbut.SetActive (true);
		AttackButton.SetActive (true);
		Player.GetComponent<Animation>().Play("idle");
	}
	
	
	IEnumerator Normalizing ()
	{
		
		yield return new WaitForSeconds(Player.GetComponent<Animation>()["Take 001"].length);
	 	    Time.timeScale = 1;
		SideCamera.SetActive (false);
		Player.GetComponent<Animation>().Play("idle");
		
	}
	void Update()
	{


		// hidethings 1 moves the attack object to x = 12 at the eat button's height and depth, and
		// 0 returns it to a fixed position; other values leave it in place.
		if (StaticVariables.hidethings == 1) {
				attack.transform.position = new Vector3 (12f, eatbutton.transform.position.y, eatbutton.transform.position.z);
				
		}
		if (StaticVariables.hidethings == 0) {
						attack.transform.position = new Vector3(7.17f,-4.12f,3.64f);
		}
		// While the eat button is inactive, the fill is forced to 0 every frame.
		if (eatbutton.activeSelf == false)
						slider2.value = 0f;
		if (backwrd) {
						slider2.value = slider2.value - 0.05f;
				} 
		if (eating) {
						// The fill is counted per frame, not per second: from 0 it reaches 0.74
						// after 74 frames of holding, whatever the frame rate.
						slider2.value = slider2.value + 0.01f;
						if (slider2.value >= 0.74f) {
								eating = false; 
				
								// The main slider gains 0.3 in the frame the threshold is crossed,
								// and clearing eating stops it from being added again.
								slider.value = slider.value + 0.3f;
						}
		
				}
		// If a press or release happened at 0.74 or more, the fill resets and the main slider is
		// set to full; the flags are cleared either way.
		if (check == true || eatbutton.activeSelf == false) {
			if (slider2.value >= 0.74f) {
				slider2.value = 0f;
				slider.value = 1;
			}
				eating = false; 
			check = false;
				
		
				}
		
				
		
		if (slider2.value >= 0.74f) {
			eatbutton.SetActive (false);
			sliderhidden.SetActive (false);
				}


		// The space key repeats the steps of the parameterless attack handler, without its sound.
		if(Input.GetKeyDown("space"))
		{
			Player.GetComponent<Animation>().Play("Take 001");
			StaticVariables.CrocodileHealth = false;
			StaticVariables.TigerAttack = true;
			Time.timeScale = 0.5f;
			StartCoroutine (Normalizing ());
		}

	}
}
