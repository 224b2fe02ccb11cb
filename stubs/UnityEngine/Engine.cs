// Stand-in for the Unity engine: the frame loop, scenes, time, the application, player prefs and
// resources. Engine holds the few calls that the host (the example program) and the tests drive it by.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public static class Engine {
	public const float FrameTime = 0.02f;
	// What happened, for the host to print: print output, scene loads, exceptions, sounds, ads, URLs, quit.
	public static readonly List<string> Log = new List<string> ();
	// The last frame's immediate-mode GUI: each button, texture and label with its rect.
	public static readonly List<string> Gui = new List<string> ();
	// The host's builder of scene i, or null where the build has no scene i.
	public static Func<int, Action> Scenes;

	internal static readonly List<GameObject> objects = new List<GameObject> ();
	internal static readonly List<(Object obj, double at)> destroys = new List<(Object, double)> ();
	internal static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)> ();
	internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
	internal static readonly List<AsyncOperation> loads = new List<AsyncOperation> ();
	internal static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)> ();
	internal static int? loadRequest;
	internal static double time;
	internal static int frame;
	internal static KeyCode key, nextKey;
	internal static Vector2? click, nextClick;
	internal static bool clickTaken;
	static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo> ();

	public static IReadOnlyList<GameObject> Objects => objects;
	public static IReadOnlyDictionary<string, object> Prefs => PlayerPrefs.values;

	public static void Reset () {
		objects.Clear ();
		ClearSchedules ();
		Log.Clear ();
		Gui.Clear ();
		PlayerPrefs.values.Clear ();
		loadRequest = null;
		time = frame = 0;
		key = nextKey = KeyCode.None;
		click = nextClick = null;
		Time.timeScale = 1;
		Screen.width = 1920;
		Screen.height = 1080;
		Application.platform = RuntimePlatform.WindowsEditor;
		Application.loadedLevel = 0;
		Application.quitCount = 0;
		Application.openedURLs.Clear ();
		AudioListener.volume = 1;
		GUI.skin = null;
		GUI.color = Color.white;
		Handheld.indicatorStarts = 0;
		AdsManager.shared = null;
		AdController.requests.Clear ();
		LeadboltAd.displayAdRequests = 0;
		SocialNetworks.shared.Clear ();
	}

	// Empties the running scene and fills it with the host's scene, as a load at the end of a frame does.
	public static void Load (int level) {
		Action build = Scenes?.Invoke (level);
		if (build == null) {
			Log.Add ("scene " + level + " is not in the build");
			return;
		}
		foreach (GameObject o in objects.ToList ())
			o.DestroyNow ();
		ClearSchedules ();
		Application.loadedLevel = level;
		Log.Add ("scene " + level + " loaded");
		build ();
	}

	// What the running scene has pending: destroys, invokes, coroutines, async loads, ignored pairs.
	static void ClearSchedules () {
		destroys.Clear ();
		invokes.Clear ();
		coroutines.Clear ();
		loads.Clear ();
		ignored.Clear ();
	}

	// Takes a host-made object out of the scene, so that it stands for a prefab asset.
	public static GameObject Prefab (GameObject asset) {
		foreach (Transform t in asset.GetComponentsInChildren (typeof (Transform)))
			objects.Remove (t.gameObject);
		return asset;
	}

	public static void PressKey (KeyCode k) => nextKey = k;
	public static void Click (float x, float y) => nextClick = new Vector2 (x, y);

	public static void Run (float seconds) {
		for (int i = (int)Math.Round (seconds / FrameTime); i > 0; i--)
			Step ();
	}

	public static void Step () {
		frame++;
		key = nextKey;
		click = nextClick;
		nextKey = KeyCode.None;
		nextClick = null;
		clickTaken = false;
		time += FrameTime * Time.timeScale;
		foreach (MonoBehaviour b in Behaviours ().Where (b => !b.started)) {
			if (!b.live)
				continue;
			b.started = true;
			Send (b, "Start");
		}
		if (Time.timeScale != 0) {
			Broadcast ("FixedUpdate");
			Physics.Step ();
		}
		Broadcast ("Update");
		foreach (NavMeshAgent agent in Live<NavMeshAgent> ())
			agent.Move ();
		foreach (var i in invokes.Where (i => i.at <= time + 1e-6).ToList ()) {
			invokes.Remove (i);
			if (i.owner.live)
				Send (i.owner, i.method);
		}
		foreach (Coroutine c in coroutines.ToList ()) {
			if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
				coroutines.Remove (c);
			else if (c.afterFrame < frame && time >= c.resumeAt - 1e-6 && !c.Advance ())
				coroutines.Remove (c);
		}
		Gui.Clear ();
		Broadcast ("OnGUI");
		foreach (var d in destroys.Where (d => d.at <= time + 1e-6).ToList ()) {
			destroys.Remove (d);
			if (!d.obj.destroyed)
				d.obj.DestroyNow ();
		}
		key = KeyCode.None;
		click = null;
		if (loadRequest is int level) {
			loadRequest = null;
			Load (level);
		} else {
			AsyncOperation done = loads.FirstOrDefault (op => ++op.steps >= 10);
			if (done != null) {
				done.isDone = true;
				Load (done.level);
			}
		}
	}

	internal static List<MonoBehaviour> Behaviours () => objects.ToList ().SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
	internal static List<T> Live<T> () where T : Behaviour => objects.ToList ().SelectMany (o => o.components.OfType<T> ()).Where (b => b.live).ToList ();

	static void Broadcast (string message) {
		foreach (MonoBehaviour b in Behaviours ())
			if (b.started && b.live)
				Send (b, message);
	}

	internal static void SendToObject (GameObject target, string message, object arg) {
		foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour> ().ToList ())
			if (b.live)
				Send (b, message, arg);
	}

	// Finds a message by name on the behaviour's class, whatever its access, and calls it; an
	// exception is logged and the frame goes on.
	public static void Send (MonoBehaviour target, string message, object arg = null) {
		Type type = target.GetType ();
		if (!messages.TryGetValue ((type, message), out MethodInfo method)) {
			for (Type t = type; method == null && t != typeof (MonoBehaviour); t = t.BaseType)
				method = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault (m => m.Name == message && m.GetParameters ().Length <= 1);
			messages [(type, message)] = method;
		}
		if (method == null)
			return;
		try {
			method.Invoke (target, method.GetParameters ().Length == 0 ? null : new [] { arg });
		} catch (TargetInvocationException e) {
			LogException (e.InnerException, type.Name + "." + message);
		}
	}

	internal static void LogException (Exception e, string where) => Log.Add (e.GetType ().Name + ": " + e.Message + " (in " + where + ")");

	internal static void Print (object message) => Log.Add (message == null ? "Null" : message.ToString ());

	// The instance fields of a class and its bases, down to (not including) stop.
	public static IEnumerable<FieldInfo> Fields (Type type, Type stop) {
		for (Type t = type; t != null && t != stop; t = t.BaseType)
			foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				yield return f;
	}
}

