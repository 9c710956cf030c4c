// Stand-in for the game engine's Animation, AnimationState, AudioSource and AudioClip. Clips are
// blank placeholders of a given length: they play, advance with the frames and end, with no
// picture or sound.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationState
	{
		public float length;
		public float speed = 1;
		internal bool loop, playing;
		internal float time;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();

		/// <summary>The clip's state, or null when the object has no clip of that name.</summary>
		public AnimationState this[string name] { get { AnimationState s; return clips.TryGetValue(name, out s) ? s : null; } }

		/// <summary>Scene setup: gives the object a blank clip of the given length.</summary>
		public void AddClip(string name, float length, bool loop = false) { clips[name] = new AnimationState { length = length, loop = loop }; }

		/// <summary>Stops the other clips and plays this one, from its beginning unless it was playing; false when it is missing.</summary>
		public bool Play(string name)
		{
			AnimationState s = this[name];
			if (s == null) return false;
			if (!s.playing) s.time = 0;
			Stop();
			s.playing = true;
			return true;
		}

		public void Stop() { foreach (var s in clips.Values) s.playing = false; }
		public void Stop(string name) { if (this[name] != null) this[name].playing = false; }
		public bool IsPlaying(string name) { return this[name] != null && this[name].playing; }

		internal override void Tick(float deltaTime, float realDeltaTime)
		{
			foreach (var s in clips.Values)
			{
				if (!s.playing) continue;
				s.time += deltaTime * s.speed;
				if (!s.loop && s.time >= s.length) s.playing = false;
			}
		}
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		float vol = 1, played;
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		public bool isPlaying { get; private set; }
		public float volume { get { return vol; } set { vol = Mathf.Clamp01(value); } }

		/// <summary>Starts the clip from its beginning; a source without a clip stays silent.</summary>
		public void Play()
		{
			isPlaying = clip != null;
			played = 0;
		}

		public void Stop() { isPlaying = false; }

		internal override void Tick(float deltaTime, float realDeltaTime)
		{
			played += realDeltaTime;
			if (isPlaying && !loop && played >= clip.length) isPlaying = false;
		}
	}
}
