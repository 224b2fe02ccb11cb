// The start: does the engine's host part. It builds the scenes of a front end (or one script alone)
// and steps frames on typed commands, printing after each the log that it caused.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	public static int Main (string[] args) {
		// Scenes.For gives null for a start that it doesn't know, and a missing argument also
		// gives null, so both cases print the usage and end with exit code 2.
		Func<int, Action> scenes = args.Length > 0 ? Scenes.For (args [0]) : null;
		if (scenes == null) {
			Console.Error.WriteLine ("usage: Example 001|002|ScriptName [scene]");
			return 2;
		}
		Engine.Reset ();
		Engine.Scenes = scenes;
		// The second argument picks the first scene and defaults to 0. For a number that has no
		// scene, Engine.Load logs that the scene is not in the build and builds nothing.
		Engine.Load (args.Length > 1 ? int.Parse (args [1]) : 0);
		Flush ();
		// Flush runs after every line read, including lines that failed to parse, so each
		// command's output appears right after it.
		for (string line; (line = Console.ReadLine ()) != null; Flush ()) {
			try {
				Run (line.Trim ().Split (' ', StringSplitOptions.RemoveEmptyEntries));
			} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
				Console.WriteLine ("? wait S | key NAME | click X Y | call Class.Method | show");
			}
		}
		return 0;
	}

	static void Run (string[] words) {
		if (words.Length == 0)
			return;
		switch (words [0]) {
		case "wait":
			// Runs round(S / 0.02) frames, so "wait 0.5" steps 25 frames of scaled time.
			Engine.Run (float.Parse (words [1], CultureInfo.InvariantCulture));
			break;
		case "key":
			// The key name is matched without regard to case. PressKey only queues the key, and
			// the Step that follows is the one frame in which scripts see it.
			Engine.PressKey (Enum.Parse<KeyCode> (words [1], true));
			Engine.Step ();
			break;
		case "click":
			// The click is in GUI coordinates with the origin at the top left. Like a key, it is
			// seen only during the next frame.
			Engine.Click (float.Parse (words [1], CultureInfo.InvariantCulture), float.Parse (words [2], CultureInfo.InvariantCulture));
			Engine.Step ();
			break;
		case "call":
			Call (words [1]);
			Engine.Step ();
			break;
		case "show":
			Show ();
			break;
		default:
			throw new FormatException ();
		}
	}

	// Calls a public method of the scene's component, as a canvas button's onClick does.
	public static void Call (string target) {
		// Only the first two parts are used. A target with no dot leaves parts[1] out of range,
		// and Main reports that as bad input.
		string[] parts = target.Split ('.');
		// Searches the components of active objects and of their children, and matches on the
		// short class name. The first match in scene order wins.
		var script = Engine.Objects.Where (o => o.activeInHierarchy).SelectMany (o => o.GetComponentsInChildren (typeof (MonoBehaviour)))
			.OfType<MonoBehaviour> ().FirstOrDefault (b => b.GetType ().Name == parts [0]);
		// GetMethod with a name and Type.EmptyTypes finds only a public method without parameters.
		// If it exists, Engine.Send then calls it as a message, with its exceptions logged.
		MethodInfo method = script?.GetType ().GetMethod (parts [1], Type.EmptyTypes);
		if (method == null)
			Engine.Log.Add ("no active " + target + " in this scene");
		else
			Engine.Send (script, parts [1]);
	}

	/// <summary>
	/// The number of log lines already printed, so each Flush prints only the new tail.
	/// </summary>
	static int printed;

	// Prints the log since the last command; a line repeated is printed once with its count.
	static void Flush () {
		// GroupBy merges equal lines wherever they fall in the batch and keeps the order in which
		// each first appears: a, b, a prints "a (2 times)" and then "b".
		foreach (var line in Engine.Log.Skip (printed).GroupBy (l => l))
			Console.WriteLine (line.Count () > 1 ? line.Key + " (" + line.Count () + " times)" : line.Key);
		printed = Engine.Log.Count;
	}

	static void Show () {
		Console.WriteLine ("scene " + Application.loadedLevel + ", time scale " + Time.timeScale);
		foreach (GameObject o in Engine.Objects.Where (o => o.activeInHierarchy)) {
			string line = "  " + o.name + (o.tag == "Untagged" ? "" : " [" + o.tag + "]");
			// A position is shown only off the origin.
			if (o.transform.position.magnitude > 0)
				line += " at " + o.transform.position;
			if (o.GetComponent<Text> () is Text text)
				line += " text \"" + text.text + "\"";
			if (o.GetComponent<GUIText> () is GUIText guiText)
				line += " text \"" + guiText.text + "\"";
			if (o.GetComponent<Slider> () is Slider slider)
				line += " slider " + slider.value;
			if (o.GetComponent<Image> () is Image image)
				line += " fill " + image.fillAmount + (image.enabled ? "" : " (disabled)");
			Console.WriteLine (line);
		}
		Console.WriteLine ("GUI:");
		Engine.Gui.ForEach (g => Console.WriteLine ("  " + g));
		Console.WriteLine ("PlayerPrefs:");
		foreach (var pref in Engine.Prefs.OrderBy (p => p.Key))
			Console.WriteLine ("  " + pref.Key + " = " + pref.Value);
		// Looked up by the name that Scenes.Player gives the tank. The health printed is the
		// static GameControllerScript.maxHealth, whichever scene is running.
		GameObject player = GameObject.Find ("Player Tank");
		Console.WriteLine (player ? "player health " + GameControllerScript.maxHealth + " at " + player.transform.position : "no player in this scene");
	}
}
