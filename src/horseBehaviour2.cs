/*
 * Controls a horse that reacts to Source's distance: between 6 and 20 it shows its life bar and
 * flees, and beyond 20 it stands and looks around. When it arrives and stops, it can flee again to
 * one of the first five DeerPos points. Its first Player-tagged trigger contact adds 7 to the
 * saved "health_level2", sets the static a to "lion" and loads "infinite run scene" after a short
 * loading panel. Skip button handlers restore the cameras and controls and also add 7.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class horseBehaviour2 : MonoBehaviour
{
    public GameObject loadingquest;

    public Transform[] DeerPos;

    public Transform DeerHunt;

    public Transform attackplace;

    public GameObject Source;

    public GameObject runnbut;

    public GameObject skip;

    public Slider slider;

    public Slider slidermain;

    /// <summary>
    /// Index of the current flee target, 0 to 4.
    /// </summary>
    private int i;

    public int intslider;

    PlayerJoyStick hj;
    public GameObject SideCamera;
    public GameObject MainCamera;
    public GameObject Controls;
    public GameObject AttackButton;
    public GameObject Bars;
    private int Score;

    public  UnityEngine.AI.NavMeshAgent mNavMeshAgent;


    /// <summary>
    /// Set on the first player contact. It turns into gotoif once Source's attack clip is playing.
    /// </summary>
    bool isDeerDeath;

    /// <summary>
    /// Set when the agent has arrived and stopped, and lets Update pick exactly one new flee
    /// target.
    /// </summary>
    bool oneIndex = false;

    /// <summary>
    /// Latches on the first player contact, blocking more triggers and the arrival check.
    /// </summary>
    bool isNavMesh = false;

    public bool isDeerRun = false;

    AudioListenerScript mAudioScript;

    public GameObject zebralifebar;
    public GameObject Red;
    public GameObject zebraslider;

    /// <summary>
    /// Lowered by 0.07 per registered hit and used as the x scale of the Red bar.
    /// </summary>
    private float Health = 0.741129f;

    bool onecounter = true;

    public bool waitingHealth = true;

    public bool oneTimeAttack = true;

    public GameObject eatbtn;

    public GameObject eatbar;

    public bool gotoif;

    /// <summary>
    /// Static, so the value set before the scene load is still readable after the new scene is
    /// loaded.
    /// </summary>
    public static string a;

    PlayerJoyStickMouse1 ps;
    void Start()
    {
        eatbtn.SetActive(false);
        eatbar.SetActive(false);
        // The DialogButton events are subscribed only when a skip button is assigned.
        if (skip != null)
        {
            skip.GetComponent<DialogButton>().TouchDown_Click_Event += this.SkipClickListener;
            skip.GetComponent<DialogButton>().TouchUp_Click_Event += this.SkipUpClickListener;
        }
        AttackButton.SetActive(true);
        mAudioScript = GameObject.Find("HUDCamera2").GetComponent<AudioListenerScript>();
        hj = GameObject.Find("joystick2").GetComponent<PlayerJoyStick>();

        zebraslider.SetActive(false);
        zebralifebar.SetActive(false);
    }



    void Update()
    {
		int level = PlayerPrefs.GetInt ("health_level2");
        // This reacts only when the saved level is above the horse threshold, and gotoif makes it
        // fire once per hit. After one hit Health drops from 0.741129 to 0.671129, and that
        // becomes the Red bar's x scale.
        if (level > StaticVariables.health_level_horse && gotoif)
        {
            

            Health = Health - .07f;

			gotoif = false;
			this.GetComponent<Animation>().Play("death");
			PlayerPrefs.SetInt ("health_level2", level);
			InitializeDeath ();

            if (zebralifebar.activeSelf)
            {
                Red.GetComponent<RectTransform>().localScale = new Vector3(Health, .71f, 1.0f);
            }
        }
     
            float Distance = Vector3.Distance(Source.transform.position, this.gameObject.transform.position);
            // Exactly 20 matches neither band and 6 or closer sets no flee flag, so the horse
            // keeps its current state then.
            if (Distance < 20 && Distance>6)
            {
                isDeerRun = true;
                zebralifebar.SetActive(true);
                zebraslider.SetActive(true);




            }
            if (Distance > 20)
            {
                isDeerRun = false;
                zebralifebar.SetActive(false);
                zebraslider.SetActive(false);

                this.GetComponent<UnityEngine.AI.NavMeshAgent>().destination = this.gameObject.transform.position;
                this.gameObject.GetComponent<Animation>().Play("horse_looking_around");

            }
            // isDeerRun is cleared right after use, so each arrival leads to at most one random
            // target. Range(0, 5) gives 0 to 4.
            if (isDeerRun && oneIndex)
            {
                oneIndex = false;
                i = UnityEngine.Random.Range(0, 5);
                this.gameObject.GetComponent<Animation>().Play("horse_trot");
                // A time of 0 makes iTween turn the horse to face the target at once, before the
                // agent starts moving.
                iTween.LookTo(this.gameObject, DeerPos[i].position, 0);

                this.GetComponent<UnityEngine.AI.NavMeshAgent>().destination = DeerPos[i].position;
                isDeerRun = false;


            }

            if (Source.GetComponent<Animation>().IsPlaying("Lion_Attack_Start") && isDeerDeath)
            {
                isDeerDeath = false;
                gotoif= true;


            }
            // pathPending is checked first because remainingDistance is not valid while a path is
            // still being computed. Arrival also needs either no path or zero velocity.
            if (!isNavMesh && !mNavMeshAgent.pathPending && mNavMeshAgent.remainingDistance <= mNavMeshAgent.stoppingDistance)
            {
                if (!mNavMeshAgent.hasPath || mNavMeshAgent.velocity.sqrMagnitude == 0f)
                {
                    oneIndex = true;
                    this.gameObject.GetComponent<Animation>().Play("idle");
                }
            }
            


        
    }

    void WaitForTrue()
    {
        waitingHealth = true;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Collider>().tag == "Player" && !isNavMesh)
        {
            isNavMesh = true;
            isDeerDeath = true;
            Debug.Log("collided");
            StartCoroutine(death1());
        }

    }

    /// <summary>
    /// The level gain is saved at once, before the 0.2-second and 2-second waits and the scene
    /// load.
    /// </summary>
    IEnumerator death1()
    {
        int level = PlayerPrefs.GetInt("health_level2");
        level = level + 7;
        PlayerPrefs.SetInt("health_level2", level);
        a = "lion";
        yield return new WaitForSeconds(.2f);
        loadingquest.SetActive(true);
        yield return new WaitForSeconds(2);
        
        Application.LoadLevel("infinite run scene");
        loadingquest.SetActive(false);

    }


    void SkipClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }

    /// <summary>
    /// Called when the skip button is released. It returns to the main camera and normal time,
    /// shows the eat controls and adds 7 to the saved level.
    /// </summary>
    void SkipUpClickListener(GameObject sender)
    {
        mAudioScript.stopWalkingSound();
        int level = PlayerPrefs.GetInt("health_level2");

        mAudioScript.stopWalkingSound();
        skip.SetActive(false);
        Time.timeScale = 1;
        SideCamera.SetActive(false);
        MainCamera.SetActive(true);
        Controls.SetActive(true);
        eatbtn.SetActive(true);
        eatbar.SetActive(true);

        intslider = 1;

        SideCamera.SetActive(false);
        AttackButton.SetActive(true);
        Source.GetComponent<Animation>().Play("Lion_Idle");
        runnbut.SetActive(true);
        skip.SetActive(false);
        StartCoroutine(Normalizing());
        level = level + 7;
        PlayerPrefs.SetInt("health_level2", level);

    }

    IEnumerator LookAtEnemy(Transform target_transform)
    {
        yield return null;
    }

    /// <summary>
    /// Only makes the device vibrate.
    /// </summary>
    void InitializeDeath()
    {
        Handheld.Vibrate();

    }

    /// <summary>
    /// Waits, in scaled time, the length of Source's attack clip before restoring the main view and
    /// the lion's idle clip.
    /// </summary>
    IEnumerator Normalizing()
    {
        yield return new WaitForSeconds(Source.GetComponent<Animation>()["Lion_Attack_Start"].length);
        Time.timeScale = 1;
        SideCamera.SetActive(false);
        MainCamera.SetActive(true);
        Controls.SetActive(true);
        Source.GetComponent<Animation>().Play("Lion_Idle");

    }
}
