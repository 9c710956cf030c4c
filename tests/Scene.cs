using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: puts the engine and the game's static state back as at launch, and builds
/// scene objects the way a scene holds them.
/// </summary>
public abstract class Scene : IDisposable
{
	public void Dispose() { Assert.Empty(Host.errors); }

	static readonly (FieldInfo field, object value)[] launch = typeof(Host).Assembly.GetTypes()
		.Where(t => !t.Name.Contains('<') && !t.IsGenericTypeDefinition)
		.SelectMany(t =>
		{
			RuntimeHelpers.RunClassConstructor(t.TypeHandle);
			return t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.Name.Contains('<'));
		})
		.Select(f => (f, f.GetValue(null))).ToArray();

	protected Scene()
	{
		foreach (var (field, value) in launch)
		{
			field.SetValue(null, value);
			value?.GetType().GetMethod("Clear", Type.EmptyTypes)?.Invoke(value, null);
		}
		UnityEngine.Random.source = new System.Random(1);
	}

	/// <summary>An active object, optionally tagged.</summary>
	protected static GameObject Obj(string name, string tag = "Untagged")
	{
		return new GameObject(name) { tag = tag };
	}

	/// <summary>Adds a script with its fields set before Awake, as the scene sets them.</summary>
	protected static T Add<T>(GameObject go, Action<T> fields = null) where T : Component, new()
	{
		bool active = go.activeSelf;
		go.SetActive(false);
		T c = go.AddComponent<T>();
		fields?.Invoke(c);
		go.SetActive(active);
		return c;
	}

	protected static AudioClip Clip(string name, float length = 1) { return new AudioClip(name, length); }

	/// <summary>The sound object the scripts find by name ("HUDCamera" or "HUDCamera2"), each clip named as its field, 1 s long.</summary>
	protected static AudioListenerScript Sound(string name = "HUDCamera")
	{
		return Add<AudioListenerScript>(Obj(name), s =>
		{
			foreach (FieldInfo f in typeof(AudioListenerScript).GetFields().Where(f => f.FieldType == typeof(AudioClip))) f.SetValue(s, Clip(f.Name));
		});
	}

	protected static AudioSource SourceOf(AudioListenerScript sound, string clip)
	{
		return sound.gameObject.components.OfType<AudioSource>().Single(s => s.clip != null && s.clip.name == clip);
	}

	/// <summary>The HUD camera that the sprite buttons find by tag, looking along +z at the HUD plane, above the world.</summary>
	protected static Camera HudCamera(string tag = "HUDCamera")
	{
		GameObject cam = Obj(tag, tag);
		cam.transform.position = new Vector3(0, 100, 0);
		return cam.AddComponent<Camera>();
	}

	/// <summary>A sprite button with its collider, at x on the HUD plane, in front of the HUD camera.</summary>
	protected static T Button<T>(string name, float x, string tag = "Untagged") where T : Component, new()
	{
		GameObject go = Obj(name, tag);
		go.transform.position = new Vector3(x, 100, 10);
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<Collider>();
		return go.AddComponent<T>();
	}

	/// <summary>Presses the mouse at the object's place on the screen for one frame, lets go for one, and runs one more for the other scripts to see it.</summary>
	protected static void Click(GameObject button, Camera cam)
	{
		Host.mousePosition = cam.WorldToScreenPoint(button.transform.position);
		Host.mouseHeld = true;
		Host.Frame();
		Host.mouseHeld = false;
		Host.Frame();
		Host.Frame();
	}

	/// <summary>The player with 1 s clips; walk, run and run2, which the scripts play every frame, loop as in the scene.</summary>
	protected static GameObject Player(params string[] clips)
	{
		GameObject player = Obj("Player", "Player");
		player.AddComponent<CharacterController>();
		var anim = player.AddComponent<Animation>();
		foreach (string c in clips) anim.AddClip(c, 1, c == "walk" || c.StartsWith("run"));
		return player;
	}

	protected static Slider Stamina()
	{
		var s = Obj("Slider_Energy").AddComponent<Slider>();
		s.value = 1;
		return s;
	}

	/// <summary>The knob: a 64-pixel GUITexture at (0.1, 0.1) of the screen.</summary>
	protected static T Knob<T>(GameObject player, System.Action<T> fields = null, string name = "joystick") where T : MonoBehaviour, new()
	{
		GameObject knob = Obj(name);
		knob.transform.position = new Vector3(.1f, .1f, 0);
		knob.AddComponent<GUITexture>().pixelInset = new Rect(-32, -32, 64, 64);
		return Add<T>(knob, j => { ((dynamic)j).player = player.transform; fields?.Invoke(j); });
	}

	/// <summary>Runs frames until the condition holds, for at most the given seconds; false if it never did.</summary>
	protected static bool RunUntil(Func<bool> condition, float seconds)
	{
		for (int i = 0; i < seconds * 60; i++)
		{
			if (condition()) return true;
			Host.Frame();
		}
		return condition();
	}

	/// <summary>Sets each empty public GameObject field of a script to a new object named as the field, with the given blank clips.</summary>
	protected static void Fill(object script, params string[] clips)
	{
		foreach (FieldInfo f in script.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject) && f.GetValue(script) == null))
		{
			GameObject go = Obj(f.Name);
			var anim = go.AddComponent<Animation>();
			foreach (string c in clips) anim.AddClip(c, 1);
			f.SetValue(script, go);
		}
	}
}
