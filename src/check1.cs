using UnityEngine;

public class check1 : MonoBehaviour {
	public GameObject tiger;
	bool a;
	public Transform player;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// While a is set, the tiger moves along x at 5 units per second and the player loops run;
		// otherwise the player loops idle.
		if (a==true)
		{
			tiger.transform.position = new Vector3(tiger.transform.position.x+5 * Time.deltaTime, tiger.transform.position.y,tiger.transform.position.z);
			player.GetComponent<Animation>().Play("run");
			
			
		}
		else
		{
			player.GetComponent<Animation>().Play("idle");
			
		}
	}
	public void move1()
	{
		a = true;
	}
	public void move2()
	{
		a=false;
	}
}
