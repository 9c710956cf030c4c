/*
 * Crocodile enemy that measures its distance to Source every frame. It chases with its
 * NavMeshAgent inside 10 units, bites inside 5 with a 4 s cooldown, and moves back toward its
 * start point beyond 20. A trigger contact with a Player-tagged collider arms one hit, which
 * counts if Source is playing attackNail; each hit removes 50 health, so two hits start the death
 * sequence. While its biteHigh animation plays it takes 10 from StaticVariables.mHealth at most
 * once per 5 s. Invoke timers in scaled time restore the bite, damage and re-arm flags.
 */
using UnityEngine;
using System.Collections;

public class CrocodileBehaviour2 : MonoBehaviour {
    /// <summary>
    /// Allows OnTriggerStay to re-arm a hit only once per 5 s.
    /// </summary>
    private bool oneTimeAttack = true;
    Vector3 startPoint;
    bool go_back = false;
    public Transform EnemyHuntPos;
    public GameObject Source;
    public GameObject Red;
    public GameObject SideCamera;

    public GameObject MainCamera;

    public GameObject Controls;

    public GameObject AttackButton;

    private bool isHitArmed;
    private bool isChasing;
    /// <summary>
    /// Cleared by a bite or by taking a hit, and set again by BiteAgain 4 s later.
    /// </summary>
    bool isBite = true;

    private bool oneDeath = true;
    /// <summary>
    /// Keeps player damage to one step per 5 s, however long biteHigh keeps playing.
    /// </summary>
    private bool waitingHealth = true;

    private bool DeathTrue;

    private float Health = 100;

    AudioListenerScript mAudioScript;


    // Use this for initialization
    void Start() {
        mAudioScript = GameObject.Find("HUDCamera2").GetComponent<AudioListenerScript>();
        // Recorded once at Start as the point go_back heads for.
        startPoint = this.gameObject.transform.position;
    }

    void BiteAgain() {
        isBite = true;
    }

    // Update is called once per frame
    void Update() {

        if (go_back) {
            transform.position = Vector3.MoveTowards(transform.position, startPoint, 5 * Time.deltaTime);
        }
        float distance = Vector3.Distance(Source.transform.position, gameObject.transform.position);
        if (distance < 10) {
            isChasing = true;
        }
        else
            isChasing = false;

        // The bite sound and cooldown run even after death; DeathTrue only keeps the bite
        // animation from playing.
        if (distance <= 5 && isBite) {
            isBite = false;
            mAudioScript.playMusic(1);//attack sound
            if (!DeathTrue) {
                gameObject.GetComponent<Animation>().Play("biteHigh");
            }

            Invoke("BiteAgain", 4);
        }

        // The second test implies the first, so swim plays whenever the distance exceeds 10.
        if (distance > 5 && distance > 10) {
            gameObject.GetComponent<Animation>().Play("swim");
        }

        if (distance > 20)
            go_back = true;
        else
            go_back = false;

        if (isChasing) {
            GetComponent<UnityEngine.AI.NavMeshAgent>().destination = EnemyHuntPos.position;
        }


        // A hit counts only while Source plays attackNail after a trigger contact has set
        // isHitArmed. Clearing the flag limits it to one hit per contact.
        if (Source.GetComponent<Animation>().IsPlaying("attackNail") && isHitArmed) {
            isHitArmed = false;
            Health = Health - 50;
            // Worked: the first hit takes 100 to 50 and shrinks the red bar to scale 0.5; the
            // second takes it to 0, scale 0, and starts death. oneDeath makes sure death starts
            // only once.
            float calHealth = Health / 100;
            if (calHealth < 0)
                Red.SetActive(false);

            Red.transform.localScale = new Vector3(calHealth, 1, 1);
            // Being hit also halts biting for 4 s.
            isBite = false;
            Invoke("BiteAgain", 4);
            if (Health <= 0) {
                isBite = false;
                DeathTrue = true;
                Health = 0;
                if (oneDeath) {
                    oneDeath = false;
                    gameObject.GetComponent<Animation>().Play("death");
                    InitializeDeath();
                }
            }
        }

        if (gameObject.GetComponent<Animation>().IsPlaying("biteHigh") && waitingHealth) {

            Invoke("WaitForTrue", 5);
            waitingHealth = false;
            // Sends HealthManager to the HealthBarManagerTiger2 on the object named "red" so the
            // player's bar shows the new value.
            StaticVariables.mHealth = StaticVariables.mHealth - 10;
            GameObject.Find("red").GetComponent<HealthBarManagerTiger2>().SendMessage("HealthManager");
        }

    }

    void WaitForTrue() {
        waitingHealth = true;
    }

    void OnTriggerEnter(Collider other) {

        if (other.GetComponent<Collider>().tag == "Player") {
            isHitArmed = true;

        }
    }

    /// <summary>
    /// Re-arms the hit every 5 s while the player stays inside, so staying in contact can still
    /// lead to more hits.
    /// </summary>
    void OnTriggerStay(Collider other) {
        if (other.GetComponent<Collider>().tag == "Player") {
            if (oneTimeAttack) {
                oneTimeAttack = false;
                isHitArmed = true;
                Invoke("AgainAttack", 5);
            }
        }
    }

    void AgainAttack() {
        oneTimeAttack = true;
    }


    void OnTriggerExit(Collider other) {
        if (other.GetComponent<Collider>().tag == "Player") {
            // Leaving the trigger cancels an armed hit that hasn't been used yet.
            isHitArmed = false;
            gameObject.GetComponent<Animation>().Play("swim");
        }
    }


    /// <summary>
    /// Raises the death count, sets isDeathAppear until Normalizing ends and destroys this
    /// crocodile after 2 s. Normalizing runs on this object, so its resets happen only when
    /// Source's attack clip is shorter than that delay.
    /// </summary>
    void InitializeDeath() {
        Handheld.Vibrate();
        gameObject.GetComponent<Animation>().Stop("biteHigh");
        mAudioScript.playMusic(12);
        StaticVariables.isDeathAppear = true;
        Source.GetComponent<Animation>().Play("attackNail");
        StaticVariables.NoofAnimalsDied++;
        gameObject.GetComponent<Animation>().Play("death");
        StartCoroutine(Normalizing());
        Destroy(this.gameObject, 2);
        StaticVariables.CrocodileHealth = false;
    }
    IEnumerator Normalizing() {


        // Waits for the length of Source's "attack" clip in scaled time before restoring speed,
        // cameras and controls.
        yield return new WaitForSeconds(Source.GetComponent<Animation>()["attack"].length);
        StaticVariables.isDeathAppear = false;
        Time.timeScale = 1f;

        SideCamera.SetActive(false);

        MainCamera.SetActive(true);
        Controls.SetActive(true);

        Source.GetComponent<Animation>().Play("idle");
    }
}
