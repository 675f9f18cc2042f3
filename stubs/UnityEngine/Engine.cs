// Stand-in for the Unity engine's services: time, input, camera, audio, renderers, level loading,
// the console and saved preferences.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public enum KeyCode
	{
		RightShift = 303,
		LeftShift = 304
	}

	public struct Touch
	{
		public Vector2 position;
	}

	// Reads the device state that the host sets.
	public static class Input
	{
		// As on a touch device, the first touch also stands for the left mouse button.
		public static Vector3 mousePosition { get { return EngineHost.touches.Count > 0 ? new Vector3(EngineHost.touches[0].x, EngineHost.touches[0].y, 0f) : EngineHost.mousePosition; } }
		public static int touchCount { get { return EngineHost.touches.Count; } }
		public static Touch GetTouch(int index) { return new Touch { position = EngineHost.touches[index] }; }
		public static float GetAxis(string axisName) { return EngineHost.axes.TryGetValue(axisName, out float v) ? v : 0f; }
		public static bool GetButton(string buttonName) { return EngineHost.buttons.Contains(buttonName); }
		public static bool GetKey(KeyCode key) { return EngineHost.keys.Contains(key); }
		public static bool GetMouseButton(int button) { return EngineHost.mouseButtons.Contains(button) || (button == 0 && EngineHost.touches.Count > 0); }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public int pixelWidth = 800;
		public int pixelHeight = 600;

		public static Camera main
		{
			get { return EngineHost.LiveObjects().Where(g => g.activeInHierarchy && g.tag == "MainCamera").SelectMany(g => g.components.OfType<Camera>()).FirstOrDefault(c => c.enabled); }
		}

		// A pinhole projection through the camera's transform.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float half = MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2f) / (pixelHeight / 2f);
			Vector3 local = new Vector3((position.x - pixelWidth / 2f) * half, (position.y - pixelHeight / 2f) * half, 1f);
			return new Ray(transform.position, transform.TransformDirection(local));
		}
	}

	public class MeshRenderer : Behaviour
	{
	}

	public class AudioClip : Object
	{
	}

	// No sound is output; what was asked to play stays readable in played.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1f;
		public float volume = 1f;
		public bool loop;
		public readonly List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip) { played.Add(clip); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		// Carried out at the end of the frame.
		public static void LoadLevel(string name) { EngineHost.pendingLevel = name; }

		// Every level is local, so each can load at once.
		public static bool CanStreamedLevelBeLoaded(string levelName) { return true; }

		public static float GetStreamProgressForLevel(string levelName) { return 1f; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
	}
}
