using UnityEngine;

/// <summary>
/// Configures and starts the ad SDK once, then shows the opening banner and interstitial.
/// </summary>
public class adsDeclaration : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		AdsManager lol = AdsManager.SharedObject ();
		
		lol.admobBannerID = "YOUR_ADMOB_BANNER_ID";
		lol.showBannerAtTop = false;
		lol.admobIntertitialID = "YOUR_ADMOB_INTERSTITIAL_ID";
		// Empty IDs leave those ad networks unconfigured.
		lol.ChartboostAppID = "";
		lol.StartAppID = "YOUR_STARTAPP_APP_ID";
		lol.StartAppDeveloperID = "YOUR_STARTAPP_DEVELOPER_ID";
		lol.ChartboostAppSignature = "";
		lol.HeyzapPublisherID = "";
		lol.AdBuddizPublisherKey = "";
		
		
		lol.Initialize ();
		
		lol.ShowBanner ();
		lol.ShowStartAppInterstitial ();
		lol.HideAdmobInterstitial ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
