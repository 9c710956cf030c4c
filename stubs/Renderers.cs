// Plain stand-ins for the rendering plug-ins that the scripts call: RadarSystem (a minimap
// renderer) and the water's PlanarReflection and WaterBase, which keep the last tile and camera
// they were told of. Nothing is drawn.
using UnityEngine;

public class RadarSystem : MonoBehaviour { }

public class PlanarReflection : MonoBehaviour
{
	public Transform tile;
	public Camera renderingCamera;
	public void WaterTileBeingRendered(Transform tr, Camera currentCam) { tile = tr; renderingCamera = currentCam; }
}

public class WaterBase : MonoBehaviour
{
	public Transform tile;
	public Camera renderingCamera;
	public void WaterTileBeingRendered(Transform tr, Camera currentCam) { tile = tr; renderingCamera = currentCam; }
}
