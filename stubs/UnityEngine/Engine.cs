// Stand-in for the Unity engine's player settings, level loading, time and console, and in Host the
// part the engine plays itself: the scenes in build order and the frames that call the scripts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only, so values last just for the process, whereas Unity's PlayerPrefs
		/// are saved between runs.
		/// </summary>
		private static Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static int GetInt (string key) => prefs.GetValueOrDefault (key) is int value ? value : 0;

		public static string GetString (string key) => prefs.GetValueOrDefault (key) as string ?? "";

		public static void SetInt (string key, int value) => prefs[key] = value;

		public static void SetString (string key, string value) => prefs[key] = value;

		public static void DeleteAll () => prefs.Clear ();
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel (int index) => Host.Load (index);

		public static void LoadLevel (string name) => Host.Load (Host.names.IndexOf (name));

		/// <summary>
		/// Returns nothing here, unlike Unity's AsyncOperation; Host.Frame loads the level on its
		/// second call after this one.
		/// </summary>
		public static void LoadLevelAsync (string name)
		{
			Host.loading = name;
			Host.loadingFrames = 0;
		}

		/// <summary>
		/// Only logs the address; Unity opens it in a browser.
		/// </summary>
		public static void OpenURL (string url) => Debug.Log ("Opening " + url);
	}

	public static class Time
	{
		public static float timeScale = 1;

		public static float deltaTime { get; internal set; }
	}

	public static class Debug
	{
		/// <summary>
		/// Writes to standard output here instead of Unity's console.
		/// </summary>
		public static void Log (object message) => Console.WriteLine (message);

		public static void LogError (object message) => Console.WriteLine ("Error: " + message);
	}

	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<string> names = new List<string> ();
		private static List<Action> builders = new List<Action> ();
		internal static string loading;
		internal static int loadingFrames;

		public static void AddScene (string name, Action build)
		{
			names.Add (name);
			builders.Add (build);
		}

		internal static void Load (int index)
		{
			if (index < 0 || index >= names.Count)
			{
				Debug.LogError ("Level couldn't be loaded: it is not in the build");
				return;
			}
			foreach (GameObject o in objects.ToArray ())
				Object.Destroy (o);
			loading = null;
			Application.loadedLevel = index;
			Application.loadedLevelName = names[index];
			builders[index] ();
			foreach (GameObject o in objects.ToArray ())
				Awake (o);
		}

		internal static void Awake (GameObject o)
		{
			if (o.activeInHierarchy)
				foreach (Component component in o.components.ToArray ())
					Call (component, "Awake");
		}

		internal static bool Call (Component component, string methodName, object value = null)
		{
			MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke (component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : new[] { value }, null);
			return method != null;
		}

		public static void Frame (float seconds)
		{
			if (loading != null && loadingFrames++ > 0)
				Application.LoadLevel (loading);
			Time.deltaTime = seconds * Time.timeScale;
			foreach (MonoBehaviour behaviour in Running ().Where (b => !b.started))
			{
				behaviour.started = true;
				Call (behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in Running ())
				Call (behaviour, "Update");
		}

		private static IEnumerable<MonoBehaviour> Running ()
		{
			return objects.ToArray ().SelectMany (o => o.components.ToArray ()).OfType<MonoBehaviour> ().Where (b => b && b.enabled && b.gameObject.activeInHierarchy);
		}
	}
}
