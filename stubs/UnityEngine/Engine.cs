// Stand-in for Unity's player loop, and the host's side of it: the host (the example and the tests)
// registers scene builders, loads scenes, runs frames, feeds input and reads what the game shows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Every frame is the same length of game time, 0.02 s unless FrameRate changes it, unlike
		/// Unity, where a frame's length follows the real time it took.
		/// </summary>
		static float Frame = 0.02f;
		static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static readonly List<string> sceneOrder = new List<string> ();
		static readonly List<string> log = new List<string> ();
		internal static List<GUIRecord> gui = new List<GUIRecord> ();
		static List<GUIRecord> lastGui = new List<GUIRecord> ();
		static readonly List<Invocation> invokes = new List<Invocation> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>> ();
		static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]> ();
		static readonly Queue<Touch[]> touchQueue = new Queue<Touch[]> ();
		static AsyncOperation asyncLoad;
		static string pendingLoad;
		static bool building, tapUsed;
		static Vector2? tapPoint;
		static float fixedTime;
		internal static float levelLoadedAt;

		class Invocation { public MonoBehaviour target; public string method; public float due; }

		// ---- the host's side ----

		public static void Scene (string name, Action build)
		{
			if (!scenes.ContainsKey (name)) sceneOrder.Add (name);
			scenes [name] = build;
		}
		// Loads a scene now, as opening it in the editor would.
		public static void Load (string name) { DoLoad (name); }
		public static void Frames (int n) { for (int i = 0; i < n; i++) Step (); }
		// The device's frame rate (50 by default, one physics step a frame).
		public static void FrameRate (int fps) { Frame = 1f / fps; }
		// A touch at a GUI point (origin top left): it begins in the next frame, ends in the one after
		// (where a GUI button under it is clicked), and one more frame shows the outcome.
		public static void Tap (float x, float y) { Hold (x, y, 2); }
		public static void Hold (float x, float y, int frames)
		{
			Vector2 p = new Vector2 (x, Screen.height - y);
			for (int i = 0; i < Math.Max (2, frames); i++) {
				TouchPhase ph = i == 0 ? TouchPhase.Began : i == Math.Max (2, frames) - 1 ? TouchPhase.Ended : TouchPhase.Stationary;
				touchQueue.Enqueue (new Touch[] { new Touch { position = p, phase = ph } });
			}
			while (touchQueue.Count > 0) Step ();
			Step ();
		}
		public static void Key (KeyCode k) { Input.keysDown.Add (k); Step (); Input.keysDown.Clear (); }
		public static void Axis (string name, float v) { Input.axes [name] = v; }
		public static void Tilt (float x) { Input.acceleration = new Vector3 (x, 0, 0); }
		public static void Seed (int seed) { Random.Seed (seed); }
		public static void Size (int w, int h) { Screen.width = w; Screen.height = h; }
		public static void UsePrefs (string file) { PlayerPrefs.Use (file); }
		public static IDictionary<string, string> Prefs () { return PlayerPrefs.All (); }
		public static IList<GUIRecord> ScreenRecord () { return lastGui.AsReadOnly (); }
		public static List<string> TakeLog () { List<string> l = new List<string> (log); log.Clear (); return l; }
		public static void Log (string line) { log.Add (line); }
		public static IList<Component> Components (GameObject g) { return g.components.AsReadOnly (); }
		public static string Playing (Animation a) { return a.Playing (); }
		// The scene's objects (prefabs left out), in creation order.
		public static List<GameObject> Objects () { return objects; }
		// Makes an object and its children a prefab: held outside the scene, only cloned.
		public static GameObject Prefab (GameObject g)
		{
			foreach (GameObject o in Tree (g)) { o.prefab = true; objects.Remove (o); }
			return g;
		}

		// ---- the engine's side ----

		internal static void Register (GameObject g) { objects.Add (g); }
		internal static int SceneIndex (string name) { return sceneOrder.IndexOf (name); }
		internal static string SceneName (int i) { return i >= 0 && i < sceneOrder.Count ? sceneOrder [i] : ""; }
		internal static void RequestLoad (string name) { pendingLoad = name; }
		internal static AsyncOperation LoadAsync (string name) { asyncLoad = new AsyncOperation { level = name }; return asyncLoad; }
		internal static void Sound (string clip, AudioSource source)
		{
			Log ("sound: " + clip + (AudioListener.volume == 0 ? " (muted)" : ""));
		}
		internal static bool TapInside (Rect r)
		{
			if (tapUsed || tapPoint == null || !r.Contains (tapPoint.Value)) return false;
			tapUsed = true;
			return true;
		}

		internal static List<GameObject> Tree (GameObject g)
		{
			List<GameObject> all = new List<GameObject> { g };
			for (int i = 0; i < all.Count; i++)
				foreach (Transform c in all [i].transform.children) all.Add (c.gameObject);
			return all;
		}

		static void DoLoad (string name)
		{
			Action build;
			if (!scenes.TryGetValue (name, out build)) { Log ("exception: no scene named " + name); return; }
			foreach (GameObject g in objects.ToArray ()) Kill (g);
			objects.Clear ();
			invokes.Clear ();
			coroutines.Clear ();
			destroys.Clear ();
			Physics.Reset ();
			Application.loadedLevelName = name;
			levelLoadedAt = Time.time;
			building = true;
			try { build (); } finally { building = false; }
			foreach (GameObject g in objects.ToArray ())
				if (g.transform.parent == null) AwakeTree (g);
		}

		internal static void AwakeTree (GameObject root)
		{
			if (building || root.prefab || !root.activeInHierarchy) return;
			foreach (GameObject g in Tree (root))
				if (g.activeInHierarchy)
					foreach (Component c in g.All ()) AwakeComponent (c);
		}
		internal static void AwakeComponent (Component c)
		{
			if (building || c.go.prefab) return;
			// As in Unity, a source that plays on awake plays each time its object is switched on.
			if (c is AudioSource && ((AudioSource)c).playOnAwake) ((AudioSource)c).Play ();
			if (c.awoken) return;
			c.awoken = true;
			if (c is MonoBehaviour) Call ((MonoBehaviour)c, "Awake", null, false);
			else if (c is Animation) c.OnAdded ();
		}

		static IEnumerable<MonoBehaviour> Live ()
		{
			foreach (GameObject g in objects.ToArray ())
				if (!g.destroyed && g.activeInHierarchy)
					foreach (Component c in g.All ())
						if (c is MonoBehaviour && !c.destroyed && ((MonoBehaviour)c).enabled && g.activeInHierarchy) yield return (MonoBehaviour)c;
		}

		static void Step ()
		{
			if (pendingLoad != null) { string n = pendingLoad; pendingLoad = null; DoLoad (n); }
			Input.current = touchQueue.Count > 0 ? touchQueue.Dequeue () : new Touch[0];
			tapPoint = null;
			tapUsed = false;
			// As in Unity, a GUI button is clicked when the touch is lifted over it.
			foreach (Touch t in Input.current)
				if (t.phase == TouchPhase.Ended) tapPoint = new Vector2 (t.position.x, Screen.height - t.position.y);

			Time.realtimeSinceStartup += Frame;
			float dt = Frame * Time.timeScale;
			Time.time += dt;
			Time.deltaTime = dt;

			foreach (MonoBehaviour m in Live ())
				if (!m.started) { m.started = true; Call (m, "Start", null, false); }

			// Nothing caps how many fixed steps one frame may run, unlike Unity, which limits this
			// catch-up with Time.maximumDeltaTime.
			while (fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f) {
				fixedTime += Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (MonoBehaviour m in Live ()) if (m.started) Call (m, "FixedUpdate", null, false);
				Physics.Step (Time.fixedDeltaTime);
			}
			Time.deltaTime = dt;

			foreach (MonoBehaviour m in Live ()) if (m.started) Call (m, "Update", null, false);
			foreach (GameObject g in objects.ToArray ())
				if (g.activeInHierarchy) { Animation a = g.animation; if (a != null && a.enabled) a.Advance (dt); }
			RunInvokes ();
			RunCoroutines ();
			foreach (MonoBehaviour m in Live ()) if (m.started) Call (m, "LateUpdate", null, false);

			gui = new List<GUIRecord> ();
			// Each behaviour gets OnGUI once a frame, unlike Unity, which calls it for layout, for
			// repaint and for each input event.
			foreach (MonoBehaviour m in Live ()) { GUI.BeginFrame (); Call (m, "OnGUI", null, false); }
			lastGui = gui;

			for (int i = 0; i < destroys.Count; i++)
				if (destroys [i].Value <= Time.time) { Kill (destroys [i].Key); destroys.RemoveAt (i--); }
			if (asyncLoad != null) {
				// Progress is simulated: it rises by 0.3 each frame and holds at 0.9 until
				// allowSceneActivation is set, and the scene then loads at the start of the next
				// frame. In Unity, progress follows the real loading, though it too holds at 0.9
				// until activation is allowed.
				asyncLoad.progressValue = Math.Min (0.9f, asyncLoad.progressValue + 0.3f);
				if (asyncLoad.progressValue >= 0.9f && asyncLoad.allowSceneActivation) {
					asyncLoad.progressValue = 1;
					asyncLoad.isDone = true;
					pendingLoad = asyncLoad.level;
					asyncLoad = null;
				}
			}
			PlayerPrefs.Flush ();
		}

		// ---- Invoke and coroutines ----

		internal static void AddInvoke (MonoBehaviour m, string method, float time)
		{
			invokes.Add (new Invocation { target = m, method = method, due = Time.time + time });
		}
		internal static void CancelInvokes (MonoBehaviour m, string method)
		{
			invokes.RemoveAll (i => i.target == m && (method == null || i.method == method));
		}
		static void RunInvokes ()
		{
			foreach (Invocation i in invokes.ToArray ()) {
				if (!invokes.Contains (i) || i.due > Time.time + 1e-5f) continue;
				if (i.target.destroyed) { invokes.Remove (i); continue; }
				if (!i.target.gameObject.activeInHierarchy) continue;
				invokes.Remove (i);
				Call (i.target, i.method, null, false);
			}
		}

		internal static Coroutine StartCoroutine (MonoBehaviour m, IEnumerator routine, string method)
		{
			Coroutine c = new Coroutine { routine = routine, method = method, owner = m };
			if (routine == null) return c;
			coroutines.Add (c);
			Resume (c);
			return c;
		}
		static bool Waiting (Coroutine c)
		{
			if (c.waiting is float) return Time.time + 1e-5f < (float)c.waiting;
			if (c.waiting is AsyncOperation) return !((AsyncOperation)c.waiting).isDone;
			if (c.waiting is Coroutine) return coroutines.Contains ((Coroutine)c.waiting);
			return false;
		}
		static void Resume (Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext (); }
			catch (Exception e) { Log ("exception: " + c.owner.GetType ().Name + "." + c.method + ": " + e.GetType ().Name + ": " + e.Message); more = false; }
			if (!more) { coroutines.Remove (c); return; }
			object y = c.routine.Current;
			c.waiting = y is WaitForSeconds ? (object)(Time.time + ((WaitForSeconds)y).seconds) : y;
		}
		static void RunCoroutines ()
		{
			foreach (Coroutine c in coroutines.ToArray ()) {
				if (!coroutines.Contains (c)) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove (c); continue; }
				if (!Waiting (c)) Resume (c);
			}
		}

		// ---- Destroy ----

		internal static void DestroyLater (Object o, float t)
		{
			if (!ReferenceEquals (o, null)) destroys.Add (new KeyValuePair<Object, float> (o, Time.time + t));
		}
		static void Kill (Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject) {
				GameObject g = (GameObject)o;
				foreach (GameObject d in Tree (g)) {
					foreach (Component c in d.components) c.destroyed = true;
					d.destroyed = true;
					objects.Remove (d);
				}
				g.transform.SetParentKeepLocal (null);
			} else if (o is Component) {
				o.destroyed = true;
				((Component)o).go.components.Remove ((Component)o);
			} else o.destroyed = true;
		}

		// ---- calling script methods by name, as Unity's messages do ----

		internal static object Call (MonoBehaviour m, string method, object[] args, bool rethrowMissing)
		{
			string key = m.GetType ().FullName + "." + method;
			MethodInfo[] found;
			if (!methods.TryGetValue (key, out found)) {
				List<MethodInfo> list = new List<MethodInfo> ();
				for (Type t = m.GetType (); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo mi in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (mi.Name == method) list.Add (mi);
				found = list.ToArray ();
				methods [key] = found;
			}
			if (found.Length == 0) return null;
			int n = args == null ? 0 : args.Length;
			MethodInfo target = Array.Find (found, mi => mi.GetParameters ().Length == n) ?? Array.Find (found, mi => mi.GetParameters ().Length == 0);
			if (target == null) return null;
			try {
				return target.Invoke (m, target.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Exception inner = e.InnerException ?? e;
				// The exception goes into the game's own log and the call returns null, where
				// Unity writes it to the console; in both cases the frame goes on.
				Log ("exception: " + m.GetType ().Name + "." + method + ": " + inner.GetType ().Name + ": " + inner.Message);
				return null;
			}
		}
	}
}
