// Stand-in for the ad SDK's AdsManager: it records the IDs it is given and what is shown or hidden,
// and logs each change for the host; it shows nothing.
using UnityEngine;

public class AdsManager {
	internal static AdsManager shared;
	public string admobBannerID, admobIntertitialID, ChartboostAppID, ChartboostAppSignature;
	public string StartAppID, StartAppDeveloperID, HeyzapPublisherID, AdBuddizPublisherKey;
	public bool showBannerAtTop, initialized, bannerShown, admobInterstitialShown, startAppInterstitialShown;

	public static AdsManager SharedObject () => shared ?? (shared = new AdsManager ());

	static bool Change (ref bool state, bool value, string what) {
		if (state != value)
			Engine.Log.Add ("ads: " + what + (value ? " shown" : " hidden"));
		return state = value;
	}

	public void Initialize () {
		initialized = true;
		Engine.Log.Add ("ads: initialized with banner " + admobBannerID + ", interstitial " + admobIntertitialID + ", StartApp " + StartAppID);
	}

	public void ShowBanner () => Change (ref bannerShown, true, "banner");
	public void HideBanner () => Change (ref bannerShown, false, "banner");
	public void ShowAdmobInterstitial () => Change (ref admobInterstitialShown, true, "AdMob interstitial");
	public void HideAdmobInterstitial () => Change (ref admobInterstitialShown, false, "AdMob interstitial");
	public void ShowStartAppInterstitial () => Change (ref startAppInterstitialShown, true, "StartApp interstitial");
	public void HideStartAppInterstitial () => Change (ref startAppInterstitialShown, false, "StartApp interstitial");
}
