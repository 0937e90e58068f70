// Stand-in for the Unity engine: not Unity. It holds only what the game's scripts call,
// and a plain loop that runs their Start and Invoke calls when the host lets time pass.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add (new KeyValuePair<float, Action> (Engine.time + time, () => Call (methodName)));
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}

		internal void Call (string methodName)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (this, null);
		}
	}

	public class GameObject : Object
	{
		List<Component> components = new List<Component> ();
		public Transform transform;
		public bool activeSelf = true;

		/// <summary>
		/// With no parents here, this always equals activeSelf; in Unity it is also false when a
		/// parent is inactive.
		/// </summary>
		public bool activeInHierarchy { get { return activeSelf; } }

		public GameObject gameObject { get { return this; } }

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.name = name;
			component.gameObject = this;
			components.Add (component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null) {
				Engine.behaviours.Add (behaviour);
				behaviour.Call ("Awake");
				behaviour.Call ("OnEnable");
			}
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component component in components)
				if (component is T)
					return (T)component;
			return null;
		}

		/// <summary>
		/// OnEnable and OnDisable reach every behaviour here, even one whose enabled is false;
		/// Unity skips disabled behaviours.
		/// </summary>
		public void SetActive (bool value)
		{
			if (activeSelf == value)
				return;
			activeSelf = value;
			foreach (Component component in components)
				if (component is MonoBehaviour)
					((MonoBehaviour)component).Call (value ? "OnEnable" : "OnDisable");
		}
	}

	// The engine loop: time passes only when the host calls Run.
	public static class Engine
	{
		public static float time;
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		internal static List<KeyValuePair<float, Action>> invokes = new List<KeyValuePair<float, Action>> ();

		public static void Run (float seconds)
		{
			float end = time + seconds;
			while (true) {
				foreach (MonoBehaviour behaviour in behaviours.ToArray ())
					if (!behaviour.started && behaviour.gameObject.activeSelf) {
						behaviour.started = true;
						behaviour.Call ("Start");
					}
				int next = -1;
				for (int i = 0; i < invokes.Count; i++)
					if (invokes [i].Key <= end && (next < 0 || invokes [i].Key < invokes [next].Key))
						next = i;
				if (next < 0)
					break;
				KeyValuePair<float, Action> invoke = invokes [next];
				invokes.RemoveAt (next);
				time = invoke.Key;
				invoke.Value ();
			}
			time = end;
		}

		// Unloads the scene: its objects are disabled and forgotten.
		public static void Clear ()
		{
			foreach (MonoBehaviour behaviour in behaviours)
				if (behaviour.gameObject.activeSelf)
					behaviour.Call ("OnDisable");
			behaviours.Clear ();
			invokes.Clear ();
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Sprite : Object
	{
	}

	public class Canvas : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		public void Play ()
		{
			Debug.Log ("AudioSource plays " + name);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory for this process only; Unity writes PlayerPrefs to disk.
		/// </summary>
		static Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			return prefs.ContainsKey (key) ? (int)prefs [key] : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			prefs [key] = value;
		}

		public static string GetString (string key, string defaultValue = "")
		{
			return prefs.ContainsKey (key) ? (string)prefs [key] : defaultValue;
		}

		public static void SetString (string key, string value)
		{
			prefs [key] = value;
		}

		public static bool HasKey (string key)
		{
			return prefs.ContainsKey (key);
		}

		public static void DeleteAll ()
		{
			prefs.Clear ();
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static string version = "1.0";
		public static string loadedLevelName;
		public static string openedURL;
		/// <summary>
		/// Fixed here; Unity reports the device's actual network state.
		/// </summary>
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void OpenURL (string url)
		{
			openedURL = url;
			Debug.Log ("OpenURL " + url);
		}

		/// <summary>
		/// Only records and prints the name; Unity loads the scene.
		/// </summary>
		public static void LoadLevel (string name)
		{
			loadedLevelName = name;
			Debug.Log ("LoadLevel " + name);
		}

		/// <summary>
		/// Only prints; Unity closes the player.
		/// </summary>
		public static void Quit ()
		{
			Debug.Log ("Quit");
		}
	}

	// The game's Android plug-in: calls are printed; getVersionName answers the installed version.
	public class AndroidJavaClass
	{
		public static string lastCall;
		string className;

		public AndroidJavaClass (string className)
		{
			this.className = className;
		}

		public void CallStatic (string methodName, params object[] args)
		{
			lastCall = className + "." + methodName + "(" + string.Join (", ", args) + ")";
			Debug.Log (lastCall);
		}

		public T CallStatic<T> (string methodName, params object[] args)
		{
			CallStatic (methodName, args);
			return methodName == "getVersionName" ? (T)(object)Application.version : default(T);
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color (1, 1, 1, 1);
	}
}

namespace UnityEngine.Advertisements
{
	// Stand-in for Unity Ads: no ad network; a shown ad is printed and counted.
	public static class Advertisement
	{
		public static bool isInitialized;
		public static int shownCount;

		public static void Initialize (string gameId, bool testMode)
		{
			isInitialized = true;
		}

		public static bool IsReady ()
		{
			return isInitialized;
		}

		public static void Show ()
		{
			shownCount++;
			Debug.Log ("Unity Ads shows an ad");
		}
	}
}
