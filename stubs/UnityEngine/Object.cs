// Stand-in for the game engine's UnityEngine.Object, GameObject, Component, Behaviour and
// MonoBehaviour: scene objects, their components, messages, coroutines and Invoke. The frames that
// drive them are run by Host (Host.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsGone(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsGone(o); }
		public static bool operator ==(Object a, Object b) { return IsGone(a) ? IsGone(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		/// <summary>Destroys the object at the end of the frame in which t seconds of game time have passed.</summary>
		public static void Destroy(Object obj, float t)
		{
			if (obj) Host.Later(t, null, obj.DestroyNow);
		}

		internal virtual void DestroyNow() { destroyed = true; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		/// <summary>A UI object is made with typeof(RectTransform) among its components, which then is its transform.</summary>
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			transform.gameObject = this;
			this.components.Add(transform);
			Host.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>Activating wakes the components that have not had Awake yet; deactivating stops
		/// the coroutines of every behaviour below.</summary>
		public void SetActive(bool value)
		{
			active = value;
			if (value) Host.AwakeAll();
			else Host.StopInactiveRoutines();
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy) Host.Awake(c);
			return c;
		}

		public static GameObject Find(string name) { return Host.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name); }
		public static GameObject FindWithTag(string tag) { return Host.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

		/// <summary>Calls the named method, private too, on every MonoBehaviour of the object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo m = Host.FindMethod(b.GetType(), methodName, value == null ? 0 : 1);
				if (m != null) Host.CallScript(m, b, value == null ? null : new[] { value });
			}
		}

		internal override void DestroyNow()
		{
			foreach (var child in Host.objects.Where(o => o.transform.parent == transform).ToList()) child.DestroyNow();
			foreach (var c in components) c.destroyed = true;
			destroyed = true;
			Host.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		internal bool awoken;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }

		/// <summary>The engine's own work on this component each frame: game time and real time passed.</summary>
		internal virtual void Tick(float deltaTime, float realDeltaTime) { }

		internal override void DestroyNow()
		{
			destroyed = true;
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) { Host.StartCoroutine(this, routine); }

		public void Invoke(string methodName, float time)
		{
			Host.Later(time, this, () => Host.CallScript(Host.FindMethod(GetType(), methodName, 0), this, null));
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class ExecuteInEditMode : Attribute { }

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
