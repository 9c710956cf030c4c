/*
 * Passes each render of this water tile, with the tile's transform and the rendering camera, to a
 * PlanarReflection and a WaterBase. When either is unassigned, AcquireComponents takes it from the
 * parent, or from this object if there is no parent. ExecuteInEditMode makes editor cameras
 * trigger the same calls.
 */
using UnityEngine;

[ExecuteInEditMode]
public class WaterTile : MonoBehaviour {
	public PlanarReflection reflection;
	public WaterBase waterBase;

	public void Start() {
		AcquireComponents();
	}

	void AcquireComponents() {
		if(!reflection) {
			if(transform.parent) {
				reflection = transform.parent.GetComponent<PlanarReflection>();
			}
			else {
				reflection = transform.GetComponent<PlanarReflection>();
			}
		}

		if(!waterBase) {
			if(transform.parent) {
				waterBase = transform.parent.GetComponent<WaterBase>();
			}
			else {
				waterBase = transform.GetComponent<WaterBase>();
			}
		}
	}

	/// <summary>
	/// Unity calls this once per camera that renders the tile, so each camera gets its own
	/// reflection pass.
	/// </summary>
	public void OnWillRenderObject() {
		if(reflection) {
			reflection.WaterTileBeingRendered(transform, Camera.current);
		}
		if(waterBase) {
			waterBase.WaterTileBeingRendered(transform, Camera.current);
		}
	}
}
