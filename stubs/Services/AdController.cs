// Stand-in for the display-ad SDK's AdController: it records and logs each request; it shows nothing.
using System.Collections.Generic;
using UnityEngine;

public static class AdController {
	public const int TYPE_DISPLAY = 1;
	public static readonly List<string> requests = new List<string> ();

	static void Record (string request) {
		requests.Add (request);
		Engine.Log.Add ("AdController: " + request);
	}

	public static void initAdWithSectionId (string sectionId, int type) => Record ("section " + sectionId + " type " + type);
	public static void loadAdToCache () => Record ("cache ad");
	public static void loadAd () => Record ("load ad");
}
