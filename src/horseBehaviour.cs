/*
 * Controls a horse prey by its distance from Source: within 6–20 units it shows its life bars and
 * trots to a random one of the first five DeerPos points, and beyond 20 it stops and looks around.
 * The first Player trigger contact adds 7 to the stored health_level1, shows loadingquest, sets
 * the static e1 to "Tiger1" and loads "infinite run scene". A hit registers when Source plays
 * "attack" after that contact. Releasing the skip button restores the cameras and controls and
 * also adds 7 to the stored level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class horseBehaviour : MonoBehaviour
{

    /// <summary>
    /// Static, so its value survives the scene load requested in death1.
    /// </summary>
    public static string e1;
    public GameObject loadingquest;

    public Transform[] DeerPos;
    public Transform DeerHunt;
    public Transform attackplace;
    public GameObject Source;
    public GameObject runnbut;
    public GameObject skip;
    public Slider slider;
    public Slider slidermain;
    private int i;
    public int intslider;
    PlayerJoyStick hj;
    public GameObject SideCamera;
    public GameObject MainCamera;
    public GameObject Controls;
    public GameObject AttackButton;
    public GameObject Bars;
    private int Score;
    public UnityEngine.AI.NavMeshAgent mNavMeshAgent;
    private bool isDeerDeath;
    /// <summary>
    /// Allows one new flee destination and is set again only when the agent has arrived and
    /// stopped.
    /// </summary>
    bool oneIndex;
    /// <summary>
    /// Set on first Player contact; it makes death1 run once and disables the arrival check below.
    /// </summary>
    bool isNavMesh;
    public bool isDeerRun;
    AudioListenerScript mAudioScript;
    public GameObject zebralifebar;
    public GameObject Red;
    public GameObject zebraslider;
    public GameObject eatbtn;
    public GameObject eatbar;
    bool onecounter = true;
    public bool waitingHealth = true;
    public bool oneTimeAttack = true;
    /// <summary>
    /// Drives the x scale of the Red bar, and each registered hit lowers it by 0.07.
    /// </summary>
    float Health = 0.741129f;
    public bool gotoif = false;
    PlayerJoyStickMouse1 ps;
    // Use this for initialization
    void Start()
    {
        eatbtn.SetActive(false);
        eatbar.SetActive(false);
        if (skip != null)
        {
            // Both handlers are subscribed only when a skip button is assigned: press plays a
            // click, and release does the resume work.
            skip.GetComponent<DialogButton>().TouchDown_Click_Event += SkipClickListener;
            skip.GetComponent<DialogButton>().TouchUp_Click_Event += SkipUpClickListener;
        }
        AttackButton.SetActive(true);
        mAudioScript = GameObject.Find("HUDCamera").GetComponent<AudioListenerScript>();
        hj = GameObject.Find("joystick").GetComponent<PlayerJoyStick>();
        zebraslider.SetActive(false);
        zebralifebar.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

        int healthlevel = PlayerPrefs.GetInt("health_level1");

        // The horse dies from one hit only when the stored health_level1 is above the horse
        // threshold; otherwise the flag stays set.
        if (healthlevel > StaticVariables.health_level_horse && gotoif)
        {
            Health = Health - 0.07f;

            gotoif = false;

            gameObject.GetComponent<Animation>().Play("death");
            // Writes back the value just read, leaving the stored level unchanged.
            PlayerPrefs.SetInt("health_level1", healthlevel);
            InitializeDeath();
            if (zebralifebar.activeSelf)
            {
                // Only the bar's x follows Health: 0.741 after one hit becomes about 0.671.
                Red.GetComponent<RectTransform>().localScale = new Vector3(Health, 0.71f, 1);
            }

        }

        float d = Vector3.Distance(Source.transform.position, gameObject.transform.position);
        // At d ≤ 6 neither band applies, so the horse keeps its last destination and animation.
        if (d < 20f && d > 6)
        {
            isDeerRun = true;
            zebralifebar.SetActive(true);
            zebraslider.SetActive(true);
        }
        if (d > 20)
        {
            isDeerRun = false;
            zebralifebar.SetActive(false);
            zebraslider.SetActive(false);
            GetComponent<UnityEngine.AI.NavMeshAgent>().destination = gameObject.transform.position;
            gameObject.GetComponent<Animation>().Play("horse_looking_around");
        }
        if (isDeerRun && oneIndex)
        {
            oneIndex = false;
            // Random.Range with ints excludes the upper bound, so i is 0–4, and DeerPos needs at
            // least five entries.
            i = Random.Range(0, 5);
            gameObject.GetComponent<Animation>().Play("horse_trot");
            // A time of 0 turns the horse to face the point immediately.
            iTween.LookTo(gameObject, DeerPos[i].position, 0);
            GetComponent<UnityEngine.AI.NavMeshAgent>().destination = DeerPos[i].position;
            // Cleared so the next flee needs both a fresh distance check and oneIndex.
            isDeerRun = false;

        }

        //Checking Animation Of Enemy
        if (Source.GetComponent<Animation>().IsPlaying("attack") && isDeerDeath == true)
        {
            // isDeerDeath is set only by the Player contact, so only the first attack animation
            // after contact arms gotoif.
            isDeerDeath = false;
            gotoif = true;
        }

        // Arrival test: when no path is pending and the agent is within stopping distance with no
        // path or zero velocity, the horse idles and oneIndex allows a new flee point.
        if (!isNavMesh && !mNavMeshAgent.pathPending)
        {
            if (mNavMeshAgent.remainingDistance <= mNavMeshAgent.stoppingDistance)
            {
                if (!mNavMeshAgent.hasPath || mNavMeshAgent.velocity.sqrMagnitude == 0f)
                {
                    oneIndex = true;
                    gameObject.GetComponent<Animation>().Play("idle");
                }
            }
        }

    }
    void WaitForTrue()
    {
        waitingHealth = true;
    }

    /// <summary>
    /// The first touch ends the hunt, gives 7 levels, and loads the run scene after a short
    /// delay.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        // The isNavMesh latch ignores every contact after the first.
        if (other.GetComponent<Collider>().tag == "Player" && !isNavMesh)
        {
            isNavMesh = true;
            isDeerDeath = true;
            Debug.Log("collided");
            StartCoroutine(death1());
        }
    }

    /// <summary>
    /// Waits 0.2 seconds before showing loadingquest and 2 more seconds before setting e1 and
    /// requesting the load; both waits use scaled time.
    /// </summary>
    IEnumerator death1()
    {
        int level = PlayerPrefs.GetInt("health_level1");
        level = level + 7;

        PlayerPrefs.SetInt("health_level1", level);
        yield return new WaitForSeconds(0.2f);
        loadingquest.SetActive(true);

        yield return new WaitForSeconds(2f);
        e1 = "Tiger1";
        Application.LoadLevel("infinite run scene");
        loadingquest.SetActive(false);
    }

    void SkipClickListener(GameObject sender)
    {

        mAudioScript.playButtonClickSound();

    }
    void SkipUpClickListener(GameObject sender)
    {

        mAudioScript.stopWalkingSound();

        // The stored level is read here and written back plus 7 at the end of the handler.
        int level1 = PlayerPrefs.GetInt("health_level1");
        mAudioScript.stopWalkingSound();
        skip.SetActive(false);

        // The time scale is reset to 1 so Normalizing's wait and the game run at normal speed.
        Time.timeScale = 1f;
        SideCamera.SetActive(false);
        MainCamera.SetActive(true);
        Controls.SetActive(true);
        eatbtn.SetActive(true);
        eatbar.SetActive(true);
        intslider = 1;

        SideCamera.SetActive(false);
        AttackButton.SetActive(true);
        Source.GetComponent<Animation>().Play("idle");

        runnbut.SetActive(true);
        skip.SetActive(false);
        StartCoroutine(Normalizing());
        level1 = level1 + 7;

        PlayerPrefs.SetInt("health_level1", level1);

    }

    IEnumerator LookAtEnemy(Transform target_transform)
    {
        yield return null;
    }

    void InitializeDeath()
    {
        Handheld.Vibrate();
    }

    /// <summary>
    /// Waits for the length of Source's "attack" clip before returning to the main camera and
    /// playing idle.
    /// </summary>
    IEnumerator Normalizing()
    {
        yield return new WaitForSeconds(Source.GetComponent<Animation>()["attack"].length);

        Time.timeScale = 1f;
        SideCamera.SetActive(false);
        MainCamera.SetActive(true);
        Controls.SetActive(true);
        Source.GetComponent<Animation>().Play("idle");
    }
}
