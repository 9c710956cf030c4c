/*
 * Turns a sprite with a collider into a pressable button seen through one camera. Each frame
 * Update raycasts from the mouse or from every touch. A press that lands on this object's own
 * collider shrinks it with an elastic iTween, swaps in the pressed sprite and raises
 * TouchDown_Click_Event, and the matching release restores scale and sprite and raises
 * TouchUp_Click_Event. Start must run first: it resolves the camera, rescales the object for the
 * screen's aspect ratio, then records the resting scale that every release tween returns to.
 * SetActive stops all input handling, while SetDisable still tracks presses but suppresses visuals
 * and events.
 */
using System;
using UnityEngine;

public class DialogButton2 : MonoBehaviour
{

	/// <summary>
	/// When false, Update returns at once, so no raycast, tween or event happens; this is set
	/// through SetActive, not through the GameObject's own active state.
	/// </summary>
	private bool isActive = true;
	/// <summary>
	/// True from a press that hit this button until the next release; a release restores the button
	/// and raises TouchUp_Click_Event only when this is set.
	/// </summary>
	private bool isTouchDown;
	public bool hasTexture;
	public Sprite texture1;
	public Sprite texture2;

	private bool disabled;

	private SpriteRenderer render;
	
	public Camera cam;

	/// <summary>
	/// Transform that took the current mouse press; the held and release branches of the desktop
	/// path run only while it is set.
	/// </summary>
	private Transform selected;

	/// <summary>
	/// Subtracted from the resting scale while pressed: with a resting scale of 1 and the default
	/// 0.5, the button shrinks to 0.5 on each axis.
	/// </summary>
	public float offsetX = 0.5f;
	public float offsetY = 0.5f;

	public bool MultiresPosition = true;
	public bool MultiresScale = true;

	/// <summary>
	/// Design resolution; makeMultiresolution scales by the ratio of the real aspect to this one,
	/// 960/640 = 1.5.
	/// </summary>
	public int DefaultScreenHeight = 640; // Default screen height
	public int DefaultScreenWidth = 960; // Default screen width

	/// <summary>
	/// Resting localScale, captured in Start after any multiresolution rescale; all release tweens
	/// go back to it.
	/// </summary>
	private float px, py;

	public int Tagging;



	/// <summary>
	/// Raised with this GameObject when a press lands on the button; skipped while the button is
	/// disabled.
	/// </summary>
	public event Action<GameObject> TouchDown_Click_Event;

	/// <summary>
	/// Not raised while the button is disabled.
	/// </summary>
	public event Action<GameObject> TouchUp_Click_Event;

	void Start()
	{
		Screen.orientation = ScreenOrientation.Landscape;
		// Falls back to the camera tagged HUDCamera2; if no object carries that tag, GetComponent
		// is called on null and throws.
		if (cam == null) {
			cam = GameObject.FindGameObjectWithTag ("HUDCamera2").GetComponent<Camera>();
		}
		
		
		// Only these three combinations call makeMultiresolution; with both flags false the
		// transform keeps its authored values.
		if (MultiresScale && MultiresPosition)
		{
			makeMultiresolution(true, true);
			
		}
		else if (MultiresPosition)
		{
			makeMultiresolution(false, true);
		}
		else if (MultiresScale)
		{
			makeMultiresolution(true, false);
		}
		
		// Read after the rescale above so the press and release tweens work from the adjusted
		// scale; reading it first would send the button back to its authored size on release.
		px = transform.localScale.x;
		py = transform.localScale.y;
		render = transform.gameObject.GetComponent<SpriteRenderer> ();
	
	}

	public void SetActive(bool s)
	{
		isActive = s;
	}

	public bool GetActive()
	{
		return isActive;
	}

	public void SetDisable(bool s)
	{
		disabled = s;
	}

	public bool isDisabled(){
		return disabled;
	}

	/// <summary>
	/// Normal and Selected set the idle or pressed sprite from outside; both use render, which is
	/// fetched only in Start, and they do nothing when hasTexture is false.
	/// </summary>
	public void Normal(){
		if(hasTexture) 
			this.render.sprite = this.texture1;
	}
	
	public void Selected(){
		if(hasTexture)
			this.render.sprite = this.texture2;
	}

