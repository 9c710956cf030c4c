// The host's part that the game engine plays and that is no member of the engine's own: it runs
// frames (Awake, Start, Update, Invoke, coroutines, the engine's own work on animations, sounds,
// agents, LateUpdate, delayed Destroy), takes the input for the next frame, delivers trigger and
// collision messages, renders for the water, and records the levels and addresses asked for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		sealed class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public double wakeAt; }
		sealed class Timer { public double due; public MonoBehaviour owner; public Action action; }

		internal static List<GameObject> objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static List<Timer> timers = new List<Timer>();
		static int frameCount;
		static double gameTime;

		/// <summary>What Application.LoadLevel was asked for, names and indexes, in order.</summary>
		public static List<object> levelsAsked = new List<object>();
		public static List<string> urlsOpened = new List<string>();
		public static int vibrations;
		/// <summary>The exceptions that scripts threw, which the engine logs.</summary>
		public static List<Exception> errors = new List<Exception>();

		// The input the host gives for the next frame.
		public static Vector3 mousePosition, acceleration;
		public static bool mouseHeld;
		public static HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		public static List<Touch> touches = new List<Touch>();
		// The input as the running frame sees it: what is held, and what was pressed and let go since the frame before.
		internal static bool mouseDown, mouseUp, frameMouseHeld;
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>(), frameKeysHeld = new HashSet<KeyCode>();

		/// <summary>Runs one frame of the given real length; game time runs at Time.timeScale.</summary>
		public static void Frame(float step = 1 / 60f)
		{
			frameCount++;
			mouseDown = mouseHeld && !frameMouseHeld;
			mouseUp = !mouseHeld && frameMouseHeld;
			frameMouseHeld = mouseHeld;
			keysDown = new HashSet<KeyCode>(keysHeld.Except(frameKeysHeld));
			keysUp = new HashSet<KeyCode>(frameKeysHeld.Except(keysHeld));
			frameKeysHeld = new HashSet<KeyCode>(keysHeld);
			Time.deltaTime = step * Time.timeScale;
			gameTime += Time.deltaTime;
			Time.time = (float)gameTime;
			var live = Behaviours().ToList();
			foreach (var b in live.Where(b => !b.started && Running(b))) { b.started = true; Call(b, "Start"); }
			foreach (var b in live.Where(Running)) Call(b, "Update");
			FireTimers(true);
			foreach (var r in routines.Where(r => r.frame < frameCount && r.wakeAt <= gameTime).ToList())
				if (routines.Remove(r)) Resume(r);
			foreach (var c in ActiveComponents().ToList()) c.Tick(Time.deltaTime, step);
			foreach (var b in live.Where(Running)) Call(b, "LateUpdate");
			FireTimers(false);
			routines.RemoveAll(r => !r.owner);
		}

		/// <summary>Runs frames of the given step for the given real seconds.</summary>
		public static void Run(float seconds, float step = 1 / 60f)
		{
			for (int i = 0; i < Math.Round(seconds / step); i++) Frame(step);
		}

		/// <summary>Delivers a physics message (OnTriggerEnter, OnTriggerStay, OnTriggerExit) to the object, with the other collider.</summary>
		public static void Trigger(GameObject target, string message, Collider other) { target.SendMessage(message, other); }

		public static void Collide(GameObject target, Collider other) { target.SendMessage("OnCollisionEnter", new Collision(other)); }

		/// <summary>Renders the active objects that have a renderer through the camera.</summary>
		public static void Render(Camera camera)
		{
			Camera.current = camera;
			foreach (var o in objects.Where(o => o.activeInHierarchy && o.GetComponent<Renderer>() != null).ToList()) o.SendMessage("OnWillRenderObject");
			Camera.current = null;
		}

		static IEnumerable<MonoBehaviour> Behaviours() { return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()); }
		static IEnumerable<Component> ActiveComponents() { return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components); }
		static bool Running(MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

		static void Call(MonoBehaviour b, string name)
		{
			if (!Running(b)) return;
			var routine = CallMethod(b, name) as IEnumerator;
			if (routine != null) StartCoroutine(b, routine);
		}

		static object CallMethod(Component c, string name)
		{
			MethodInfo m = FindMethod(c.GetType(), name, 0);
			return m == null ? null : CallScript(m, c, null);
		}

		/// <summary>Calls a script's method; as in the engine, an exception is logged and the frame goes on.</summary>
		internal static object CallScript(MethodInfo method, object target, object[] args)
		{
			try { return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null); }
			catch (Exception e)
			{
				errors.Add(e);
				Console.Error.WriteLine(e);
				return null;
			}
		}

		/// <summary>Fires the Invokes of behaviours that still exist, or the delayed Destroys, that are due.</summary>
		static void FireTimers(bool invokes)
		{
			foreach (var t in timers.Where(t => !ReferenceEquals(t.owner, null) == invokes && t.due <= gameTime).ToList())
			{
				timers.Remove(t);
				if (!invokes || t.owner) t.action();
			}
		}

		internal static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			for (; type != null; type = type.BaseType)
			{
				MethodInfo m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters);
				if (m != null) return m;
			}
			return null;
		}

		internal static void Awake(Component c)
		{
			c.awoken = true;
			if (c is MonoBehaviour) CallMethod(c, "Awake");
		}

		internal static void AwakeAll()
		{
			foreach (var c in ActiveComponents().Where(c => !c.awoken).ToList()) Awake(c);
		}

		internal static void StopInactiveRoutines() { routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy); }

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			if (owner.gameObject.activeInHierarchy) Resume(new Routine { owner = owner, body = body });
		}

		static void Resume(Routine r)
		{
			try { if (!r.body.MoveNext()) return; }
			catch (Exception e) { errors.Add(e); Console.Error.WriteLine(e); return; }
			var wait = r.body.Current as WaitForSeconds;
			r.frame = frameCount;
			r.wakeAt = gameTime + (wait == null ? 0 : wait.seconds);
			routines.Add(r);
		}

		internal static void Later(float seconds, MonoBehaviour owner, Action action)
		{
			timers.Add(new Timer { due = gameTime + seconds, owner = owner, action = action });
		}
	}
}
