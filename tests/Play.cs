using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Plays the example's scenes through the engine stand-in, as a player at the example's prompt does.
static class Play {
	// A fresh run: the scripts' statics as at launch, an empty engine, and the start's first scene.
	static readonly Dictionary<FieldInfo, object> launch = typeof (GameController).Assembly.GetTypes ()
		.SelectMany (t => t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where (f => !f.IsLiteral && !f.IsInitOnly).ToDictionary (f => f, f => f.GetValue (null));

	public static void Start (string start, int level = 0) {
		foreach (var field in launch)
			field.Key.SetValue (null, field.Value);
		Engine.Reset ();
		Engine.Scenes = Scenes.For (start);
		Engine.Load (level);
		Engine.Step ();
	}

	public static void Wait (float seconds) => Engine.Run (seconds);

	public static void Key (KeyCode key) {
		Engine.PressKey (key);
		Engine.Step ();
	}

	public static void Click (float x, float y) {
		Engine.Click (x, y);
		Engine.Step ();
	}

	public static void Call (string target) {
		Program.Call (target);
		Engine.Step ();
	}

	// Clicks the middle of the last frame's nth GUI button whose record holds text, then runs the
	// frame that draws what the click opened.
	public static void Press (string text, int nth = 0) {
		string button = Engine.Gui.Where (g => g.StartsWith ("button") && g.Contains (text)).ElementAt (nth);
		float[] r = Regex.Match (button, @"\((.*?)\)").Groups [1].Value.Split (", ").Select (v => float.Parse (v, CultureInfo.InvariantCulture)).ToArray ();
		Click (r [0] + r [2] / 2, r [1] + r [3] / 2);
		Engine.Step ();
	}

	public static bool Drawn (string text) => Engine.Gui.Any (g => g.Contains (text));
	public static bool Active (string name) => GameObject.Find (name) != null;
	public static GameObject Obj (string name) => Engine.Objects.First (o => o.name == name);
	public static T Get<T> () => Engine.Objects.Select (o => o.GetComponent<T> ()).First (c => c != null);
	public static int Pref (string key) => PlayerPrefs.GetInt (key);
	public static int Count (string line) => Engine.Log.Count (l => l == line);

	// Shoots the nearest enemy tank twice once it is in the gun's reach, until the count holds.
	public static void Fight (Func<bool> done) {
		for (int round = 0; !done () && round < 300; round++) {
			GameObject next = Engine.Objects.Where (o => o.activeInHierarchy && o.GetComponent<EnemyScript1> () != null).OrderBy (o => o.transform.position.z).FirstOrDefault ();
			if (next != null && next.transform.position.z < 95) {
				Call ("GunScript.Fire");
				Wait (0.1f);
				Call ("GunScript.Fire");
				Wait (1.5f);
			} else
				Wait (0.5f);
		}
	}

	// Shoots the front enemy tank once and waits for the bullet to land.
	public static void Shoot () {
		Call ("GunScript.Fire");
		Wait (0.4f);
	}
}
