/*
 * Plays Lion_Run on the player while an object named Tiger_03 is inside this trigger and Lion_Idle
 * otherwise, matching by object name rather than tag.
 */
using UnityEngine;

public class lionscrpt : MonoBehaviour {

	public Transform player;
	bool isrun;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (isrun == true) {
			player.GetComponent<Animation>().Play("Lion_Run");
			
			
		} else if (isrun == false) {
			player.GetComponent<Animation>().Play("Lion_Idle");
		}
	}
	void OnTriggerEnter(Collider other)
	{
		
		if (other.gameObject.name == "Tiger_03") {
			isrun=true;
		}
		
	}
	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.name == "Tiger_03") {
			isrun=false;
			
		}
	}
}
