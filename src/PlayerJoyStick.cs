/*
 * Turns touches on an on-screen joystick knob into player movement. Each frame, Update captures a
 * finger over the knob's GUITexture, moveJoyStick clamps the knob toward that finger and picks a
 * speed and a walk or run animation, and moveHorseWithRotation turns and moves the
 * CharacterController. An energy slider refills while not running and drains while reduce is set;
 * running is dropped when the slider runs low or the run button object is inactive. Releasing all
 * touches snaps the knob home and plays the idle clip. Nothing moves while
 * StaticVariables.game_Pause is set, but the slider keeps updating.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerJoyStick : MonoBehaviour 
{
	public Transform player;
	public GameObject runButton;
	private CharacterController	controller;
	public GameObject MainCamera;
	private bool isMovingBackWard;
	 Vector3 joystickOrigionalpos;
	 Vector3 joyDelta;
	public float playerSpeed = 1.5f;
	public Slider slider;
	/// <summary>
	/// Clamp radius for the knob's offset from its start, in the same 0..1 screen-fraction units
	/// that the touch position is scaled to.
	/// </summary>
	public float maxJoyDelta= 0.05f;

	private Transform joyTrans;
	public bool reduce;
	public bool isJoyStickTouched;
	
	public bool isrunning;
	private float distanceSpeed, speed =1f;
	
	public GameObject AttackButton;
	 private string[] AnimationClipsIdle;
	 private string[] AnimationClipsWalk;
	 private int animIndex =1;
	private AudioListenerScript mAudioScript;
	/// <summary>
	/// A value of -1 means no finger is being followed.
	/// </summary>
	private int touchToWatch = -1;
public bool isWallAppear;
	// Use this for initialization
	void Start () 
	{
		slider =GameObject.Find("Slider_Energy").GetComponent<Slider>();
		slider.interactable =false;
		joyTrans = this.transform;
		joystickOrigionalpos = this.transform.position;
		controller=player.gameObject.GetComponent<CharacterController>();
		AnimationClipsIdle = new string[]{"idle","idle","idle"};
		AnimationClipsWalk = new string[]{"walk","walk","run2"};
		mAudioScript=GameObject.Find("HUDCamera").GetComponent<AudioListenerScript>();
		controller = player.GetComponent<CharacterController>();
		mAudioScript.playMusic(-1);
	}
	
	// Update is called once per frame
	void Update () 
	{
	  if(reduce == false)
		{
		 	// At 60 frames per second, the slider gains about 0.31 per second and loses about 0.13
		 	// per second while reduce is set.
		 	slider.value= slider.value + 0.0051f;
		}
		if(reduce)
		{
			slider.value = slider.value - 0.0021f;
		}
		if(slider.value<=0)
		{
		 	animIndex =1;
			reduce = false;
		}
		if(runButton.activeSelf == false)
		{
			runFalseCheck();
		}
	  	if(StaticVariables.game_Pause == false)
		{
			if (Input.touchCount > 0 && !isJoyStickTouched) 
			{ 
		     	// Only the first touch over the knob is captured. touchToWatch stores its finger id,
		     	// which moveJoyStick looks up in the current touch list.
		     	for(int i=0; i< Input.touchCount; i ++)
		     	{
					if(GetComponent<GUITexture>() != null)
					{
						if(GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position))
						{
							isJoyStickTouched = true;
							touchToWatch = Input.GetTouch(i).fingerId;
							break;
						}
					}
		     	}
			}
			else if(Input.touchCount == 0 && isJoyStickTouched)
			{
		 	 	isJoyStickTouched = false;
		 	 	joyTrans.position =joystickOrigionalpos;
				touchToWatch = -1;
				runIdleAnim();
				print("JoystickTouch");
			}				
			if(isJoyStickTouched && Input.touchCount > 0)
			{
				if(Input.GetTouch(0).position.x < Screen.width)
				{
					joyTrans.position = moveJoyStick();
					moveHorseWithRotation();
				}
				else
				{
					isJoyStickTouched = false;
					joyTrans.position = joystickOrigionalpos;
					runIdleAnim();
				}				
			}
		}
	}	
	Vector3 moveJoyStick()
	{
		// If the watched finger is absent, Array.Find returns a default Touch whose position is
		// (0,0).
		Touch watched = System.Array.Find(Input.touches, t => t.fingerId == touchToWatch);
		float InputX = watched.position.x /Screen.width;
		float InputY = watched.position.y /Screen.height;
		// Example: with the origin at (0.1, 0.1) and the finger at (0.25, 0.1), the offset (0.15,
		// 0) is clamped to (0.05, 0). The knob then sits at (0.15, 0.1), joyDelta.z is 0.05 and
		// distanceSpeed is 0.05.
		Vector3 MovePosition =Vector3.ClampMagnitude(new
		Vector3(InputX-joystickOrigionalpos.x,InputY-joystickOrigionalpos.y,0),maxJoyDelta)+joystickOrigionalpos;			
		joyDelta = new Vector3(-1*(MovePosition.y-joystickOrigionalpos.y),0f,MovePosition.x - joystickOrigionalpos.x);
		distanceSpeed = Vector3.Distance(MovePosition,joystickOrigionalpos);
		// Reads the knob's position from the previous frame, because Update assigns the returned
		// position only after this method returns.
		if (joyTrans.position.y< .08)
		{
		  	isMovingBackWard = true;
		} 
		else
		{
		 	isMovingBackWard = false;
		}
		if(isJoyStickTouched==false)
		{
			reduce = false;
		}
		// Branch order matters: backing up wins first, then a slider at or below 0.05 forces
		// walking, then a push of at least 0.04 walks, and only then is running allowed. A push
		// that matches none of these keeps last frame's speed.
		if(isMovingBackWard && !isrunning)
		{
		 	speed = -.5f;
			print("coming back");
		 	runWalkAnim(0);
		}
		else if (slider.value <= 0.05f)
		{
		 	isrunning = false;
		 	speed = .7f;
		 	runWalkAnim(1);
		}
		else if (distanceSpeed >=.04 && !isMovingBackWard && !isrunning)
		{
		 	speed = .7f;
			runWalkAnim(1);
		}
		else if(isrunning == true && isMovingBackWard == false)
		{
			mAudioScript.playMusic(100);					
			speed = 2.0f;
			runWalkAnim(2);
		}		
		return MovePosition;
	}
	public void runIdleAnim()
	{
		mAudioScript.playMusic(-100);
		player.GetComponent<Animation>().Play(AnimationClipsIdle[animIndex]);
		// Wraps 3 back to 1, so the index alternates between 1 and 2.
		animIndex++;
		if(animIndex >2)
		{
	    	animIndex = 1;
		}				
	}
	public void runWalkAnim(int animIndexX)
	{
		// Indices 0 and 1 both play walk at playerSpeed 1.5. Index 2 plays run2 at double rate
		// with playerSpeed 5, but only while isrunning is set.
		if(animIndexX <= 1)
		{
			mAudioScript.playMusic(-100);	
			playerSpeed = 1.5f;
			player.GetComponent<Animation>().Play(AnimationClipsWalk[animIndexX]);
		}
		else if(animIndexX == 2 && isrunning)
		{	
		 	playerSpeed = 5.0f;
		 	player.GetComponent<Animation>()["run2"].speed = 2;	
		 	player.GetComponent<Animation>().Play(AnimationClipsWalk[animIndexX]);
		}
	}
	public void runactive(GameObject sender)
	{
  		reduce = true;
 		isrunning = true;
 		animIndex = 2;	  
	}
	public void runUpactive(GameObject sender)
	{
		reduce = false;
 		isrunning = false;
 		animIndex = 1;	  
	}	
	public void runFalseCheck()
	{
		reduce = false;
 		isrunning = false;
 		animIndex = 1;
		
	}		
	public void moveHorseWithRotation()
	{		
		// Yaw per frame is joyDelta.z × speed × 20 degrees, e.g. 0.05 × 0.7 × 20 = 0.7. A negative
		// speed reverses the turn as well as the travel.
		player.Rotate(player.up * joyDelta.z * speed *20f);	 
		if (isMovingBackWard)
		{
			// Distance per second is playerSpeed × speed: 1.5 × 0.7 = 1.05 walking, 5 × 2 = 10
			// running, and 1.5 × −0.5 = −0.75 backing up.
			controller.Move(player.TransformDirection(Vector3.forward * Time.deltaTime * playerSpeed* speed));
		}
		else
		{
			controller.Move(player.TransformDirection(Vector3.forward * Time.deltaTime * playerSpeed * speed));
		}
	}	
}
