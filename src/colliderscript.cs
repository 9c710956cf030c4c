/*
 * Plays the player's run animation while an object named Tiger_03 is inside this trigger and idle
 * otherwise; the match is by object name, not by tag.
 */
using UnityEngine;

public class colliderscript : MonoBehaviour {
	public Transform player;
	bool isrun;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(isrun==true)
		{
			player.GetComponent<Animation>().Play("run");


		}
		else if (isrun == false)
		{
			player.GetComponent<Animation>().Play("idle");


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
