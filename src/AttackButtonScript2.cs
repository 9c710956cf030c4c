/*
 * Drives the lion's attack, eat and skip controls. Start sets the static lion flag, clears
 * AttackButtonScript.tiger, and hooks touch-down and touch-up handlers onto the DialogButton of
 * each attack, skip and eat button that is assigned. Attack handlers play Lion_Attack_Start and
 * start Normalizing, which waits one clip length and then restores normal speed and idle. Eating
 * works through the eating, backwrd and check flags, which Update reads each frame: holding the
 * eat button fills slider2, releasing drains it, and a level of 0.74 feeds the main slider and
 * hides the eat button.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AttackButtonScript2 : MonoBehaviour {
    public GameObject SideCamera;

    public GameObject MainCamera;

    public GameObject Controls;

    public GameObject eatbutton;

    public GameObject AttackButton;

    public GameObject attack;

    public GameObject Player;

    public GameObject Bars;

    public GameObject Skip;

    public GameObject runbut;

    public GameObject pauseobj;

    public GameObject sliderhidden;

    AudioListenerScript mAudioScript;

    public Slider slider;

    public Slider slider2;

    public bool eating;

    public bool backwrd;

    public bool check;

    /// <summary>
    /// Static, so other scripts can read it without a reference; Start sets it true while clearing
    /// AttackButtonScript.tiger.
    /// </summary>
    public static bool lion = false;

    void Start() {
        lion = true;
        AttackButtonScript.tiger = false;
        pauseobj.SetActive(false);
        // Replaces any slider assigned in the Inspector with the one on the object named "Slider";
        // Find returns null when no active object has that name, and GetComponent would then
        // throw.
        slider = GameObject.Find("Slider").GetComponent<Slider>();
        mAudioScript = GameObject.Find("HUDCamera2").GetComponent<AudioListenerScript>();
        // Each button is optional; a null reference only skips that button's subscriptions.
        if (AttackButton != null) {
            AttackButton.GetComponent<DialogButton>().TouchDown_Click_Event += AttackButtonClickListener;
            AttackButton.GetComponent<DialogButton>().TouchUp_Click_Event += AttackButtonUpClickListener;
        }

        if (Skip != null) {
            Skip.GetComponent<DialogButton>().TouchDown_Click_Event += SkipClickListener;
            Skip.GetComponent<DialogButton>().TouchUp_Click_Event += SkipUpClickListener;
        }

        if (eatbutton != null) {
            eatbutton.GetComponent<DialogButton>().TouchDown_Click_Event += EatClickListener;
            eatbutton.GetComponent<DialogButton>().TouchUp_Click_Event += EatUpClickListener;
        }
    }

    /// <summary>
    /// Freezes slider2 against drags, makes Update add 0.01 per frame and stops the drain. A bar
    /// already at 0.74 sets check, so the next Update fills the main slider to 1.
    /// </summary>
    void EatClickListener(GameObject sender) {
        slider2.interactable = false;
        Player.GetComponent<Animation>().Play("Lion_Idle");
        eating = true;
        backwrd = false;
        if (slider2.value >= .74f) {
            check = true;
        }

        StartCoroutine(eat());
    }

    IEnumerator eat() {
        // Waits one Lion_Idle length in scaled time, then plays the clip once more.
        yield return new WaitForSeconds(Player.GetComponent<Animation>()["Lion_Idle"].length);
        Player.GetComponent<Animation>().Play("Lion_Idle");
    }

    /// <summary>
    /// Update now takes 0.05 per frame, five times faster than the 0.01 fill.
    /// </summary>
    void EatUpClickListener(GameObject sender) {
        backwrd = true;
        eating = false;
        if (slider2.value >= .74f) {
            check = true;
        }
    }

    public void PauseClickListener() {
        GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().Starrt();
        mAudioScript.playButtonClickSound();//Play Sound
    }

    public void PauseUpClickListener() {
        // A time scale of 0 holds every WaitForSeconds in these scripts, Normalizing included,
        // until something sets the scale back.
        Time.timeScale = 0;
        pauseobj.SetActive(true);
    }

    public void AttackButtonClickListener() {
    }

    /// <summary>
    /// This overload matches the DialogButton event signature, so it is the one Start subscribes.
    /// </summary>
    void AttackButtonClickListener(GameObject sender) {
        mAudioScript.playMusic(111);
    }

    public void AttackButtonUpClickListener() {
        StaticVariables.CrocodileHealth = false;
        StaticVariables.TigerAttack = true;
        // WaitForSeconds counts scaled time. At 0.5, a 2 s Lion_Attack_Start wait in Normalizing lasts 4 s
        // of real time before the speed returns to 1.
        Time.timeScale = .5f;
        mAudioScript.playMusic(111);
        Player.GetComponent<Animation>().Play("Lion_Attack_Start");
        StartCoroutine(Normalizing());
    }

    void AttackButtonUpClickListener(GameObject sender) {
        // Unlike the public variant, this does not change the time scale or the static attack
        // flags.
        mAudioScript.playMusic(6);
        Player.GetComponent<Animation>().Play("Lion_Attack_Start");
        StartCoroutine(Normalizing());
    }

    void SkipClickListener(GameObject sender) {

    }

    public void SkipUpClickListener(GameObject sender) {
        mAudioScript.stopWalkingSound();
        Skip.SetActive(false);
        // Restores full speed in case an attack or a kill scene slowed time.
        Time.timeScale = 1f;
        SideCamera.SetActive(false);
        MainCamera.SetActive(true);
        Controls.SetActive(true);
        runbut.SetActive(true);
        AttackButton.SetActive(true);
        Player.GetComponent<Animation>().Play("Lion_Idle");
    }

    IEnumerator Normalizing() {
        // Repeated attacks start several Normalizing coroutines, and each one sets the scale back
        // to 1 when its own wait ends.
        yield return new WaitForSeconds(Player.GetComponent<Animation>()["Lion_Attack_Start"].length);
        Time.timeScale = 1f;
        SideCamera.SetActive(false);
        Player.GetComponent<Animation>().Play("Lion_Idle");
    }

    void Update() {
        // hidethings 1 moves attack to x = 12 at the eat button's height and depth, and 0 puts it
        // back at a fixed spot; any other value leaves it where it is.
        if (StaticVariables.hidethings == 1) {
            attack.transform.position = new Vector3(12, eatbutton.transform.position.y, eatbutton.transform.position.z);
        }

        if (StaticVariables.hidethings == 0) {
            attack.transform.position = new Vector3(7.17f, -4.12f, 3.64f);
        }

        // While the eat button is hidden the eat bar stays at 0.
        if (!eatbutton.activeSelf) {
            slider2.value = 0;
        }

        if (backwrd) {
            slider2.value = slider2.value - .05f;
        }

        // Example: at 0.73 one more frame gives 0.74, which ends eating and adds 0.3 to the main
        // slider. Update then hides the eat button, and next frame resets the bar to 0.
        if (eating) {
            slider2.value = slider2.value + .01f;
            if (slider2.value >= .74f) {
                eating = false;
                slider.value = slider.value + .3f;
            }
        }

        // This block runs after the fill step, so a full bar reached through check sets the main
        // slider to 1 and empties slider2 in the same frame. Both flags are cleared either way.
        if (check || !eatbutton.activeSelf) {
            if (slider2.value >= .74f) {
                slider2.value = 0;
                slider.value = 1;
            }

            eating = false;
            check = false;
        }


        if (slider2.value >= .74f) {
            eatbutton.SetActive(false);
            sliderhidden.SetActive(false);
        }

        // The space key attacks as the attack button does: the same flags, half speed, and
        // Normalizing.
        if (Input.GetKeyDown("space")) {
            Player.GetComponent<Animation>().Play("Lion_Attack_Start");
            StaticVariables.CrocodileHealth = false;
            StaticVariables.TigerAttack = true;
            Time.timeScale = .5f;
            StartCoroutine(Normalizing());
        }
    }
}
