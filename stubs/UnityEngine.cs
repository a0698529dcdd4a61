// Stand-in for the Unity engine, which does not run here: only what the scripts in src/ call,
// and what a host (the example, the tests) needs to run them in Unity's place.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour
	{
		public GameObject gameObject { get; internal set; }
	}

	public class Object
	{
		/// <summary>
		/// Deactivates the object for good, so its components get OnDisable.
		/// </summary>
		public static void Destroy (GameObject gameObject)
		{
			gameObject.SetActive (false);
			gameObject.destroyed = true;
		}
	}

	public class GameObject : Object
	{
		public string name;
		internal bool destroyed = false;
		private bool active = true;
		private List<MonoBehaviour> components = new List<MonoBehaviour> ();

		public GameObject (string name)
		{
			this.name = name;
		}

		public T AddComponent<T> () where T : MonoBehaviour, new ()
		{
			T component = new T ();
			component.gameObject = this;
			Call (component, "Awake");
			if (destroyed)
				return component;
			components.Add (component);
			if (active)
				Call (component, "OnEnable");
			return component;
		}

		/// <summary>
		/// Calls the method, private ones too, on each component; as in Unity, an inactive object
		/// gets no messages.
		/// </summary>
		public void SendMessage (string methodName)
		{
			if (!active)
				return;
			foreach (MonoBehaviour component in components)
				Call (component, methodName);
		}

		public void SetActive (bool value)
		{
			if (destroyed || value == active)
				return;
			active = value;
			foreach (MonoBehaviour component in components)
				Call (component, value ? "OnEnable" : "OnDisable");
		}

		private static void Call (MonoBehaviour component, string methodName)
		{
			MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null)
				method.Invoke (component, null);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class Application
	{
		public static int loadedLevel = 0;
		/// <summary>
		/// Set false by Quit, so that a host can stop.
		/// </summary>
		public static bool isPlaying = true;

		public static void LoadLevel (int index)
		{
			loadedLevel = index;
			Debug.Log ("Application - LoadLevel " + index);
		}

		public static void Quit ()
		{
			isPlaying = false;
			Debug.Log ("Application - Quit");
		}
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		/// <summary>
		/// The keys that the host holds down.
		/// </summary>
		public static List<KeyCode> heldKeys = new List<KeyCode> ();

		public static bool GetKey (KeyCode key)
		{
			return heldKeys.Contains (key);
		}
	}
}
