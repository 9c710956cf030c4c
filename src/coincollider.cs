/*
 * Counts collected coins in a static counter shared by every coin. The count is loaded from and
 * saved to the PlayerPrefs key hello and shown in the Text on the object named hello.
 */
using UnityEngine;
using UnityEngine.UI;
public class coincollider : MonoBehaviour {

	static int coin_count = 0;
	public GameObject coin;
	Text t1;
	// Use this for initialization
	void Start () {

		t1 = GameObject.Find ("hello").GetComponent<Text> ();
		coin_count = PlayerPrefs.GetInt ("hello",0);
		t1.text = coin_count.ToString ();

	}
	
	// Update is called once per frame
	void Update () {

		t1.text = coin_count.ToString ();
	}
	void OnTriggerEnter(Collider other)
	{

		if (other.tag == "Player") {
			coin_count ++;
			PlayerPrefs.SetInt("hello",coin_count);
			coin.SetActive (false);
		}


	}
}
