/*
 * Shows the failure picture for 3 seconds of scaled time, then reloads a scene chosen by the
 * static tiger and lion flags. Tiger is tested first and clears lion, so it wins when both flags
 * are set.
 */
using UnityEngine;
using System.Collections;

public class cancelinfinite : MonoBehaviour {
   public GameObject failedpic;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public  void check()
	{
		StartCoroutine (showFailed());

	}
	IEnumerator showFailed ()
		{
				failedpic.SetActive (true);

				yield return new WaitForSeconds (3);
				failedpic.SetActive (false);
		if (AttackButtonScript.tiger == true) {
			AttackButtonScript2.lion=false;
			Application.LoadLevel (2);
		}
		if (AttackButtonScript2.lion == true) {
			AttackButtonScript.tiger=false;
			Application.LoadLevel (4);
		} 
				
		}
}
