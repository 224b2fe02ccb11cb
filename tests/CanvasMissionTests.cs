/*
 * Each fact loads one mission scene of 001 at once through Start's second argument and plays it
 * with the same outside controls as the menu tests, plus Shoot and Fight. Besides active objects
 * and prefs, the checks read static game state (GameController.GameOver and GameComplete,
 * GameControllerScript.maxHealth, ButtonClick.PaussedPress) and Time.timeScale, which is 0 while
 * paused and once a mission has ended.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

// The canvas front end's missions (001, scenes 1 to 3).
public class CanvasMissionTests {
	static string Text (string name) => Obj (name).GetComponent<Text> ().text;

	[Fact]
	public void HudShowsHealthAmmoScoreAndKills () {
		Start ("001", 2);
		Assert.Equal (100, Get<GameController> ().HealthSlider.value);
		// Scene 2 starts with 36 shells and 13 enemy tanks; one shot brings the count to 35/36.
		Assert.Equal ("36/36", Text ("BulletText"));
		Assert.Equal ("0/13", Text ("EnemyTankCounter"));
		Shoot ();
		Assert.Equal ("35/36", Text ("BulletText"));
		Assert.NotNull (Obj ("Panel").transform.Find ("RewardText(Clone)"));
		// The reward text appears under Panel at once; the score reads 20 after 0.7 s, and the
		// text is gone 0.5 s after that.
		Wait (0.7f);
		Assert.Equal ("20", Text ("ScoreCounter"));
		Wait (0.5f);
		Assert.Null (Obj ("Panel").transform.Find ("RewardText(Clone)"));
		Assert.Equal (0, Pref ("FirePref"));
		Call ("ButtonClick.Pause");
		Wait (0.1f);
		Assert.Equal (1, Pref ("FirePref"));
		Assert.False (Active ("HideImages[0]"));
	}

	[Fact]
	public void PauseFreezesWithAdsAndResumeUndoesIt () {
		Start ("001", 1);
		Call ("ButtonClick.Pause");
		AdsManager ads = AdsManager.SharedObject ();
		Assert.True (Active ("PaueDialog") && ads.bannerShown && ads.admobInterstitialShown);
		Assert.Equal (0, Time.timeScale);
		// Time.timeScale is 0 here, yet a whole second of waiting logs the AdMob interstitial only
		// once.
		Wait (1);
		Assert.Equal (1, Count ("ads: AdMob interstitial shown"));
		Call ("ButtonClick.Resume");
		Assert.False (Active ("PaueDialog") || ads.bannerShown || ads.admobInterstitialShown);
		Assert.Equal (1, Time.timeScale);
		Key (KeyCode.Escape);
		Wait (0.1f);
		Assert.True (Active ("PaueDialog"));
		Key (KeyCode.Escape);
		Wait (0.1f);
		Assert.False (Active ("PaueDialog"));
	}

	[Fact]
	public void KillingEveryTankWinsAndTheCompleteButtonsUnlockAndLoad () {
		Start ("001", 1);
		// Scene 1 is won at 11 destroyed tanks, compared with the 13 counted in scene 2.
		Fight (() => Pref ("EnemyDestroyCounter") == 11);
		Wait (0.8f);
		Assert.True (Active ("WellDone1") && Active ("WellDone2"));
		Assert.False (Active ("CompleteDialog"));
		// The back key after a win must not count as a pause press.
		Key (KeyCode.Escape);
		Assert.False (ButtonClick.PaussedPress);
		// The complete dialog shows by 3.3 s after the last kill, and the game is marked complete
		// one second later.
		Wait (2.5f);
		Assert.True (Active ("CompleteDialog"));
		Assert.False (Get<GameController> ().WellDone2.enabled);
		Wait (1);
		Assert.True (GameController.GameComplete);
		Assert.Equal (0, Time.timeScale);
		Call ("ButtonClick.CompleteMenu");
		Assert.Equal (1, Pref ("OneCleared"));
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void CompleteButtonsStoreTheClearedMissionAndPickTheScene () {
		Start ("001", 2);
		// Restart in scene 2 stores only TwoCleared and reloads scene 2; Next then goes to 3, and
		// from 3 it asks for scene 4, which is not in the build, so the level stays at 3.
		Call ("ButtonClick.CompleteRestart");
		Assert.Equal (1, Pref ("TwoCleared"));
		Assert.Equal (0, Pref ("OneCleared"));
		Assert.Equal (2, Application.loadedLevel);
		Call ("ButtonClick.Next");
		Assert.Equal (3, Application.loadedLevel);
		Call ("ButtonClick.Next");
		Assert.Equal (3, Application.loadedLevel);
		Assert.Contains ("scene 4 is not in the build", Engine.Log);
		Assert.Equal (0, Pref ("OneCleared"));
	}

	[Fact]
	public void ShellsToZeroHealthLoseThroughTheFailedDialog () {
		Start ("001", 1);
		Wait (10);
		Assert.InRange (GameControllerScript.maxHealth, 1, 99);
		Assert.Equal (GameControllerScript.maxHealth, Get<GameController> ().HealthSlider.value);
		// Up to 300 steps of 0.1 s, 30 s in all, waiting for health to reach 0.
		for (int i = 0; i < 300 && GameControllerScript.maxHealth > 0; i++)
			Wait (0.1f);
		Wait (0.8f);
		Assert.False (Active ("Player Tank"));
		Assert.True (Active ("FailedImage"));
		Assert.False (Active ("FailedDialog"));
		Assert.Equal (1, Count ("sound ExplosionSound at volume 1"));
		Wait (2.3f);
		Assert.True (Active ("FailedDialog"));
		Wait (1);
		Assert.True (GameController.GameOver);
		Assert.Equal (0, Time.timeScale);
		Call ("ButtonClick.Restart");
		Wait (0.1f);
		Assert.Equal (1, Application.loadedLevel);
		// Restarting scene 1 refills the shells to 30, where scene 2 starts at 36 and scene 3 at
		// 42.
		Assert.Equal (30, Pref ("BulletCounter"));
		Assert.False (GameController.GameOver);
		Wait (10);
		Assert.InRange (GameControllerScript.maxHealth, 1, 99);
	}

	[Fact]
	public void RunningOutOfAmmoShowsTheNoticeThenFails () {
		Start ("001", 1);
		// 30 shots empty scene 1's 30 shells; the 31st, fired at 0, must leave the counter at 0.
		for (int i = 0; i < 31; i++)
			Call ("GunScript.Fire");
		Assert.Equal (0, Pref ("BulletCounter"));
		// The out-of-ammo notice and the failed dialog appear between 3.4 s and 3.6 s after the
		// last shot.
		Wait (3.4f);
		Assert.False (Active ("OutOfAmmo"));
		Wait (0.2f);
		Assert.True (Active ("OutOfAmmo") && Active ("FailedDialog"));
		Wait (1);
		Assert.True (GameController.GameOver);
		Call ("ButtonClick.Menu");
		Wait (0.1f);
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void CameraFollowsTheTankInXAndZ () {
		Start ("001", 1);
		Assert.Equal ("(0, 50, 0)", Obj ("Main Camera").transform.position.ToString ());
		// The camera keeps its height of 50 and copies the tank's x and z, so (12, 3, -7) gives
		// (12, 50, -7).
		Obj ("Player Tank").transform.position = new Vector3 (12, 3, -7);
		Wait (0.1f);
		Assert.Equal ("(12, 50, -7)", Obj ("Main Camera").transform.position.ToString ());
	}

	[Fact]
	public void GunFiresAlongTheTurretUntilFrozenOrEmpty () {
		Start ("001", 3);
		Assert.Equal (42, Pref ("BulletCounter"));
		Call ("GunScript.Fire");
		GameObject shot = Obj ("Player Bullet(Clone)");
		Assert.Equal ("playertankbullet", shot.tag);
		// The turret starts facing +z, so the bullet's velocity points that way.
		Assert.True (shot.rigidbody.velocity.z > 0);
		Assert.Equal (41, Pref ("BulletCounter"));
		Call ("ButtonClick.Pause");
		Wait (0.1f);
		// While paused, firing spends nothing; after Resume it spends again, and with the counter
		// forced to 0 it stays at 0.
		Call ("GunScript.Fire");
		Assert.Equal (41, Pref ("BulletCounter"));
		Call ("ButtonClick.Resume");
		Wait (0.1f);
		Call ("GunScript.Fire");
		Assert.Equal (40, Pref ("BulletCounter"));
		PlayerPrefs.SetInt ("BulletCounter", 0);
		Call ("GunScript.Fire");
		Assert.Equal (0, Pref ("BulletCounter"));
	}
}
