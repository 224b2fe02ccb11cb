/*
 * Drives the shared gameplay scripts through Play's helpers: each test starts a scene with Start,
 * moves time on with Wait or Engine.Step, and then checks health, PlayerPrefs, which objects are
 * active and where they are. Start puts the scripts' static fields back to their launch values, so
 * tests may set GameControllerScript, MenuScript and EnemyScript1 statics directly. Shells and Hit
 * make enemy shells and deliver collisions by hand, so damage rules are checked without waiting
 * for a shell to fly.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

// The gameplay that both front ends share.
public class GameplayTests {
	/// <summary>
	/// The cast truncates, so a gap of 38.9 units reads as 38, and the range checks below work on
	/// whole units.
	/// </summary>
	static int Distance (string a, string b) => (int)Vector3.Distance (Obj (a).transform.position, Obj (b).transform.position);

	// Enemy shells at rest, started as a tank's shells are before they land.
	static GameObject[] Shells (int count) {
		// Every clone comes from the bullet of the first EnemyScript1 found, at the origin with no
		// rotation; the cast shows that field holds a Transform.
		GameObject[] shells = Enumerable.Range (0, count).Select (i => ((Transform)Object.Instantiate (Get<EnemyScript1> ().bullet, Vector3.zero, Quaternion.identity)).gameObject).ToArray ();
		// One step lets the clones finish their start-up before any collision reaches them.
		Engine.Step ();
		return shells;
	}

	static void Hit (GameObject shell, GameObject target) {
		// The message goes to every MonoBehaviour on the shell and its children, so whichever one
		// handles impacts receives it; the Collision carries only the target object.
		foreach (MonoBehaviour script in shell.GetComponentsInChildren (typeof (MonoBehaviour)))
			Engine.Send (script, "OnCollisionEnter", new Collision { gameObject = target });
		// The step lets destruction and health changes take effect before the caller asserts.
		Engine.Step ();
	}

	[Fact]
	public void EnemyTankHaltsInRangeFiresEveryTwoSecondsAndDiesToTwoHits () {
		Start ("001", 1);
		Wait (7);
		Assert.InRange (Distance ("Enemy Tank 1", "Main_Turre"), 31, 39);
		// Health reads 80 here and 60 two seconds later, which is one 20-point hit per two
		// seconds.
		Assert.Equal (80, GameControllerScript.maxHealth);
		Wait (2);
		Assert.Equal (60, GameControllerScript.maxHealth);
		Assert.InRange (Distance ("Enemy Tank 1", "Main_Turre"), 31, 39);
		var tank = Obj ("Enemy Tank 1").GetComponent<EnemyScript1> ();
		Shoot ();
		// One hit leaves hp at 1, so the second hit kills.
		Assert.Equal (1, tank.hp);
		Wait (0.7f);
		Assert.Equal (20, Pref ("ScoreCounterPref"));
		Call ("GunScript.Fire");
		Shoot ();
		Wait (0.8f);
		// The kill is recorded twice, in the pref and in the static counter, and both must read 1.
		Assert.Equal (1, Pref ("EnemyDestroyCounter"));
		Assert.Equal (1, EnemyScript1.counter);
		Assert.False (Active ("Enemy Tank 1"));
		var next = Obj ("Enemy Tank 2").GetComponent<EnemyScript1> ();
		Assert.Equal (1, next.damage ());
		Wait (1);
		Assert.True (Active ("Enemy Tank 2"));
	}

	[Fact]
	public void ShellDamageFollowsTheMenuLevelAndKillsAtZero () {
		Start ("002", 1);
		GameObject player = Obj ("Player Tank");
		GameObject[] shells = Shells (8);
		int[] damage = { 0, 4, 10, 15 };
		for (int level = 0; level <= 3; level++) {
			MenuScript.level = level;
			int before = GameControllerScript.maxHealth;
			Hit (shells [level], player);
			Assert.Equal (before - damage [level], GameControllerScript.maxHealth);
			// A destroyed GameObject converts to false, so this checks that the shell removed
			// itself on impact.
			Assert.False (shells [level]);
		}
		Hit (shells [4], Obj ("Terrain"));
		Assert.False (shells [4]);
		GameObject tower = Obj ("Oil Tanker");
		tower.tag = "Tower";
		GameControllerScript.isHealthFall = false;
		Hit (shells [5], tower);
		// The loop took 0 + 4 + 10 + 15 = 29 from 100, giving 71; the Tower hit leaves 71
		// unchanged but sets isHealthFall.
		Assert.Equal (71, GameControllerScript.maxHealth);
		Assert.True (GameControllerScript.isHealthFall);
		tower.tag = "Fench";
		Hit (shells [7], tower);
		Assert.False (shells [7]);
		// MenuScript.level is still 3, so the next 15-point hit takes 5 below zero and destroys
		// the player.
		GameControllerScript.maxHealth = 5;
		Hit (shells [6], player);
		Assert.True (EnemyBulletCollision.isPlayerDestroyed);
		Assert.False (Active ("Player Tank"));
	}

	[Fact]
	public void CanvasShellsTakeTwentyUnlessPlayIsStopped () {
		Start ("001", 1);
		GameObject player = Obj ("Player Tank");
		GameObject[] shells = Shells (5);
		Hit (shells [0], player);
		Assert.Equal (80, GameControllerScript.maxHealth);
		// A paused game and a finished game each block damage, so health stays at 80 through both
		// hits.
		GameControllerScript.isPause = true;
		Hit (shells [1], player);
		GameControllerScript.isPause = false;
		GameControllerScript.gameOver = true;
		Hit (shells [2], player);
		Assert.Equal (80, GameControllerScript.maxHealth);
		GameControllerScript.gameOver = false;
		GameControllerScript.maxHealth = 20;
		Hit (shells [3], player);
		Assert.True (EnemyBulletCollision.isPlayerDestroyed);
		// This shell lands on a player already at 0, and health stays at 0 instead of going to
		// -20.
		Hit (shells [4], player);
		Assert.Equal (0, GameControllerScript.maxHealth);
	}

	[Fact]
	public void TankActivatorWakesTheNextColumnAsOneLosesATank () {
		Start ("001", 1);
		Assert.False (Active ("Tank Column 2"));
		Shoot ();
		Shoot ();
		Wait (0.8f);
		Assert.True (Active ("Tank Column 2"));
		Assert.False (Active ("Tank Column 3"));
		// Losing a tank is simulated by destroying it outright rather than by shooting it.
		Object.Destroy (Obj ("Enemy Tank 5"));
		Wait (0.1f);
		Assert.True (Active ("Tank Column 3"));
	}

	[Fact]
	public void EnemyTurretTurnsTowardThePlayersTurret () {
		Start ("001", 1);
		Obj ("Player Tank").transform.position = new Vector3 (40, 0, 0);
		Wait (1);
		Transform turret = Obj ("Enemy Turret").transform;
		Vector3 toPlayer = (Obj ("Main_Turre").transform.position - turret.position).normalized;
		// A dot product above 0.999 puts the turret within about 2.6 degrees of the player's
		// turret.
		Assert.True (Vector3.Dot (turret.forward, toPlayer) > 0.999f);
	}

	[Fact]
	public void ConvoyTanksStopAtTheirTargetsAndFire () {
		Start ("002", 1);
		Wait (13);
		// Because Distance truncates, 0 means each tank ended less than one unit from its target.
		Assert.Equal (0, Distance ("Convoy Tank 1", "tank1 target"));
		Assert.Equal (0, Distance ("Convoy Tank 2", "tank1 target2"));
		Call ("EnemyScriptm.FireBullet");
		Call ("EnemyScriptm.FireBullet");
		// After two FireBullet calls on the same script, exactly one Convoy Shell clone exists.
		Assert.Single (Engine.Objects, o => o.name == "Convoy Shell(Clone)");
		Assert.True (Obj ("Convoy Shell(Clone)").rigidbody.velocity.z < 0);
		Call ("EnemyScriptm1.FireBullet");
		Assert.Equal (2, Engine.Objects.Count (o => o.name == "Convoy Shell(Clone)"));
	}

	[Fact]
	public void MachineGunTurnsAndFiresOnlyWithinTwentyFiveUnits () {
		Start ("002", 1);
		Wait (1);
		GameObject gun = Obj ("Machine Gun 1");
		// A dot product above 0.99 keeps the gun's forward within about 8 degrees of its own
		// position vector.
		Assert.True (Vector3.Dot (gun.transform.forward, gun.transform.position.normalized) > 0.99f);
		Assert.Contains (Engine.Objects, o => o.name == "Machine Gun Bullet(Clone)");
		Assert.Contains ("sound machineGunSound at volume 1", Engine.Log);
		// At z = -30 the player is out of reach, so one second later no bullet clone is left.
		Obj ("Player Tank").transform.position = new Vector3 (0, 0, -30);
		Wait (1);
		Assert.DoesNotContain (Engine.Objects, o => o.name == "Machine Gun Bullet(Clone)");
	}

	[Fact]
	public void MissionStartClearsKillsAndScore () {
		Start ("001", 1);
		PlayerPrefs.SetInt ("EnemyDestroyCounter", 7);
		PlayerPrefs.SetInt ("ScoreCounterPref", 140);
		PlayerPrefs.SetInt ("XPPoint", 4);
		EnemyScript1.counter = 7;
		EnemyScript1.scoreCounter = 140;
		Call ("ButtonClick.Restart");
		Wait (0.1f);
		Assert.Equal (0, Pref ("EnemyDestroyCounter") + Pref ("ScoreCounterPref") + Pref ("XPPoint"));
		Assert.Equal (0, EnemyScript1.counter + EnemyScript1.scoreCounter);
	}

	[Fact]
	public void RocketSpawnsAndEnemy7SlidesToItsPoint () {
		Start ("001", 1);
		Assert.Equal ("(30, 0, 50)", Obj ("rocket(Clone)").transform.position.ToString ());
		Wait (10);
		// xUnit's precision argument compares after rounding to 3 decimals, so the tank must be
		// within about 0.0005 units of its point.
		Assert.Equal (0, Vector3.Distance (Obj ("enemy7").transform.position, new Vector3 (-33.22f, 0.109f, 38)), 3);
	}

	[Fact]
	public void EnemyTankAudioFollowsTheMenusSoundAndQuit () {
		Start ("002", 1);
		AudioSource source = Obj ("Enemy Tank Audio").GetComponent<AudioSource> ();
		Assert.Equal (0.08f, source.volume);
		MenuScript.GameSound = false;
		Wait (0.1f);
		Assert.Equal (0, source.volume);
		MenuScript.GameSound = true;
		// Quitting silences the audio even after GameSound has been turned back on.
		MenuScript.isQuit = true;
		Wait (0.1f);
		Assert.Equal (0, source.volume);
	}
}
