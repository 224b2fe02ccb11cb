/*
 * Configures the shared AdsManager with identifiers and banner placement, then calls Initialize
 * before any show or hide call.
 */
using UnityEngine;

public class adsDeclaration : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		AdsManager ads = AdsManager.SharedObject ();
		
		ads.admobBannerID = "YOUR_ADMOB_BANNER_ID";
		ads.showBannerAtTop = false;
		ads.admobIntertitialID = "YOUR_ADMOB_INTERSTITIAL_ID";
		ads.ChartboostAppID = "";
		ads.StartAppID = "YOUR_STARTAPP_APP_ID";
		ads.StartAppDeveloperID = "YOUR_STARTAPP_DEVELOPER_ID";
		ads.ChartboostAppSignature = "";
		ads.HeyzapPublisherID = "";
		ads.AdBuddizPublisherKey = "";
		
		
		ads.Initialize ();
		
		// Shows the banner and an interstitial as soon as the scene starts.
		ads.ShowBanner ();
		ads.ShowStartAppInterstitial ();
		ads.HideAdmobInterstitial ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
