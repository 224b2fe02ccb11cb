// Stand-in for the sharing plug-in: it records and logs what was shared; it opens nothing.
using System.Collections.Generic;
using UnityEngine;

public static class SocialNetworks {
	public static readonly List<string> shared = new List<string> ();

	public static void ShareURL (string title, string url) {
		shared.Add (title + " " + url);
		Engine.Log.Add ("share: " + title + " " + url);
	}
}
