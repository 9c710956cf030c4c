using UnityEngine;

/*
This camera smoothes out rotation around the y-axis and height.
Horizontal Distance to the target is always fixed.

There are many different ways to smooth the rotation but doing it this way gives you a lot of control over how the camera behaves.

For every of those smoothed values we calculate the wanted value and the current value.
Then we smooth it using the Lerp function.
Then we apply the smoothed values to the transform's position.
*/

public class SmoothFollowCSharp : MonoBehaviour {
	public Transform target;
	public float distance = 6.0f;
	public float height = 1.5f;
	/// <summary>
	/// Lerp factor is damping × deltaTime. At 3 and 60 fps that is 0.05, so 5% of the remaining gap
	/// per frame.
	/// </summary>
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	
	// Use this for initialization
	[AddComponentMenu("Camera-Control/Smooth Follow")]
	void Start () {}
	
	// Update is called once per frame
	void LateUpdate () {
		// Early out if we don't have a target
		if (!target)
			return;

		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		// LateUpdate runs after every Update, so the target has already moved this frame. Example:
		// target y 2 + height 1.5 gives 3.5.
		float wantedHeight = target.position.y + height;

		// LerpAngle takes the short way round: 350° to 10° passes through 0.
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// Only yaw is used, so distance stays horizontal and height is set separately.
		transform.position -= currentRotation * Vector3.forward * distance;

		// Set the height of the camera
		transform.position = new Vector3 (transform.position.x,currentHeight,transform.position.z);
		
		// Always look at the target
		transform.LookAt (target);
	}
}
