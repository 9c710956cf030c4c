/*
 * Drives one enemy character that reacts to the player object in Source by distance. Beyond 15
 * units it idles, within 12 it walks toward EnemyHuntPos, within 15 it starts a scripted fight
 * with camera swaps, and within 5 it attacks. The trigger callbacks set isHitArmed, and Update
 * turns that into gotoif, so the next Update takes one step off the life slider. When the slider
 * reaches zero, the death coroutine slows time, shows the eat controls for five seconds, and then
 * resets the character at DeerPos[0] with a refilled bar.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;




    public class tigerElephentMoment2 : MonoBehaviour
    {
        /// <summary>
        /// Only the first entry is read, as the respawn point after death.
        /// </summary>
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
        /// isHitArmed is true while the player may land a strike; justonce records that the walk
        /// band was entered and gates the low-energy prompt.
        /// </summary>
        bool isHitArmed, isChasing, justonce, DeathTrue, nowalk;
        /// <summary>
        /// Set when a strike lands; the next Update applies exactly one damage step and clears it.
        /// </summary>
        public bool gotoif;
        public GameObject elephentlifebar;
        public GameObject runbutton;
        public Slider slider;
        AudioListenerScript mAudioScript;
        /// <summary>
        /// Lets fight() start once per approach; it is cleared only when the player moves beyond 15
        /// units.
        /// </summary>
        public bool stp;
        public GameObject eatbtn;
        public GameObject attackbtn,walkbtn,controls,eatbar,lowenergy;
    

    // Use this for initialization
    void Start()
        {
            // Finds the joystick, slider and audio script by scene object name, so those objects
            // must exist when Start runs; the slider assigned in the Inspector is replaced here.
            ps = GameObject.Find("joystick2").GetComponent<PlayerJoyStick>();
            lioncamera.SetActive(false);
            wolfcamera.SetActive(false);
            lowenergy.SetActive(false);
            eatbtn.SetActive(false);
        eatbar.SetActive(false);
            slider = GameObject.Find("Slider_elephentbar").GetComponent<Slider>();
            // The bar is display only; damage changes its value from code.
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
    /// oneTimeAttack limits OnTriggerStay re-arming to every 3 s, isBite spaces this character's
    /// attacks 4 s apart, and waitingHealth spaces player-damage messages 3 s apart.
    /// </summary>
    bool oneTimeAttack = true, isBite = true, oneDeath = true, waitingHealth = true, noidle = true;
        /// <summary>
        /// Lowered together with the slider, but the death checks read the slider, not this field.
        /// </summary>
        float Health = 0.741129f;
        /// <summary>
        /// False during the death sequence, which blocks walking and attacking.
        /// </summary>
        public bool stopper = true;
        private PlayerJoyStick ps;

        // Update is called once per frame
        void Update()
        {
            // The three branches differ only in step size. A saved level above
            // StaticVariables.health_level_elephent removes 0.2 per hit, an equal level removes
            // 0.1, and a lower one removes 0.07. From the respawn fill of 0.74 that takes 4, 8 or
            // 11 hits, for example 0.74 - 4*0.2 = -0.06.
            int healthLevel = PlayerPrefs.GetInt("health_level2");
            if(healthLevel > StaticVariables.health_level_elephent && gotoif)
            {
                slider.value -= 0.2f;
                Health -= 0.2f;
                gotoif = false;
                if (slider.value <= 0)
                {
                    zebraslider.SetActive(false);
                    Red.SetActive(false);
                    // Each kill raises the saved level by 12, and the wolf script writes the same
                    // key, so later fights can move into a larger damage step.
                    healthLevel += 12;
                    PlayerPrefs.SetInt("health_level2", healthLevel);
                    gameObject.GetComponent<Animation>().Play("death");
                    InitializeDeath();
                }
            }
            else if(healthLevel == StaticVariables.health_level_elephent && gotoif)
            {
                slider.value -= 0.1f;
                Health -= 0.1f;
                gotoif = false;
                if (slider.value <= 0)
                {
                    zebraslider.SetActive(false);
                    Red.SetActive(false);
                    healthLevel += 12;
                    PlayerPrefs.SetInt("health_level2", healthLevel);
                    gameObject.GetComponent<Animation>().Play("death");
                    InitializeDeath();
                }
            }
            else if(healthLevel < StaticVariables.health_level_elephent && gotoif)
            {
                slider.value -= 0.07f;
                Health -= 0.07f;
                gotoif = false;
                if (slider.value <= 0)
                {
                    zebraslider.SetActive(false);
                    Red.SetActive(false);
                    healthLevel += 12;
                    PlayerPrefs.SetInt("health_level2", healthLevel);
                    gameObject.GetComponent<Animation>().Play("death");
                    InitializeDeath();
                }
            }

            float dist = Vector3.Distance(Source.transform.position, transform.position);
            // The warning shows only while the player is within 12, is below the threshold, and
            // justonce is set; every other frame hides it.
            if(healthLevel < StaticVariables.health_level_elephent &&  dist < 12 && justonce)
            {
                lowenergy.SetActive(true);
            }
            else
            {
                lowenergy.SetActive(false);
            }

           
            if (dist < 12)
            {
                isChasing = true;
                zebraslider.SetActive(true);
                elephentlifebar.SetActive(true);
            }

            // Beyond 15 the character parks by making its own position the nav destination and
            // resets stp and justonce, so a new approach replays fight(). Between 12 and 15
            // neither this block nor the one above runs, so the bars and chase state keep their
            // last values.
            if (dist > 15)
            {
                stp = false;
                justonce = false;
                GetComponent<UnityEngine.AI.NavMeshAgent>().destination = gameObject.transform.position;
                gameObject.GetComponent<Animation>().Play("idle");
                zebraslider.SetActive(false);
                elephentlifebar.SetActive(false);
                isChasing = false;
            }
            // The walk band also sets isChasing, so the destination below becomes EnemyHuntPos.
            if (dist > 5 && dist <= 12 && stopper)
            {
                justonce = true;
                gameObject.GetComponent<Animation>().Play("walk");
                isChasing = true;
                transform.LookAt(Source.transform);
            }

            // Because stp is reset only beyond 15, fight() starts as soon as the player comes back
            // within 15 units. At 14 units, for example, it starts while the character is still
            // parked.
            if (dist > 11 && dist < 15 && !stp)
            {
                stp = true;
                StartCoroutine(fight());
            }

            // BiteAgain re-enables isBite after 4 s, so the attack clip can restart at most once
            // per 4 s.
            if (dist <= 5 && isBite && stopper)
            {
                isBite = false;
                nowalk = true;
                if (!DeathTrue)
                {
                    gameObject.GetComponent<Animation>().Play("attack");
                    mAudioScript.playMusic(121);
                }
                Invoke("BiteAgain", 4f);
            }

            if (dist > 5 && dist > 12 && noidle)
            {
                noidle = false;
            }

            // isChasing stays true until the player is beyond 15 units.
            if (isChasing)
            {
                GetComponent<UnityEngine.AI.NavMeshAgent>().destination = EnemyHuntPos.position;

                noidle = false;
            }

            // A strike counts only while the player's attack clip plays and the player is inside
            // the trigger. Clearing isHitArmed limits this to one strike per contact, and
            // OnTriggerStay re-arms it every 3 s.
            if (Source.GetComponent<Animation>().IsPlaying("Lion_Attack_Start") && isHitArmed)
            {
                isHitArmed = false;
                gotoif = true;
                isBite = false;
                Invoke("BiteAgain", 4f);
            }

            // While the attack clip plays, the object named red gets at most one HealthManager
            // message per 3 s, and WaitForTrue reopens the gate.
            if (gameObject.GetComponent<Animation>().IsPlaying("attack") && waitingHealth)
            {
                Invoke("WaitForTrue",3f);
                waitingHealth = false;
                GameObject.Find("red").GetComponent<HealthBarManagerTiger2>().SendMessage("HealthManager");
            }
        }

    /// <summary>
    /// Hides the player controls and shows lioncamera while Source plays its attack for 4 s. It
    /// then switches to wolfcamera while this character plays idleLookAround, and restores the
    /// controls once that clip's length has passed.
    /// </summary>
    IEnumerator fight()
    {
        walkbtn.SetActive(false);
        attackbtn.SetActive(false);
        controls.SetActive(false);
        lioncamera.SetActive(true);
        // If isHitArmed is already set, this clip also meets the strike check in Update, so the
        // exchange can cost this character health.
        Source.GetComponent<Animation>().Play("Lion_Attack_Start");
        mAudioScript.playMusic(111);
        yield return new WaitForSeconds(4f);
        wolfcamera.SetActive(true);
        lioncamera.SetActive(false);
        ps.isJoyStickTouched = false;
        ps.runUpactive(gameObject);
        gameObject.GetComponent<Animation>().Play("idleLookAround");
        mAudioScript.playMusic(121);
        yield return new WaitForSeconds(gameObject.GetComponent<Animation>()["idleLookAround"].length);
        wolfcamera.SetActive(false);
        controls.SetActive(true);
        walkbtn.SetActive(true);
        attackbtn.SetActive(true);
    }

    private void WaitForTrue()
    {
        waitingHealth = true;
    }

    /// <summary>
    /// Entering arms a strike at once; OnTriggerStay re-arms it at most every 3 s while the player
    /// stays, through AgainAttack.
    /// </summary>
    private void OnTriggerEnter(Collider other)
        {
            if (other.GetComponent<Collider>().tag == "Player")
            {
               isHitArmed = true;
            }
        }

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
        /// Update calls this in the same frame the slider reaches zero, after the death clip has
        /// started.
        /// </summary>
        private void InitializeDeath()
        {
            Handheld.Vibrate();
            mAudioScript.playMusic(12);
            StartCoroutine(death());
            StaticVariables.CrocodileHealth = false;
        }

    /// <summary>
    /// Waits the length of the player's attack clip, then restores normal time, the main camera and
    /// the controls.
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
    /// The collider and nav agent are switched off so the body is inert during the clip. The wait
    /// and the clip both run in scaled time, so they stay in step while the real duration grows by
    /// 1/0.08 = 12.5 times.
    /// </summary>
    IEnumerator death()
        {
        mAudioScript.stopWalkingSound();
        runbutton.SetActive(false);
        StaticVariables.hidethings = 1;
        stopper = false;
        // Moves controls aside during the sequence; it is put back at x = -2.25 after the clip.
        controls.transform.position = new Vector3(-9.0f, -11.5f, 2.337217f);
        SideCamera.SetActive(true);
        Time.timeScale = 0.08f;
        gameObject.GetComponent<Collider>().enabled = false;
        gameObject.GetComponent<Collider>().isTrigger = false;
        GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
        yield return new WaitForSeconds(gameObject.GetComponent<Animation>()["death"].length);

        controls.transform.position = new Vector3(-2.25f, -11.5f, 2.337217f);
        Time.timeScale = 1f;
            Controls.SetActive(true);
        runbutton.SetActive(true);
        gameObject.GetComponent<Animation>().Stop();
        SideCamera.SetActive(false);
        // Lays the body on its side for the 5 s eat window; the rotation is cleared on respawn.
        gameObject.transform.rotation = Quaternion.Euler(0, 0, 90);
        eatbtn.SetActive(true);
        eatbar.SetActive(true);
        yield return new WaitForSeconds(5.0f);
        eatbtn.SetActive(false);
            eatbar.SetActive(false);
            StaticVariables.hidethings = 0;
            stopper = true;
            gameObject.GetComponent<Collider>().enabled = true;
        gameObject.GetComponent<Collider>().isTrigger = true;
        GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
            transform.position = DeerPos[0].position;
            gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
            // Refills the bar to 0.74; Health keeps its lowered value.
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
