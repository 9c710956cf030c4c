/*
 * Runs one enemy's encounter with the object Source. Each frame, Update reads the saved player
 * level, applies any pending hit to the enemy's life slider, and then picks a behaviour from the
 * distance to Source. The trigger callbacks arm hits, and a hit counts while Source plays "Take
 * 001", which sets gotoif for the damage step of the next frame. Reaching the 11 to 15 band starts
 * the fight cutscene once per approach. An empty slider starts the death coroutine, which slows
 * time, shows the eat UI for five seconds, and then revives the enemy at DeerPos[0].
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class tigerElephentMoment : MonoBehaviour
{

	/// <summary>
	/// OnTriggerStay's gate: cleared when it arms a hit and restored by AgainAttack 3 seconds
	/// later, so continued contact re-arms at most once per 3 seconds.
	/// </summary>
	private bool oneTimeAttack = true;
	/// <summary>
	/// Bite permission, cleared by a bite or by a hit taken, and restored 4 seconds later by
	/// BiteAgain.
	/// </summary>
	private bool isBite = true;
	private bool oneDeath = true;
	/// <summary>
	/// Limits the HealthManager message sent while the attack clip plays to one per 3 seconds;
	/// WaitForTrue sets it back.
	/// </summary>
	private bool waitingHealth = true;
	private bool noidle = true;
	private float Health = 0.741129f;
	/// <summary>
	/// False for the whole death coroutine, which keeps Update's walk and bite bands from acting on
	/// the dying enemy.
	/// </summary>
	public bool stopper = true;
	
	public Transform[] DeerPos;
	public Transform EnemyHuntPos;
	public GameObject Source;
	public GameObject Red;
	public GameObject Black;
	public GameObject zebraslider;
	public GameObject wolfcamera;
	public GameObject lioncamera;
	public GameObject SideCamera;
	public GameObject MainCamera;
	public GameObject Controls;
	public GameObject AttackButton;
	/// <summary>
	/// Set by the trigger callbacks when a Player-tagged collider touches this enemy; Update spends
	/// it as one hit.
	/// </summary>
	private bool isHitArmed = false;
	/// <summary>
	/// Set under 12 and cleared beyond 15; between 12 and 15 it keeps its last value, so a chase
	/// that began under 12 lasts until 15.
	/// </summary>
	private bool isChasing = false;
	/// <summary>
	/// Set by the walk band and cleared beyond 15; the low-energy warning reads it.
	/// </summary>
	private bool justonce = false;
	private bool DeathTrue = false;
	private bool nowalk = false;
	/// <summary>
	/// One pending hit; the damage step at the top of Update consumes it and clears it.
	/// </summary>
	public bool gotoif = false;
	public GameObject elephentlifebar;
	public GameObject runbutton;
	/// <summary>
	/// Holds the enemy's remaining life; Start replaces the inspector reference with the scene
	/// object Slider_elephentbar.
	/// </summary>
	public Slider slider;
	private AudioListenerScript mAudioScript;
	/// <summary>
	/// Set when the cutscene starts and cleared beyond 15, so the cutscene plays once per approach.
	/// </summary>
	public bool stp = false;
	public GameObject eatbtn;
	public GameObject attackbtn;
	public GameObject walkbtn;
	public GameObject controls;
	public GameObject eatbar;
	public GameObject lowenergy;


	private PlayerJoyStick ps;
	
	// Use this for initialization
	void Start ()
	{
		// GameObject.Find returns active objects only, so joystick, Slider_elephentbar and
		// HUDCamera must be active at start; if one is absent, the GetComponent call after it
		// throws.
		ps = GameObject.Find ("joystick").GetComponent <PlayerJoyStick> ();
		lioncamera.SetActive (false);
		wolfcamera.SetActive (false);
		lowenergy.SetActive (false);
		eatbtn.SetActive (false);
		eatbar.SetActive (false);
		slider = GameObject.Find ("Slider_elephentbar").GetComponent<Slider> ();
		slider.interactable = false;
		mAudioScript = GameObject.Find ("HUDCamera").GetComponent<AudioListenerScript> ();
		zebraslider.SetActive (false);
		elephentlifebar.SetActive (false);
	}

	/// <summary>
	/// Invoked 4 seconds of scaled time after a bite or a hit taken.
	/// </summary>
	private void BiteAgain(){
		isBite = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Gives 0 when the key was never saved; each kill adds 12 to it, so later fights compare a
		// higher level with health_level_elephent.
		int level = PlayerPrefs.GetInt ("health_level1");
		
		// Damage per hit is 0.2 when the level is above health_level_elephent, 0.1 when equal and
		// 0.07 when below. Starting from the revive value 0.74, that takes 4, 8 or 11 hits to
		// reach zero or less.
		if (level > StaticVariables.health_level_elephent && gotoif == true) {
			
			slider.value = slider.value - 0.2f;
			Health = Health - 0.2f;
			// Clearing it here makes one hit cost life once, although this block is checked every
			// frame.
			gotoif = false;
			if (slider.value <= 0.0f) {
				zebraslider.SetActive (false);
				Red.SetActive (false);
				// A kill is saved as 12 more levels; a level equal to health_level_elephent ends
				// up above it, so the next fight uses the 0.2 step.
				level = level + 12;
				PlayerPrefs.SetInt ("health_level1", level);
				gameObject.GetComponent<Animation>().Play ("death");
				InitializeDeath();
				
			}
			
		} else if (level == StaticVariables.health_level_elephent && gotoif == true) {
			slider.value = slider.value - 0.1f;
			Health = Health - 0.1f;
			gotoif = false;
			if (slider.value <= 0.0f) {
				zebraslider.SetActive (false);
				Red.SetActive (false);
				level = level + 12;
				PlayerPrefs.SetInt ("health_level1", level);
				gameObject.GetComponent<Animation>().Play ("death");
				InitializeDeath();
			}
			
		} else if (level < StaticVariables.health_level_elephent && gotoif == true) {
			slider.value = slider.value - 0.07f;
			Health = Health - 0.07f;
			gotoif = false;
			if (slider.value <= 0.0f) {
				zebraslider.SetActive (false);
				Red.SetActive (false);
				level = level + 12;
				PlayerPrefs.SetInt ("health_level1", level);
				gameObject.GetComponent<Animation>().Play ("death");
				InitializeDeath();
			}
			
		}
		// Distance bands run in this order every frame. Under 12 shows the bars and chases. Over
		// 15 halts and idles. From 5 to 12, unless dead, walks and faces Source. From 11 to 15
		// starts the wake-up cutscene once. At 5 or less it bites.
		float dist = Vector3.Distance (Source.transform.position, transform.position);
		
		// justonce comes from the walk band in earlier frames, so the warning appears only after
		// the enemy has started walking during this approach.
		if (level < StaticVariables.health_level_elephent && dist < 12 && justonce == true) {
			lowenergy.SetActive (true);
		} else {
			
			lowenergy.SetActive (false);
		}
		if (dist < 12) {
			
			isChasing = true;
			zebraslider.SetActive (true);
			elephentlifebar.SetActive (true);
			
		} 
		
		// Setting the agent's destination to its own position halts it; clearing stp and justonce
		// re-arms the cutscene and the warning for the next approach.
		if (dist > 15) {
			stp = false;
			justonce = false;
			GetComponent<UnityEngine.AI.NavMeshAgent>().destination = gameObject.transform.position;
			
			gameObject.GetComponent<Animation>().Play ("idle");
			zebraslider.SetActive (false);
			elephentlifebar.SetActive (false);
			isChasing = false;
		}
		
		if (dist > 5 && dist <= 12 && stopper == true) {
			justonce = true;
			gameObject.GetComponent<Animation>().Play ("walk");
			isChasing = true;
			transform.LookAt(Source.transform);
			
		} 
		// Coming in from afar, this fires just under 15, before chasing starts under 12; the
		// coroutine runs to its end even if the distance changes.
		if (dist > 11 && dist < 15 && stp == false) {
			stp = true;
			StartCoroutine (fight ());
		}
		// Clearing isBite and invoking BiteAgain after 4 seconds limits bites to one per 4 seconds
		// of scaled time.
		if (dist <= 5 && isBite == true && stopper == true) {
			
			isBite = false;
			nowalk = true;
			if (DeathTrue == false) {
				gameObject.GetComponent<Animation>().Play ("attack");
				mAudioScript.playMusic (121);
			}
			Invoke ("BiteAgain", 4f);
		}
		
		if (dist > 5 && dist > 12 && noidle == true) {
			noidle = false;
			
		}
		// Runs after the bands, so while chasing the destination is reset to EnemyHuntPos every
		// frame; the halt beyond 15 holds because that band cleared isChasing first.
		if (isChasing == true) {
			
			GetComponent<UnityEngine.AI.NavMeshAgent>().destination = EnemyHuntPos.position;
			
			noidle = false;
		}
		// A hit counts only while Source plays "Take 001" after touching the trigger. Clearing
		// isHitArmed makes one touch yield one hit.
		if (Source.GetComponent<Animation>().IsPlaying ("Take 001") && isHitArmed == true) {
			
			isHitArmed = false;
			// The damage step already ran this frame, so the hit takes effect at the top of the
			// next Update; taking it also holds off this enemy's bite for 4 seconds.
			gotoif = true;
			isBite = false;
			Invoke ("BiteAgain", 4f);
		}
		
		// While the attack clip plays, this messages HealthBarManagerTiger on the object named red
		// at most once per 3 seconds; a clip longer than 3 seconds can send more than one message.
		if (gameObject.GetComponent<Animation>().IsPlaying ("attack") && waitingHealth == true) {
			Invoke ("WaitForTrue", 3f);
			waitingHealth = false;
			GameObject.Find ("red").GetComponent<HealthBarManagerTiger> ().SendMessage ("HealthManager");
		}
	}
	
	/// <summary>
	/// Cutscene: hides the buttons and controls, shows lioncamera for 4 seconds while Source plays
	/// Take 001, then switches to wolfcamera while this enemy plays idleLookAround. Between the
	/// shots it clears the joystick's touch flag and passes this enemy to runUpactive. It restores
	/// the controls when the clip ends.
	/// </summary>
	IEnumerator fight ()
	{
		walkbtn.SetActive (false);
		attackbtn.SetActive (false);
		controls.SetActive (false);
		lioncamera.SetActive (true);
		Source.GetComponent<Animation>().Play ("Take 001");
		mAudioScript.playMusic (111);
		yield return new WaitForSeconds (4f);
		wolfcamera.SetActive (true);
		lioncamera.SetActive (false);
		ps.isJoyStickTouched = false;
		ps.runUpactive (this.gameObject);
		this.gameObject.GetComponent<Animation>().Play ("idleLookAround");
		mAudioScript.playMusic (121);
		// The wait is the clip's length in scaled time, so the controls return as the clip
		// finishes.
		yield return new WaitForSeconds (gameObject.GetComponent<Animation>()["idleLookAround"].length);
		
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
	/// Entering arms a hit at once, staying re-arms it every 3 seconds, and leaving disarms it, so
	/// a Take 001 with no contact does no damage.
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
	
	
	void OnTriggerExit (Collider other)
	{
		if (other.GetComponent<Collider>().tag == "Player" && DeathTrue == false) {
			isHitArmed = false;
		}
	}
	
	
	/// <summary>
	/// Called from Update once the slider reaches zero or less; it starts the death coroutine and
	/// clears the shared CrocodileHealth flag.
	/// </summary>
	void InitializeDeath ()
	{
		Handheld.Vibrate ();
		mAudioScript.playMusic (12);
		StartCoroutine (death ());
		StaticVariables.CrocodileHealth = false;
		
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
	/// Death sequence: blocks interaction, plays the death in slow motion, leaves the body with the
	/// eat UI for 5 seconds, then revives the enemy at DeerPos[0] with its slider back at 0.74.
	/// </summary>
	IEnumerator death ()
	{	
		mAudioScript.stopWalkingSound ();
		runbutton.SetActive (false);
		StaticVariables.hidethings = 1;
		// Shuts off Update's walk and bite bands until the revive at the end of this coroutine.
		stopper = false;
		controls.transform.position = new Vector3 (-9f, -11.5f, 2.337217f);
		SideCamera.SetActive (true);
		// WaitForSeconds counts scaled time, as the clip does, so the wait still matches the clip;
		// at 0.08 a 2-second clip lasts 25 real seconds.
		Time.timeScale = 0.08f;
		
		// With the collider and agent off, no trigger hits arrive and the body cannot be moved
		// while it is down.
		gameObject.GetComponent<Collider>().enabled = false;
		gameObject.GetComponent<Collider>().isTrigger = false;
		gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
		yield return new WaitForSeconds (gameObject.GetComponent<Animation>()["death"].length);
		
		controls.transform.position = new Vector3 (-2.25f, -11.5f, 2.337217f);
		
		Time.timeScale = 1.0f;
		Controls.SetActive (true);
		runbutton.SetActive (true);
		gameObject.GetComponent<Animation>().Stop ();
		SideCamera.SetActive (false);
		// Rolls the body 90° about z while the eat UI shows; the revive sets it back to 0.
		gameObject.transform.rotation = Quaternion.Euler (0f, 0f, 90f);
		eatbtn.SetActive (true);
		eatbar.SetActive (true);
		// These 5 seconds run at the restored time scale of 1.0.
		yield return new WaitForSeconds (5f);
		eatbtn.SetActive (false);
		eatbar.SetActive (false);
		StaticVariables.hidethings = 0;
		stopper = true;
		gameObject.GetComponent<Collider>().enabled = true;
		gameObject.GetComponent<Collider>().isTrigger = true;
		gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
		// DeerPos needs at least one element; after the move, the distance bands start fresh, so a
		// spot beyond 15 from Source resets stp for a new cutscene.
		transform.position = DeerPos[0].position;
		gameObject.transform.rotation = Quaternion.Euler (0f, 0f, 0f);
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
