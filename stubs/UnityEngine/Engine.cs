// Stand-in for the Unity engine (UnityEngine.dll): the frame loop, time, input, levels and ray casts.
// Engine is the host's side: register level builders, make prefabs, set input, step one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public object wait; public float until; public int frame; }

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly Dictionary<Object, float> due = new Dictionary<Object, float>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static int frame;
		static int levelFrame;
		internal static string pending;
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();

		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static Action<string> loaded;
		public static bool quit;

		// An object that stays out of the scene and gets no messages, for Instantiate.
		public static GameObject Prefab(string name)
		{
			var g = new GameObject(name) { inScene = false };
			scene.Remove(g);
			return g;
		}

		public static IEnumerable<GameObject> Objects => scene.Where(g => g.activeInHierarchy).ToList();

		public static void Reset()
		{
			Clear();
			pending = null;
			loads.Clear();
			quit = false;
			Input.Clear();
		}

		public static void Step()
		{
			frame++;
			Time.time = frame * Time.deltaTime;
			Time.timeSinceLevelLoad = (frame - levelFrame) * Time.deltaTime;
			Input.Next();
			var all = Behaviours();
			foreach (var b in all) b.Wake();
			foreach (var b in all) if (b.alive && !b.started) { b.started = true; Send(b, "Start"); }
			foreach (var b in all) if (b.alive) Send(b, "Update");
			Triggers();
			foreach (var r in routines.ToArray()) if (Ready(r)) Run(r);
			foreach (var b in Behaviours()) if (b.alive) Send(b, "OnGUI");
			foreach (var d in due.Where(d => d.Value <= Time.time).ToList()) {
				due.Remove(d.Key);
				Remove(d.Key);
			}
			if (pending != null) Load(pending, null);
			else if (loads.Count > 0 && loads[0].frame < frame) {
				var op = loads[0];
				loads.RemoveAt(0);
				Load(op.level, op);
			}
		}

		static List<MonoBehaviour> Behaviours() => Objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		internal static List<SphereCollider> Colliders() => Objects.SelectMany(g => g.components.OfType<SphereCollider>()).ToList();

		internal static object Send(MonoBehaviour b, string method, params object[] args)
		{
			var key = (b.GetType(), method);
			if (!methods.TryGetValue(key, out var m)) methods[key] = m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		// Runs to the next yield; a new coroutine runs to its first one at once.
		internal static void Run(Routine r)
		{
			if (!r.body.MoveNext()) { routines.Remove(r); return; }
			r.wait = r.body.Current;
			r.frame = frame;
			if (r.wait is WaitForSeconds w) r.until = Time.time + w.seconds;
			if (!routines.Contains(r)) routines.Add(r);
		}

		static bool Ready(Routine r)
		{
			if (!r.owner.alive) { routines.Remove(r); return false; }
			if (r.frame == frame) return false;
			return r.wait is WaitForSeconds ? Time.time >= r.until : !(r.wait is AsyncOperation op) || op.isDone;
		}

		static void Triggers()
		{
			var all = Colliders();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					var pair = (all[i], all[j]);
					var message = touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter";
					if ((all[i].transform.position - all[j].transform.position).magnitude >= all[i].radius + all[j].radius) {
						// A pair that parts is dropped with no OnTriggerExit message, which Unity
						// would send.
						touching.Remove(pair);
						continue;
					}
					touching.Add(pair);
					Tell(all[i].gameObject, message, all[j]);
					Tell(all[j].gameObject, message, all[i]);
				}
		}

		static void Tell(GameObject g, string message, Collider other)
		{
			foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) if (b.alive) Send(b, message, other);
		}

		internal static void Remove(Object o)
		{
			o.destroyed = true;
			if (o is Component c) { c.gameObject.components.Remove(c); return; }
			var g = (GameObject)o;
			g.inScene = false;
			scene.Remove(g);
			foreach (var child in scene.Where(x => x.transform.parent == g.transform).ToList()) Remove(child);
		}

		static void Load(string name, AsyncOperation op)
		{
			pending = null;
			Clear();
			levelFrame = frame;
			Application.loadedLevelName = name;
			if (levels.TryGetValue(name, out var build)) build();
			if (op != null) op.isDone = true;
			loaded?.Invoke(name);
		}

		static void Clear()
		{
			foreach (var g in scene) g.inScene = false;
			scene.Clear();
			routines.Clear();
			due.Clear();
			touching.Clear();
		}
	}

	public static class Time
	{
		internal static float time;
		/// <summary>
		/// Fixed at 1/60 of a second, where Unity's deltaTime is the measured length of the last
		/// frame.
		/// </summary>
		public static float deltaTime => 1 / 60f;
		public static float timeSinceLevelLoad { get; internal set; }
	}

	// The host fills buttons, keys and axes for each frame.
	public static class Input
	{
		public static readonly HashSet<string> buttons = new HashSet<string>();
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static HashSet<string> now = new HashSet<string>(), before = new HashSet<string>();

		internal static void Next() { before = now; now = new HashSet<string>(buttons); }
		internal static void Clear() { buttons.Clear(); keys.Clear(); axes.Clear(); now.Clear(); before.Clear(); }
		public static bool GetButtonDown(string buttonName) => now.Contains(buttonName) && !before.Contains(buttonName);
		public static bool GetButtonUp(string buttonName) => before.Contains(buttonName) && !now.Contains(buttonName);
		public static bool GetKey(KeyCode key) => keys.Contains(key);
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
	}

	public enum KeyCode { Escape = 27 }
	public enum RuntimePlatform { Android = 11 }

	public static class Application
	{
		/// <summary>
		/// Always Android here; Unity reports the platform it runs on.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static string loadedLevelName { get; internal set; }

		// The scene is cleared and the level's builder run at the end of the frame.
		public static void LoadLevel(string name) => Engine.pending = name;

		// Async loads run in the order asked, one a frame, from the end of the frame after it.
		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			var op = new AsyncOperation { level = levelName, frame = Engine.frame };
			Engine.loads.Add(op);
			return op;
		}

		/// <summary>
		/// Only sets the flag the host reads; in Unity the player closes.
		/// </summary>
		public static void Quit() => Engine.quit = true;
	}

	public class AsyncOperation
	{
		internal string level;
		internal int frame;
		public bool isDone { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Screen
	{
		public static bool showCursor = true, lockCursor;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
		/// <summary>
		/// A fixed 1920 by 1080, where Unity gives the real screen's size.
		/// </summary>
		public static int width => 1920;
		public static int height => 1080;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1, SystemSetting = -2;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) => Raycast(ray.origin, ray.direction, out hitInfo, distance);

		// The nearest sphere that the ray enters within the distance; one that holds the origin is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			var d = direction.normalized;
			// Only sphere colliders are tested, where Unity casts against every collider type.
			foreach (var c in Engine.Colliders()) {
				var m = origin - c.transform.position;
				float b = Vector3.Dot(m, d), disc = b * b - Vector3.Dot(m, m) + c.radius * c.radius;
				if (disc < 0) continue;
				float t = -b - (float)Math.Sqrt(disc);
				if (t < 0 || t > distance) continue;
				distance = t;
				hitInfo.collider = c;
				hitInfo.point = origin + d * t;
			}
			return hitInfo.collider != null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		/// <summary>
		/// Empty here; Unity draws the line in the editor's scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color = default) { }
	}
}
