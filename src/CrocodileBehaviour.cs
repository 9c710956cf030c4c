/*
 * Runs one crocodile enemy each frame from its distance to Source. Within 10 units it chases
 * EnemyHuntPos with its NavMeshAgent, within 5 it bites on a 4-second cooldown, and beyond 20 it
 * moves back toward its start point. Trigger contact with the player arms a hit, and each time
 * Source plays attackNail while armed it loses 50 health, so two hits kill it and InitializeDeath
 * runs once. Each bite animation also lowers the shared StaticVariables.mHealth by 10, at most
 * once per 5 seconds, and tells the health bar to update.
 */
using UnityEngine;
using System.Collections;

public class CrocodileBehaviour: MonoBehaviour
{
	
	Vector3 startPoint;
	public Transform EnemyHuntPos;
	bool go_back = false;
	public GameObject Source;
	public GameObject Red;
	public GameObject SideCamera;
	public GameObject MainCamera;
	public GameObject Controls;
	public GameObject AttackButton;
	private bool oneTimeAttack = true;
	private bool isHitArmed;
	private bool isChasing;
	AudioListenerScript mAudioScript;
	bool isBite = true;
	
	private bool DeathTrue;
	
	private bool oneDeath = true;
	bool waitingHealth = true;
	float  Health = 100;
	
	
	// Use this for initialization
	void Start () 
	{   mAudioScript = GameObject.Find ("HUDCamera").GetComponent<AudioListenerScript> ();
		// Recorded once, as the target of the return movement when the distance exceeds 20.
		startPoint = transform.position;
		
	}
	void BiteAgain(){
		isBite = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		if (go_back) {
			
			// Moves back toward the spawn point at 5 units per second of scaled time.
			transform.position = Vector3.MoveTowards(transform.position, startPoint, 5 * Time.deltaTime);   
			
		}
		
		
		float dis = Vector3.Distance(Source.transform.position, gameObject.transform.position);
		
		if(dis < 10)
		{
			isChasing = true;
		}
		else
		{
			isChasing = false;
		}
		
		if (dis <= 5 && isBite)
		{
			isBite = false;
			mAudioScript.playMusic (1);
			
			if(DeathTrue == false)
			{
				gameObject.GetComponent<Animation>().Play("biteHigh");
			}
			
			Invoke("BiteAgain" ,  4f);
			
			
		}
		// This condition reduces to dis > 10, so between 5 and 10 units no swim animation is
		// started here.
		if (dis > 5 && dis > 10)
		{
			gameObject.GetComponent<Animation>().Play("swim");
			
		}
		
		
		
		if(dis > 20)
		{
			
			go_back = true;
		}
		else{
			
			go_back = false;
		}
		
		
		if (isChasing) {
			GetComponent<UnityEngine.AI.NavMeshAgent>().destination = EnemyHuntPos.position;
		}
		
		
		if(Source.GetComponent<Animation>().IsPlaying("attackNail") && isHitArmed)
		{
			
			// Clearing the flag makes one armed contact cost one hit, although attackNail plays
			// over many frames. For example, 100 to 50 sets the bar scale to 0.5, and the second
			// hit reaches 0 and starts the death.
			isHitArmed = false;
			
			Health = Health - 50;
			
			float calHealth = Health / 100;
			
			if (calHealth < 0)
			{
				Red.SetActive(false);
			}
			
			Red.transform.localScale = new Vector3(calHealth,1f,1f);
			
			// Being hit also clears isBite, which holds off the next bite for 4 scaled seconds.
			isBite = false;
			Invoke("BiteAgain" ,  4f);
			
			if(Health <= 0)
			{
				isBite = false;
				DeathTrue = true;
				Health = 0f;
				if (oneDeath) {
					oneDeath = false;
					gameObject.GetComponent<Animation> ().Play ("death");
					InitializeDeath ();
				}
				
			}
			
		}
		
		// waitingHealth stays false until WaitForTrue runs 5 seconds later, so a bite animation
		// that spans many frames costs the player 10 health once.
		if(gameObject.GetComponent<Animation>().IsPlaying("biteHigh") && waitingHealth == true)
		{
			
			Invoke("WaitForTrue" , 5f);
			waitingHealth = false;
			
			
			StaticVariables.mHealth = StaticVariables.mHealth - 10 ;
			
			
			GameObject.Find("red").GetComponent<HealthBarManagerTiger> ().SendMessage("HealthManager");
			
			
			
		}
	}
	
	void WaitForTrue () {
		waitingHealth = true;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<Collider>().tag == "Player")
		{
			isHitArmed = true;
			
		}
	}
	
	void OnTriggerStay(Collider other)
	{
		// While the player stays inside the trigger, the hit is re-armed at most once every 5
		// seconds through oneTimeAttack and AgainAttack.
		if (other.GetComponent<Collider>().tag == "Player" && oneTimeAttack == true)
		{
			oneTimeAttack = false;
			isHitArmed = true;
			
			Invoke("AgainAttack" , 5f);
			
		}
	}
	
	void AgainAttack()
	{
		oneTimeAttack = true;
	}
	
	void OnTriggerExit(Collider other)
	{
		if (other.GetComponent<Collider>().tag == "Player")
		{
			isHitArmed = false;
			gameObject.GetComponent<Animation>().Play("swim");
			
			
		}
	}
	
	void InitializeDeath()
	{
		
		Handheld.Vibrate ();
		gameObject.GetComponent<Animation> ().Stop ("biteHigh");
		mAudioScript.playMusic (12);
		StaticVariables.isDeathAppear = true;
		Source.GetComponent<Animation> ().Play ("attackNail");
		
		StaticVariables.NoofAnimalsDied = StaticVariables.NoofAnimalsDied + 1 ;
		gameObject.GetComponent<Animation>().Play("death");
		StartCoroutine (Normalizing ());
		// Destroying the object after 2 seconds also stops its coroutines and any pending Invoke
		// calls.
		Destroy (gameObject, 2f);
		
		
		StaticVariables.CrocodileHealth = false;
		
		
	}
	
	IEnumerator Normalizing ()
	{
		yield return new WaitForSeconds(Source.GetComponent<Animation>()["attack"].length);
		StaticVariables.isDeathAppear = false;
		
		Time.timeScale = 1;
		SideCamera.SetActive (false);
		MainCamera.SetActive (true);
		Controls.SetActive (true);
		Source.GetComponent<Animation>().Play("idle");
	}
}
