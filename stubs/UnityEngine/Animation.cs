// Stand-in for the Unity engine's legacy animation: clips are blank placeholders with a length,
// and a playing state's time moves with the frames.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default = 0,
		ClampForever = 8
	}

	public class AnimationClip : Object
	{
		public float length = 1f;
	}

	public class AnimationState
	{
		public string name;
		public float time;
		public float speed = 1f;
		public float length;
		public WrapMode wrapMode;
		internal bool playing;

		// As in the engine, a missing state converts to false.
		public static implicit operator bool(AnimationState state) { return state != null; }
	}

	public class Animation : Behaviour
	{
		readonly List<AnimationState> states = new List<AnimationState>();

		public AnimationState this[string name] { get { return states.FirstOrDefault(s => s.name == name); } }
		public bool isPlaying { get { return states.Any(s => s.playing); } }

		public void AddClip(AnimationClip clip, string newName)
		{
			states.RemoveAll(s => s.name == newName);
			states.Add(new AnimationState { name = newName, length = clip.length });
		}

		// Plays the clip from its current time and stops the others, rewinding them.
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null)
			{
				Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			float time = state.time;
			Stop();
			state.time = time;
			state.playing = true;
			return true;
		}

		public void CrossFade(string animation) { Play(animation); }

		public void Stop()
		{
			foreach (AnimationState s in states)
			{
				s.playing = false;
				s.time = 0f;
			}
		}

		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.playing; }

		internal void Advance(float deltaTime)
		{
			foreach (AnimationState s in states.Where(s => s.playing))
			{
				s.time += deltaTime * s.speed;
				if (s.wrapMode != WrapMode.ClampForever && (s.speed < 0f ? s.time <= 0f : s.time >= s.length))
				{
					s.time = 0f;
					s.playing = false;
				}
			}
		}
	}
}
