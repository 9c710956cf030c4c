/*
 * On Player-tag contact, calls Starrt on the ad component found by name, plays the crash audio,
 * destroys the player and shows the death camera, then loads build index 2 after 3 seconds.
 */
using UnityEngine;
using System.Collections;

public class fencecollider : MonoBehaviour {
	public GameObject img ;
	public GameObject player;
	public GameObject deadcam;
	AudioSource audi;
	// Use this for initialization
	void Start () {
		// Found by name in Start, so an active object named audi must exist when the scene starts.
		audi = GameObject.Find ("audi").GetComponent<AudioSource>();
	}
	void OnTriggerEnter(Collider other) {
		
		if (other.tag == "Player"){
			GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().Starrt();
			StartCoroutine(crash ());
			
		}
		
	}
	IEnumerator crash()
	{audi.Play();
		img.SetActive (true);
		Destroy (player);
		deadcam.SetActive(true);
		yield return new WaitForSeconds(3);
		Application.LoadLevel (2);
		
	}
}
