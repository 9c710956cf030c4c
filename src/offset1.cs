/*
 * Scrolls this renderer's main texture along U by one unit per scaled second.
 */
using UnityEngine;

public class offset1 : MonoBehaviour {
	public int  x;
	public GameObject roll;

	float speed = 1.0f;

	void Update()
	{
		float offset = Time.time *speed ;
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2 (offset,0);
		x= x+5;

}
}
