// The host's scenes, built in code from the project's real classes (there are no scene files): the
// objects and fields that the scripts join are set by name, and every other field that a script leaves
// unset gets a placeholder named after it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	// The scenes of a start: "001" and "002" are the two front ends, with their menu at 0 and their
	// missions at 1 to 3; any other name is that MonoBehaviour alone in scene 0.
	public static Func<int, Action> For (string start) {
		// Each returned builder captures its level, so level 2 builds CanvasMission(2); levels
		// above 3 give null, which Engine.Load reports as not in the build.
		if (start == "001")
			return level => level == 0 ? CanvasMenu : level <= 3 ? () => CanvasMission (level) : null;
		if (start == "002")
			return level => level == 0 ? ImmediateMenu : level <= 3 ? () => ImmediateMission (level) : null;
		// Looked up by full name in the assembly that holds GameController, and accepted only if
		// it derives from MonoBehaviour.
		Type type = typeof (GameController).Assembly.GetType (start);
		if (type == null || !type.IsSubclassOf (typeof (MonoBehaviour)))
			return null;
		// Only scene 0 exists: one object carrying the script, with placeholders filled in for its
		// unset public fields.
		return level => level == 0 ? () => { Obj (start, type); Fill (); } : null;
	}

	public static GameObject Obj (string name, params Type[] types) {
		var o = new GameObject (name);
		// Every object built here gets an AudioSource whose clip is named after the object, so a
		// script that plays sound on its own object finds one.
		o.AddComponent<AudioSource> ().clip = new AudioClip (name);
		foreach (Type t in types)
			o.AddComponent (t);
		return o;
	}

	static GameObject Child (GameObject parent, string name, params Type[] types) {
		GameObject o = Obj (name, types);
		o.transform.SetParent (parent.transform, false);
		return o;
	}

	static GameObject Hidden (string name, params Type[] types) {
		GameObject o = Obj (name, types);
		// Left inactive until some script activates it.
		o.SetActive (false);
		return o;
	}

	static GameObject At (GameObject o, float x, float y, float z) {
		o.transform.position = new Vector3 (x, y, z);
		return o;
	}

	static GameObject Box (GameObject o, float x, float y, float z) {
		o.AddComponent<BoxCollider> ().size = new Vector3 (x, y, z);
		return o;
	}

	/// <summary>
	/// Engine.Prefab takes the object and its children out of the scene list. The scene-wide Fill
	/// walks only Engine.Objects and would never reach a prefab's scripts, so they are filled here
	/// instead.
	/// </summary>
	static GameObject Prefab (GameObject o) {
		Engine.Prefab (o);
		foreach (MonoBehaviour b in o.GetComponentsInChildren (typeof (MonoBehaviour)))
			Fill (b);
		return o;
	}

	// Fields of one name and type share their placeholder within a scene.
	static readonly Dictionary<(Type, string), object> placeholders = new Dictionary<(Type, string), object> ();

	// Gives every script in the scene a placeholder for each public field that it leaves unset,
	// and the placeholders' own scripts theirs.
	static void Fill () {
		// Each behaviour is filled once, because done.Add is false for a behaviour already seen.
		var done = new HashSet<MonoBehaviour> ();
		List<MonoBehaviour> next;
		// Filling can add objects that carry scripts (a MonoBehaviour-typed field gets a new
		// object with that script), so passes repeat until one finds no unvisited behaviour. The
		// scene list is copied first because filling adds to it.
		while ((next = Engine.Objects.ToList ().SelectMany (o => o.GetComponentsInChildren (typeof (MonoBehaviour))).Cast<MonoBehaviour> ().Where (done.Add).ToList ()).Count > 0)
			next.ForEach (Fill);
		placeholders.Clear ();
	}

	static void Fill (MonoBehaviour b) {
		// Engine.Fields walks the class and its bases down to MonoBehaviour, so inherited public
		// fields are filled too.
		foreach (FieldInfo f in Engine.Fields (b.GetType (), typeof (MonoBehaviour)).Where (f => f.IsPublic)) {
			object value = f.GetValue (b);
			// A field counts as set when it is a non-empty array, a Unity object that tests true,
			// or any other non-null value. A value-type field is boxed and so is never filled:
			// bulletSpeed = 200f, or even 0, is kept.
			if (value is Array a ? a.Length > 0 : value is UnityEngine.Object o ? o : value != null)
				continue;
			// Null results are cached as well, so a type with no placeholder is not tried again
			// for the same name.
			if (!placeholders.TryGetValue ((f.FieldType, f.Name), out object placeholder))
				placeholders [(f.FieldType, f.Name)] = placeholder = Placeholder (f.FieldType, f.Name);
			if (placeholder != null)
				f.SetValue (b, placeholder);
		}
	}

	static object Placeholder (Type type, string name) {
		if (type.IsArray) {
			// Three elements are made, named "name[0]" to "name[2]". If the element type has no
			// placeholder, the first element is null and the whole array becomes null, which
			// leaves the field unset.
			var items = Array.CreateInstance (type.GetElementType (), 3);
			for (int i = 0; i < 3; i++)
				items.SetValue (Placeholder (type.GetElementType (), name + "[" + i + "]"), i);
			return items.GetValue (0) == null ? null : items;
		}
		if (type == typeof (GameObject))
			return Obj (name);
		// For an AudioSource field, the object already carries the AudioSource that Obj added, so
		// that one is returned. Any other component type is added to a new object named after the
		// field.
		if (typeof (Component).IsAssignableFrom (type)) {
			GameObject o = Obj (name);
			return o.GetComponentsInChildren (type).FirstOrDefault () ?? o.AddComponent (type);
		}
		if (type == typeof (GUISkin))
			return new GUISkin { name = name, customStyles = Enumerable.Range (0, 20).Select (i => new GUIStyle { name = "customStyles[" + i + "]" }).ToArray () };
		if (type == typeof (GUIStyle))
			return new GUIStyle { name = name };
		if (typeof (Texture).IsAssignableFrom (type))
			return new Texture2D (name);
		if (type == typeof (AudioClip))
			return new AudioClip (name);
		// Strings and every other type get no placeholder, and such fields stay as they are.
		return null;
	}

	static void CanvasMenu () {
		var navigation = Obj ("Menu Canvas", typeof (Canvas), typeof (ButtonNavigation), typeof (MenuControl)).GetComponent<ButtonNavigation> ();
		// The three level previews start hidden on the menu canvas.
		navigation.Level1Texture = Hidden ("Level1Texture");
		navigation.Level2Texture = Hidden ("Level2Texture");
		navigation.Level3Texture = Hidden ("Level3Texture");
		Obj ("Ads", typeof (adsDeclaration));
		Obj ("Ad Banner", typeof (adscontrol));
		Obj ("Share", typeof (share));
		Obj ("ButtonSound", typeof (ButtonSound));
		Obj ("SoundPlay", typeof (SoundPlay));
		Fill ();
	}

	static void ImmediateMenu () {
		Obj ("Menu", typeof (MenuScript));
		Obj ("Leadbolt", typeof (CallLeadbolt));
		Obj ("Ad Banner", typeof (adscontrol));
		Obj ("Share", typeof (share));
		Fill ();
	}

	// The player's tank at the origin, its turret "Main_Turre" facing the enemies' line along +z.
	static GameObject Player (params Type[] turretScripts) {
		// A 3-unit box collider, tagged "Player", at the origin.
		GameObject tank = Box (Obj ("Player Tank"), 3, 3, 3);
		tank.tag = "Player";
		// GunScript always comes first on the turret; ImmediateMission adds turretraycast after
		// it.
		GameObject turret = Child (tank, "Main_Turre", turretScripts.Prepend (typeof (GunScript)).ToArray ());
		// The bullet is a tagged prefab, out of the scene, assigned to the turret's GunScript.
		GameObject bullet = Prefab (Obj ("Player Bullet", typeof (Rigidbody)));
		bullet.tag = "playertankbullet";
		turret.GetComponent<GunScript> ().bullet = bullet;
		return tank;
	}

	// The enemy tanks, one behind another on the turret's line, 60 units off and 20 apart, facing
	// the player; each drives at the turret and fires shells that carry shellScript.
	static List<GameObject> Enemies (int count, Type shellScript, GameObject panel, Canvas canvas) {
		GameObject shell = Prefab (Obj ("Enemy Shell", typeof (Rigidbody), shellScript));
		Text reward = Prefab (Obj ("RewardText", typeof (Text))).GetComponent<Text> ();
		var tanks = new List<GameObject> ();
		for (int i = 0; i < count; i++) {
			// The z position is 60 + 20·i, so the first tank stands at 60 and the third at 100,
			// each inside a 3-unit box.
			GameObject tank = Box (At (Obj ("Enemy Tank " + (i + 1), typeof (NavMeshAgent), typeof (EnemyScript1)), 0, 0, 60 + 20 * i), 3, 3, 3);
			// Tags cycle from Enemy1 to Enemy12, so a 13th tank (i = 12) is tagged Enemy1 again.
			tank.tag = "Enemy" + (i % 12 + 1);
			// Turned 180° about y to face −z, toward the player at the origin.
			tank.transform.rotation = Quaternion.Euler (0, 180, 0);
			var enemy = tank.GetComponent<EnemyScript1> ();
			enemy.navObj = tank.GetComponent<NavMeshAgent> ();
			enemy.hp = 2;
			// All tanks of a scene share one shell prefab and one reward-text prefab.
			enemy.bullet = shell.transform;
			enemy.enemyTurretPosition = Child (tank, "Turret Position").transform;
			enemy.panel = panel;
			enemy.Reward = reward;
			enemy.renderCanvas = canvas;
			tanks.Add (tank);
		}
		return tanks;
	}

	static void CanvasMission (int level) {
		GameObject hud = Obj ("HUD", typeof (Canvas), typeof (GameController), typeof (ButtonClick));
		var controller = hud.GetComponent<GameController> ();
		controller.panel = Child (hud, "Panel");
		controller.WellDone1 = Hidden ("WellDone1");
		controller.WellDone2 = Hidden ("WellDone2", typeof (Image)).GetComponent<Image> ();
		controller.FailedImage = Hidden ("FailedImage", typeof (Image)).GetComponent<Image> ();
		controller.player = Player ();
		GameObject camera = At (Obj ("Main Camera", typeof (Camera), typeof (FollowCamera)), 0, 50, -20);
		camera.tag = "MainCamera";
		camera.GetComponent<FollowCamera> ().FirstPersonControllerObject = controller.player;
		Obj ("PrefDel", typeof (PrefDel));
		// Three columns of 3, 4 and the rest: TankActivator wakes each as the one before loses a tank.
		List<GameObject> tanks = Enemies (9 + 2 * level, typeof (EnemyBulletCollisionlevel2), controller.panel, hud.GetComponent<Canvas> ());
		GameObject[] columns = { Obj ("Tank Column 1"), Hidden ("Tank Column 2"), Hidden ("Tank Column 3") };
		for (int i = 0; i < tanks.Count; i++)
			tanks [i].transform.SetParent (columns [i < 3 ? 0 : i < 7 ? 1 : 2].transform, true);
		Obj ("Tank Activator", typeof (TankActivator)).GetComponent<TankActivator> ().tankArray = columns;
		// Only the first tank gets the turret carrying TargetEnemyTank.
		Child (tanks [0], "Enemy Turret", typeof (TargetEnemyTank));
		At (Obj ("Rocket Launcher", typeof (rocket1)), 30, 0, 50);
		At (Obj ("enemy7", typeof (enemy7)), -40, 0, 60);
		Obj ("Enemy Tank Audio", typeof (MuteEnemyTanksAudio));
		Obj ("Ad Banner", typeof (adscontrol));
		Obj ("Share", typeof (share));
		// Fill comes last, so only fields still unset after the explicit wiring above get
		// placeholders.
		Fill ();
	}

	static void ImmediateMission (int level) {
		GameObject player = Player (typeof (turretraycast));
		GameObject cameras = Obj ("Default Camera");
		// The back camera is at height 50 and the top-down camera at height 80. Both are tagged
		// MainCamera, and only the back camera starts active.
		GameObject back = At (Child (cameras, "Back Camera", typeof (Camera)), 0, 50, 0);
		GameObject top = At (Child (cameras, "Top Down Camera", typeof (Camera)), 0, 80, 0);
		back.tag = top.tag = "MainCamera";
		top.SetActive (false);
		var controller = Obj ("Game Controller", typeof (GameControllerScript)).GetComponent<GameControllerScript> ();
		controller.backCamera = back.GetComponent<Camera> ();
		controller.topDownCamera = top.GetComponent<Camera> ();
		controller.score = Obj ("Score", typeof (GUIText)).GetComponent<GUIText> ();
		controller.cam2active = Hidden ("Camera 2", typeof (Camera));
		Obj ("PrefDel", typeof (PrefDel));
		Obj ("Joystick", typeof (Joystick));
		Obj ("Joystickforturret", typeof (Joystickforturret));
		// 5·level tanks, that is 5, 10 or 15. The reward panel and the canvas are plain new
		// objects here.
		List<GameObject> tanks = Enemies (5 * level, typeof (EnemyBulletCollision), Obj ("Reward Panel"), Obj ("Canvas", typeof (Canvas)).GetComponent<Canvas> ());

		// Both convoy tanks fire the same shell prefab.
		Rigidbody convoyShell = Prefab (Obj ("Convoy Shell", typeof (Rigidbody))).GetComponent<Rigidbody> ();
		// Convoy tanks stand at x = −30 and x = +30, z = 80, each with a named empty object 40
		// units nearer the player at z = 40.
		var convoy = Box (At (Obj ("Convoy Tank 1", typeof (NavMeshAgent), typeof (EnemyScriptm)), -30, 0, 80), 3, 3, 3).GetComponent<EnemyScriptm> ();
		convoy.navObj = convoy.GetComponent<NavMeshAgent> ();
		convoy.transform.rotation = Quaternion.Euler (0, 180, 0);
		convoy.bullet = convoyShell;
		// The tank's own transform serves as its turret position.
		convoy.enemyTurretPosition = convoy.transform;
		At (Obj ("tank1 target"), -30, 0, 40);
		var convoy2 = Box (At (Obj ("Convoy Tank 2", typeof (NavMeshAgent), typeof (EnemyScriptm1)), 30, 0, 80), 3, 3, 3).GetComponent<EnemyScriptm1> ();
		convoy2.navObj = convoy2.GetComponent<NavMeshAgent> ();
		convoy2.transform.rotation = Quaternion.Euler (0, 180, 0);
		convoy2.bullet = convoyShell;
		convoy2.enemyTurretPosition = convoy2.transform;
		At (Obj ("tank1 target2"), 30, 0, 40);

		GameObject gunBullet = Prefab (Obj ("Machine Gun Bullet", typeof (Rigidbody)));
		for (int i = 1; i <= 2; i++) {
			// Gun 1 sits at x = 20 and gun 2 at x = −20, both at z = 10, each with a 2-unit box
			// and its own tag.
			GameObject gun = Box (At (Obj ("Machine Gun " + i, typeof (MachineGunScript)), i == 1 ? 20 : -20, 0, 10), 2, 2, 2);
			gun.tag = i == 1 ? "MachineGun" : "MachineGun2";
			var script = gun.GetComponent<MachineGunScript> ();
			script.speed = 2;
			script.bullet = gunBullet;
			// Bullets start from the gun's own position and rotation.
			script.bulletPosition = script.bulletRotation = gun.transform;
		}
		Box (At (Obj ("Oil Tanker"), -20, 0, 40), 3, 3, 3).tag = "OilTanker1";
		// A thin 400 × 1000 box centred at y = −2 and z = 200, tagged "terrain", serving as
		// ground.
		Box (At (Obj ("Terrain"), 0, -2, 200), 400, 1, 1000).tag = "terrain";

		GameObject droneObject = Obj ("Drone", typeof (Drone), typeof (DroneMoveing));
		var moving = droneObject.GetComponent<DroneMoveing> ();
		// The drone camera starts hidden at (0, 60, 30) and carries the same MainCamera tag as the
		// others.
		moving.gamePlayCamObj = At (Hidden ("Drone Camera", typeof (Camera)), 0, 60, 30);
		moving.gamePlayCamObj.tag = "MainCamera";
		moving.gamePlayCam = moving.gamePlayCamObj.GetComponent<Camera> ();
		moving.defaultCam = cameras;
		var drone = droneObject.GetComponent<Drone> ();
		drone.SDroneMoving = moving;
		// The drone gets the turret's GunScript by finding the child that Player names
		// "Main_Turre".
		drone.SGunScript = player.transform.Find ("Main_Turre").GetComponent<GunScript> ();

		GameObject marker = Obj ("Target Marker", typeof (TextureOnObjects));
		Child (marker, "gb1");
		// The marker follows the first enemy tank.
		marker.GetComponent<TextureOnObjects> ().target = tanks [0].transform;
		Obj ("Enemy Tank Audio", typeof (MuteEnemyTanksAudio));
		Obj ("Ad Banner", typeof (adscontrol));
		Obj ("Share", typeof (share));
		Fill ();
	}
}
