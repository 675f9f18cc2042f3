// The host side of the engine stand-in (not an engine API): the frame loop, the device state that
// input reads, level loads and a reset of the whole world for tests.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> pendingDestroys = new List<Object>();
		static readonly HashSet<(int, int)> touching = new HashSet<(int, int)>();
		internal static string pendingLevel;
		internal static int frame;

		// The length of one frame in seconds, before Time.timeScale.
		public static float frameTime = 1f / 60f;
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly HashSet<string> buttons = new HashSet<string>();
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static readonly HashSet<int> mouseButtons = new HashSet<int>();
		public static readonly List<Vector2> touches = new List<Vector2>();
		public static Vector3 mousePosition;

		// Raised after a level has loaded, for the host to build that level's objects; cleared by Reset.
		public static event Action<string> LevelLoaded;

		// Raised by Reset, for stand-ins that hold static state.
		public static event Action WorldReset;

		internal static IEnumerable<GameObject> LiveObjects() { return objects.Where(g => !g.destroyed); }

		static IEnumerable<MonoBehaviour> Behaviours() { return LiveObjects().ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()); }

		static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++)
			{
				// Destroys asked for between frames (as a level is built) come before its first frame.
				DestroyPending();
				frame++;
				// Unlike Unity, where deltaTime follows the real time between frames, each step
				// here advances by the fixed frameTime scaled by timeScale.
				Time.deltaTime = frameTime * Time.timeScale;
				Time.time += Time.deltaTime;
				foreach (MonoBehaviour mb in Behaviours().Where(b => b.awake && !b.started))
				{
					if (!Runs(mb)) continue;
					mb.started = true;
					mb.Send("Start");
				}
				foreach (MonoBehaviour mb in Behaviours().Where(b => b.started))
				{
					if (Runs(mb)) mb.Send("Update");
				}
				foreach (Coroutine c in coroutines.ToArray())
				{
					if (!c.stopped && c.Ready && !c.MoveNext())
					{
						c.stopped = true;
					}
				}
				coroutines.RemoveAll(c => c.stopped);
				foreach (MonoBehaviour mb in Behaviours().Where(b => b.started))
				{
					if (Runs(mb)) mb.Send("LateUpdate");
				}
				foreach (Animation a in LiveObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Animation>()).ToArray())
				{
					if (a.enabled) a.Advance(Time.deltaTime);
				}
				SendTriggers();
				DestroyPending();
				if (pendingLevel != null)
				{
					LoadLevel();
				}
			}
		}

		static void DestroyPending()
		{
			foreach (Object o in pendingDestroys.ToArray())
			{
				DestroyNow(o);
			}
			pendingDestroys.Clear();
		}

		// OnTriggerEnter goes to the scripts of both objects when an enabled collider first overlaps
		// an enabled trigger.
		static void SendTriggers()
		{
			Collider[] all = LiveObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToArray();
			HashSet<(int, int)> now = new HashSet<(int, int)>();
			foreach (Collider a in all)
			{
				foreach (Collider b in all)
				{
					// Unlike Unity, neither object needs a Rigidbody for the pair to count.
					// OnTriggerStay and OnTriggerExit are never sent, so scripts hear nothing
					// while a pair stays together or after it parts.
					if (a.id >= b.id || a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !a.Overlaps(b)) continue;
					now.Add((a.id, b.id));
					if (touching.Contains((a.id, b.id))) continue;
					foreach (MonoBehaviour mb in b.gameObject.components.OfType<MonoBehaviour>().ToArray())
					{
						if (!mb.destroyed && a) mb.Send("OnTriggerEnter", a);
					}
					foreach (MonoBehaviour mb in a.gameObject.components.OfType<MonoBehaviour>().ToArray())
					{
						if (!mb.destroyed && b) mb.Send("OnTriggerEnter", b);
					}
				}
			}
			touching.Clear();
			touching.UnionWith(now);
		}

		static void LoadLevel()
		{
			string name = pendingLevel;
			pendingLevel = null;
			foreach (GameObject g in LiveObjects().Where(g => g.transform.parent == null && !g.keptOnLoad).ToArray())
			{
				DestroyNow(g);
			}
			Application.loadedLevelName = name;
			if (LevelLoaded != null) LevelLoaded(name);
		}

		internal static void StopCoroutines(Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in coroutines.Where(which))
			{
				c.stopped = true;
			}
		}

		// OnDisable and OnDestroy are sent, children go with their object.
		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray())
				{
					DestroyNow(child.gameObject);
				}
				foreach (Component c in go.components.Skip(1).ToArray())
				{
					DestroyNow(c);
				}
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				go.destroyed = true;
				objects.Remove(go);
			}
			else if (obj is Component c && !(c is Transform))
			{
				if (c is MonoBehaviour mb)
				{
					StopCoroutines(co => co.owner == mb);
					if (mb.awake && mb.enabled && mb.gameObject.activeInHierarchy) mb.Send("OnDisable");
					if (mb.awake) mb.Send("OnDestroy");
				}
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
		}

		public static void Reset()
		{
			foreach (GameObject g in LiveObjects().Where(g => g.transform.parent == null).ToArray())
			{
				DestroyNow(g);
			}
			objects.Clear();
			coroutines.Clear();
			pendingDestroys.Clear();
			touching.Clear();
			pendingLevel = null;
			Application.loadedLevelName = null;
			frame = 0;
			Time.time = 0f;
			Time.deltaTime = 0f;
			Time.timeScale = 1f;
			Random.seed = 0;
			PlayerPrefs.values.Clear();
			axes.Clear();
			buttons.Clear();
			keys.Clear();
			mouseButtons.Clear();
			touches.Clear();
			mousePosition = Vector3.zero;
			LevelLoaded = null;
			if (WorldReset != null) WorldReset();
		}
	}
}