public class Coroutine {
	internal MonoBehaviour owner;
	internal IEnumerator routine;
	internal double resumeAt;
	internal int afterFrame;

	internal bool Advance () {
		try {
			if (!routine.MoveNext ())
				return false;
		} catch (Exception e) {
			Engine.LogException (e, owner.GetType ().Name + " coroutine");
			return false;
		}
		afterFrame = Engine.frame;
		resumeAt = Engine.time + (routine.Current is WaitForSeconds w ? w.seconds : 0);
		return true;
	}
}

public class WaitForSeconds {
	internal float seconds;
	public WaitForSeconds (float seconds) { this.seconds = seconds; }
}

public class AsyncOperation {
	internal int level, steps;
	public bool isDone { get; internal set; }
	public float progress => Math.Min (steps, 10) / 10f;
}

public static class Time {
	public static float timeScale = 1;
	public static float time => (float)Engine.time;
	/// <summary>
	/// In this stub deltaTime is always 0.02 s times timeScale; Unity's varies with the real frame
	/// time.
	/// </summary>
	public static float deltaTime => Engine.FrameTime * timeScale;
}

public enum RuntimePlatform { OSXEditor, WindowsEditor, Android, IPhonePlayer }

public static class Application {
	/// <summary>
	/// In this stub platform is a settable field, left at WindowsEditor by Reset; in Unity,
	/// platform is read-only and reports the device the game runs on.
	/// </summary>
	public static RuntimePlatform platform;
	public static int loadedLevel { get; internal set; }
	public static int quitCount;
	public static readonly List<string> openedURLs = new List<string> ();

	public static void LoadLevel (int index) {
		Engine.loadRequest = index;
		Engine.loads.Clear ();
	}

	/// <summary>
	/// In this stub the load completes on about its tenth frame, and is never queued while a
	/// LoadLevel is pending; Unity completes it when loading is actually done.
	/// </summary>
	public static AsyncOperation LoadLevelAsync (int index) {
		var op = new AsyncOperation { level = index };
		if (Engine.loadRequest == null)
			Engine.loads.Add (op);
		return op;
	}

	public static void Quit () {
		quitCount++;
		Engine.Log.Add ("application quit");
	}

	/// <summary>
	/// Only logged in this stub; Unity opens the URL in the system browser.
	/// </summary>
	public static void OpenURL (string url) {
		openedURLs.Add (url);
		Engine.Log.Add ("open URL " + url);
	}
}

public static class Screen {
	/// <summary>
	/// Settable fields in this stub; in Unity, Screen.width and Screen.height are read-only and
	/// come from the display.
	/// </summary>
	public static int width = 1920, height = 1080;
}

public static class PlayerPrefs {
	internal static readonly Dictionary<string, object> values = new Dictionary<string, object> ();
	public static int GetInt (string key) => values.TryGetValue (key, out object v) && v is int i ? i : 0;
	public static string GetString (string key) => values.TryGetValue (key, out object v) && v is string s ? s : "";
	public static void SetInt (string key, int value) => values [key] = value;
	public static void SetString (string key, string value) => values [key] = value;
	/// <summary>
	/// Does nothing in this stub and values live only in memory, whereas Unity writes prefs to
	/// disk.
	/// </summary>
	public static void Save () { }
	public static void DeleteAll () => values.Clear ();
}

public static class Resources {
	// The art is not in the project: a blank texture carrying the asked name.
	public static Object Load (string path, Type systemTypeInstance) => new Texture2D (path);
}

public enum AndroidActivityIndicatorStyle { DontShow = -1, Large, InversedLarge, Small, InversedSmall }

public static class Handheld {
	public static AndroidActivityIndicatorStyle indicatorStyle;
	public static int indicatorStarts;
	public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style) => indicatorStyle = style;
	public static void StartActivityIndicator () => indicatorStarts++;
}

/// <summary>
/// Empty in this stub; Unity's classes call Java through JNI on Android.
/// </summary>
public class AndroidJavaClass { }
public class AndroidJavaObject { }

}