	void Update()
	{
		if (!isActive)
			return;

		// The mouse ray is built first and reused by the desktop path; on iPhone each touch
		// replaces it with its own ray.
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;

		// Only the iPhone player reads touches; every other platform goes through the mouse
		// branch.
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			
			// Handle multiple touches
			for (int i = 0; i < Input.touchCount; ++i) {
				Touch touch = Input.GetTouch(i);
				ray = cam.ScreenPointToRay(touch.position);
				if (touch.phase == TouchPhase.Began) {
					
					// Raycast
					if (Physics.Raycast(ray, out hit, 100.0f)){
						// A touch counts only if the first collider within 100 units is tagged
						// Button and belongs to this very object, so another collider in front
						// blocks it.
						if (hit.collider.tag == "Button" && hit.collider.transform == this.transform){
							// Selection is recorded even while disabled, so a later release still
							// clears isTouchDown, but the visuals and event below are skipped.
							this.selected = this.transform;
							this.isTouchDown = true;
							
							if(!disabled){
								if(hasTexture)
									render.sprite = this.texture2;
								
								iTween.ScaleTo(transform.gameObject, iTween.Hash("x", this.px-this.offsetX,
								                                                 "y",this.py-this.offsetY, "time", 0.4f,"easetype", iTween.EaseType.easeOutElastic));
								
								if (TouchDown_Click_Event != null) {
									TouchDown_Click_Event(this.transform.gameObject);
								}
							}
						}
					}
				} else if (touch.phase == TouchPhase.Ended) {
					
					// Any touch that ends releases the button if it is down, whichever finger
					// pressed it and wherever it lifts.
					if (this.isTouchDown) {
						this.isTouchDown = false;

						if(!disabled){
							iTween.ScaleTo(transform.gameObject, iTween.Hash("x", this.px, "y", py, "time", 0.4f,"easetype", iTween.EaseType.easeOutElastic));
							if(hasTexture)
								render.sprite = this.texture1;
							
							if (TouchUp_Click_Event != null){
								TouchUp_Click_Event(this.transform.gameObject);
							}
						}
					}
					
					this.selected = null;
				}
			}
			
		}else{
			// Desktop Mouse Input
			
			
			if (Input.GetMouseButtonDown(0)) {
				// Raycast
				
				if (Physics.Raycast(ray, out hit, 100.0f))
				{
					// Unlike the touch path, the mouse path does not check the Button tag, only
					// that the hit collider is this object's.
					if (hit.collider.transform ==this.transform)
					{
						this.selected =  this.transform;
						this.isTouchDown = true;
						if(!disabled){
							if(hasTexture)
								render.sprite = this.texture2;
							
							iTween.ScaleTo(transform.gameObject, iTween.Hash("x", this.px-this.offsetX, "y",py-this.offsetY, "time", 0.4f,"easetype", iTween.EaseType.easeOutElastic));


							if (TouchDown_Click_Event != null) {
								TouchDown_Click_Event(this.transform.gameObject);
							}
						}
					}
				}
				
			}
			
			// While the button is held and the pointer is still over the same collider, the
			// pressed tween is reissued every frame; moving off leaves the scale wherever it last
			// got to.
			if (Input.GetMouseButton(0) && this.selected && !disabled) {
				if (Physics.Raycast(ray, out hit, 100.0f))
				{
					if (this.selected == hit.collider.transform){
						if(this.isTouchDown){
							if(hasTexture)
								render.sprite = this.texture2;
							
							iTween.ScaleTo(transform.gameObject, iTween.Hash("x", this.px-this.offsetX, "y",py-this.offsetY, "time", 0.4f,"easetype", iTween.EaseType.easeOutElastic));
					
						} else{
							iTween.ScaleTo(transform.gameObject, iTween.Hash("x", this.px, "y", py, "time", 0.4f,"easetype", iTween.EaseType.easeOutElastic));
					
						}
						
					}
				}
			} else if (Input.GetMouseButtonUp(0) && this.selected) {
				// The release fires TouchUp_Click_Event wherever the pointer is, as long as the
				// press began on this button; dragging off does not cancel it.
				if (this.isTouchDown) {
					this.isTouchDown = false;
					
					if(!disabled){
						iTween.ScaleTo(transform.gameObject, iTween.Hash("x", this.px, "y", py, "time", 0.4f,"easetype", iTween.EaseType.easeOutElastic));
						if(hasTexture)
							render.sprite = this.texture1;
					}
					
					if (!disabled && TouchUp_Click_Event != null)
					{
						TouchUp_Click_Event(this.transform.gameObject);
					}
				}                
				
				this.selected = null;
			}
		}
		
	}


	/// <summary>
	/// Builds a GUI-space rectangle centred on the button's screen position; y is flipped with
	/// Screen.height because GUI rectangles measure from the top, the offset uses the sprite's rect
	/// and the size uses its textureRect, both passed through Utils.getX and Utils.getY.
	/// </summary>
	UnityEngine.Rect createRect() {
		return new UnityEngine.Rect(cam.WorldToScreenPoint (this.transform.position).x - Utils.getX (render.sprite.rect.width) / 2, Screen.height - cam.WorldToScreenPoint (this.transform.position).y - Utils.getY (render.sprite.rect.height) / 2, Utils.getX (render.sprite.textureRect.width), Utils.getY (render.sprite.textureRect.height));
	}

	/// <summary>
	/// Stretches width and x position by the real aspect over the design aspect: with 960x640 and a
	/// 1920x1080 screen the factor is (640/960)*(1920/1080) = 1.185, so a width of 1 becomes 1.185
	/// and an x of 2 becomes 2.37, while height and y stay put. The parameters shadow the
	/// same-named fields.
	/// </summary>
	public void makeMultiresolution(bool MultiresScale, bool MultiresPosition)
	{
		float screenWidth = Screen.width; // Screen resolution
		float screenHeight = Screen.height;// Screen resolution
		float w = this.transform.localScale.x; // Buttonwidth
		float h = this.transform.localScale.y; // Buttonheight
		float setScaleW = (w * DefaultScreenHeight / DefaultScreenWidth) * screenWidth / screenHeight; // recalculation of the width
		float setScaleH = (h * DefaultScreenWidth / DefaultScreenHeight) * screenWidth / screenHeight;// recalculation of the height
		
		if (MultiresScale)
		{
			this.transform.localScale = new Vector3(setScaleW, this.transform.localScale.y, this.transform.localScale.z);
		}
		
		if (MultiresPosition)
		{
			float x = ((this.transform.localPosition.x * DefaultScreenHeight / DefaultScreenWidth) * screenWidth / screenHeight);
			this.transform.localPosition = new Vector3(x, this.transform.localPosition.y, this.transform.localPosition.z);
		}
	}

}
