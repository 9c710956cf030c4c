/*
 * Each button click toggles between two cameras by the parity of a click counter.
 */
using UnityEngine;

public class changeCamera1 : MonoBehaviour
{
    public GameObject maincam;

    public GameObject cam2;

    int count;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void onClick()
    {
        count++;
        // The first click (count 1) shows cam2, and the second click restores maincam.
        if (count % 2 != 0)
        {
            maincam.SetActive(false);
            cam2.SetActive(true);
        }
        else
        {
            cam2.SetActive(false);
            maincam.SetActive(true);
        }
    }

}
