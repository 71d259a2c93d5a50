// Stand-in for the Unity 4 engine (UnityEngine.dll): time, input, screen, levels, saved preferences, the log,
// and the player loop that Unity runs each frame. The host and the tests drive the loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)PlayerLoop.time; } }
		public static float timeSinceLevelLoad { get { return (float)(PlayerLoop.time - PlayerLoop.levelLoadedAt); } }
		// the real-time clock, for tweens that ignore the time scale
		public static float realtimeSinceStartup { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
	}

	public static class Input
	{
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static bool mouseHeld;
		static int mouseDownFrame = -1;

		public static Vector3 mousePosition { get; private set; }

		/// <summary>
		/// An axis that was never set gives 0 in this stub, whereas Unity throws an
		/// ArgumentException for an axis that is not set up.
		/// </summary>
		public static float GetAxis(string axisName) { float value; return axes.TryGetValue(axisName, out value) ? value : 0; }
		/// <summary>
		/// Only the left button (0) is tracked here, so buttons 1 and 2 always read false, unlike
		/// Unity.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDownFrame == PlayerLoop.frameCount; }

		// set by the host and the tests
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		public static void SetMouse(float x, float y, bool held)
		{
			mousePosition = new Vector3(x, y, 0);
			if (held && !mouseHeld) mouseDownFrame = PlayerLoop.frameCount + 1;
			mouseHeld = held;
		}

		internal static void Reset() { axes.Clear(); mouseHeld = false; mouseDownFrame = -1; mousePosition = Vector3.zero; }
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size is fixed at 960 by 640 in this stub, whereas in Unity these are
		/// properties that follow the actual window or device.
		/// </summary>
		public const int width = 960, height = 640;
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static string loadedLevelName { get; internal set; }

		// at the end of the frame every object not kept goes and the level's objects are made
		public static void LoadLevel(string name) { PlayerLoop.pendingLevel = name; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		public static int GetInt(string key, int defaultValue = 0) { string value; return values.TryGetValue(key, out value) ? int.Parse(value) : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { string value; return values.TryGetValue(key, out value) ? value : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value.ToString(); }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static void Save()
		{
			// Nothing is written unless Load has named a file first, whereas Unity saves to its
			// own platform store without being given a path.
			if (file != null) File.WriteAllLines(file, values.Select(pair => pair.Key + "\t" + pair.Value));
		}

		// the host names the file that Save writes, so that scores and unlocks last between runs
		public static void Load(string path)
		{
			file = path;
			values.Clear();
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
				{
					string[] pair = line.Split('\t');
					values[pair[0]] = pair[1];
				}
		}

		internal static void Reset() { values.Clear(); file = null; }
	}

	public static class Debug
	{
		public static void Log(object message) { PlayerLoop.Print(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { PlayerLoop.Print("Warning: " + message); }

		public static void LogError(object message)
		{
			// A null message throws a NullReferenceException here, while Unity logs it as Null.
			PlayerLoop.errors.Add(message.ToString());
			PlayerLoop.Print("Error: " + message);
		}
	}

	public static class PlayerLoop
	{
		internal class Invocation
		{
			internal MonoBehaviour owner;
			internal string name;
			internal double at;
			internal float rate;
			internal bool done;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> destroying = new List<GameObject>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<string> errors = new List<string>();
		internal static double time, levelLoadedAt;
		internal static int frameCount;
		internal static string pendingLevel;
		static double fixedTime;
		static bool loading;
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		const float FixedStep = 0.02f;
		const double Epsilon = 1e-6;

		// the builder of each level, by name
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		// where the log goes
		public static Action<string> output = Console.WriteLine;

		public static IList<string> Errors { get { return errors; } }
		/// <summary>
		/// Each frame lasts a fixed 1/targetFrameRate seconds, or 1/60 when none is set (a rate of
		/// 30 gives about 0.0333), whereas Unity measures the real elapsed time.
		/// </summary>
		public static float FrameTime { get { return 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60); } }

		// a fresh engine: no objects, no time, no input, preferences in memory
		public static void Reset()
		{
			objects.Clear();
			destroying.Clear();
			routines.Clear();
			invokes.Clear();
			errors.Clear();
			touching.Clear();
			time = levelLoadedAt = fixedTime = 0;
			frameCount = 0;
			pendingLevel = Application.loadedLevelName = null;
			Application.targetFrameRate = -1;
			Time.timeScale = 1;
			Time.realtimeSinceStartup = 0;
			Input.Reset();
			PlayerPrefs.Reset();
		}

		// loads the level at once, as Unity loads the first scene
		public static void Start(string level)
		{
			Application.LoadLevel(level);
			LoadPendingLevel();
		}

		public static void Run(float seconds)
		{
			for (double end = Time.realtimeSinceStartup + seconds - Epsilon; Time.realtimeSinceStartup < end; ) Frame();
		}

		public static void Frame()
		{
			frameCount++;
			float frame = FrameTime;
			Time.unscaledDeltaTime = frame;
			Time.realtimeSinceStartup += frame;

			MonoBehaviour[] behaviours = Behaviours();
			foreach (MonoBehaviour behaviour in behaviours)
				if (behaviour.awoken && !behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}

			double frameEnd = time + frame * Time.timeScale;
			while (fixedTime + FixedStep <= frameEnd + Epsilon)
			{
				time = fixedTime += FixedStep;
				Time.deltaTime = FixedStep;
				foreach (MonoBehaviour behaviour in Behaviours())
					if (behaviour.started && behaviour.enabled) Send(behaviour, "FixedUpdate");
				Triggers();
			}
			time = frameEnd;

			Time.deltaTime = frame * Time.timeScale;
			foreach (MonoBehaviour behaviour in Behaviours())
				if (behaviour.started && behaviour.enabled) Send(behaviour, "Update");

			foreach (Coroutine coroutine in routines.ToArray())
				if (!coroutine.done && time >= coroutine.resumeAt - Epsilon) Step(coroutine);
			routines.RemoveAll(c => c.done || c.owner.gameObject == null);

			foreach (Invocation invocation in invokes.ToArray())
			{
				if (invocation.done || invocation.owner.gameObject == null || time < invocation.at - Epsilon) continue;
				invocation.done = invocation.rate < 0;
				invocation.at += invocation.rate;
				MethodInfo method = FindMethod(invocation.owner.GetType(), invocation.name, 0);
				if (method == null) Debug.LogError("Trying to Invoke method: " + invocation.name + " couldn't be called.");
				else Call(invocation.owner, method, new object[0]);
			}
			invokes.RemoveAll(i => i.done || i.owner.gameObject == null);

			foreach (GameObject go in destroying.ToArray()) Remove(go);
			destroying.Clear();
			LoadPendingLevel();
		}

		internal static void Step(Coroutine coroutine)
		{
			try
			{
				if (coroutine.owner.gameObject == null || !coroutine.routine.MoveNext()) { coroutine.done = true; return; }
				WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
				// Only WaitForSeconds delays a coroutine here; any other yielded value, including
				// WaitForEndOfFrame or another coroutine, resumes it on the next frame, unlike
				// Unity.
				coroutine.resumeAt = time + (wait == null ? 0 : wait.seconds);
			}
			catch (Exception e)
			{
				coroutine.done = true;
				LogException(e, coroutine.owner, coroutine.name);
			}
		}

		// Awake, once, for each script of active objects; deferred while a level is being made
		internal static void Wake(GameObject go)
		{
			if (loading || !go.activeInHierarchy) return;
			foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToArray())
				if (!behaviour.awoken)
				{
					behaviour.awoken = true;
					Send(behaviour, "Awake");
				}
			foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
		}

		static void LoadPendingLevel()
		{
			string level = pendingLevel;
			pendingLevel = null;
			if (level == null) return;
			Action build;
			if (!levels.TryGetValue(level, out build))
			{
				Debug.LogError(string.Format("Level '{0}' couldn't be loaded because it has not been added to the build settings.", level));
				return;
			}
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.kept) Remove(go);
			touching.Clear();
			Application.loadedLevelName = level;
			levelLoadedAt = time;
			Print("Level: " + level);
			loading = true;
			try { build(); }
			finally { loading = false; }
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null) Wake(go);
		}

		static void Remove(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
			// No OnDisable or OnDestroy is sent to the removed scripts, though Unity sends both
			// when it destroys an object.
			go.destroyed = true;
			foreach (Component component in go.components) component.destroyed = true;
			objects.Remove(go);
		}

		// OnTriggerEnter to both objects on the step that two enabled boxes, one a trigger, begin to overlap
		static void Triggers()
		{
			Collider[] colliders = Colliders().ToArray();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					// No Rigidbody is needed here, whereas Unity fires triggers only when one of
					// the two objects has one, and only the enter message is sent, never
					// OnTriggerStay or OnTriggerExit.
					if (!a.isTrigger && !b.isTrigger || a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
					Tuple<Collider, Collider> pair = Tuple.Create(a, b);
					now.Add(pair);
					if (touching.Contains(pair)) continue;
					foreach (MonoBehaviour behaviour in a.gameObject.components.OfType<MonoBehaviour>().ToArray()) Send(behaviour, "OnTriggerEnter", b);
					foreach (MonoBehaviour behaviour in b.gameObject.components.OfType<MonoBehaviour>().ToArray()) Send(behaviour, "OnTriggerEnter", a);
				}
			touching = now;
		}

		internal static IEnumerable<Collider> Colliders()
		{
			foreach (GameObject go in objects)
				if (go.activeInHierarchy)
					foreach (Component component in go.components)
					{
						Collider collider = component as Collider;
						if (collider != null && collider.enabled) yield return collider;
					}
		}

		static MonoBehaviour[] Behaviours()
		{
			return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
		}

		static void Send(MonoBehaviour behaviour, string message, params object[] args)
		{
			if (behaviour.destroyed) return;
			MethodInfo method = FindMethod(behaviour.GetType(), message, args.Length);
			if (method != null && method.GetParameters().Length == args.Length)
			{
				IEnumerator routine = Call(behaviour, method, args) as IEnumerator;
				if (routine != null) behaviour.StartCoroutine(routine, message);
			}
		}

		// an exception in a script is logged and the frame goes on, as in Unity
		internal static object Call(MonoBehaviour behaviour, MethodInfo method, object[] args)
		{
			try { return method.Invoke(behaviour, args); }
			catch (TargetInvocationException e) { LogException(e.InnerException, behaviour, method.Name); }
			return null;
		}

		static void LogException(Exception e, MonoBehaviour behaviour, string method)
		{
			string at = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
			Debug.LogError(string.Format("{0}: {1} ({2}.{3}) {4}", e.GetType().Name, e.Message, behaviour.GetType().Name, method, at));
		}

		// the method of that name, whatever its access, preferring the one with that many parameters
		internal static MethodInfo FindMethod(Type type, string name, int parameterCount)
		{
			(Type, string, int) key = (type, name, parameterCount);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				MethodInfo[] candidates = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name).ToArray();
				found = candidates.FirstOrDefault(m => m.GetParameters().Length == parameterCount) ?? candidates.FirstOrDefault();
			}
			return methods[key] = found;
		}

		internal static void Print(string line)
		{
			if (output != null) output(line);
		}
	}
}
