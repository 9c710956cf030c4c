/*
 * Runs the horse forward and, once an object named player collides with it, plays a slowed kill
 * scene and loads the next scene after 3 seconds. Start caches scene objects by name and tag, then
 * hides the kill objects until they are needed.
 */
using UnityEngine;
using System.Collections;

public class horserun : MonoBehaviour {
	GameObject horse;
	GameObject lion;
	bool isnormal;
public	static  string s1;
	int count;
	bool horsestop;
	bool kill;
	GameObject killhorse;
	GameObject killlion;
	GameObject killcam;
	GameObject killtiger;
	public GameObject questcomplete;
	Animation anim;
	// Use this for initialization
	void Start () {
		// GameObject.Find returns only active objects, so the kill objects must start active; they
		// are hidden at the end of Start.
		killtiger = GameObject.Find ("killtiger");
		horse = GameObject.FindWithTag ("Horse");
		lion = GameObject.FindWithTag("Player");
		killlion = GameObject.Find ("killlion");
		killhorse = GameObject.Find ("killhorse");
		killcam = GameObject.Find ("killcam");
		anim = GameObject.Find ("killhorse").GetComponent<Animation> ();
		killcam.SetActive (false);
		killlion.SetActive (false);
		killhorse.SetActive (false);
		killtiger.SetActive (false);
	}
	// Update is called once per frame
	void Update () {
		horse.GetComponent<Animation>().Play("horse_trot");
		if(!horsestop)
		{
			// The horse moves along z at 35 units per scaled second until the kill stops it.
			horse.transform.position = new Vector3(horse.transform.position.x,horse.transform.position.y,horse.transform.position.z+35 * Time.deltaTime);
			
		}
		if (kill) {
			// When horseBehaviour.e1 is Tiger1, the tiger kill model is shown and the player
			// object hidden; any other value uses the lion model.
			if (horseBehaviour.e1 == "Tiger1") {
				killtiger.SetActive (true);
				killlion.SetActive (false);
				lion.SetActive (false);
			} else {
				killtiger.SetActive (false);
				killlion.SetActive (true);
			}
			
			
			horsestop = true;
			killcam.SetActive (true);
			killhorse.SetActive (true);
			anim ["death"].speed = 0.25f;
			killhorse.GetComponent<Animation>().Play("death");
			questcomplete.SetActive(true);
			// kill is never reset, so this block runs on every later frame and starts another
			// ondeath coroutine each time; the first one to finish loads the scene.
			StartCoroutine(ondeath());
		}
	}
	void OnCollisionEnter(Collision c)
	{
		if (c.gameObject.name=="player") {
			kill=true;
		
		}
	
	}
	IEnumerator ondeath ()
	{
		yield return new WaitForSeconds(3);
		if (horseBehaviour2.a == "lion") {
			Application.LoadLevel("Lion_Scene");		
		}
		else{

			// s1 is static, so the value set here outlives the scene load.
			s1="ok";
			Application.LoadLevel("scene");
		}
	}
}
