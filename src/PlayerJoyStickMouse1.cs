/*
 * Drives player movement like the touch joystick but also accepts mouse and keyboard. On iPhone
 * and Android it follows a finger that lands on the knob's GUITexture; elsewhere, a left mouse
 * press on the knob starts steering and any release stops it. Holding Z sets running, which drains
 * the energy slider, and an empty slider ends running. moveJoyStick clamps the knob and sets
 * joyDelta, speed and the animation, then moveHorseWithRotation turns and moves the
 * CharacterController. Update never reads the pause flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerJoyStickMouse1 : MonoBehaviour 
{
	public Transform player;
	public bool isMovingBackWard;
	public Text t1;
	public GameObject MainCamera;
	 Vector3 joystickOrigionalpos;
	 Vector3 joyDelta;
	public float playerSpeed = 1.5f;
	public float maxJoyDelta= 0.05f;

	private Transform joyTrans;
	public bool isJoyStickTouched;
	
	public bool isrunning;
	private float distanceSpeed, speed =1f;
	public string[] AnimationClipsIdle;
	public string[] AnimationClipsWalk;
	 public int animIndex =1;
	/// <summary>
	/// Screen position of the finger when it was last over the knob; on mobile, moveJoyStick reads
	/// this instead of the mouse.
	/// </summary>
	private Vector3 TouchPosition;
	
	private CharacterController	controller;
	int fingerId;
	public Slider slider;
	private AudioListenerScript mAudioScript;
	public bool reduce;

public GameObject o1,o2;
	// Use this for initialization
	void Start () 
	{
		slider =GameObject.Find("Slider_Energy").GetComponent<Slider>(); 
		isrunning = false;
		joyTrans = this.transform;
		joystickOrigionalpos = this.transform.position;
		controller=player.gameObject.GetComponent<CharacterController>();
		AnimationClipsIdle = new string[]{"idle","idle","idle"};
		AnimationClipsWalk = new string[]{"walk","walk","run2"};
		mAudioScript=GameObject.Find("HUDCamera").GetComponent<AudioListenerScript>();
		MainCamera=GameObject.Find("MainCamera");
		mAudioScript.playMusic(-1);
		controller = player.GetComponent<CharacterController>();
	}
	
	// Update is called once per frame
	void Update () 
	{
   		if(!reduce)
		{
		 	// Both directions move 0.005 per frame, about 0.3 per second at 60 frames per second.
		 	slider.value= slider.value + 0.005f;
		}
		if(reduce == true)
		{
			slider.value = slider.value - 0.005f;
		}		
		if(slider.value<=0)
		{
		 	animIndex =1;
			reduce = false;
			isrunning = false;
		}
		if (Input.GetKeyDown(KeyCode.Z))
		{
			runactive();
		} 
		else if(Input.GetKeyUp(KeyCode.Z))
		{
		 	runUpactive();
		}	
		// Because && binds tighter than ||, this reads as iPhone, or Android and not the Windows
		// editor.
		if(Application.platform==RuntimePlatform.IPhonePlayer|| Application.platform==RuntimePlatform.Android && Application.platform!=RuntimePlatform.WindowsEditor)
		{
			 // Cleared every frame, so steering lasts only while some touch is over the knob in
			 // that frame. The last such touch in the list supplies TouchPosition and fingerId.
			 isJoyStickTouched = false;
			 for (int i=0; i< Input.touchCount; i ++)
			 {
				 if(GetComponent<GUITexture>() != null)
				 {
					 if(GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position) && isJoyStickTouched==false)
					 {
					 	 TouchPosition =Input.GetTouch(i).position;					
						 isJoyStickTouched = true;	
						 fingerId = Input.GetTouch(i).fingerId;
					 }
				 }
				 // A touch that ends with the stored finger id releases the knob, sends it home
				 // and plays idle; fingerId -1 then matches no touch.
				 if(Input.GetTouch (i).phase == TouchPhase.Ended)
					 {
					    if (Input.GetTouch (i).fingerId == fingerId)
					    {
						    isJoyStickTouched = false;
						    joyTrans.position = joystickOrigionalpos;
						    fingerId = -1;
							runIdleAnim();
						    print("JoystickTouch");
					   }
					 }
		   }
		}	 
	else if(Input.GetMouseButtonDown(0)) 
	{
	 
	 	if(GetComponent<GUITexture>() != null && 
		   GetComponent<GUITexture>().HitTest(Input.mousePosition))
		   {
			   isJoyStickTouched = true;
		   }	
	 
	 	}
	else if(Input.GetMouseButtonUp(0))
     	{
         	isJoyStickTouched = false;
			joyTrans.position = joystickOrigionalpos;
			runIdleAnim();	
		}
		if(isJoyStickTouched)
		{
			if(Input.mousePosition.x <Screen.width)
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
	Vector3 moveJoyStick()
	{
		float InputX = Input.mousePosition.x /Screen.width;
		float InputY = Input.mousePosition.y /Screen.height;
		if(Application.platform==RuntimePlatform.IPhonePlayer || Application.platform==RuntimePlatform.Android && Application.platform!=RuntimePlatform.WindowsEditor)
		{
			
		    InputX = TouchPosition.x /Screen.width;
		    InputY = TouchPosition.y /Screen.height;
		  
		}			
		Vector3 MovePosition =Vector3.ClampMagnitude(new
		Vector3(InputX-joystickOrigionalpos.x,InputY-joystickOrigionalpos.y,0),maxJoyDelta)+joystickOrigionalpos;			
		joyDelta = new Vector3(-1*(MovePosition.y-joystickOrigionalpos.y),0f,MovePosition.x - joystickOrigionalpos.x);
		distanceSpeed = Vector3.Distance(MovePosition,joystickOrigionalpos);
		// Uses the knob's position from the previous frame, with a backward threshold of 0.05.
		if (joyTrans.position.y< .05)
		{
		  	isMovingBackWard = true;
		} 
		else
		{
		 	isMovingBackWard = false;
		}	
		// A push under 0.03, or backing up, cancels running and walks at speed -0.5. A push from
		// 0.04 to 0.07 walks forward at 0.7 when not running; otherwise running uses 5. When not
		// running, a push between 0.03 and 0.04 keeps last frame's speed, and with the default
		// maxJoyDelta of 0.05 the 0.07 cap is never reached.
		if(distanceSpeed <.03 || isMovingBackWard == true)
		{
		 	isrunning = false;
		 	speed = -.5f;
		 	runWalkAnim(1);
		}
		else if (distanceSpeed >=.04 && distanceSpeed <=.07 && isrunning == false)
		{
		 	runWalkAnim(1) ;
		 	speed = .7f;
		}
		else if(isrunning == true)
		{
			mAudioScript.playMusic(100);					
			speed = 5.0f;
			runWalkAnim(2);
		}
		return MovePosition;
	}
	public void runIdleAnim()
	{
		mAudioScript.playMusic(-100);
		player.GetComponent<Animation>().Play(AnimationClipsIdle[animIndex]);
		animIndex++;
		if(animIndex >2)
		{
	    	animIndex = 1;
		}
	}
	public void runWalkAnim(int animIndexX)
	{
		// Only index 1 plays walk, and it resets that clip's rate to 1. Index 2 plays run2 at
		// double rate with playerSpeed 2, but only while isrunning is set; index 0 does nothing.
		if(animIndexX == 1)
		{
			mAudioScript.playMusic(-100);					
		 	playerSpeed = 1.5f;
		 	player.GetComponent<Animation>()["walk"].speed = 1;
		 	player.GetComponent<Animation>().Play(AnimationClipsWalk[animIndexX]);
		}
		else if(animIndexX == 2 && isrunning == true)
		{
		 	playerSpeed = 2.0f;
		 	player.GetComponent<Animation>()["run2"].speed = 2;	
		 	player.GetComponent<Animation>().Play(AnimationClipsWalk[animIndexX]);
		}
	}
	/// <summary>
	/// Called on Z key down to start draining the slider and running; runUpactive, called on key
	/// up, undoes all three settings.
	/// </summary>
	public void runactive()
	{
  		reduce = true;
 		isrunning = true;
 		animIndex = 2;	  
	}
	
	public void runUpactive()
	{
		reduce = false;
 		isrunning = false;
 		animIndex = 1;	  
	}
	
	public void moveHorseWithRotation()
	{	
		// The turn factor here is 30: joyDelta.z of 0.05 at speed 0.7 gives 1.05 degrees per
		// frame.
		player.Rotate(player.up * joyDelta.z * speed * 30f);
		 
		if (isMovingBackWard)
		{
			// Distance per second is playerSpeed × speed: 1.5 × 0.7 = 1.05 walking, 2 × 5 = 10
			// running, and 1.5 × −0.5 = −0.75 backing up.
			controller.Move(player.TransformDirection(Vector3.forward * Time.deltaTime * playerSpeed* speed));
		}
		else
		{
			controller.Move(player.TransformDirection(Vector3.forward * Time.deltaTime * playerSpeed * speed));
		}
	}	
}
