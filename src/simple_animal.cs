/*
 * Moves and animates the Transform in player rather than its own object: trigger callbacks set
 * isrun while an object named Tiger_03 is inside, and Update makes player trot or look around.
 */
using UnityEngine;

public class simple_animal : MonoBehaviour
{
	
	public Transform player;
	private bool isrun=false;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (isrun == true) {
			player.GetComponent<Animation>().Play ("horse_trot");
			// Adding 5 × deltaTime gives 5 units per second along world z; at 60 fps that is about
			// 0.083 per frame.
			player.transform.position = new Vector3 (player.transform.position.x, player.transform.position.y, player.transform.position.z + 5 * Time.deltaTime);
		} else if (isrun == false) {
			player.GetComponent<Animation>().Play ("horse_looking_around");
		}
	}
	
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.name == "Tiger_03") {
			isrun = true;
			
		}
		
	}
	
	void OnTriggerExit (Collider other)
	{
		if (other.gameObject.name == "Tiger_03") {
			isrun = false;
			
		}
		
	}
	
	
}
