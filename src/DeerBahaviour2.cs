/*
 * Prey animal that flees when Source comes within 20 units but stays more than 6 away, running by
 * NavMeshAgent to a random point out of DeerPos[0] to DeerPos[3] and idling once it arrives. A
 * Player-tagged trigger contact starts death; if Source is within 6 units, it plays a slow-motion
 * kill with the side camera, shows the eat controls for 5 s, adds 5 to the stored health_level2
 * and moves the deer to DeerPos[5]. Skip ends the slow-motion view early. Update compares
 * health_level2 with StaticVariables.health_level_horse to shrink the life bar once the lion's
 * attack lands.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class DeerBahaviour2 : MonoBehaviour {

    /// <summary>
    /// Needs at least six entries: Random.Range(0, 4) on ints yields 0 to 3 for flee targets, and
    /// index 5 is the respawn point.
    /// </summary>
    public Transform[] DeerPos;
    public Transform DeerHunt;
    public Transform attackplace;
    public GameObject Source;

    public GameObject runbut;
    public GameObject Skip;

    public Slider slider;
    public Slider slidermain;
    int i;

    /// <summary>
    /// Set to 1 by Skip, which has already shown the eat controls, so death does not show them
    /// again; death sets it back to 0 after the eat window ends.
    /// </summary>
    public int intslider;

    PlayerJoyStick hj;

    public GameObject SideCamera;

    public GameObject MainCamera;

    public GameObject Controls;

    public GameObject AttackButton;

    public GameObject Bars;

    int Score;

    public UnityEngine.AI.NavMeshAgent mNavMeshAgent;

    private bool isDeerDeath;

    private bool oneIndex;
    private bool isNavMesh;
    public bool oneTimeAttack = true;

    public bool isDeerRun;

    AudioListenerScript mAudioScript;

    /// <summary>
    /// Used directly as the red bar's x scale; each counted attack takes away 0.07, so one hit
    /// leaves 0.671129.
    /// </summary>
    private float Health = .741129f;
    public GameObject zebralifebar;
    public GameObject Red;
    public GameObject zebraslider;
    public GameObject eatbtn;
    public GameObject eatbar;

    private bool onecounter = true;
    public bool waitingHealth = true;
    /// <summary>
    /// Set when Source plays Lion_Attack_Start after a contact, and used up by the next Update that
    /// finds the stored level above health_level_horse.
    /// </summary>
    public bool gotoif = false;
    public Slider slider2;
    PlayerJoyStick ps;

    // Use this for initialization
    void Start() {
        ps = GameObject.Find("joystick2").GetComponent<PlayerJoyStick>();
        eatbtn.SetActive(false);
        eatbar.SetActive(false);

        if (Skip != null) {
            Skip.GetComponent<DialogButton>().TouchDown_Click_Event += SkipClickListener;
            Skip.GetComponent<DialogButton>().TouchUp_Click_Event += SkipUpClickListener;
        }
        AttackButton.SetActive(true);
        slidermain = GameObject.Find("Slider").GetComponent<Slider>();
        slider.interactable = false;
        slidermain.interactable = false;
        mAudioScript = GameObject.Find("HUDCamera2").GetComponent<AudioListenerScript>();
        hj = GameObject.Find("joystick2").GetComponent<PlayerJoyStick>();
        zebraslider.SetActive(false);
        zebralifebar.SetActive(false);


    }

    // Update is called once per frame
    void Update() {

        // PlayerPrefs.GetInt returns 0 for a missing key, so until a kill stores a level this test
        // needs health_level_horse below 0.
        int levelcheck = PlayerPrefs.GetInt("health_level2");
        if (levelcheck > StaticVariables.health_level_horse && gotoif) {
            Health = Health - .07f;
            gotoif = false;
            gameObject.GetComponent<Animation>().Play("death");
            // Writes back the value just read, so the stored level doesn't change here.
            PlayerPrefs.SetInt("health_level2", levelcheck);
            InitializeDeath();
            if (zebralifebar.activeSelf) {
                Red.GetComponent<RectTransform>().localScale = new Vector3(Health, .71f, 1);
            }
        }
        float distance = Vector3.Distance(Source.transform.position, gameObject.transform.position);
        // Exactly 20, or 6 and closer, changes nothing here.
        if (distance < 20 && distance > 6) {
            isDeerRun = true;
            zebralifebar.SetActive(true);
            zebraslider.SetActive(true);
        }

        if (distance > 20) {
            isDeerRun = false;
            zebralifebar.SetActive(false);
            zebraslider.SetActive(false);
            // Setting the destination to its own position stops the agent in place.
            GetComponent<UnityEngine.AI.NavMeshAgent>().destination = gameObject.transform.position;
            gameObject.GetComponent<Animation>().Play("idle");
        }

        // oneIndex is set only by the arrival check below, so a new flee point is picked only
        // after the agent has stopped. Clearing isDeerRun keeps it from firing again this frame.
        if (isDeerRun && oneIndex) {
            oneIndex = false;
            i = Random.Range(0, 4);
            gameObject.GetComponent<Animation>().Play("run");
            // A time of 0 turns the deer to face the target at once.
            iTween.LookTo(this.gameObject, DeerPos[i].position, 0);
            GetComponent<UnityEngine.AI.NavMeshAgent>().destination = DeerPos[i].position;
            isDeerRun = false;
        }


        if (Source.GetComponent<Animation>().IsPlaying("Lion_Attack_Start") && isDeerDeath) {
            isDeerDeath = false;
            gotoif = true;
        }

        // Skipped while isNavMesh is set during a catch, so the deer doesn't get a new flee point
        // in the middle of the kill scene.
        if (!isNavMesh && !mNavMeshAgent.pathPending) {
            if (mNavMeshAgent.remainingDistance <= mNavMeshAgent.stoppingDistance) {
                if (!mNavMeshAgent.hasPath || mNavMeshAgent.velocity.sqrMagnitude == 0f) {
                    oneIndex = true;
                    gameObject.GetComponent<Animation>().Play("idle");
                }
            }
        }
    }

    void WaitForTrue() {
        waitingHealth = true;
    }

    void OnTriggerEnter(Collider other) {

        if (other.GetComponent<Collider>().tag == "Player") {
            isNavMesh = true;
            isDeerDeath = true;
            Debug.Log("collided");
            StartCoroutine(death());
        }
    }
    IEnumerator death() {
        int level = PlayerPrefs.GetInt("health_level2");
        float distance = Vector3.Distance(Source.transform.position, gameObject.transform.position);
        // A contact from farther than 6 clears both flags, so that contact can't count as a hit in
        // Update.
        if (distance <= 6) {

            // WaitForSeconds counts scaled time, so at 0.3 a 1.5 s Lion_Attack_Start wait takes 5
            // s of real time.
            Time.timeScale = .3f;
            AttackButton.SetActive(false);
            SideCamera.SetActive(true);
            Controls.SetActive(false);
            runbut.SetActive(false);
            Skip.SetActive(true);
            gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
            gameObject.GetComponent<Animation>().Play("death");
            Source.GetComponent<Animation>().Play("Lion_Attack_Start");
            // The collider stays off until respawn, so the caught deer can't trigger a second
            // death.
            gameObject.GetComponent<Collider>().enabled = false;
            gameObject.GetComponent<Collider>().isTrigger = false;
            yield return new WaitForSeconds(Source.GetComponent<Animation>()["Lion_Attack_Start"].length);
            Time.timeScale = 1;
            Skip.SetActive(false);
            if (!eatbtn.activeSelf && intslider == 0)
            {
                eatbtn.SetActive(true);
                eatbar.SetActive(true);
            }
            Controls.SetActive(true);
            gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
            SideCamera.SetActive(false);
            AttackButton.SetActive(true);
            runbut.SetActive(true);
            // The eat window lasts 5 s of scaled time, then the controls hide whether or not
            // eating finished.
            yield return new WaitForSeconds(5);
            eatbtn.SetActive(false);
            eatbar.SetActive(false);
            intslider = 0;
            level = level + 5;
            PlayerPrefs.SetInt("health_level2", level);

            Time.timeScale = 1;
            Source.GetComponent<Animation>().Play("Lion_Idle");
            SideCamera.SetActive(false);
            StartCoroutine(Normalizing());

            // Picks a new index, but the respawn below always uses DeerPos[5].
            i = Random.Range(0, 4);
            gameObject.GetComponent<Collider>().enabled = true;
            gameObject.GetComponent<Collider>().isTrigger = true;
            transform.position = DeerPos[5].position;
            gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
            // Lets the arrival check run again, so the respawned deer can pick a flee point.
            isNavMesh = false;
        } else {
            isNavMesh = false;
            isDeerDeath = false;
        }
    }
    void SkipClickListener(GameObject sender) {
        mAudioScript.playButtonClickSound();//Play Sound
    }

    /// <summary>
    /// The death coroutine keeps running after Skip, but it writes back the level it read at the
    /// catch plus 5, so a skipped kill adds 5 in all.
    /// </summary>
    void SkipUpClickListener(GameObject sender) {
        int level = PlayerPrefs.GetInt("health_level2");
        Skip.SetActive(false);
        Time.timeScale = 1f;
        SideCamera.SetActive(false);
        MainCamera.SetActive(true);
        Controls.SetActive(true);
        eatbtn.SetActive(true);
        eatbar.SetActive(true);
        // Tells the death coroutine that the eat controls are already showing.
        intslider = 1;
        SideCamera.SetActive(false);
        AttackButton.SetActive(true);
        Source.GetComponent<Animation>().Play("Lion_Idle");
        runbut.SetActive(true);
        Skip.SetActive(false);
        StartCoroutine(Normalizing());

        level = level + 5;
        PlayerPrefs.SetInt("health_level2", level);
    }

    void InitializeDeath() {
        Handheld.Vibrate();
    }

    IEnumerator Normalizing() {
        // Releases the joystick before the wait, so the lion does not keep running through the
        // kill scene.
        ps.isJoyStickTouched = false;
        ps.runUpactive(this.gameObject);
        // Waits one Lion_Attack_Start length in scaled time before restoring speed, cameras and
        // controls.
        yield return new WaitForSeconds(Source.GetComponent<Animation>()["Lion_Attack_Start"].length);
        Time.timeScale = 1;

        SideCamera.SetActive(false);

        MainCamera.SetActive(true);
        Controls.SetActive(true);

        Source.GetComponent<Animation>().Play("Lion_Idle");
    }

}
