/*
 * Drives a prey animal that flees from the Source object and is caught on Player trigger contact.
 * Each frame Update sorts the Source distance into bands: beyond 20 units the animal idles in
 * place, and between 6 and 20 it runs to one of DeerPos on the navmesh. Reaching that point
 * re-arms the next flee. A contact within 6 units starts a slowed catch scene, offers the eat UI
 * for five seconds, adds 5 to the saved "health_level1" and respawns the animal at DeerPos[10].
 * The Skip button ends the slowed scene early.
 */
using UnityEngine;
using System.Collections;

public class DeerBahaviour : MonoBehaviour {
	public Transform[] DeerPos;	
	public Transform DeerHunt;
	public  Transform attackplace;
	public  GameObject Source;
	/// <summary>
	/// Horizontal scale of the Red bar. Each counted catch lowers it by 0.07, and Update copies it
	/// into the bar's x scale.
	/// </summary>
	private float Health=0.741129f;
	public  GameObject runbut;
	public  GameObject Skip;
	public  UnityEngine.UI.Slider slider;
	public  UnityEngine.UI.Slider slidermain;
	private int i;
	/// <summary>
	/// A Skip release sets this to 1 so the death coroutine does not show the eat UI a second time.
	/// The coroutine sets it back to 0 after the five-second eat window.
	/// </summary>
	public int intslider=0;
	private PlayerJoyStick hj;
	public  GameObject SideCamera;
	public  GameObject MainCamera;
	public  GameObject Controls;
	public  GameObject AttackButton;	
	public  GameObject Bars;
	private int Score=0;
	public UnityEngine.AI.NavMeshAgent mNavMeshAgent;
	private bool isDeerDeath;
	private bool onecounter=true;
	/// <summary>
	/// While this is false, no new flee target is picked. The arrival check re-arms it once the
	/// agent stops. It starts false, so the first flee waits for that check.
	/// </summary>
	private bool oneIndex;
	private bool isNavMesh;
	public bool isDeerRun;
	private AudioListenerScript mAudioScript;

	public  GameObject zebralifebar;
	public  GameObject Red;
	public  GameObject zebraslider;
	public  GameObject eatbtn;
	public  GameObject eatbar;
	public bool gotoif=false;
	public UnityEngine.UI.Slider slider2;
	private PlayerJoyStick ps;


	void Start () {
		ps = GameObject.Find ("joystick").GetComponent<PlayerJoyStick> ();
		eatbtn.SetActive (false);
		eatbar.SetActive (false);
		if (Skip != null) {
			
			Skip.GetComponent<DialogButton> ().TouchDown_Click_Event += SkipClickListener;
			Skip.GetComponent<DialogButton> ().TouchUp_Click_Event += SkipUpClickListener;

		}
		AttackButton.SetActive (true);
		slidermain = GameObject.Find ("Slider").GetComponent<UnityEngine.UI.Slider> ();
		slider.interactable=false;
		slidermain.interactable=false;
		mAudioScript = GameObject.Find ("HUDCamera").GetComponent<AudioListenerScript> ();
		hj = GameObject.Find ("joystick").GetComponent<PlayerJoyStick> ();
		zebraslider.SetActive (false);
		zebralifebar.SetActive (false);
	}

	void Update () {
		int level=PlayerPrefs.GetInt ("health_level1");
		// A catch counts only when the level is above the horse threshold. Below it, gotoif stays
		// set until the level rises.
		if (level > StaticVariables.health_level_horse && gotoif) {
			Health = Health - 0.07f;
			gotoif = false;
			gameObject.GetComponent<Animation> ().Play ("death");
			PlayerPrefs.SetInt ("health_level1", level);
			InitializeDeath ();
			if (zebralifebar.activeSelf) {
				Red.GetComponent<RectTransform>().localScale = new Vector3 (Health, 0.71f, 1f);
			}
		}
			

		float distance = Vector3.Distance (Source.transform.position, gameObject.transform.position);		
		// Neither branch runs at 6 units or closer, or at exactly 20, so isDeerRun keeps its last
		// value there.
		if (distance < 20f && distance > 6f) {
			isDeerRun = true;
			zebralifebar.SetActive (true);
			zebraslider.SetActive (true);
		
		}
		 if (distance > 20f) {
			isDeerRun = false;
			zebralifebar.SetActive (false);
			zebraslider.SetActive (false);


			// Setting the destination to the current position halts the agent without disabling
			// it. The arrival check below can then still re-arm oneIndex.
			GetComponent<UnityEngine.AI.NavMeshAgent>().destination =gameObject.transform.position;
			gameObject.GetComponent<Animation> ().Play ("idle");
		}

		if (isDeerRun && oneIndex ) {
			oneIndex = false;
			// The integer Random.Range excludes its upper bound, so i runs from 0 to 4 and only
			// the first five DeerPos entries serve as flee targets.
			i=Random.Range(0,5);
			gameObject.GetComponent<Animation> ().Play ("run");
			iTween.LookTo (gameObject, DeerPos[i].position, 0f);	// Rotating towards destination position
			GetComponent<UnityEngine.AI.NavMeshAgent>().destination =DeerPos[i].position;
			isDeerRun = false;
		}

		// The death coroutine plays "attack" on the Source before its first yield, so the next
		// frame sees it playing while isDeerDeath is still set. A contact beyond 6 units clears
		// isDeerDeath at once, so it never reaches this point.
		if (Source.GetComponent<Animation> ().IsPlaying ("attack") && isDeerDeath ) {
			isDeerDeath = false;
			gotoif = true;
		}

			// isNavMesh is true from a catch until the respawn, which keeps the arrival
			// check from replaying "idle" over the death animation.
			if (!isNavMesh && !mNavMeshAgent.pathPending) {
				if (mNavMeshAgent.remainingDistance <= mNavMeshAgent.stoppingDistance) {
					if (!mNavMeshAgent.hasPath || mNavMeshAgent.velocity.sqrMagnitude == 0f) {
						// Done
						oneIndex = true;
						gameObject.GetComponent<Animation> ().Play ("idle");
					}
				}

			}

		}
		
	
	public bool waitingHealth=true;
	void WaitForTrue()
	{
		waitingHealth = true;
	}
	public bool oneTimeAttack=true;
	void OnTriggerEnter(  Collider other  ){
		if (other.GetComponent<Collider> ().tag == "Player" ) {
			isNavMesh = true;
			isDeerDeath = true;
			Debug.Log ("collided");
			StartCoroutine (death ());
		}
	
	}

