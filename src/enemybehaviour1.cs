/*
 * Drives a lion enemy by its distance from Source: it idles when far, walks toward EnemyHuntPos
 * when near, plays a one-time camera intro in the 11–15 band and bites within 5 units. A hit
 * registers when Source plays "Take 001" after a Player trigger contact has armed isHitArmed.
 * Update then lowers the slider by an amount chosen by comparing the stored health_level1 with
 * StaticVariables.health_level_tiger. When the slider empties, the lion returns to DeerPos[0] and
 * the stored level gains 15. Invoke callbacks reopen the bite, attack and health-message flags
 * after fixed delays.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class enemybehaviour1 : MonoBehaviour
{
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
    /// Armed by Player trigger contact and consumed once when Source is seen playing "Take 001",
    /// which turns one contact into one hit.
    /// </summary>
    private bool isHitArmed;
    private bool isChasing;
    /// <summary>
    /// Lets OnTriggerStay re-arm at most once every 3 seconds, until AgainAttack reopens it.
    /// </summary>
    bool oneTimeAttack = true;
    /// <summary>
    /// Cleared when the lion bites or is hit; BiteAgain restores it 4 seconds later.
    /// </summary>
    bool isBite = true;
    bool oneDeath = true;
    /// <summary>
    /// Lets the health-bar message go out once per attack animation, with WaitForTrue reopening it
    /// after 3 seconds.
    /// </summary>
    bool waitingHealth = true;
    /// <summary>
    /// Set while d is in (5, 12] and cleared beyond 15; the low-energy warning shows only while it
    /// is set.
    /// </summary>
    bool justonce;
    bool DeathTrue;
    bool nowalk;
    bool noidle = true;
    /// <summary>
    /// Set for one frame when a hit lands; the top of Update applies one damage step and clears it.
    /// </summary>
    public bool gotoif = false;
    /// <summary>
    /// Kept in step with slider.value by the same subtraction; both reset to about 0.74 on respawn.
    /// </summary>
    float Health = 0.741129f;

    /// <summary>
    /// Latches the fight intro so it starts once per approach; cleared when d exceeds 15.
    /// </summary>
    public bool stp = false;
    public GameObject elephentlifebar;
    public Slider slider;
    AudioListenerScript mAudioScript;
    public GameObject eatbtn;
    public GameObject attackbtn;
    public GameObject walkbtn;
    public GameObject controls;
    public GameObject eatbar;
    public GameObject lowenergy;

    PlayerJoyStick ps;
    /// <summary>
    /// Must be true for the close-range bite; death() sets it back to true.
    /// </summary>
    public bool stopper = true;
    // Use this for initialization
    void Start()
    {
        // These lookups use GameObject.Find, so objects named joystick, Slider_tiger and HUDCamera
        // must exist and be active at start, or GetComponent is called on null.
        ps = GameObject.Find("joystick").GetComponent<PlayerJoyStick>();
        lioncamera.SetActive(false);
        wolfcamera.SetActive(false);
        lowenergy.SetActive(false);
        eatbtn.SetActive(false);
        eatbar.SetActive(false);
        // Replaces any inspector-assigned slider with the one named Slider_tiger and makes it
        // display-only.
        slider = GameObject.Find("Slider_tiger").GetComponent<Slider>();
        slider.interactable = false;
        mAudioScript = GameObject.Find("HUDCamera").GetComponent<AudioListenerScript>();
        zebraslider.SetActive(false);
        elephentlifebar.SetActive(false);
    }

    void BiteAgain()
    {
        isBite = true;
    }

    // Update is called once per frame
    void Update()
    {
        int health_level_player1 = PlayerPrefs.GetInt("health_level1");
        // The three branches differ only in damage: 0.2 when the stored level is above
        // health_level_tiger, 0.1 when equal and 0.04 when below.
        if (health_level_player1 > StaticVariables.health_level_tiger && gotoif)
        {
            slider.value = slider.value - 0.2f;
            Health = Health - 0.2f;

            gotoif = false;


            // Starting from 0.74, it takes four 0.2 hits, eight 0.1 hits or nineteen 0.04 hits to
            // reach zero.
            if (slider.value <= 0)
            {
                zebraslider.SetActive(false);
                Red.SetActive(false);
                // The reward of 15 raises the stored level and can move later fights into a
                // higher-damage branch.
                health_level_player1 = health_level_player1 + 15;
                PlayerPrefs.SetInt("health_level1", health_level_player1);
                gameObject.GetComponent<Animation>().Play("Lion_Run");
                gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
                // On respawn the lion moves to DeerPos[0], and both health values refill.
                transform.position = DeerPos[0].position;
                Health = 0.741129f;
                slider.value = 0.74f;
            }
        }

        else if (health_level_player1 == StaticVariables.health_level_tiger && gotoif)
        {
            slider.value = slider.value - 0.1f;
            Health = Health - 0.1f;

            gotoif = false;


            if (slider.value <= 0)
            {
                zebraslider.SetActive(false);
                Red.SetActive(false);
                health_level_player1 = health_level_player1 + 15;
                PlayerPrefs.SetInt("health_level1", health_level_player1);
                gameObject.GetComponent<Animation>().Play("Lion_Run");
                gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
                transform.position = DeerPos[0].position;
                Health = 0.741129f;
                slider.value = 0.74f;
            }
        }

        else if (health_level_player1 < StaticVariables.health_level_tiger && gotoif)
        {
            slider.value = slider.value - 0.04f;
            Health = Health - 0.04f;

            gotoif = false;


            if (slider.value <= 0)
            {
                zebraslider.SetActive(false);
                Red.SetActive(false);
                health_level_player1 = health_level_player1 + 15;
                PlayerPrefs.SetInt("health_level1", health_level_player1);
                gameObject.GetComponent<Animation>().Play("Lion_Run");
                gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
                transform.position = DeerPos[0].position;
                Health = 0.741129f;
                slider.value = 0.74f;
            }
        }

        // The distance bands below overlap and are tested in order each frame, so later blocks
        // override earlier animation and destination choices.
        float d = Vector3.Distance(Source.transform.position, gameObject.transform.position);

        if (health_level_player1 < StaticVariables.health_level_tiger && d < 12 && justonce == true)
        {
            lowenergy.SetActive(true);
        }
        else
            lowenergy.SetActive(false);

        // isChasing stays true between 12 and 15 once set and is cleared only past 15, which gives
        // a hysteresis band.
        if (d < 12)
        {
            isChasing = true;
            zebraslider.SetActive(true);
        }
        if (d > 15)
        {
            stp = false;
            justonce = false;
            // Setting the destination to the agent's own position halts it in place.
            GetComponent<UnityEngine.AI.NavMeshAgent>().destination = gameObject.transform.position;
            gameObject.GetComponent<Animation>().Play("Lion_Idle");
            zebraslider.SetActive(false);
            isChasing = false;
        }
        if (d > 5 && d <= 12)
        {
            justonce = true;
            GetComponent<UnityEngine.AI.NavMeshAgent>().destination = EnemyHuntPos.position;
            gameObject.GetComponent<Animation>().Play("Lion_Walk");
            Debug.Log("After animation played (fight mode on)");
        }
        // The intro starts once when d enters 11–15, a band that overlaps the walk band at 11–12.
        if (d > 11 && d < 15)
        {
            if (stp == false)
            {
                stp = true;
                StartCoroutine(fight());
            }
        }
        // A bite clears isBite and sets nowalk, so no repeat bite happens until BiteAgain runs 4
        // seconds later.
        if (d <= 5 && isBite == true && stopper)
        {
            isBite = false;
            nowalk = true;
            if (DeathTrue == false)
            {
                transform.LookAt(Source.transform);
                gameObject.GetComponent<Animation>().Play("Lion_Attack_Start");
                mAudioScript.playMusic(786);
            }
            Invoke("BiteAgain", 4f);
        }
        if (d > 5 && d > 12 && noidle == true)
        {
            noidle = false;
        }
        if (isChasing)
        {
            GetComponent<UnityEngine.AI.NavMeshAgent>().destination = EnemyHuntPos.position;
            if (nowalk == false)
            {
                gameObject.GetComponent<Animation>().Play("Lion_Walk");
            }
            noidle = false;
        }
        //Checking Animation of Enemy
        if (Source.GetComponent<Animation>().IsPlaying("Take 001") && isHitArmed == true)
        {
            // isHitArmed is consumed so one contact counts once; gotoif applies the damage on the
            // next frame, and biting is blocked for 4 seconds.
            isHitArmed = false;
            gotoif = true;
            isBite = false;
            Invoke("BiteAgain", 4f);
        }
        // Each time Lion_Attack_Start is seen playing, the tiger health bar is messaged once, then
        // the message is locked for 3 seconds.
        if (gameObject.GetComponent<Animation>().IsPlaying("Lion_Attack_Start") && waitingHealth == true)
        {
            Invoke("WaitForTrue", 3f);
            waitingHealth = false;
            GameObject.Find("red").GetComponent<HealthBarManagerTiger>().SendMessage("HealthManagerLion");
        }
    }
    /// <summary>
    /// Scripted intro: hides the controls, shows lioncamera for 4 seconds while Source plays "Take
    /// 001", then shows wolfcamera for the length of the Lion_Howl clip, then restores the
    /// controls; the waits use scaled time.
    /// </summary>
    IEnumerator fight()
    {
        walkbtn.SetActive(false);
        attackbtn.SetActive(false);
        controls.SetActive(false);
        lioncamera.SetActive(true);
        Source.GetComponent<Animation>().Play("Take 001");
        mAudioScript.playMusic(111);
        yield return new WaitForSeconds(4f);
        wolfcamera.SetActive(true);
        lioncamera.SetActive(false);
        ps.isJoyStickTouched = false;
        ps.runUpactive(gameObject);
        gameObject.GetComponent<Animation>().Play("Lion_Howl");
        mAudioScript.playMusic(111);
        yield return new WaitForSeconds(gameObject.GetComponent<Animation>()["Lion_Howl"].length);
        wolfcamera.SetActive(false);
        controls.SetActive(true);
        walkbtn.SetActive(true);
        attackbtn.SetActive(true);

    }
    IEnumerator showenergy()
    {
        yield return new WaitForSeconds(3f);
        lowenergy.SetActive(false);
    }

    void WaitForTrue()
    {
        waitingHealth = true;
    }

    void OnTriggerEnter(Collider other)
    {

        if (other.GetComponent<Collider>().tag == "Player")
        {
            isHitArmed = true;

        }

    }
    /// <summary>
    /// Re-arms a hit every 3 seconds while the Player stays in contact, so staying inside can land
    /// repeated hits.
    /// </summary>
    void OnTriggerStay(Collider other)
    {

        if (other.GetComponent<Collider>().tag == "Player" && oneTimeAttack)
        {
            oneTimeAttack = false;
            isHitArmed = true;
            Invoke("AgainAttack", 3f);


        }
    }

    void AgainAttack()
    {
        oneTimeAttack = true;
    }

    void OnTriggerExit(Collider other)
    {

        if (other.GetComponent<Collider>().tag == "Player" && DeathTrue == false)
        {
            isHitArmed = false;
        }

    }
    void InitializeDeath()
    {
        Handheld.Vibrate();
        mAudioScript.playMusic(12);
        StartCoroutine(death());
        StaticVariables.CrocodileHealth = false;
    }

    IEnumerator Normalizing()
    {
        StaticVariables.isDeathAppear = false;
        yield return new WaitForSeconds(Source.GetComponent<Animation>()["Lion_Attack_Start"].length);
        Time.timeScale = 1f;
        SideCamera.SetActive(false);
        MainCamera.SetActive(true);
        Controls.SetActive(true);
        Source.GetComponent<Animation>().Play("Lion_Idle");
    }

    /// <summary>
    /// Slow-motion death: at timeScale 0.08 the one-second wait lasts about 12.5 real seconds, then
    /// a 6-second eat window runs before the respawn at DeerPos[0].
    /// </summary>
    IEnumerator death()
    {
        mAudioScript.stopWalkingSound();
        Time.timeScale = 0.08f;
        controls.transform.position = new Vector3(-9f, -11.5f, 2.337217f);
        SideCamera.SetActive(true);
        // The collider stays off for the sequence so no trigger contacts arrive, and it is
        // re-enabled as a trigger at the end.
        GetComponent<Collider>().enabled = false;
        GetComponent<Collider>().isTrigger = false;
        yield return new WaitForSeconds(1);
        eatbar.SetActive(true);
        eatbtn.SetActive(true);
        controls.transform.position = new Vector3(-2.25f, -11.5f, 2.337217f);
        GetComponent<Animation>().Stop();
        Time.timeScale = 1f;
        SideCamera.SetActive(false);
        transform.rotation = Quaternion.Euler(0, 0, 90);
        yield return new WaitForSeconds(6f);
        eatbtn.SetActive(false);
        eatbar.SetActive(false);
        StaticVariables.hidethings = 0;
        stopper = true;
        GetComponent<Collider>().enabled = true;
        GetComponent<Collider>().isTrigger = true;
        GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
        transform.position = DeerPos[0].position;
        transform.rotation = Quaternion.Euler(0, 0, 0);
        Health = 0.741129f;
        slider.value = 0.74f;
    }

    /// <summary>
    /// Under timeScale 0.08, the two-second wait lasts about 25 real seconds before normal speed
    /// returns.
    /// </summary>
    IEnumerator deathControl()
    {
        yield return new WaitForSeconds(gameObject.GetComponent<Animation>()["die"].length);
        Time.timeScale = 0.08f;
        gameObject.GetComponent<Animation>().Stop("die");
        yield return new WaitForSeconds(2);
        Time.timeScale = 1f;
        GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;

    }
}
