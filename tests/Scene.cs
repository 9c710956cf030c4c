using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: puts the engine and the game's static state back as at launch, and builds
/// scene objects the way a scene holds them.
/// </summary>
public abstract class Scene
{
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
}
