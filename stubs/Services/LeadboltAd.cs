// Stand-in for the Leadbolt ad SDK: it counts and logs display-ad requests; it shows nothing.
using UnityEngine;

public static class LeadboltAd {
	public static int displayAdRequests;

	public static void loadDisplayAd () {
		displayAdRequests++;
		Engine.Log.Add ("Leadbolt: display ad requested");
	}
}
