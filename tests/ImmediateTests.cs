/*
 * Runs the immediate-mode GUI of start 002, and the SplashScreen and PlayButton scenes that run on
 * their own, as a player would. Press finds a button in the last frame's GUI records by matching
 * text and clicks its centre, so a customStyles index together with the ordinal argument picks
 * which button is hit. After each press the tests check scene loads, PlayerPrefs, Time.timeScale,
 * the scripts' statics and what the next frame drew. EnterLevel and LevelScreen hold the usual
 * routes from the menu into play.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

// The immediate-mode front end (002) and the scripts that start alone.
public class ImmediateTests {
	/// <summary>
	/// This is looked up again on each access, because Start rebuilds every object.
	/// </summary>
	static GameControllerScript Controller => Get<GameControllerScript> ();

	// From the menu into a level, as a player does, with the help overlay of scene 1 dismissed.
	static void EnterLevel (string tile) {
		Start ("002");
		Press ("customStyles[2]");
		Press (tile);
		// The click falls inside the 1920 by 1080 frame while the help overlay of scene 1 is on
		// screen.
		Click (960, 300);
	}

	[Fact]
	public void SplashDrawsThenAsksForSceneOneAfterFiveSeconds () {
		Start ("SplashScreen");
		// The splash covers the full 1920 by 1080 frame, and the loading indicator is started
		// once.
		Assert.True (Drawn ("texture (0, 0, 1920, 1080) splashTexture"));
		Assert.Equal (1, Handheld.indicatorStarts);
		Wait (4.8f);
		// The request for scene 1 comes after 4.8 seconds but before 5.1. Scene 1 is not among
		// this start's scenes, so the request shows up as this log line.
		Assert.DoesNotContain ("scene 1 is not in the build", Engine.Log);
		Wait (0.3f);
		Assert.Contains ("scene 1 is not in the build", Engine.Log);
	}

	[Fact]
	public void MainMenuScreensSoundStoreQuitAndTheDisplayAd () {
		Start ("002");
		// All three ad requests are made at launch, in this order.
		Assert.Equal (new [] { "section YOUR_AD_SECTION_ID type 1", "cache ad", "load ad" }, AdController.requests);
		Press ("customStyles[2]");
		// customStyles[2] replaces the main screen with the level screen, and Escape brings the
		// main screen back.
		Assert.True (Drawn ("customStyles[9]") && !Drawn ("customStyles[2]"));
		Key (KeyCode.Escape);
		Engine.Step ();
		Assert.True (Drawn ("customStyles[2]"));
		Press ("customStyles[3]");
		Assert.False (MenuScript.GameSound);
		Press ("customStyles[0]");
		Assert.True (MenuScript.GameSound);
		Press ("customStyles[7]");
		Assert.Equal ("https://play.google.com/store/apps/developer?id=Sample+Publisher", Application.openedURLs.Single ());
		Key (KeyCode.Escape);
		Engine.Step ();
		// Escape on the main screen draws the quit dialog in its place, and customStyles[6]
		// cancels it.
		Assert.True (Drawn ("customStyles[6]") && !Drawn ("customStyles[2]"));
		Assert.True (Drawn ("texture (480, 213.6, 960, 652.8) dialog"));
		Press ("customStyles[6]");
		Assert.True (Drawn ("customStyles[2]"));
		Key (KeyCode.Escape);
		Engine.Step ();
		Press ("customStyles[5]");
		Assert.Equal (1, Application.quitCount);
		Application.LoadLevel (0);
		Wait (0.1f);
		// Reloading scene 0 adds no new ad requests, but a module failure makes the same three
		// requests again, for six in all.
		Assert.Equal (3, AdController.requests.Count);
		Get<MenuScript> ().onModuleFailedEvent ();
		Assert.Equal (6, AdController.requests.Count);
	}

	// The menu's level screen with that many levels cleared.
	static void LevelScreen (int cleared) {
		Start ("002");
		PlayerPrefs.SetInt ("levecleared", cleared);
		Press ("customStyles[2]");
	}

	[Fact]
	public void LevelTilesOpenByLevecleared () {
		LevelScreen (0);
		// With nothing cleared, seven tiles are drawn with the locked style, and pressing one
		// loads nothing.
		Assert.Equal (7, Engine.Gui.Count (g => g.EndsWith ("customStyles[15]")));
		Press ("customStyles[15]");
		Assert.Equal (0, Application.loadedLevel);
		Press ("customStyles[9]");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (1, MenuScript.level);
		// Starting a level from a tile sets showadds back to 0.
		Assert.Equal (0, Pref ("showadds"));

		LevelScreen (1);
		Assert.False (Drawn ("customStyles[11]"));
		Press ("customStyles[10]");
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (2, MenuScript.level);

		LevelScreen (2);
		Press ("customStyles[11]");
		Assert.Equal (3, Application.loadedLevel);
		Assert.Equal (3, MenuScript.level);

		LevelScreen (2);
		// A plain click at (753, 351) lands on a tile that loads scene 2.
		Click (753, 351);
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (0, Pref ("showadds"));
	}

	[Fact]
	public void PlayButtonMenuHelpSettingsAndQuit () {
		Start ("PlayButton");
		Press ("customStyles[6]");
		Assert.True (Drawn ("texHelp"));
		Key (KeyCode.Space);
		Assert.False (Drawn ("texHelp"));
		Press ("customStyles[3]");
		Press ("Music_On_Btn");
		Assert.Equal ("False", PlayerPrefs.GetString ("MusicOn"));
		Assert.Equal (0, AudioListener.volume);
		Press ("Music_Off_Btn");
		Assert.Equal (1, AudioListener.volume);
		Press ("Sound_On_Btn");
		Assert.Equal ("False", PlayerPrefs.GetString ("SoundOn"));
		Press ("cancel");
		// Playing must not add a click sound at volume 2, so the count from before the press is
		// kept for comparison.
		int clicks = Count ("sound buttonClick at volume 2");
		Press ("customStyles[0]");
		Assert.Contains ("scene 2 is not in the build", Engine.Log);
		Assert.Equal (clicks, Count ("sound buttonClick at volume 2"));
		Key (KeyCode.Escape);
		// Each of the two Escape dialogs matches button records containing `" button`; the second
		// match closes the dialog and the first quits.
		Press ("\" button", 1);
		Assert.False (Drawn ("texQuit"));
		Key (KeyCode.Escape);
		Press ("\" button", 0);
		Assert.Equal (1, Application.quitCount);
	}

	[Fact]
	public void MissionControllerPausesRestartsAndSwitchesCameras () {
		Start ("002", 1);
		Assert.True (Drawn ("button (0, 0, 1920, 1080)"));
		Assert.Equal ("Destroyed Tanks : 0/ 5", Controller.score.text);
		Assert.Equal (0, Pref ("showadds"));
		Press ("customStyles[1]");
		// Pausing sets showadds to 1, so an ad may show while the game is paused.
		Assert.True (GameControllerScript.isPause && Drawn ("texture (768, 290.9, 384, 61.9) pause"));
		Assert.Equal (1, Pref ("showadds"));
		Press ("customStyles[0]", 0);
		Assert.False (GameControllerScript.isPause);
		Key (KeyCode.Escape);
		// Escape pauses the game without turning the help overlay back on.
		Assert.True (GameControllerScript.isPause && !GameControllerScript.showhelp);
		PlayerPrefs.SetInt ("XPPoint", 3);
		Engine.Step ();
		Press ("customStyles[0]", 1);
		// Restart reloads scene 1 and clears the XP pref set just before.
		Assert.Equal (0, Pref ("XPPoint"));
		Assert.False (GameControllerScript.isPause);
		Assert.Equal (1, Application.loadedLevel);
		// A click low on the left shows the top-down camera, and one low on the right shows the
		// back camera.
		Click (100, 1000);
		Engine.Step ();
		Assert.True (Active ("Top Down Camera") && !Active ("Back Camera"));
		Click (1500, 1000);
		Engine.Step ();
		Assert.True (Active ("Back Camera") && !Active ("Top Down Camera"));
		Assert.False (Active ("Camera 2"));
		EnemyBulletCollision.isPlayerDestroyed = true;
		Engine.Step ();
		Assert.True (Active ("Camera 2"));

		Start ("002", 2);
		// Level 2 has no full-screen help button, and its kill target is 10 rather than 5.
		Assert.False (Drawn ("button (0, 0, 1920, 1080)"));
		Assert.Equal ("Destroyed Tanks : 0/ 10", Controller.score.text);
		Key (KeyCode.Escape);
		Engine.Step ();
		Press ("customStyles[0]", 2);
		Assert.Equal (0, Application.loadedLevel);
		Assert.True (MenuScript.showlevelscreen);
	}

	[Fact]
	public void FiveKillsCompleteLevelOneAndNextLoadsLevelTwo () {
		EnterLevel ("customStyles[9]");
		Fight (() => Controller.showlevelcompletemenu);
		Assert.True (Drawn ("Mission Complete"));
		// The completion menu stops time and already records the level as cleared and level 2 as
		// next.
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, Pref ("levecleared"));
		Assert.Equal (2, MenuScript.level);
		Press ("customStyles[0]", 1);
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("Destroyed Tanks : 0/ 10", Controller.score.text);

		Controller.showlevelcompletemenu = true;
		Engine.Step ();
		Press ("customStyles[0]", 0);
		// The first button sets MenuScript.level back to 1 and reloads scene 2, the scene that is
		// loaded.
		Assert.Equal (1, MenuScript.level);
		Assert.Equal (2, Application.loadedLevel);

		Controller.showlevelcompletemenu = true;
		Engine.Step ();
		Key (KeyCode.Escape);
		// After Escape, the fifth matching button returns to the menu and starts time again.
		Press ("customStyles[0]", 4);
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void DestroyedPlayerGetsTheGameOverMenu () {
		EnterLevel ("customStyles[9]");
		// The loop waits at most 120 seconds for the enemy to destroy the player.
		for (int i = 0; i < 120 && !EnemyBulletCollision.isPlayerDestroyed; i++)
			Wait (1);
		Engine.Step ();
		Assert.True (Drawn ("gameover"));
		Assert.Equal (1, Pref ("showadds"));
		Press ("customStyles[0]", 0);
		// Retry brings health back to 100 and reactivates the player tank.
		Assert.Equal (100, GameControllerScript.maxHealth);
		Assert.True (Active ("Player Tank"));
		EnemyBulletCollision.isPlayerDestroyed = true;
		Engine.Step ();
		Press ("customStyles[0]", 1);
		Assert.Equal (0, Application.loadedLevel);
		Assert.True (MenuScript.showlevelscreen);
		Assert.Equal ("False", PlayerPrefs.GetString ("sharebutton"));
	}

	[Fact]
	public void SummaryAddsTheXpOnceAndTheFortyTankBranchOffersRestartAndMenu () {
		Start ("002", 1);
		PlayerPrefs.SetInt ("XPPoint", 3);
		GameControllerScript.xpPoint = 4;
		GameControllerScript.machineGunDestroyedCount = 2;
		GameControllerScript.tankDestroyedCount = 9;
		Wait (0.1f);
		Assert.True (GameControllerScript.gameOver);
		// The pref of 3 plus the 4 earned in play gives 7, and this total is written once.
		Assert.Equal (7, Pref ("XPPoint"));
		Assert.Equal (7, GameControllerScript.xpEarn);
		Assert.True (Drawn ("\"Mission Completed \"") && Drawn ("\"7\" customStyles[7]"));
		Press ("menu");
		Assert.Equal (0, Application.loadedLevel);

		Start ("002", 3);
		GameControllerScript.tankDestroyedCount = 40;
		Engine.Step ();
		Assert.Contains ("Level Complete", Engine.Log);
		Press ("customStyles[0]", 0);
		// One load of scene 3 comes from Start and the second from the restart button.
		Assert.Equal (2, Count ("scene 3 loaded"));
		GameControllerScript.tankDestroyedCount = 40;
		Engine.Step ();
		Press ("customStyles[0]", 1);
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void DroneButtonOpensTheViewAndAClickStrikesAMachineGun () {
		Start ("002", 2);
		Press ("droneBtn");
		Assert.True (GunScript.isDroneView && GunScript.isDroneActive);
		Assert.True (Active ("Drone Camera") && !Active ("Default Camera"));
		Obj ("Terrain").SetActive (false);
		// The terrain is turned off, so neither click is stopped by the ground before reaching the
		// gun.
		Click (360, 840);
		Click (1160, 740);
		Assert.False (Active ("Machine Gun 1"));
		Assert.Equal (1, GameControllerScript.machineGunDestroyedCount);
		Assert.False (GunScript.isDroneActive);
		// The drone view stays open for about three seconds after the strike: still on at 2.9
		// seconds, gone by 3.1.
		Wait (2.9f);
		Assert.True (GunScript.isDroneView);
		Wait (0.2f);
		Assert.False (GunScript.isDroneView || Active ("Drone") || Active ("Drone Camera"));
		Assert.True (Active ("Default Camera"));
	}

	[Fact]
	public void DroneStrikeCountsTanksHidesTankersAndOnlyExplodesElsewhere () {
		// Each click position sets up one case: the first hits Enemy Tank 1, the second the Oil
		// Tanker, and the third empty ground.
		float[][] clicks = { new [] { 960f, 240 }, new [] { 760f, 440 }, new [] { 360f, 840 } };
		for (int i = 0; i < 3; i++) {
			Start ("002", 2);
			if (i == 2)
				Application.platform = RuntimePlatform.Android;
			Press ("droneBtn");
			Click (clicks [i] [0], clicks [i] [1]);
			Assert.Equal (i == 0 ? 1 : 0, GameControllerScript.tankDestroyedCount);
			Assert.Equal (i != 0, Active ("Enemy Tank 1"));
			Assert.Equal (i != 1, Active ("Oil Tanker"));
			Assert.True (Active ("Terrain") && Active ("droneExplosion(Clone)"));
			Wait (2.1f);
			// Only the strike on empty ground takes its explosion away within 2.1 seconds.
			Assert.Equal (i != 2, Active ("droneExplosion(Clone)"));
			Assert.Equal ("Destroyed Tanks : " + (i == 0 ? 1 : 0) + "/ 10", Controller.score.text);
		}
		// No case may log an index error from Drone.Update.
		Assert.DoesNotContain ("ArgumentException: Index out of bounds. (in Drone.Update)", Engine.Log);
	}

	[Fact]
	public void MarkerDrawsWhileTheTurretMeetsAnEnemy () {
		Start ("002", 2);
		Assert.Equal (1, turretraycast.autotex);
		// While the turret faces an enemy, autotex is 1 and the marker is drawn near x = 928; the
		// empty tex rect is not drawn.
		Assert.True (Drawn ("texture (928, -91") && !Drawn ("texture (0, 0, 0, 0) tex"));
		Obj ("Main_Turre").transform.rotation = Quaternion.Euler (0, 90, 0);
		Engine.Step ();
		// After a 90-degree turn the turret meets no enemy, so autotex drops to 0 and only the
		// zero-size rect is drawn.
		Assert.Equal (0, turretraycast.autotex);
		Assert.True (Drawn ("texture (0, 0, 0, 0) tex"));
	}

	[Fact]
	public void LeadboltAdIsAskedForOnceAtStart () {
		Start ("002");
		Wait (1);
		// One second after launch the display ad has been requested exactly once.
		Assert.Equal (1, LeadboltAd.displayAdRequests);
	}
}
