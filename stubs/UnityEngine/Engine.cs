// Stand-in for the Unity player (Unity is not rebuilt): the host's side that the game never calls
// sits in Engine; Time, Input, Application, PlayerPrefs and Debug give the game what it reads.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		public static string[] Levels = new string[0];
		public static Dictionary<string, Action> Builders = new Dictionary<string, Action>();

		// Input for the next frame, cleared after it.
		public static bool ButtonDown, Button, ButtonUp;
		public static KeyCode Key;
		// The object under the pointer.
		public static GameObject Pointer;
		public static bool QuitRequested;

		public static List<GameObject> Objects = new List<GameObject>();
		internal static List<MonoBehaviour> Pending = new List<MonoBehaviour>();
		internal static List<KeyValuePair<MonoBehaviour, IEnumerator>> Coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		internal static List<Object> DestroyQueue = new List<Object>();
		internal static string LevelToLoad;

		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds;
			Time.timeSinceLevelLoad += seconds;

			List<MonoBehaviour> ready;
			// Awake is deferred to the next frame here, whereas Unity calls it inside
			// AddComponent. Start then runs within that same frame, before the Updates.
			while ((ready = Pending.FindAll(b => !b.destroyed && b.gameObject.activeInHierarchy)).Count > 0)
			{
				Pending.RemoveAll(ready.Contains);
				foreach (MonoBehaviour b in ready)
					b.Message("Awake");
				foreach (MonoBehaviour b in ready)
				{
					b.Message("Start");
					b.started = true;
				}
			}

			foreach (GameObject o in Objects.ToArray())
				foreach (Component c in o.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.started && !b.destroyed && o.activeInHierarchy)
						b.Message("Update");
				}

			foreach (KeyValuePair<MonoBehaviour, IEnumerator> co in Coroutines.ToArray())
				if (co.Key.destroyed || !co.Value.MoveNext())
					Coroutines.Remove(co);

			foreach (Object obj in DestroyQueue.ToArray())
				Kill(obj);
			DestroyQueue.Clear();

			if (LevelToLoad != null)
			{
				string level = LevelToLoad;
				LevelToLoad = null;
				foreach (GameObject o in Objects.ToArray())
					if (!o.kept && o.transform.parent == null)
						Kill(o);
				Time.timeSinceLevelLoad = 0;
				Application.loadedLevelName = level;
				// An unregistered level name throws KeyNotFoundException here; Unity logs an error
				// instead.
				Builders[level]();
			}

			ButtonDown = Button = ButtonUp = false;
			Key = KeyCode.None;
		}

		static void Kill(Object obj)
		{
			GameObject go = obj as GameObject;
			Component c = obj as Component;
			obj.destroyed = true;
			if ((object)c != null)
				c.gameObject.components.Remove(c);
			if ((object)go == null)
				return;
			Objects.Remove(go);
			foreach (Component part in go.components)
				part.destroyed = true;
			foreach (Transform child in go.transform.children.ToArray())
				Kill(child.gameObject);
		}

		public static void Reset()
		{
			foreach (GameObject o in Objects.ToArray())
				Kill(o);
			Pending.Clear();
			Coroutines.Clear();
			DestroyQueue.Clear();
			LevelToLoad = null;
			Levels = new string[0];
			Builders.Clear();
			ButtonDown = Button = ButtonUp = QuitRequested = false;
			Key = KeyCode.None;
			Pointer = null;
			Time.timeSinceLevelLoad = Time.deltaTime = 0;
			Application.loadedLevelName = string.Empty;
			AudioListener.volume = 1;
			PlayerPrefs.DeleteAll();
		}
	}

	public static class Time
	{
		public static float timeSinceLevelLoad { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	/// <summary>
	/// Only None and Escape exist here, unlike Unity's full key list.
	/// </summary>
	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.ButtonDown; }
		public static bool GetMouseButton(int button) { return button == 0 && Engine.Button; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.ButtonUp; }
		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && Engine.Key == key; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static bool isPlaying { get { return true; } }

		public static void LoadLevel(string name) { Engine.LevelToLoad = name; }
		public static void LoadLevel(int index) { LoadLevel(Engine.Levels[index]); }

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Engine.QuitRequested = true;
		}

		// Logs the address and opens nothing.
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { return prefs.ContainsKey(key) ? (int)prefs[key] : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return prefs.ContainsKey(key) ? (string)prefs[key] : defaultValue; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
		/// <summary>
		/// Writes nothing, whereas Unity saves the prefs to disk.
		/// </summary>
		public static void Save() { }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}
}
