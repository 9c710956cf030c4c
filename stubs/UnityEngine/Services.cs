// Stand-in for the game engine's static services: Input (set by Host before each frame), Time,
// Screen, Application (level loads and addresses are recorded for Host to read), PlayerPrefs
// (kept for the run), Debug and Handheld, with the enums the scripts name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { A, D, S, Z, Space, Escape, UpArrow, DownArrow, LeftArrow, RightArrow }
	public enum TouchPhase { Began, Moved, Stationary, Ended }
	public enum RuntimePlatform { WindowsEditor, Android, IPhonePlayer }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum ScreenOrientation { Unknown, Landscape }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	public static class Input
	{
		public static Vector3 mousePosition { get { return Host.mousePosition; } }
		public static Vector3 acceleration { get { return Host.acceleration; } }
		public static int touchCount { get { return Host.touches.Count; } }
		public static Touch GetTouch(int index) { return Host.touches[index]; }
		public static Touch[] touches { get { return Host.touches.ToArray(); } }

		/// <summary>
		/// Only button 0 is ever reported; Unity also reports the right (1) and middle (2) buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && Host.frameMouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Host.mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Host.mouseUp; }

		public static bool GetKey(KeyCode key) { return Host.frameKeysHeld.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return Host.keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return Host.keysUp.Contains(key); }
		public static bool GetKeyDown(string name) { return GetKeyDown((KeyCode)Enum.Parse(typeof(KeyCode), name, true)); }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
		public static ScreenOrientation orientation;
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		/// <summary>Index of the level that is running.</summary>
		public static int loadedLevel;

		/// <summary>
		/// Records the request instead of loading, and loadedLevel is left unchanged, unlike Unity.
		/// </summary>
		public static void LoadLevel(string name) { Host.levelsAsked.Add(name); }
		public static void LoadLevel(int index) { Host.levelsAsked.Add(index); }
		public static void OpenURL(string url) { Host.urlsOpened.Add(url); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		/// <summary>
		/// Values live only in this in-memory dictionary; Unity keeps them on disk across runs.
		/// </summary>
		public static int GetInt(string key, int defaultValue = 0) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Handheld
	{
		public static void Vibrate() { Host.vibrations++; }
	}
}
