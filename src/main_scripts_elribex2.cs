using UnityEngine;
using UnityEngine.SceneManagement;


public class main_scripts_elribex2 : MonoBehaviour {
	public GameObject player;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// Enabled every frame so the radar stays on even if something else turns it off.
		player.GetComponent<RadarSystem> ().enabled = true;

                }
}
