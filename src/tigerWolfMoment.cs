/*
 * Runs an enemy's encounter with the object Source, keeping its life in Slider_wolfbar. Update
 * applies any pending hit, with each kill saving 10 more levels under the same key the elephant
 * script reads. It then picks among distance bands that sleep, walk, chase, start the cutscene or
 * bite. The trigger callbacks arm hits that count while Source plays "Take 001". The fight
 * coroutine plays the lioncamera and wolfcamera shots and a stand-up clip. The death coroutine
 * slows time, leaves the body asleep with the eat UI for 5 seconds, then returns the enemy to
 * DeerPos[0] with its life refilled.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class tigerWolfMoment : MonoBehaviour
{

	/// <summary>
	/// Lets OnTriggerStay arm a hit at most once per 3 seconds of contact; AgainAttack sets it
	/// back.
	/// </summary>
	private bool oneTimeAttack = true;
	/// <summary>
	/// Cleared by each bite and each hit taken, and restored 4 seconds later by BiteAgain.
	/// </summary>
	private bool isBite = true;
	private bool oneDeath = true;
	private bool waitingHealth = true;
	private bool noidle = true;
	private float Health = 0.741129f;
	/// <summary>
	/// False during the death coroutine, which blocks the walk and bite bands.
	/// </summary>
	public bool stopper = true;
	
	public Transform EnemyHuntPos;
	public Transform[] DeerPos;
	public GameObject Source;
	public GameObject Red;
	public GameObject Black;
	public GameObject zebraslider;
	public GameObject SideCamera;
	public GameObject MainCamera;
	public GameObject Controls;
	public GameObject AttackButton;
	/// <summary>
	/// Armed by the trigger callbacks when a Player-tagged collider touches this enemy; Update
	/// spends it as one hit.
	/// </summary>
	private bool isHitArmed = false;
	/// <summary>
	/// Set under 9 and cleared at 13 or more; in between it keeps its last value, so a chase that
	/// began under 9 lasts until 13.
	/// </summary>
	private bool isChasing = false;
	private bool justonce = false;
	private bool DeathTrue = false;
	/// <summary>
	/// Set by a bite; once true, the chase branch stops restarting the Walk clip.
	/// </summary>
	private bool nowalk = false;
	/// <summary>
	/// One pending hit, consumed and cleared by the damage step at the top of the next Update.
	/// </summary>
	public bool gotoif = false;
	public GameObject elephentlifebar;
	public GameObject runbutton;
	public Slider slider;
	private AudioListenerScript mAudioScript;
	public GameObject eatbtn;
	/// <summary>
	/// Set when the cutscene starts and cleared at 13 or more, so the cutscene plays once per
	/// approach.
	/// </summary>
	public bool stp = false;
	public GameObject attackbtn;
	public GameObject walkbtn;
	public GameObject controls;
	public GameObject eatbar;
	public GameObject lowenergy;
	public GameObject lioncamera;
	public GameObject wolfcamera;
	private PlayerJoyStick ps;
	
	// Use this for initialization
	void Start ()
	{
		// These lookups run once and are cached; GameObject.Find returns active objects only, and
		// if one is missing, the GetComponent call after it throws.
		ps = GameObject.Find ("joystick").GetComponent <PlayerJoyStick> ();
		lioncamera.SetActive (false);
		wolfcamera.SetActive (false);
		lowenergy.SetActive (false);
		eatbtn.SetActive (false);
		eatbar.SetActive (false);
		slider = GameObject.Find ("Slider_wolfbar").GetComponent<Slider> ();
		slider.interactable = false;
		mAudioScript = GameObject.Find ("HUDCamera").GetComponent<AudioListenerScript> ();
		zebraslider.SetActive (false);
		elephentlifebar.SetActive (false);
	}

	private void BiteAgain ()
	{
		isBite = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The tigerElephentMoment script reads the same key, so a kill here also shifts the level
		// that script compares.
		int level = PlayerPrefs.GetInt ("health_level1");
		// Same steps as the other encounter: 0.2, 0.1 or 0.07, depending on how the level compares
		// with health_level_wolf; from the revive value 0.74, a kill takes 4, 8 or 11 hits.
		if (level > StaticVariables.health_level_wolf && gotoif == true) {
			slider.value = slider.value - 0.2f;
			Health = Health - 0.2f;
			gotoif = false;
			if (slider.value <= 0.0f) {
				zebraslider.SetActive (false);
				Red.SetActive (false);
				// Adding 10 moves a level 3 below health_level_wolf to 7 above it, so later fights
				// use the 0.2 step.
				level = level + 10;
				PlayerPrefs.SetInt ("health_level1", level);
				gameObject.GetComponent<Animation>().Play ("Death");
				InitializeDeath();
			}
		} else if (level == StaticVariables.health_level_wolf && gotoif == true) {
			slider.value = slider.value - 0.1f;
			Health = Health - 0.1f;
			gotoif = false;
			if (slider.value <= 0.0f) {
				zebraslider.SetActive (false);
				Red.SetActive (false);
				level = level + 10;
				PlayerPrefs.SetInt ("health_level1", level);
				gameObject.GetComponent<Animation>().Play ("Death");
				InitializeDeath();
			}
		} else if (level < StaticVariables.health_level_wolf && gotoif == true) {
			slider.value = slider.value - 0.07f;
			Health = Health - 0.07f;
			gotoif = false;
			if (slider.value <= 0.0f) {
				zebraslider.SetActive (false);
				Red.SetActive (false);
				level = level + 10;
				PlayerPrefs.SetInt ("health_level1", level);
				gameObject.GetComponent<Animation>().Play ("Death");
				InitializeDeath();
			}
		}
		// Bands run in this order. Under 9 shows the bars and chases. At 13 or more it halts and
		// sleeps. From 5 to 10, unless dead, walks toward EnemyHuntPos. From 9 to 12 starts the
		// wake-up cutscene once. At 5 or less it faces Source and bites.
		float dist = Vector3.Distance (Source.transform.position, transform.position);
		
		// Requires a level below health_level_wolf, a distance under 10 and justonce from an
		// earlier frame's walk band.
		if (level < StaticVariables.health_level_wolf && dist < 10 && justonce == true) {
			
			lowenergy.SetActive (true);
		} else {
			
			lowenergy.SetActive (false);
		}
        if (dist < 9)
        {
			isChasing = true;
			zebraslider.SetActive (true);
			elephentlifebar.SetActive (true);
        }

        // Setting the destination to its own position halts the agent; clearing justonce and stp
        // re-arms the warning and the cutscene for the next approach.
        if (dist >= 13)
        {
			justonce = false;
			stp = false;

			GetComponent<UnityEngine.AI.NavMeshAgent>().destination = gameObject.transform.position;
			gameObject.GetComponent<Animation>().Play ("lopp Sleep");
            zebraslider.SetActive(false);
			elephentlifebar.SetActive (false);
            isChasing = false;
			}
		// This band moves without turning; the bite band does the facing.
		if (dist > 5 && dist <= 10 && stopper == true) {
			
			justonce = true;
			GetComponent<UnityEngine.AI.NavMeshAgent>().destination = EnemyHuntPos.position;
			
			gameObject.GetComponent<Animation>().Play ("Walk");
			
		} 
		// Coming in from 13, the cutscene starts just under 12, walking starts under 10 and
		// chasing starts under 9.
		if (dist > 9 && dist < 12 && stp == false) {
			stp = true;
			StartCoroutine (fight ());
			
		}
		// Clearing isBite and invoking BiteAgain after 4 seconds limits bites to one per 4 seconds
		// of scaled time.
		if (dist <= 5 && isBite == true && stopper == true) {
			
            isBite = false;
            nowalk = true;
            if (DeathTrue == false)
            {
				transform.LookAt(Source.transform);
				gameObject.GetComponent<Animation>().Play ("Attack");
				mAudioScript.playMusic (131);
			}
			Invoke ("BiteAgain", 4f);
		}
		
		if (dist > 5 && dist > 12 && noidle == true) {
			noidle = false;
		}
		// Repeats the EnemyHuntPos destination on every chasing frame; the halt at 13 or more
		// holds because that band cleared isChasing earlier in the frame.
		if (isChasing == true) {
			
			GetComponent<UnityEngine.AI.NavMeshAgent>().destination = EnemyHuntPos.position;
			if(nowalk == false){
				gameObject.GetComponent<Animation>().Play ("Walk");
			}
			
			noidle = false;
		}
		// The armed flag is spent here, gotoif is applied at the top of the next Update, and the
		// hit pauses this enemy's bite for 4 seconds.
		if (Source.GetComponent<Animation>().IsPlaying ("Take 001") && isHitArmed == true) {
			
			isHitArmed = false;
			gotoif = true;
			isBite = false;
			Invoke ("BiteAgain", 4f);
		}
		
		// While Attack plays, HealthManagerWolf is sent to HealthBarManagerTiger on the object
		// named red at most once per 3 seconds.
		if (gameObject.GetComponent<Animation>().IsPlaying ("Attack") && waitingHealth == true) {
			Invoke ("WaitForTrue", 3f);
			waitingHealth = false;
			GameObject.Find ("red").GetComponent<HealthBarManagerTiger> ().SendMessage ("HealthManagerWolf");
		}
	}
	
	/// <summary>
	/// Cutscene: hides the input UI and shows lioncamera for 4 seconds while Source plays Take 001.
	/// It then switches to wolfcamera while Stund Up plays, clearing the joystick touch flag and
	/// passing this enemy to runUpactive. Fight Idle follows, and the controls return.
	/// </summary>
	IEnumerator fight ()
	{
        walkbtn.SetActive(false);
        attackbtn.SetActive(false);
        controls.SetActive(false);
		
		lioncamera.SetActive (true);
		Source.GetComponent<Animation>().Play ("Take 001");
		mAudioScript.playMusic (111);
		yield return new WaitForSeconds (4f);
		wolfcamera.SetActive (true);
		lioncamera.SetActive (false);
		ps.isJoyStickTouched = false;
		ps.runUpactive (this.gameObject);
		this.gameObject.GetComponent<Animation>().Play ("Stund Up");
		mAudioScript.playMusic (131);
		// The wait is the clip length in scaled time, so Fight Idle starts as Stund Up ends.
		yield return new WaitForSeconds (gameObject.GetComponent<Animation>()["Stund Up"].length);
		this.gameObject.GetComponent<Animation>().Play ("Fight Idle");
		wolfcamera.SetActive (false);
		controls.SetActive (true);
		walkbtn.SetActive (true);
		attackbtn.SetActive (true);
	}
	
	void WaitForTrue ()
	{
		
		waitingHealth = true;
	}
	
	/// <summary>
	/// Entering arms a hit at once; OnTriggerStay re-arms it every 3 seconds while contact lasts.
	/// </summary>
	void OnTriggerEnter (Collider other)
	{
		if (other.GetComponent<Collider>().tag == "Player") {
			isHitArmed = true;
		}
	}

	void OnTriggerStay (Collider other)
	{
		if (other.GetComponent<Collider>().tag == "Player" && oneTimeAttack == true) {
			oneTimeAttack = false;
			isHitArmed = true;
			Invoke ("AgainAttack", 3f);
		}
	}

	void AgainAttack ()
	{
		oneTimeAttack = true;
	}
	
	
	/// <summary>
	/// Disarms the pending hit when the Player collider leaves, so a later Take 001 without contact
	/// does no damage.
	/// </summary>
	void OnTriggerExit (Collider other)
	{
		if (other.GetComponent<Collider>().tag == "Player" && DeathTrue == false) {
			isHitArmed = false;
		}
	}
	
	
	/// <summary>
	/// Called from Update when the slider reaches zero or less; starts the death coroutine and
	/// clears the shared CrocodileHealth flag.
	/// </summary>
	void InitializeDeath ()
	{
		Handheld.Vibrate ();
		mAudioScript.playMusic (12);
		StartCoroutine (death ());
		StaticVariables.CrocodileHealth = false;
	}
	
	IEnumerator showenergy(){
		yield return new WaitForSeconds (3f);
		lowenergy.SetActive (false);
	}

	IEnumerator Normalizing ()
	{
		StaticVariables.isDeathAppear = false;
		yield return new WaitForSeconds (Source.GetComponent<Animation>()["Take 001"].length);
		Time.timeScale = 1.0f;
		SideCamera.SetActive (false);
		MainCamera.SetActive (true);
		Controls.SetActive (true);
		Source.GetComponent<Animation>().Play ("idle");
	}
	
	/// <summary>
	/// Death sequence: blocks walking, biting and trigger hits, plays Death in slow motion, leaves
	/// the body sleeping with the eat UI for 5 seconds, then revives the enemy at DeerPos[0].
	/// </summary>
	IEnumerator death ()
	{	
		mAudioScript.stopWalkingSound ();
		runbutton.SetActive (false);
		StaticVariables.hidethings = 1;
		stopper = false;
		// The clip and WaitForSeconds both run in scaled time, so they stay matched; at 0.08 a
		// 2-second clip lasts 25 real seconds.
		Time.timeScale = 0.08f;
        controls.transform.position = new Vector3(-9f, -11.5f, 2.337217f);
		SideCamera.SetActive (true);

		
		// With the collider and agent disabled, no trigger hits arrive and no movement happens
		// while the body is down.
		gameObject.GetComponent<Collider>().enabled = false;
		gameObject.GetComponent<Collider>().isTrigger = false;
		gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
		yield return new WaitForSeconds (gameObject.GetComponent<Animation>()["Death"].length);
		
		Time.timeScale = 1.0f;
		SideCamera.SetActive (false);
		// The body lies in the lopp Sleep clip rather than being rotated.
		gameObject.GetComponent<Animation>().Play ("lopp Sleep");
        controls.transform.position = new Vector3(-2.25f, -11.5f, 2.337217f);
		Controls.SetActive (true);
		runbutton.SetActive (true);
		eatbar.SetActive (true);
		eatbtn.SetActive (true);
		// These 5 seconds run at the restored time scale of 1.0.
		yield return new WaitForSeconds (5f);
		eatbtn.SetActive (false);
		eatbar.SetActive (false);
		StaticVariables.hidethings = 0;
		stopper = true;
		gameObject.GetComponent<Collider>().enabled = true;
		gameObject.GetComponent<Collider>().isTrigger = true;
		gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
		// DeerPos needs at least one element; if that spot is 13 or more from Source, the next
		// Update halts the enemy and re-arms the cutscene.
		transform.position = DeerPos[0].position;
		// Both Health and the slider are refilled before the next fight.
		Health = 0.741129f;
		slider.value = 0.74f;
	}
	
	IEnumerator deathControl ()
	{
		yield return new WaitForSeconds (gameObject.GetComponent<Animation>()["Death"].length);
		Time.timeScale = 0.08f;
		gameObject.GetComponent<Animation>().Stop ("death");
		yield return new WaitForSeconds (2f);
		Time.timeScale = 1.0f;
		gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
	}
}
