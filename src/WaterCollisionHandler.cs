/*
 * Runs a 30-second countdown while the collider tagged Player stays inside this trigger, shows the
 * remaining seconds in t1 and reloads the scene named "scene" when time runs out. Entering shows
 * textt and may play the splash sound, and leaving hides textt and stops and refills the timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class WaterCollisionHandler : MonoBehaviour
{
    GameObject particle;
    public GameObject Player;
    AudioListenerScript mAudioScript;
    public GameObject waterSplash;

    public GameObject textt;
    bool inWater;
    public Text t1;

    private float timeLeft = 30;

    // Use this for initialization

    void Start()
    {
        textt.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // The "f0" format rounds to whole seconds, so 29.6 displays as 30.
        t1.text = timeLeft.ToString("f0");

        if (inWater == true)
        {
            timeLeft -= Time.deltaTime;
            if (timeLeft < 0)
            {
                Application.LoadLevel("scene"); //Add the scene to reload.
            }
        }

    }
    //other = the collider the trigger is colliding with

    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Collider>().tag == "Player")
        {
            textt.SetActive(true);
            inWater = true;
            // The splash plays only when the shared sound setting is on.
            if (StaticVariables.soundsEnabled)
            {
                waterSplash.GetComponent<AudioSource>().Play();
            }
            Destroy(particle, 2.0f);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<Collider>().tag == "Player")
        {
            textt.SetActive(false);
            inWater = false;
            // Leaving refills the full 30 seconds, so time spent in the water does not carry over
            // between visits.
            timeLeft = 30;
        }
    }
}
