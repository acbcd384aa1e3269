// Stand-in for the Unity engine (not rebuilt): the frame loop, scenes, time, input and saved
// preferences, and Engine, the host API that plays Unity's part (scene builders, frames, keys).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

[assembly: InternalsVisibleTo ("Game.Tests")]

namespace UnityEngine
{
	/// <summary>What Unity does as host: holds the scenes' objects and runs their frames.</summary>
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int frame;
			public float due;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Object> toDestroy = new List<Object> ();
		internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action> ();
		internal static int? sceneToLoad;
		internal static int loadedLevel;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		static HashSet<KeyCode> nextKeys = new HashSet<KeyCode> ();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		internal static Vector3 acceleration;
		internal static float realTime;
		static int frameCount;

		/// <summary>Registers the builder that makes a scene's objects when that build index loads.</summary>
		public static void AddScene (int buildIndex, Action builder) => scenes [buildIndex] = builder;

		/// <summary>Destroys every object and builds the scene at once.</summary>
		public static void LoadScene (int buildIndex)
		{
			foreach (GameObject o in objects.ToList ()) {
				Remove (o);
			}
			invokes.Clear ();
			routines.Clear ();
			toDestroy.Clear ();
			loadedLevel = buildIndex;
			scenes [buildIndex] ();
		}

		/// <summary>Keeps a GameObject out of the scene, as a prefab asset for Instantiate.</summary>
		public static GameObject Prefab (GameObject prefab)
		{
			objects.Remove (prefab);
			foreach (Transform child in prefab.transform.children) {
				Prefab (child.gameObject);
			}
			return prefab;
		}

		/// <summary>The key is down and up in the next frame.</summary>
		public static void Press (KeyCode key) => nextKeys.Add (key);

		public static void SetAxis (string axisName, float value) => axes [axisName] = value;

		/// <summary>What Input.acceleration answers: the device's tilt.</summary>
		public static void SetTilt (Vector3 tilt) => acceleration = tilt;

		/// <summary>Runs frames of 1/60 s for the given seconds.</summary>
		public static void Run (float seconds)
		{
			for (int i = 0; i < Math.Round (seconds * 60); i++) {
				Frame (1f / 60);
			}
		}

