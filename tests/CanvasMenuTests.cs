/*
 * Each fact starts the 001 project afresh in scene 0 and drives it only from outside: script
 * methods by name through Call, keys through Key, time through Wait and settings through
 * PlayerPrefs. Results are read back from which objects are active, stored prefs, lines in
 * Engine.Log, and counters on services such as Application, AdsManager and SocialNetworks. Where
 * the test sets a pref itself, a short Wait comes before the check, giving the menu frames in
 * which to see it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

// The canvas front end's menu (001, scene 0).
public class CanvasMenuTests {
	[Fact]
	public void BackKeyWalksThePanelsOnceHelpIsGone () {
		Start ("001");
		Call ("ButtonNavigation.play");
		// This first Escape comes while help is still on screen, right after play has opened the
		// level panel.
		Key (KeyCode.Escape);
		Assert.True (Active ("Levelbutton"), "the back key is ignored while help shows");
		Call ("ButtonNavigation.HelpRemove");
		Key (KeyCode.Escape);
		Assert.True (Active ("playButton") && !Active ("Levelbutton"));
		Key (KeyCode.Escape);
		Assert.True (Active ("Quitbutton") && !Active ("playButton"));
		// From the play menu the back key opens the quit panel, and a second press closes it
		// again, so it toggles rather than quits.
		Key (KeyCode.Escape);
		Assert.True (Active ("playButton") && !Active ("Quitbutton"));
		Key (KeyCode.Escape);
		// No must return to the play menu without counting a quit; only Yes raises
		// Application.quitCount from 0 to 1.
		Call ("ButtonNavigation.No");
		Assert.True (Active ("playButton") && !Active ("Quitbutton"));
		Assert.Equal (0, Application.quitCount);
		Call ("ButtonNavigation.Yes");
		Assert.Equal (1, Application.quitCount);
	}

	[Fact]
	public void HelpShowsOnAFirstRunUntilRemovedOrTwentyFiveSeconds () {
		Start ("001");
		// 24.5 s and then 25.5 s straddle a 25 s limit: help is still up at the first check and
		// gone at the second, with the pref help then at 1.
		Wait (24.5f);
		Assert.True (Active ("help"));
		Wait (1);
		Assert.False (Active ("help"));
		Assert.Equal (1, Pref ("help"));

		Start ("001");
		Call ("ButtonNavigation.HelpRemove");
		Wait (0.1f);
		Assert.False (Active ("help"));
	}

	[Fact]
	public void OptionsPanelSwapsWithThePlayMenu () {
		Start ("001");
		Assert.False (Active ("OptionMenu[0]"));
		Call ("ButtonNavigation.optionButton");
		Assert.True (Active ("OptionMenu[2]") && !Active ("playMenu[0]"));
		Call ("ButtonNavigation.OkButton");
		Assert.True (Active ("playMenu[2]") && !Active ("OptionMenu[0]"));
	}

	[Fact]
	public void SoundButtonsStoreTheChoiceAndGateTheClicks () {
		Start ("001");
		// By these asserts soundOn stores Sound 1 and silences both click scripts, while soundOff
		// stores 0 and each click then logs one line at volume 1.
		Call ("ButtonNavigation.soundOn");
		Assert.Equal (1, Pref ("Sound"));
		Assert.True (Active ("SoundOff") && !Active ("SoundOn"));
		Call ("ButtonSound.playSound");
		Call ("SoundPlay.playSound");
		Assert.DoesNotContain (Engine.Log, l => l.StartsWith ("sound"));
		Call ("ButtonNavigation.soundOff");
		Assert.Equal (0, Pref ("Sound"));
		Assert.True (Active ("SoundOn") && !Active ("SoundOff"));
		Call ("ButtonSound.playSound");
		Call ("SoundPlay.playSound");
		Assert.Equal (1, Count ("sound ButtonSound at volume 1"));
		Assert.Equal (1, Count ("sound SoundPlay at volume 1"));
	}

	[Fact]
	public void MissionPicturesShowOneAtATime () {
		Start ("001");
		Assert.False (Active ("PlayMissionTex2"));
		Call ("ButtonNavigation.Deactive4");
		Assert.True (Active ("PlayMissionTex4"));
		Assert.False (Active ("PlayMissionTex2") || Active ("PlayMission1") || Active ("PlayMission3"));
		Call ("ButtonNavigation.Deactive6");
		Assert.True (Active ("PlayMissionTex6") && !Active ("PlayMissionTex4"));
		Call ("ButtonNavigation.Active");
		Assert.True (Active ("PlayMission1") && Active ("Commando") && Active ("Misiion"));
		Call ("ButtonNavigation.Mission2");
		Assert.True (Active ("MissionActive[1]") && !Active ("MissionActive[0]") && !Active ("MissionActive[2]"));
		Assert.False (Active ("PlayMissionTex6"));
	}

	[Fact]
	public void MissionButtonsUnlockOneByOne () {
		Start ("001");
		Assert.True (Active ("buttonLevel2Lock") && !Active ("buttonLevel2") && Active ("buttonLevel3Lock"));
		// Each cleared flag unlocks only the next button: with OneCleared set, level 3 stays
		// locked until TwoCleared is set too.
		PlayerPrefs.SetInt ("OneCleared", 1);
		Wait (0.1f);
		Assert.True (Active ("buttonLevel2") && !Active ("buttonLevel2Lock") && Active ("buttonLevel3Lock"));
		PlayerPrefs.SetInt ("TwoCleared", 1);
		Wait (0.1f);
		Assert.True (Active ("buttonLevel3") && !Active ("buttonLevel3Lock"));
	}

	[Fact]
	public void StartingAMissionShowsTheLoadingScreenThenLoadsIt () {
		Start ("001");
		Call ("ButtonNavigation.level_1");
		Assert.False (AdsManager.SharedObject ().bannerShown || AdsManager.SharedObject ().startAppInterstitialShown);
		Assert.False (Active ("DisableObjects[0]"));
		Assert.True (Active ("Level1Texture"));
		Assert.Equal (1, Pref ("abc"));
		// 0.06 s in, the text, the slider and the fill image all show 30%, compared to three
		// decimals; 0.2 s later scene 1 has loaded.
		Wait (0.06f);
		Assert.Equal ("Loading: 30%", Get<ButtonNavigation> ().loadingText.text);
		Assert.Equal (0.3f, Get<ButtonNavigation> ().loadSlider.value, 3);
		Assert.Equal (0.3f, Get<ButtonNavigation> ().FillImage.fillAmount, 3);
		Wait (0.2f);
		Assert.Equal (1, Application.loadedLevel);
		Assert.NotNull (Get<GameController> ());

		Start ("001");
		Call ("ButtonNavigation.level_3");
		Wait (0.06f);
		Assert.Equal ("Loading: 30%", Get<ButtonNavigation> ().loadingText3.text);
		Wait (0.2f);
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void MenuAdsAreConfiguredAndFollowShowadds () {
		Start ("001");
		AdsManager ads = AdsManager.SharedObject ();
		Assert.True (ads.initialized && ads.bannerShown && ads.startAppInterstitialShown && !ads.admobInterstitialShown);
		Assert.Equal ("YOUR_ADMOB_BANNER_ID", ads.admobBannerID);
		Assert.False (ads.showBannerAtTop);
		Assert.False (Active ("AdsObject"));
		// Both 1 and 2 show the ads object, which is hidden at the start.
		PlayerPrefs.SetInt ("showadds", 1);
		Wait (0.1f);
		Assert.True (Active ("AdsObject"));
		PlayerPrefs.SetInt ("showadds", 2);
		Wait (0.1f);
		Assert.True (Active ("AdsObject"));
	}

	[Fact]
	public void ShareAndMoreReachTheirServices () {
		Start ("001");
		Call ("ButtonNavigation.Share");
		Call ("ButtonNavigation.more");
		Assert.Equal (new [] { "Tank War 3D com.example.tank.war3d" }, SocialNetworks.shared);
		Assert.Single (Application.openedURLs);
		// The extra share button is not drawn until the sharebutton pref holds True; pressing it
		// then shares the same text a second time.
		Assert.False (Drawn ("customStyles[19]"));
		PlayerPrefs.SetString ("sharebutton", "True");
		Wait (0.1f);
		Press ("customStyles[19]");
		Assert.Equal (2, SocialNetworks.shared.Count (s => s == "Tank War 3D com.example.tank.war3d"));
	}
}
