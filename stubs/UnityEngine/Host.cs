// Stand-in for the Unity engine's player loop, scene loading, assets, settings and device calls.
// The host program (example/) registers the scenes and assets, then runs frames of 1/60 s.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public static class Host
	{
		internal class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double due, repeat;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Timer> timers = new List<Timer> ();
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object> ();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]> ();
		internal static string sceneToLoad, screenshot;
		static long frames;

		public static double time => frames / 60.0;

		public static void reset ()
		{
			objects.Clear ();
			timers.Clear ();
			assets.Clear ();
			scenes.Clear ();
			sceneToLoad = screenshot = null;
			frames = 0;
			AudioListener.volume = 1;
		}

		public static void scene (string name, Action build) => scenes [name] = build;

		public static void asset (string path, Object asset) => assets [path] = asset;

		// Takes a prefab out of the scene: it is only copied by Instantiate.
		public static void prefab (GameObject prefab)
		{
			objects.Remove (prefab);
			prefab.transform.children.ForEach (c => Host.prefab (c.gameObject));
		}

		// Runs one frame and tells whether the scripts wait for the next: a scene was loaded at its
		// end, or a routine waits for a frame.
		public static bool frame ()
		{
			frames++;
			// What Start creates starts in the same frame, before any Update.
			List<MonoBehaviour> waiting;
			while ((waiting = behaviours ().Where (b => !b.started).ToList ()).Count > 0) {
				foreach (var b in waiting.Where (runs)) {
					b.started = true;
					send (b, "Start");
				}
			}
			foreach (var message in new[] { "FixedUpdate", "Update" }) {
				foreach (var b in behaviours ().Where (b => b.started))
					if (runs (b))
						send (b, message);
			}
			foreach (var timer in timers.ToList ()) {
				if (timer.due > time + 1e-9 || !timers.Contains (timer))
					continue;
				if (timer.owner.destroyed) {
					timers.Remove (timer);
				} else if (timer.routine != null) {
					timers.Remove (timer);
					step (timer.owner, timer.routine);
				} else {
					if (timer.repeat < 0)
						timers.Remove (timer);
					else
						timer.due += timer.repeat;
					send (timer.owner, timer.method);
				}
			}
			// The frame's end: the screenshot asked for is written, and what waits for a frame goes on
			// in the next one.
			if (screenshot != null)
				Debug.Log ("screenshot " + screenshot);
			screenshot = null;
			var next = timers.Where (t => double.IsPositiveInfinity (t.due)).ToList ();
			next.ForEach (t => t.due = time + 1 / 60.0);
			if (sceneToLoad == null)
				return next.Count > 0;
			var name = sceneToLoad;
			sceneToLoad = null;
			foreach (var o in objects.Where (o => o.transform.parent == null && !o.keep).ToList ())
				Object.Destroy (o);
			Debug.Log ("scene " + name);
			scenes [name] ();
			return true;
		}

		static List<MonoBehaviour> behaviours () => Object.FindObjectsOfType (typeof(MonoBehaviour)).Cast<MonoBehaviour> ().Where (b => b.enabled).ToList ();

		static bool runs (MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

		// The pointer as the player moves it: pressed or not, at a screen point, for one frame.
		public static void pointer (Vector3 position, bool pressed)
		{
			Input.mousePosition = position;
			Input.down = pressed && !Input.held;
			Input.up = !pressed && Input.held;
			Input.held = pressed;
			frame ();
			Input.down = Input.up = false;
		}

		// A contact as the physics engine reports it.
		public static void contact (GameObject a, GameObject b)
		{
			Collider2D colliderA = collider (a), colliderB = collider (b);
			if (colliderA?.isTrigger == true || colliderB?.isTrigger == true) {
				foreach (var message in new[] { "OnTriggerEnter2D", "OnTriggerStay2D" }) {
					a.SendMessage (message, colliderB, SendMessageOptions.DontRequireReceiver);
					b.SendMessage (message, colliderA, SendMessageOptions.DontRequireReceiver);
				}
			} else {
				a.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = b }, SendMessageOptions.DontRequireReceiver);
				b.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = a }, SendMessageOptions.DontRequireReceiver);
			}
		}

		public static void part (GameObject a, GameObject b)
		{
			a.SendMessage ("OnTriggerExit2D", collider (b), SendMessageOptions.DontRequireReceiver);
			b.SendMessage ("OnTriggerExit2D", collider (a), SendMessageOptions.DontRequireReceiver);
		}

		static Collider2D collider (GameObject go) => go.GetComponents<Collider2D> ().FirstOrDefault (c => c.enabled);

		// The player leaves the app or comes back to it.
		public static void pause (bool paused)
		{
			foreach (MonoBehaviour b in Object.FindObjectsOfType (typeof(MonoBehaviour)))
				send (b, "OnApplicationPause", paused);
		}

		internal static void schedule (MonoBehaviour owner, string method, IEnumerator routine, double delay, double repeat)
		{
			timers.Add (new Timer { owner = owner, method = method, routine = routine, due = time + delay, repeat = repeat });
		}

		internal static void step (MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext ())
				schedule (owner, null, routine, routine.Current is WaitForSeconds wait ? wait.seconds : double.PositiveInfinity, -1);
		}

		internal static object call (object target, string name) => find (target, name, 0).Invoke (target, null);

		// Calls a message by name, private or public; a method without parameters takes no value.
		internal static bool send (object target, string name, params object[] args)
		{
			var method = find (target, name, args.Length) ?? find (target, name, 0);
			if (method == null)
				return false;
			try {
				method.Invoke (target, method.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
			}
			return true;
		}

		static MethodInfo find (object target, string name, int parameters)
		{
			var key = (target.GetType (), name);
			if (!methods.TryGetValue (key, out var found))
				methods [key] = found = key.Item1.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where (m => m.Name == name).ToArray ();
			return found.FirstOrDefault (m => m.GetParameters ().Length == parameters);
		}

		internal static Collider colliderAt (Vector3 point, bool flat)
		{
			return Object.FindObjectsOfType (typeof(Collider)).Cast<Collider> ().FirstOrDefault (c => c.enabled && c is Collider2D == flat && c.holds (point));
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Resources
	{
		public static T Load<T> (string path) where T : Object => Host.assets.TryGetValue (path, out var asset) ? asset as T : null;
	}

	public static class Application
	{
		public static string persistentDataPath = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "zombie-puzzle");
		public static int targetFrameRate;

		public static void OpenURL (string url) => Debug.Log ("open " + url);

		// Written at the end of the frame, as in Unity.
		public static void CaptureScreenshot (string filename) => Host.screenshot = filename;
	}

	// Kept in one file under persistentDataPath, read again when that path changes.
	public static class PlayerPrefs
	{
		internal class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int> ();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string> ();
		}

		static Store store;
		static string storeFile;

		static string file => Path.Combine (Application.persistentDataPath, "prefs.json");

		static Store prefs {
			get {
				if (storeFile != file) {
					storeFile = file;
					store = File.Exists (file) ? JsonSerializer.Deserialize<Store> (File.ReadAllText (file)) : new Store ();
				}
				return store;
			}
		}

		public static int GetInt (string key, int defaultValue) => prefs.ints.TryGetValue (key, out var value) ? value : defaultValue;

		public static string GetString (string key, string defaultValue) => prefs.strings.TryGetValue (key, out var value) ? value : defaultValue;

		public static void SetInt (string key, int value) => prefs.ints [key] = value;

		public static void SetString (string key, string value) => prefs.strings [key] = value;

		public static void Save ()
		{
			Directory.CreateDirectory (Application.persistentDataPath);
			File.WriteAllText (file, JsonSerializer.Serialize (prefs));
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Takes effect at the end of the frame, as in Unity.
		public static void LoadScene (string sceneName) => Host.sceneToLoad = sceneName;
	}
}