		/// <summary>One frame: Awake, Start, Update, Invokes and coroutines, LateUpdate, OnGUI, then destroys and a scene load.</summary>
		public static void Frame (float seconds)
		{
			keys = nextKeys;
			nextKeys = new HashSet<KeyCode> ();
			frameCount++;
			realTime += seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours ().Where (b => !b.awoken && b.gameObject.activeInHierarchy)) {
				b.awoken = true;
				Call (b, "Awake", null);
			}
			foreach (MonoBehaviour b in Behaviours ().Where (b => !b.started)) {
				if (b.awoken && Running (b)) {
					b.started = true;
					Call (b, "Start", null);
				}
			}
			Each ("Update");
			foreach (var invoke in invokes.Where (i => i.due <= Time.time).ToList ()) {
				invokes.Remove (invoke);
				if (invoke.owner) {
					Call (invoke.owner, invoke.method, null);
				}
			}
			foreach (Routine routine in routines.Where (r => r.frame < frameCount && r.due <= Time.time).ToList ()) {
				Step (routine);
			}
			Each ("LateUpdate");
			Each ("OnGUI");
			foreach (Object o in toDestroy.ToList ()) {
				Remove (o);
			}
			toDestroy.Clear ();
			if (sceneToLoad is int index) {
				sceneToLoad = null;
				LoadScene (index);
			}
		}

		/// <summary>For tests: no objects, no scenes, clean time and input, no saved preferences.</summary>
		public static void Reset ()
		{
			AddScene (0, () => { });
			LoadScene (0);
			scenes.Clear ();
			sceneToLoad = null;
			keys.Clear ();
			nextKeys.Clear ();
			axes.Clear ();
			acceleration = Vector3.zero;
			Time.timeScale = 1;
			Time.time = Time.deltaTime = 0;
			PlayerPrefs.DeleteAll ();
			AudioListener.pause = false;
		}

		static List<MonoBehaviour> Behaviours () => objects.ToList ().SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();

		static bool Running (MonoBehaviour b) => b && b.enabled && b.gameObject && b.gameObject.activeInHierarchy;

		static void Each (string message)
		{
			foreach (MonoBehaviour b in Behaviours ()) {
				if (b.started && Running (b)) {
					Call (b, message, null);
				}
			}
		}

		static void Remove (Object o)
		{
			o.destroyed = true;
			if (o is GameObject g) {
				foreach (Transform child in g.transform.children.ToList ()) {
					Remove (child.gameObject);
				}
				g.transform.parent?.children.Remove (g.transform);
				objects.Remove (g);
				g.components.ForEach (c => c.destroyed = true);
			} else if (o is Component c) {
				c.gameObject.components.Remove (c);
			}
		}

		/// <summary>Calls the named method, private too, with the argument where it takes one.</summary>
		internal static object Call (MonoBehaviour behaviour, string name, object argument)
		{
			foreach (MethodInfo method in behaviour.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
				ParameterInfo[] parameters = method.GetParameters ();
				if (method.Name != name || parameters.Length > 1 || parameters.Length == 1 && !parameters [0].ParameterType.IsInstanceOfType (argument)) {
					continue;
				}
				try {
					return method.Invoke (behaviour, parameters.Length == 0 ? null : new[] { argument });
				} catch (TargetInvocationException e) {
					ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				}
			}
			return null;
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator steps)
		{
			Routine routine = new Routine { owner = owner, steps = steps };
			routines.Add (routine);
			Step (routine);
		}

		static void Step (Routine routine)
		{
			if (!routine.owner || !routine.steps.MoveNext ()) {
				routines.Remove (routine);
				return;
			}
			routine.frame = frameCount;
			routine.due = routine.steps.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
		}
	}

	public static class Time
	{
		public static float timeScale { get; set; } = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key) => Engine.keys.Contains (key);
		public static bool GetKeyUp (KeyCode key) => Engine.keys.Contains (key);
		public static float GetAxis (string axisName) => Engine.axes.TryGetValue (axisName, out float value) ? value : 0;
		public static Vector3 acceleration => Engine.acceleration;
	}

	/// <summary>Saved preferences, kept in memory.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0) => values.TryGetValue (key, out object value) && value is int i ? i : defaultValue;
		public static void SetInt (string key, int value) => values [key] = value;
		public static string GetString (string key) => values.TryGetValue (key, out object value) && value is string s ? s : "";
		public static void SetString (string key, string value) => values [key] = value;
		public static bool HasKey (string key) => values.ContainsKey (key);
		public static void DeleteKey (string key) => values.Remove (key);
		public static void DeleteAll () => values.Clear ();
		public static void Save () { }
	}

	public static class Application
	{
		public static int loadedLevel => Engine.loadedLevel;

		/// <summary>The scene loads at the end of the frame.</summary>
		public static void LoadLevel (int index) => Engine.sceneToLoad = index;

		public static void OpenURL (string url) => Console.WriteLine ("Application.OpenURL: " + url);

		public static void Quit () => Console.WriteLine ("Application.Quit");
	}

	public class AsyncOperation
	{
	}

	public static class Resources
	{
		/// <summary>A .mat file under the Resources folder beside the program, as a Material; null when missing.</summary>
		public static Object Load (string path)
		{
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".mat");
			return File.Exists (file) ? new Material { name = Path.GetFileName (path) } : null;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene (int sceneBuildIndex) => Application.LoadLevel (sceneBuildIndex);

		public static AsyncOperation LoadSceneAsync (int sceneBuildIndex)
		{
			Application.LoadLevel (sceneBuildIndex);
			return new AsyncOperation ();
		}
	}
}
