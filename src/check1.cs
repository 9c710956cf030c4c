using UnityEngine;

public class check1 : MonoBehaviour {
	public GameObject tiger;
	bool isMoving;
	public Transform player;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// While isMoving is set, the tiger moves along x at 5 units per second and the player loops
		// run; otherwise the player loops idle.
		if (isMoving==true)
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
		isMoving = true;
	}
	public void move2()
	{
		isMoving=false;
	}
}
