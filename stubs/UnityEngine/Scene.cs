// Stand-in for the game engine's scene components: Transform, RectTransform, Camera (a view 10 units high,
// looking along +z), Collider and CharacterController (boxes the size of the transform's scale),
// Collision, Physics.Raycast, Renderer, SpriteRenderer, Sprite, Material and GUITexture.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set { Vector3 p = position; parentTransform = value; position = p; }
		}

		public Vector3 position
		{
			get { return parentTransform ? parentTransform.position + localPosition : localPosition; }
			set { localPosition = parentTransform ? value - parentTransform.position : value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		/// <summary>Turns by the Euler angles around the object's own axes.</summary>
		public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 point) { rotation = Quaternion.LookRotation(point - position); }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
	}

	public class RectTransform : Transform { }

	public class Camera : Behaviour
	{
		const float ViewHeight = 10f;
		/// <summary>The camera that is rendering right now, set by Host.Render.</summary>
		public static Camera current;

		float PixelsPerUnit { get { return Screen.height / ViewHeight; } }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) * PixelsPerUnit + Screen.width / 2f, (p.y - c.y) * PixelsPerUnit + Screen.height / 2f, p.z - c.z);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Ray(new Vector3(c.x + (p.x - Screen.width / 2f) / PixelsPerUnit, c.y + (p.y - Screen.height / 2f) / PixelsPerUnit, c.z), Vector3.forward);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		/// <summary>Distance along the ray to this box, or -1 when the ray misses it.</summary>
		internal float Intersect(Ray ray)
		{
			Vector3 c = transform.position, h = transform.localScale / 2;
			float near = 0, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { c.x - Math.Abs(h.x), c.y - Math.Abs(h.y), c.z - Math.Abs(h.z) }, hi = { c.x + Math.Abs(h.x), c.y + Math.Abs(h.y), c.z + Math.Abs(h.z) };
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return -1;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : -1;
		}
	}

	public class CharacterController : Collider
	{
		public void Move(Vector3 motion) { transform.position = transform.position + motion; }
	}

	public class Collision
	{
		public Collider collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Collision(Collider other) { collider = other; }
	}

	public static class Physics
	{
		/// <summary>Finds the nearest enabled collider of an active object that the ray meets within maxDistance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (var c in Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled))
			{
				float d = c.Intersect(ray);
				if (d >= 0 && d <= maxDistance && d < hit.distance) hit = new RaycastHit { collider = c, distance = d };
			}
			return hit.collider != null;
		}
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Sprite : Object
	{
		public Rect rect, textureRect;
	}

	public class GUITexture : Behaviour
	{
		/// <summary>The texture's rectangle in pixels, from its transform's place on the screen (0 to 1 across).</summary>
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition)
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height).Contains(screenPosition);
		}
	}
}
