/*
 * A world-space sprite button that raycasts through a HUD camera and reacts only to hits on its
 * own collider. Start fits its x scale and position to the screen aspect, then records the
 * resulting scale as the resting size. While the button is active, a press over the collider swaps
 * to texture2 and shrinks it with an elastic iTween, and the release restores the resting size and
 * texture1. Listeners subscribe to TouchDown_Click_Event and TouchUp_Click_Event. iPhone builds
 * read touches, and every other platform reads the mouse.
 */
using UnityEngine;
using System;

/*
 *   The dialog button class
 */
public class DialogButton: MonoBehaviour
{

	public Sprite texture1;
	public Sprite texture2;
    public event Action<GameObject> TouchDown_Click_Event;
	
    public event Action<GameObject> TouchUp_Click_Event;
	private bool isTouchDown;
	public bool hasTexture;
	private bool disabled;
	private bool isActive = true;
	/// <summary>
	/// This is subtracted from the resting scale while the button is pressed: with a resting x of 1
	/// and the default 0.5, the button shrinks to 0.5.
	/// </summary>
	public float offsetX = 0.5f;
	public float offsetY = 0.5f;
	private SpriteRenderer render;
	public Camera cam;
    public bool MultiresPosition = true;		// Resizes the Position according to the screen size.
    public bool MultiresScale = true;			// Resizes the Scale according to the screen size.

    public int DefaultScreenHeight = 640;
    public int DefaultScreenWidth = 960;
	private Transform selected;
	
	void Start()
	{

		Screen.orientation = ScreenOrientation.Landscape;
        if (cam == null)
        {
            // Without an assigned camera, the object tagged "HUDCamera" is used. Update raycasts
            // through this camera, so it must exist.
            cam = GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>();
        }

		// When neither flag is set, the transform is left untouched.
		if (MultiresScale && MultiresPosition) {
	
						makeMultiresolution (true, true);
	
				} else if (MultiresPosition)
						makeMultiresolution (false, true);
				else if (MultiresScale)
						makeMultiresolution (true, false);
		// Recorded after the resolution adjustment, so a release restores the adjusted size rather
		// than the scene value.
		px = gameObject.transform.localScale.x;
		py = gameObject.transform.localScale.y;


		render = gameObject.GetComponent<SpriteRenderer> ();



	}
	
	/// <summary>
	/// Gates only Update's input handling; it does not change the GameObject's active state.
	/// </summary>
	public void SetActive(bool s)
	{
		isActive = s;
	}
	
	public bool GetActive()
	{
		return isActive;
	}
	
	
	/// <summary>
	/// A disabled button still tracks press and release but skips the visual feedback and both
	/// events.
	/// </summary>
	public void SetDisable(bool s)
	{
		disabled = s;
	}
	
	public bool isDisabled()
	{
		return disabled;
	}
	
	public void  Normal ()
	{
		if (hasTexture)
			render.sprite = texture1;  
	}
	
	public void   Selected ()
	{
		if (hasTexture)
			render.sprite = texture2;
	}
	

	private float px;
	private float py;
	public int Tagging;

