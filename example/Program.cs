/*
 * Drives the game from standard input. After registering the scenes and loading the main menu,
 * Main reads lines until input ends. "show" prints the state and runs no frame. Any other line
 * goes to Run, and any error message is printed. One 0.1 s frame then follows either way. Run
 * tries its cases in order: frame, kill, load, a method sent to an active object by name, and last
 * a public method on every active component of a named type.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Plays the engine's part: loads the main menu, then takes one command a line from standard input,
/// a button press or a host command, and runs a frame after each but show.
/// </summary>
public static class Program
{
	const float FrameSeconds = 0.1f;

	public static void Main ()
	{
		Scenes.Register ();
		Application.LoadLevel ("MainMenu");
		string line;
		while ((line = Console.ReadLine ()) != null)
		{
			// Splitting at most once keeps the rest of the line as one argument, so "load
			// Level2_CityLP_Day" gives the command and the scene name.
			string[] words = line.Trim ().Split (' ', 2);
			if (words[0] == "show")
			{
				Show ();
				continue;
			}
			try
			{
				Run (words[0], words.Length > 1 ? words[1] : null);
			}
			catch (Exception e)
			{
				// MethodInfo.Invoke wraps a thrown exception in a TargetInvocationException, so
				// the inner message is the useful one.
				Console.WriteLine ((e.InnerException ?? e).Message);
			}
			Host.Frame (FrameSeconds);
		}
	}

	static void Run (string command, string argument)
	{
		// A numeric argument is passed as an int, anything else as the string, or null when there
		// is none.
		object value = int.TryParse (argument, out int number) ? number : argument;
		string[] parts = command.Split ('.');
		GameObject named = parts.Length == 2 ? GameObject.Find (parts[0]) : null;
		if (command == "frame")
		{
			// The loop starts at 1 because Main runs one more frame afterwards. "frame 3" runs two
			// frames here and one after, and a missing or non-numeric count runs none here.
			for (int i = 1; i < (argument == null ? 1 : number); i++)
				Host.Frame (FrameSeconds);
		}
		else if (command == "kill")
		{
			GameObject enemy = GameObject.FindGameObjectWithTag ("Enemy");
			Console.WriteLine (enemy ? "Killed " + enemy.name : "No enemy left");
			if (enemy)
				Object.Destroy (enemy);
		}
		else if (command == "load")
		{
			Application.LoadLevel (argument);
		}
		else if (named)
		{
			named.SendMessage (parts[1], value);
		}
		else
		{
			Type type = typeof (Host).Assembly.GetTypes ().FirstOrDefault (t => t.Name == parts[0] && typeof (Component).IsAssignableFrom (t));
			MethodInfo method = parts.Length == 2 ? type?.GetMethod (parts[1]) : null;
			Component[] targets = method == null ? new Component[0] : Object.FindObjectsOfType<Component> ().Where (type.IsInstanceOfType).ToArray ();
			if (targets.Length == 0)
				Console.WriteLine ("No active object, component or method for " + command);
			foreach (Component target in targets)
				method.Invoke (target, method.GetParameters ().Length == 0 ? null : new[] { value });
		}
	}

	static void Show ()
	{
		Console.WriteLine ("Level " + Application.loadedLevel + " " + Application.loadedLevelName + ", time scale " + Time.timeScale + ", skybox " + (RenderSettings.skybox ? RenderSettings.skybox.name : "none"));
		Console.WriteLine (string.Join (", ", new[] { "Music", "Audio", "LevelNumber", "Fire" }.Select (key => key + "=" + PlayerPrefs.GetInt (key))
			.Concat (new[] { "LevelType", "EnemyType" }.Select (key => key + "=" + PlayerPrefs.GetString (key)))));
		foreach (GameObject o in Object.FindObjectsOfType<GameObject> ())
		{
			string shown = "  " + o.name;
			if (o.GetComponent<UILabel> ())
				shown += " \"" + o.GetComponent<UILabel> ().text + "\"";
			if (o.guiText)
				shown += " \"" + o.guiText.text + "\"";
			if (o.guiTexture)
				shown += o.guiTexture.enabled ? ", texture shown" : ", texture hidden";
			if (o.audio)
				shown += ", audio " + (o.audio.enabled ? "on" : "off") + (o.audio.isPlaying ? " playing" : "");
			if (o.GetComponent<Animator> ())
				shown += ", animer " + o.GetComponent<Animator> ().GetInteger ("animer");
			if (o.transform.eulerAngles.z != 0)
				shown += ", turned " + o.transform.eulerAngles.z + " degrees";
			Console.WriteLine (shown);
		}
	}
}
