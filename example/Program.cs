// Does Unity's part for the scripts in src/: makes their objects as a scene would, then reads one
// command a line from standard input (see README.md) until the input ends or the game quits.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class Program
{
	private static Dictionary<string, GameObject> objects = new Dictionary<string, GameObject> ();

	public static void Main ()
	{
		objects["Listener"] = new GameObject ("Listener");
		objects["Listener"].AddComponent<ChartboostAdListener> ();
		objects["Play"] = new GameObject ("Play");
		objects["Play"].AddComponent<PlayButton> ();
		objects["RemoveAds"] = new GameObject ("RemoveAds");
		objects["RemoveAds"].AddComponent<RemoveAdsButton> ();
		objects["Restart"] = new GameObject ("Restart");
		objects["Restart"].AddComponent<RestartButton> ();

		string line;
		while (Application.isPlaying && (line = Console.ReadLine ()) != null) {
			if (!Run (line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)))
				Console.WriteLine ("Unknown command: " + line);
			Console.WriteLine ("Time.timeScale " + Time.timeScale + ", Application.loadedLevel " + Application.loadedLevel);
		}
	}

	private static bool Run (string[] words)
	{
		if (words.Length == 2 && words[0] == "click" && objects.ContainsKey (words[1])) {
			objects[words[1]].SendMessage ("OnClick");
			return true;
		}
		if (words.Length == 2 && words[0] == "key" && Enum.IsDefined (typeof (KeyCode), words[1])) {
			// One frame with the key held down.
			Input.heldKeys.Add ((KeyCode)Enum.Parse (typeof (KeyCode), words[1]));
			foreach (GameObject gameObject in objects.Values)
				gameObject.SendMessage ("Update");
			Input.heldKeys.Clear ();
			return true;
		}
		// An ad event, raised in the SDK's place.
		FieldInfo field = words.Length > 0 ? typeof (ChartboostAdAgent).GetField (words[0]) : null;
		if (field == null)
			return false;
		ParameterInfo[] parameters = field.FieldType.GetMethod ("Invoke").GetParameters ();
		if (parameters.Length != words.Length - 1)
			return false;
		object[] arguments = new object[parameters.Length];
		for (int i = 0; i < arguments.Length; i++) {
			int reward;
			if (parameters[i].ParameterType != typeof (int))
				arguments[i] = words[i + 1];
			else if (int.TryParse (words[i + 1], out reward))
				arguments[i] = reward;
			else
				return false;
		}
		Delegate handlers = (Delegate)field.GetValue (null);
		if (handlers != null)
			handlers.DynamicInvoke (arguments);
		return true;
	}
}
