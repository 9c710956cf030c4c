/*
 * Ends the run when a Player-tagged collider enters this trigger: an ad interstitial is shown if
 * one is cached, then the player is destroyed and the death camera shown.
 */
using UnityEngine;
using System.Collections;

public class endRockcollider : MonoBehaviour {

	GameObject player;
	public GameObject image;
	public GameObject deadcam;
	// Use this for initialization
	void Start () {
		player = GameObject.Find ("player");
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other) {
		
		if (other.tag == "Player") {
			if(ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default)){
				ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
			}
			StartCoroutine(endRun());
			
		}
		
	}
	IEnumerator endRun ()
	{
		image.SetActive (true);
		Destroy (player);
		deadcam.SetActive(true);
		yield return new WaitForSeconds(1);
		// The string overload loads by scene name, so a scene named 2 has to be in the build.
		Application.LoadLevel ("2");
		
	}
}
