/*
 * Drives one enemy character that reacts to the player object in Source by distance. At 13 units
 * or more it sleeps, within 10 it walks toward EnemyHuntPos, within 12 it starts a scripted fight
 * with camera swaps, and within 5 it faces the player and attacks. The trigger callbacks set
 * isHitArmed, and Update turns that into gotoif, so the next Update takes one step off the life
 * slider. When the slider reaches zero, the death coroutine slows time, offers the eat controls
 * for five seconds, and then respawns the character at DeerPos[0] with Health and the bar
 * refilled.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;




public class tigerWolfMoment2 : MonoBehaviour
{
    public Transform EnemyHuntPos;
    /// <summary>
    /// Only the first entry is read, as the respawn point.
    /// </summary>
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
    /// isHitArmed is true while the player may land a strike; justonce marks entry into the walk
    /// band and gates the low-energy prompt; once set, nowalk stops the chase from replaying Walk.
    /// </summary>
    bool isHitArmed, isChasing, justonce, DeathTrue, nowalk;
    /// <summary>
    /// Set when a strike lands; the next Update applies one damage step and clears it.
    /// </summary>
    public bool gotoif;
    public GameObject elephentlifebar;
    public GameObject runbutton;
    public Slider slider;
    AudioListenerScript mAudioScript;
    public GameObject eatbtn;
    /// <summary>
    /// Lets fight() start once per approach; it is cleared only at 13 units or more.
    /// </summary>
    public bool stp;
    public GameObject attackbtn, walkbtn,controls,eatbar,lowenergy,lioncamera,wolfcamera;

    // Use this for initialization
    void Start()
    {
        ps = GameObject.Find("joystick2").GetComponent<PlayerJoyStick>();
        lioncamera.SetActive(false);
        wolfcamera.SetActive(false);
        lowenergy.SetActive(false);
        eatbtn.SetActive(false);
        eatbar.SetActive(false);

            // The slider found by name replaces any Inspector value, so Slider_wolfbar must exist
            // when Start runs.
            slider =GameObject.Find("Slider_wolfbar").GetComponent<Slider>();
            slider.interactable = false;
            mAudioScript = GameObject.Find("HUDCamera2").GetComponent<AudioListenerScript>();
            zebraslider.SetActive(false);
            elephentlifebar.SetActive(false);

    }

    private void BiteAgain()
    {
        isBite = true;
    }

    /// <summary>
    /// oneTimeAttack limits trigger re-arming to every 3 s, isBite spaces this character's attacks
    /// 4 s apart, and waitingHealth spaces player-damage messages 3 s apart.
    /// </summary>
    bool oneTimeAttack = true, isBite = true, oneDeath = true, waitingHealth = true, noidle = true;
    float Health = 0.741129f;
    /// <summary>
    /// False during the death sequence, which blocks walking and attacking.
    /// </summary>
    public bool stopper = true;
    private PlayerJoyStick ps;

    // Update is called once per frame
    void Update()
    {
            // The step depends on the saved level against StaticVariables.health_level_wolf: 0.2
            // above it, 0.1 equal to it, 0.07 below it. From 0.74 that is 4, 8 or 11 hits to reach
            // zero.
            int healthLevel = PlayerPrefs.GetInt("health_level2");
        if (healthLevel > StaticVariables.health_level_wolf && gotoif)
            {
                slider.value -= 0.2f;
                Health -= 0.2f;
                gotoif = false;
                if (slider.value <= 0)
                {
                    zebraslider.SetActive(false);
                    Red.SetActive(false);
                    // Each kill adds 10 to the same key that the elephant script raises by 12.
                    healthLevel += 10;
                    PlayerPrefs.SetInt("health_level2", healthLevel);
                    gameObject.GetComponent<Animation>().Play("Death");
                    InitializeDeath();
                }
            }
        else if (healthLevel == StaticVariables.health_level_wolf && gotoif)
        {
            slider.value -= 0.1f;
            Health -= 0.1f;
            gotoif = false;
            if (slider.value <= 0)
            {
                zebraslider.SetActive(false);
                Red.SetActive(false);
                healthLevel += 10;
                PlayerPrefs.SetInt("health_level2", healthLevel);
                gameObject.GetComponent<Animation>().Play("Death");
                InitializeDeath();
            }
        }
        else if (healthLevel < StaticVariables.health_level_wolf && gotoif)
        {
            slider.value -= 0.07f;
            Health -= 0.07f;
            gotoif = false;
            if (slider.value <= 0)
            {
                zebraslider.SetActive(false);
                Red.SetActive(false);
                healthLevel += 10;
                PlayerPrefs.SetInt("health_level2", healthLevel);
                gameObject.GetComponent<Animation>().Play("Death");
                InitializeDeath();
            }
        }

        float dist = Vector3.Distance(Source.transform.position, transform.position);
        // The warning shows only within 10 units, below the threshold, and after justonce is set;
        // otherwise it is hidden every frame.
        if (healthLevel < StaticVariables.health_level_wolf && dist < 10 && justonce)
        {
            lowenergy.SetActive(true);
        }
        else
        {
            lowenergy.SetActive(false);
        }

            if (dist < 9)
            {
                isChasing = true;
                zebraslider.SetActive(true);
                elephentlifebar.SetActive(true);
            }

       
            // At 13 or more the character parks on its own position and resets stp and justonce.
            // Between 12 and 13 no band runs, so the state from the last band stays.
            if (dist >= 13)
            {
                justonce = false;
                stp = false;
                GetComponent<UnityEngine.AI.NavMeshAgent>().destination = gameObject.transform.position;
                gameObject.GetComponent<Animation>().Play("lopp Sleep");
                zebraslider.SetActive(false);
                elephentlifebar.SetActive(false);
                isChasing = false;
            }
            // Between 9 and 10 this overlaps the chase band, which also sets EnemyHuntPos as the
            // destination.
            if (dist > 5 && dist <= 10 && stopper)
            {
                justonce = true;
                GetComponent<UnityEngine.AI.NavMeshAgent>().destination = EnemyHuntPos.position;
                gameObject.GetComponent<Animation>().Play("Walk");
            }

            // Since stp resets only at 13 units, fight() starts once the player comes within 12;
            // at 11, for example, it starts in the same frame as the walk.
            if (dist > 9 && dist < 12 && !stp)
            {
                stp = true;
                StartCoroutine(fight());
            }


            // Faces the player before each attack, which happens at most once per 4 s through
            // BiteAgain.
            if (dist <= 5 && isBite && stopper)
            {
                
                isBite = false;
                nowalk = true;
                if (!DeathTrue)
                {
                    transform.LookAt(Source.transform);
                    gameObject.GetComponent<Animation>().Play("Attack");
                    mAudioScript.playMusic(131);
                }
                Invoke("BiteAgain", 4f);
            }

            if (dist > 5 && dist > 12 && noidle)
            {
                noidle = false;
            }

            if (isChasing)
            {
                
                GetComponent<UnityEngine.AI.NavMeshAgent>().destination = EnemyHuntPos.position;

                // After the first attack sets nowalk, the chase keeps moving the agent but no
                // longer forces the Walk clip.
                if (!nowalk)
                {
                    gameObject.GetComponent<Animation>().Play("Walk");

                }


                noidle = false;
            }

            // A strike counts only while the player's attack clip plays and the player is inside
            // the trigger. Clearing isHitArmed gives one strike per contact.
            if (Source.GetComponent<Animation>().IsPlaying("Lion_Attack_Start") && isHitArmed)
            {
                Debug.Log("hello");
                isHitArmed = false;
                gotoif = true;
                isBite = false;
                Invoke("BiteAgain", 4f);
            }

            // While the Attack clip plays, the object named red gets at most one HealthManagerWolf
            // message per 3 s.
            if (gameObject.GetComponent<Animation>().IsPlaying("Attack") && waitingHealth)
            {
                Invoke("WaitForTrue", 3f);
                waitingHealth = false;
              GameObject.Find("red").GetComponent<HealthBarManagerTiger2>().SendMessage("HealthManagerWolf");
        }
    }

    /// <summary>
    /// Hides the controls and shows lioncamera for 4 s while Source attacks. It then switches to
    /// wolfcamera for the length of Stund Up, leaves the character in Fight Idle, and restores the
    /// controls.
    /// </summary>
    IEnumerator fight()
    {
            walkbtn.SetActive(false);
            attackbtn.SetActive(false);
            controls.SetActive(false);
            lioncamera.SetActive(true);
            Source.GetComponent<Animation>().Play("Lion_Attack_Start");
            mAudioScript.playMusic(111);
            yield return new WaitForSeconds(4f);
            wolfcamera.SetActive(true);
            lioncamera.SetActive(false);
            ps.isJoyStickTouched = false;
            ps.runUpactive(gameObject);
            gameObject.GetComponent<Animation>().Play("Stund Up");
            mAudioScript.playMusic(131);
            yield return new WaitForSeconds(gameObject.GetComponent<Animation>()["Stund Up"].length);
            gameObject.GetComponent<Animation>().Play("Fight Idle");
        wolfcamera.SetActive(false);
            controls.SetActive(true);
            walkbtn.SetActive(true);
        attackbtn.SetActive(true);
    }

    private void WaitForTrue()
    {
        waitingHealth = true;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Collider>().tag == "Player")
        {
            isHitArmed = true;
        }
    }

    /// <summary>
    /// Re-arms a strike at most every 3 s while the player stays inside, through AgainAttack.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (other.GetComponent<Collider>().tag == "Player" && oneTimeAttack)
        {
            oneTimeAttack = false;
            isHitArmed = true;

            Invoke("AgainAttack", 3f);
        }
    }

    private void AgainAttack()
    {
        oneTimeAttack = true;
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<Collider>().tag == "Player" && !DeathTrue)
        {
            isHitArmed = false;
        }
    }

    /// <summary>
    /// Update calls this in the frame the slider reaches zero, after Death has started.
    /// </summary>
    private void InitializeDeath()
    {
        Handheld.Vibrate();
        mAudioScript.playMusic(12);
        StartCoroutine(death());
        StaticVariables.CrocodileHealth = false;
    }

        /// <summary>
        /// Hides the low-energy prompt 3 s after it starts.
        /// </summary>
        IEnumerator showenergy()
        {
            yield return new WaitForSeconds(3f);
            lowenergy.SetActive(false);
        }

        /// <summary>
        /// Waits the length of the player's attack clip, then restores normal time, the main camera
        /// and the controls.
        /// </summary>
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
    /// Time slows to 0.08 while the collider and nav agent are off. The Death wait uses scaled
    /// time, so a 1 s clip takes about 12.5 real seconds. After the wait the character loops lopp
    /// Sleep through the 5 s eat window.
    /// </summary>
    IEnumerator death()
    {
        mAudioScript.stopWalkingSound();
        runbutton.SetActive(false);
        StaticVariables.hidethings = 1;
        stopper = false;
        Time.timeScale = 0.08f;
        controls.transform.position = new Vector3(-9.0f, -11.5f, 2.337217f);
        SideCamera.SetActive(true);
        gameObject.GetComponent<Collider>().enabled = false;
        gameObject.GetComponent<Collider>().isTrigger = false;
        GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
        yield return new WaitForSeconds(gameObject.GetComponent<Animation>()["Death"].length);
        Time.timeScale = 1f;
        SideCamera.SetActive(false);
        gameObject.GetComponent<Animation>().Play("lopp Sleep");
        // Puts controls back after it was moved aside at the start of the sequence.
        controls.transform.position = new Vector3(-2.25f, -11.5f, 2.337217f);
        Controls.SetActive(true);
        runbutton.SetActive(true);
        eatbar.SetActive(true);
        eatbtn.SetActive(true);
        yield return new WaitForSeconds(5.0f);
        eatbtn.SetActive(false);
        eatbar.SetActive(false);
        StaticVariables.hidethings = 0;
        stopper = true;
        gameObject.GetComponent<Collider>().enabled = true;
        gameObject.GetComponent<Collider>().isTrigger = true;
        GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
        transform.position = DeerPos[0].position;
        // Restores Health and the bar to their starting fill so the next fight starts full.
        Health = 0.741129f;
        slider.value = 0.74f;
    }

    /// <summary>
    /// Waits for the Death clip to end, holds slow motion for 2 s of scaled time, then restores
    /// time and re-enables the nav agent.
    /// </summary>
    IEnumerator deathControl()
    {
        yield return new WaitForSeconds(gameObject.GetComponent<Animation>()["Death"].length);
        Time.timeScale = 0.08f;
        gameObject.GetComponent<Animation>().Stop("death");
        yield return new WaitForSeconds(2.0f);

        Time.timeScale = 1f;
        GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;

    }
}