	/// <summary>
	/// Runs once per player contact; a contact farther than 6 units clears the flags again and
	/// does nothing more.
	/// </summary>
	IEnumerator death(){

		int level=PlayerPrefs.GetInt ("health_level1");


		float distance = Vector3.Distance (Source.transform.position, gameObject.transform.position);
		if (distance <= 6f) {
		
			// WaitForSeconds counts scaled time, and the Source clip also plays in scaled time.
			// The wait below therefore ends with the clip, about 3.3 times later in real time at
			// 0.3.
			Time.timeScale = 0.3f;
			AttackButton.SetActive (false);
			SideCamera.SetActive (true);
			Controls.SetActive (false);
			runbut.SetActive (false);
			Skip.SetActive (true);
			GetComponent<UnityEngine.AI.NavMeshAgent> ().enabled = false;
			gameObject.GetComponent<Animation> ().Play ("death");
			Source.GetComponent<Animation> ().Play ("attack");
			// The collider stays off until the respawn, so further Player contacts cannot start
			// another coroutine.
			GetComponent<Collider>().enabled = false;
			GetComponent<Collider>().isTrigger = false;
			yield return new WaitForSeconds (Source.GetComponent<Animation>() ["attack"].length);
			Time.timeScale = 1f;
			Skip.SetActive (false);
			if(!eatbtn.activeSelf && intslider==0){
			eatbtn.SetActive (true);
			eatbar.SetActive (true);
			}
			Controls.SetActive (true);
			gameObject.transform.rotation = Quaternion.Euler (0f, 0f, 0f);
			SideCamera.SetActive (false);
			AttackButton.SetActive (true);
			runbut.SetActive (true);
			yield return new WaitForSeconds (5f);
			eatbtn.SetActive (false);
			eatbar.SetActive (false);
			intslider=0;
			level = level + 5;
			PlayerPrefs.SetInt ("health_level1", level);
			Time.timeScale = 1f;
			Source.GetComponent<Animation> ().Play ("idle");
			SideCamera.SetActive (false);
			StartCoroutine (Normalizing ());
			i=Random.Range(0,9);

			GetComponent<Collider>().enabled = true;
			GetComponent<Collider>().isTrigger = true;

			// The agent stays disabled while the transform moves and is enabled afterwards at the
			// respawn point. isNavMesh is cleared last, so the arrival check resumes only with the
			// agent active.
			transform.position = DeerPos [10].position;
			GetComponent<UnityEngine.AI.NavMeshAgent> ().enabled = true;
			isNavMesh = false;
		} else {
			isNavMesh = false;
			isDeerDeath = false;
		}
			
	}

	void SkipClickListener(GameObject sender)	{

		mAudioScript.playButtonClickSound ();

	}
	/// <summary>
	/// Ends the slowed scene early while the death coroutine keeps running. Setting intslider to 1
	/// tells that coroutine the eat UI is already shown.
	/// </summary>
	void SkipUpClickListener(GameObject sender)	{
		int level=PlayerPrefs.GetInt ("health_level1");
		Skip.SetActive (false);
		Time.timeScale = 1f;
		SideCamera.SetActive (false);
		MainCamera.SetActive (true);
		Controls.SetActive (true);

		eatbtn.SetActive (true);
		eatbar.SetActive (true);
		intslider=1;
		SideCamera.SetActive (false);
		AttackButton.SetActive (true);
		Source.GetComponent<Animation> ().Play ("idle");
		runbut.SetActive (true);
		Skip.SetActive (false);
		StartCoroutine (Normalizing ());
		level = level + 5;
		PlayerPrefs.SetInt ("health_level1", level);
	}
	void InitializeDeath(){
		Handheld.Vibrate ();
	}
	/// <summary>
	/// Clears the joystick touch state first. After one attack-clip length it restores the main
	/// camera, the controls and the Source's idle clip.
	/// </summary>
	IEnumerator Normalizing(){
		ps.isJoyStickTouched = false;
		ps.runUpactive (gameObject);
		yield return new WaitForSeconds (Source.GetComponent<Animation> ()["attack"].length);
		Time.timeScale = 1f;
		SideCamera.SetActive (false);
		MainCamera.SetActive (true);
		Controls.SetActive (true);
		Source.GetComponent<Animation> ().Play ("idle");
	}
}
