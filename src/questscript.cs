/*
 * Handles the quest prompt: ok shows the loading object and loads the infinite run scene after 3
 * seconds, and cancel hides the quest picture for 30 seconds.
 */
using UnityEngine;
using System.Collections;

public class questscript : MonoBehaviour {

	GameObject okbtn;
	GameObject cancelbtn;
	GameObject questpic;
	public GameObject loading;
	bool timer;
	// Use this for initialization
	void Start () {
		okbtn = GameObject.Find ("ok");
		cancelbtn = GameObject.Find ("cancel");
		// Found by name in Start, so the Quest object must be active when the scene starts.
		questpic = GameObject.Find ("Quest");
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void ok_check()
	{
		StartCoroutine (okwait ());
	}
	public void cancel_check()
	{
		StartCoroutine (cancelwait());
	}

	IEnumerator cancelwait ()
	{
		questpic.SetActive (false);
		yield return new WaitForSeconds (30);
		questpic.SetActive (true);



	}
	IEnumerator okwait ()
	{
		loading.SetActive (true);

	 
	 yield return new WaitForSeconds(3);
	 Application.LoadLevel ("infinite run scene");
	loading.SetActive (false);
			
	}

}
