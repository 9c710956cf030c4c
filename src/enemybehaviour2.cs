/*
 * Drives a hunted animal by its distance from Source. Inside 10 units it bites, at 10 to 30 it
 * walks to EnemyHuntPos, at 30 to 35 it starts the fight cutscene, and past 36 it idles. A hit
 * counts when a Player-tagged trigger contact has set isHitArmed and Source is playing
 * "Lion_Attack_Start". That sets gotoif, and the next Update takes one step off the slider. When
 * the slider reaches zero, the code adds 15 to the saved "health_level2" and moves the animal to a
 * random DeerPos. The bite, attack and health notices are gated by flags that Invoke callbacks
 * reset after set delays.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.UI;

public class enemybehaviour2 : MonoBehaviour {
	
	/// <summary>
	/// Limits OnTriggerStay to arming a hit at most once every 3 seconds; AgainAttack resets it.
	/// </summary>
	private bool oneTimeAttack = true;
	public Transform EnemyHuntPos;
	public Transform[] DeerPos;
	public GameObject Source;
	public GameObject lioncamera;
	public GameObject wolfcamera;
	public GameObject Red;
	public GameObject Black;
	public GameObject zebraslider;
	public GameObject lion_extra;
	public GameObject SideCamera;
	public GameObject MainCamera;
	public GameObject Controls;
	public GameObject AttackButton;
	/// <summary>
	/// Set by trigger contact with the player and used up in Update when Source's attack clip is
	/// playing.
	/// </summary>
	private bool isHitArmed;
	/// <summary>
	/// Gates the bite. It is cleared by a bite or a registered hit, and BiteAgain sets it again 4
	/// seconds later.
	/// </summary>
	private bool isBite = true;
	private bool isChasing;
	private bool justonce;
	private bool DeathTrue;
	private  bool nowalk;
	/// <summary>
	/// One-shot hit flag: Update applies a single damage step and clears it, so one hit never
	/// drains more than once.
	/// </summary>
	public bool gotoif;
	private bool oneDeath= true;
	private bool waitingHealth= true;
	/// <summary>
	/// Keeps fight() from restarting each frame while the distance stays between 30 and 35. Moving
	/// past 36 clears it.
	/// </summary>
	public  bool stp ;
	public GameObject elephentlifebar;
	public Slider slider;
    /// <summary>
    /// Follows the slider in parallel and is reset to this value at every respawn.
    /// </summary>
    private float Health = 0.741129f;

    private AudioListenerScript mAudioScript;

    public GameObject eatbtn;
    public GameObject attackbtn;
    public GameObject walkbtn;
    public GameObject controls;
    public GameObject eatbar;
    public GameObject lowenergy;
    private bool noidle = true;
	private PlayerJoyStickMouse1 ps;
    public bool stopper = true;
    void Start () {

		ps = GameObject.Find ("joystick2").GetComponent<PlayerJoyStickMouse1> ();
		lioncamera.SetActive (false);
		wolfcamera.SetActive (false);
		lowenergy.SetActive (false);
		eatbtn.SetActive (false);
        eatbar.SetActive(false);
		slider=GameObject.Find("Slider_tiger").GetComponent<Slider>();
		slider.interactable = false;
        mAudioScript = GameObject.Find("HUDCamera2").GetComponent<AudioListenerScript>();
		zebraslider.SetActive (false);
		elephentlifebar.SetActive (false);
	}
	void BiteAgain(){

		isBite = true;

	}
    void Update()
    {
		// The damage step depends on the saved level against the tiger threshold: 0.2 above it,
		// 0.1 equal to it, 0.04 below it. For example, a slider at 0.74 falls 0.54, 0.34, 0.14 and
		// then to zero or below on the fourth hit above the threshold, while below the threshold
		// it takes 19 hits.
		int level = PlayerPrefs.GetInt ("health_level2");
		if (level > StaticVariables.health_level_tiger && gotoif) {

			slider.value = slider.value - 0.2f;
			Health = Health - .2f;
			gotoif = false;

			if (slider.value <= 0) {
				zebraslider.SetActive (false);
				Red.SetActive (false);
				level = level+15;
				PlayerPrefs.SetInt ("health_level2", level);
				// The integer Range excludes its upper bound, so the index is 0 to 8 and DeerPos
				// needs at least nine entries.
				int rn = UnityEngine.Random.Range(0, 9);
				gameObject.GetComponent<Animation>().Play("run");
				gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled= true;
				transform.position = DeerPos[rn].position;
				Health = 0.741129f;
				slider.value= 0.74f;
			}
		} 
		else if (level == StaticVariables.health_level_tiger && gotoif) {
			slider.value = slider.value - 0.1f;
            Health = Health - .1f;
			gotoif = false;
			if (slider.value <= 0) {
				zebraslider.SetActive (false);
				Red.SetActive (false);
				level = level+15;
				PlayerPrefs.SetInt ("health_level2", level);
				int rn = UnityEngine.Random.Range(0, 9);
				gameObject.GetComponent<Animation>().Play("run");
				gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled= true;
				transform.position = DeerPos[rn].position;
				Health = 0.741129f;
				slider.value= 0.74f;
			}
        }
        else if (level < StaticVariables.health_level_tiger && gotoif)
        {
            slider.value = slider.value - 0.04f;
            Health = Health - .04f;
            gotoif = false;
            if (slider.value <= 0)
            {
			zebraslider.SetActive (false);
                Red.SetActive (false);
                
                level = level+15;
                PlayerPrefs.SetInt("health_level2", level);
                int rn = UnityEngine.Random.Range(0, 9);

                gameObject.GetComponent<Animation>().Play("run");
                gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
                transform.position = DeerPos[rn].position;
                Health = 0.741129f;
                slider.value= 0.74f;
            }

        }
        // The distance bands below overlap, so several blocks can run in one frame, and later ones
        // override the destination and animation set by earlier ones.
        float Distance = Vector3.Distance(Source.transform.position, this.gameObject.transform.position);
        // The low-energy warning appears only once justonce has been set by the 10 to 30 band, the
        // level is below the threshold and the player is within 20.
        if (level<StaticVariables.health_level_tiger && Distance < 20 && justonce){
			lowenergy.SetActive (true);
		}
        else
        {
			lowenergy.SetActive (false);
		}
		if (Distance < 20) {
			isChasing = true;
			zebraslider.SetActive (true);

		}
        // Distances between 35 and 36 fall into no band here, so the previous state carries on.
        if (Distance > 36) {
			stp = false;
			justonce = false;
			this.GetComponent<UnityEngine.AI.NavMeshAgent>().destination = gameObject.transform.position;
			gameObject.GetComponent<Animation>().Play("idle");
			zebraslider.SetActive (false);
				isChasing = false;
		} 
		if ((Distance>10)&&(Distance <= 30))
        {
			justonce = true;
			this.GetComponent<UnityEngine.AI.NavMeshAgent>().destination = EnemyHuntPos.position;
			gameObject.GetComponent<Animation>().Play("walk");
			Debug.Log ("After animation played (fight mode on)");
		}
		// A start here becomes a 4-second lion shot followed by the bite clip; stp blocks a second
		// start until the player leaves past 36.
		if (Distance > 30 && Distance < 35 && !stp){
			stp = true;
			StartCoroutine(fight());
		}
        // A bite needs stopper to be true and isBite to be set, and BiteAgain re-allows it after 4
        // seconds.
        if (Distance <= 10 && isBite && stopper)
        {
            isBite = false;
            nowalk = true;
            if (!DeathTrue)
            {
                transform.LookAt(Source.transform);
                gameObject.GetComponent<Animation>().Play("Take 001");
                mAudioScript.playMusic(786);
            }


            Invoke("BiteAgain", 4.0f);

        }
        else if (Distance > 10 &&Distance > 20 &&  noidle)
        {
                noidle = false;
        }
        // isChasing stays true from the first approach inside 20 until the distance passes 36.
        // nowalk is set by the first bite, so from then on this block no longer replays the walk
        // clip.
        if (isChasing)
        {

			this.GetComponent<UnityEngine.AI.NavMeshAgent>().destination = EnemyHuntPos.position;
			if (!nowalk){ gameObject.GetComponent<Animation>().Play("walk");}
            noidle=false;

        }

        // The player's attack counts only while its attack clip is playing and a trigger contact
        // has set isHitArmed.
        if (Source.GetComponent<Animation>().IsPlaying("Lion_Attack_Start") && isHitArmed)
        {
            isHitArmed = false;
            gotoif= true;
			isBite = false;
			Invoke("BiteAgain", 4.0f);

        }

		// While the bite clip plays, this sends "HealthManagerLion" to the object named "red".
		// waitingHealth then blocks it until WaitForTrue runs 3 seconds later.
		if (gameObject.GetComponent<Animation>().IsPlaying("Take 001") && waitingHealth) {
			Invoke ("WaitForTrue", 3); 
			waitingHealth = false;
			GameObject.Find("red").GetComponent<HealthBarManagerTiger2> ().SendMessage ("HealthManagerLion");
		}
	}
	/// <summary>
	/// Cutscene: hides the controls and shows the lion camera during Source's attack. After 4
	/// seconds it switches to the wolf camera and resets the joystick. It then waits the full
	/// length of the bite clip before bringing the controls back.
	/// </summary>
	IEnumerator fight(){
		walkbtn.SetActive (false);
		attackbtn.SetActive (false);
		controls.SetActive (false);

		lioncamera.SetActive (true);
		Source.GetComponent<Animation>().Play("Lion_Attack_Start");
        mAudioScript.playMusic(111);
        yield return new WaitForSeconds(4);

		wolfcamera.SetActive (true);
		lioncamera.SetActive (false);
		ps.isJoyStickTouched= false;
		ps.runUpactive();
		gameObject.GetComponent<Animation>().Play("Take 001");
        mAudioScript.playMusic(111);
        yield return new WaitForSeconds(this.gameObject.GetComponent<Animation>()["Take 001"].length);
		wolfcamera.SetActive (false);
		controls.SetActive (true);
		walkbtn.SetActive (true);
		attackbtn.SetActive (true);

	}

	void WaitForTrue(){
		waitingHealth = true;
	}
	/// <summary>
	/// Arms a hit on first contact with a Player-tagged collider.
	/// </summary>
	void OnTriggerEnter(Collider other)
    {

        if (other.GetComponent<Collider>().tag == "Player")
        {
            isHitArmed = true;

        }

    }
    /// <summary>
    /// While contact lasts, re-arms at most every 3 seconds, so standing still next to the animal
    /// can still register repeated hits.
    /// </summary>
    void OnTriggerStay(Collider other)
    {

        if (other.GetComponent<Collider>().tag == "Player" && oneTimeAttack)
        {
            oneTimeAttack = false;
            isHitArmed = true;
            Invoke("AgainAttack",3);
        }

    }
	void AgainAttack(){
		oneTimeAttack = true;
	}
    /// <summary>
    /// Leaving contact disarms the hit unless DeathTrue is set.
    /// </summary>
    void OnTriggerExit(Collider other)
    {


        if (other.GetComponent<Collider>().tag == "Player" && !DeathTrue)
        {
            isHitArmed = false;


        }
    }


    /// <summary>
    /// Starts the death sequence: vibration, sound 12 and the death coroutine. It also clears the
    /// static CrocodileHealth flag.
    /// </summary>
    void InitializeDeath()
    {
        Handheld.Vibrate();
        mAudioScript.playMusic(12);
        StartCoroutine(death());
		StaticVariables.CrocodileHealth = false;

    }
    


    /// <summary>
    /// Waits the length of Source's attack clip, then restores normal time, the main camera and the
    /// controls.
    /// </summary>
    IEnumerator Normalizing()
    {
        StaticVariables.isDeathAppear = false;
        yield return new WaitForSeconds(Source.GetComponent<Animation>()["Lion_Attack_Start"].length);
        Time.timeScale = 1;
        SideCamera.SetActive(false);
        MainCamera.SetActive(true);
        Controls.SetActive(true);
        Source.GetComponent<Animation>().Play("Lion_Idle");

    }
	/// <summary>
	/// WaitForSeconds counts scaled time, so at a timeScale of 0.08 the first 1-second wait lasts
	/// about 12.5 real seconds. The collider is off during this time, so no trigger can arm a hit
	/// on the body.
	/// </summary>
	IEnumerator death(){
		mAudioScript.stopWalkingSound();
		Time.timeScale = 0.08f;
		controls.transform.position = new Vector3(-9.0f, -11.5f, 2.337217f);
		SideCamera.SetActive(true);
		this.gameObject.GetComponent<Collider> ().enabled = false;
		this.gameObject.GetComponent<Collider> ().isTrigger = false;
		yield return new WaitForSeconds(1);
        eatbar.SetActive(true);
		eatbtn.SetActive (true);
		controls.transform.position = new Vector3(-2.25f, -11.5f, 2.337217f);
		this.gameObject.GetComponent<Animation> ().Stop ();
		int rn = UnityEngine.Random.Range(0, 9);
		Time.timeScale = 1;
		SideCamera.SetActive(false);
		// The body lies on its side for the 6-second eat window before it respawns upright at a
		// random DeerPos with full health.
		this.gameObject.transform.rotation = Quaternion.Euler(0,0,90);
		yield return new WaitForSeconds(6);
		eatbtn.SetActive (false);
        eatbar.SetActive(false);
        StaticVariables.hidethings = 0;
		stopper = true;
		this.gameObject.GetComponent<Collider> ().enabled = true;
		this.gameObject.GetComponent<Collider> ().isTrigger = true;
		this.gameObject.GetComponent<UnityEngine.AI.NavMeshAgent> ().enabled = true;
		this.transform.position = DeerPos[rn].position;
		this.gameObject.transform.rotation = Quaternion.Euler(0,0,0);
		Health = 0.741129f;
		slider.value= 0.74f;
	}
	/// <summary>
	/// With timeScale at 0.08, the 2-second wait runs about 25 real seconds before normal speed
	/// returns.
	/// </summary>
	IEnumerator deathControl(){
		yield return new WaitForSeconds(this.gameObject.GetComponent<Animation>()["die"].length);
		Time.timeScale = 0.08f;
		this.gameObject.GetComponent<Animation> ().Stop ("die");
		yield return new WaitForSeconds(2);
		Time.timeScale = 1;
		this.gameObject.GetComponent<UnityEngine.AI.NavMeshAgent> ().enabled = true;
	}
}
