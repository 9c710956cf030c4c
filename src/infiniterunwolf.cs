/*
 * Moves the object named player through an endless run each frame: forward along z at a base speed
 * with an optional boost, and sideways by latched keyboard drift or, on Android, by tilt. Start
 * picks the lion or tiger model from horseBehaviour.e1 and loops the back1 audio.
 */
using UnityEngine;

public class infiniterunwolf : MonoBehaviour {



public GameObject lion1;
public GameObject tiger1;
	GameObject mylion;
	bool isnormal;
	int count;
	bool driftPositiveX;
	bool driftNegativeX;
	public AudioSource back1;
	bool runhor;
	// Use this for initialization
	void Start () {
		mylion = GameObject.Find ("player");
		back1.loop = true;
		back1.Play();
		if (horseBehaviour.e1 == "Tiger1") { 
				lion1.SetActive (false);
				tiger1.SetActive (true);
		} else {
				lion1.SetActive (true);
				tiger1.SetActive (false);
		}
	}
	// Update is called once per frame
	void Update () {
		mylion.GetComponent<Animation>().Play("Lion_Run");
			if (Application.platform == RuntimePlatform.Android)
			{
				touchmove();
			}
			if(runhor==true)
		{
		// With the unconditional step at the end of Update, forward speed is 35 + 15 = 50 units
		// per second while runhor is set and 15 + 15 = 30 otherwise.
		mylion.transform.position = new Vector3(mylion.transform.position.x,mylion.transform.position.y,mylion.transform.position.z+35 * Time.deltaTime);
		}
		else{
		mylion.transform.position = new Vector3(mylion.transform.position.x,mylion.transform.position.y,mylion.transform.position.z+15 * Time.deltaTime);
		}
		if(driftPositiveX==true)
		{
		mylion.transform.position = new Vector3(mylion.transform.position.x+15 * Time.deltaTime,mylion.transform.position.y,mylion.transform.position.z);


		}
		if(driftNegativeX==true)
		{
		mylion.transform.position = new Vector3(mylion.transform.position.x-15 * Time.deltaTime,mylion.transform.position.y,mylion.transform.position.z);	
		}
		// The a and d keys latch a drift of 15 units per second that continues until the other key
		// or s is pressed.
		if(Input.GetKeyDown("d")		)
		{
			driftNegativeX = false;
			driftPositiveX = true;
		}
		if(Input.GetKeyDown("a")		)
		{
			driftPositiveX = false;
			driftNegativeX = true;
		}
		if(Input.GetKeyDown("s")		)
		{
			driftPositiveX = false;
			driftNegativeX = false;
		}
		mylion.transform.position = new Vector3(mylion.transform.position.x,mylion.transform.position.y,mylion.transform.position.z+15 * Time.deltaTime);
	}
	void touchmove()
	{
		var tiltX = Input.acceleration.x;
		// A dead zone of 0.1 ignores small tilts. Tilt below -0.1 moves toward negative x and tilt
		// above 0.1 toward positive x, each at 15 units per second.
		if (tiltX < -0.1f)
			Right ();
		
		else if (tiltX > 0.1f)
			Left ();
		
		
		
	}
	void Left()
	{
		mylion.transform.position = new Vector3(mylion.transform.position.x+15 * Time.deltaTime,mylion.transform.position.y,mylion.transform.position.z);
	}
	void Right()
	{
		mylion.transform.position = new Vector3(mylion.transform.position.x-15 * Time.deltaTime,mylion.transform.position.y,mylion.transform.position.z);
		
	}
	/// <summary>
	/// The boost lasts from runhorseup until runhorsedown.
	/// </summary>
	public void runhorseup()
	{
		runhor = true;
	}
	public void runhorsedown()
	{
		runhor = false;
	}
}