	void Update()
	{		
    
		if (isActive) {
	
			Ray ray = cam.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Application.platform == RuntimePlatform.IPhonePlayer) {

				for (int ic=0; ic<Input.touchCount; ic++) {

					Touch touch = Input.GetTouch (ic);
					ray = cam.ScreenPointToRay (touch.position);

					if (touch.phase == TouchPhase.Began) {
						if (Physics.Raycast (ray, out hit, 100)) {
				
							// Only the touch path requires the "Button" tag; the mouse path checks
							// only that the hit is this transform.
							if (hit.collider.tag == "Button") {
								if (hit.collider.transform == transform) {
																		
									selected = transform;
									isTouchDown = true;


                                    if (!disabled)
                                    {
                                        if (hasTexture)
                                        {
                                            render.sprite = texture2;
                                        }
                                        iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px - offsetX, "y", py - offsetY, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
                                        if (TouchDown_Click_Event != null)
                                        {
                                            TouchDown_Click_Event(transform.gameObject);
                                        }

                                    }

                                  


								}
							}
						}
					} else if (touch.phase == TouchPhase.Ended) {

					
				

						// Release fires wherever the finger lifts, as long as the press started on
						// this button, since no raycast is made on release.
						if (isTouchDown) {
							isTouchDown = false;

							if (!disabled) {

								iTween.ScaleTo (transform.gameObject, iTween.Hash ("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));

								if (hasTexture)
									render.sprite = texture1;  


								if (TouchUp_Click_Event != null) {

									TouchUp_Click_Event (transform.gameObject);

								}
							}
						}
				
						// Cleared on every ended touch, including touches that never hit this
						// button.
						selected = null;
					
					}
			
				}
			}else{

				if (Input.GetMouseButtonDown (0)) {
					if (Physics.Raycast (ray, out hit, 100)) {
						if (hit.collider.transform == transform) {
													
							selected = transform;
							isTouchDown = true;
							if (!disabled) {
								if (hasTexture)
									render.sprite = texture2;

								iTween.ScaleTo (transform.gameObject, iTween.Hash ("x", px - offsetX, "y", py - offsetY, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
								if (TouchDown_Click_Event != null) {
									
									TouchDown_Click_Event (transform.gameObject);

								}

							}


						}
					}
				}
				// While the button is held and still over it, the pressed scale and texture are
				// re-applied every frame. Moving off the button leaves it pressed until release.
				if (Input.GetMouseButton (0) && selected && !disabled) {
					if (Physics.Raycast (ray, out hit, 100)) {
						if (selected == hit.collider.transform) {
							if (isTouchDown) {
								if (hasTexture)
									render.sprite = texture2;

								iTween.ScaleTo (transform.gameObject, iTween.Hash ("x", px - offsetX, "y", py - offsetY, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
							} else {
								iTween.ScaleTo (transform.gameObject, iTween.Hash ("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
							}
						}
					}
				} else if (Input.GetMouseButtonUp (0) && selected) {
				
				

					if (isTouchDown) {
						isTouchDown = false;
					
						if (!disabled) {
						
							iTween.ScaleTo (transform.gameObject, iTween.Hash ("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
						
							if (hasTexture)
								render.sprite = texture1;  
							
						}
				
						// Release does not fire while disabled, on the mouse path as on the touch
						// path.
						if (!disabled && TouchUp_Click_Event != null) {
						
							TouchUp_Click_Event (transform.gameObject);
						
						}
					}
				
					selected = null;
			
				}
			
			}

		
		}
	}
	
	/// <summary>
	/// Builds a screen rectangle centred on the button. The y value is subtracted from
	/// Screen.height because WorldToScreenPoint measures from the bottom edge, which turns it into
	/// a top-left origin.
	/// </summary>
	Rect createRect ()
	{
		return new Rect (
			cam.WorldToScreenPoint (transform.position).x - Utils.getX (render.sprite.rect.width) / 2,
			Screen.height - cam.WorldToScreenPoint (transform.position).y - Utils.getY (render.sprite.rect.height) / 2,
			Utils.getX (render.sprite.textureRect.width), 
			Utils.getY (render.sprite.textureRect.height));
     
	}
	
    /// <summary>
    /// Scales by (DefaultScreenHeight / DefaultScreenWidth) times the screen's width / height. On a
    /// 1920x1080 screen that is 0.667 × 1.778 ≈ 1.19, so an x scale of 1 becomes about 1.19. On a
    /// 3:2 screen the factor is 1. Only the x scale and x position change.
    /// </summary>
    public void makeMultiresolution(bool MultiresScale, bool MultiresPosition)
    {
        float width = Screen.width;
        float height = Screen.height;
        float originalWidth = transform.localScale.x;
        float originalHeight = transform.localScale.y;
        
        float widthResult = (originalWidth * DefaultScreenHeight / DefaultScreenWidth) * width / height;
        float heightResult = (originalHeight * DefaultScreenWidth / DefaultScreenHeight) * width / height;
        if (MultiresScale)
            transform.localScale = new Vector3(widthResult, transform.localScale.y,transform.localScale.z);

		if (MultiresPosition) {
			float x = (transform.localPosition.x * DefaultScreenHeight / DefaultScreenWidth) * width / height;
			transform.localPosition = new Vector3(x, transform.localPosition.y, transform.localPosition.z);
		}
		
    }
	


}
