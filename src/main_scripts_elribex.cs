using UnityEngine;

public class main_scripts_elribex : MonoBehaviour {

    public GameObject player;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Enables RadarSystem every frame, so turning it off elsewhere lasts at most one frame.
        player.GetComponent<RadarSystem>().enabled = true; 
	}
}
