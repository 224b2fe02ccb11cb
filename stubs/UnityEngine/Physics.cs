// Stand-in for the Unity engine: boxes, rigidbodies, rays, top-down cameras, nav agents and sound.
// No renderer and no physics engine: bodies move along their velocity and stop at the first box.
using System;
using System.Linq;

namespace UnityEngine {

public class Collider : Component { }

// An axis-aligned box round its transform's position.
public class BoxCollider : Collider {
	public Vector3 size = Vector3.one;

	static float Axis (Vector3 v, int i) => i == 0 ? v.x : i == 1 ? v.y : v.z;

	internal bool Contains (Vector3 point) {
		Vector3 d = point - transform.position;
		return Math.Abs (d.x) <= size.x / 2 && Math.Abs (d.y) <= size.y / 2 && Math.Abs (d.z) <= size.z / 2;
	}

	// Where a ray from outside the box (or on its surface) enters it, as a multiple of direction.
	internal bool Enter (Vector3 origin, Vector3 direction, out float t) {
		Vector3 centre = transform.position;
		float near = float.NegativeInfinity, far = float.PositiveInfinity;
		for (int i = 0; i < 3; i++) {
			float o = Axis (origin, i), d = Axis (direction, i), lo = Axis (centre, i) - Axis (size, i) / 2, hi = lo + Axis (size, i);
			if (Math.Abs (d) < 1e-9) {
				if (o < lo || o > hi)
					near = float.PositiveInfinity;
				continue;
			}
			float t1 = (lo - o) / d, t2 = (hi - o) / d;
			near = Math.Max (near, Math.Min (t1, t2));
			far = Math.Min (far, Math.Max (t1, t2));
		}
		t = Math.Max (near, 0);
		return near > -1e-4f && near <= far;
	}
}

public class Rigidbody : Component {
	public Vector3 velocity;
	public float mass = 1;
	internal BoxCollider[] startedIn;
	public void AddForce (Vector3 force) => velocity = velocity + force / mass * Engine.FrameTime;
}

public class Collision {
	public GameObject gameObject;
}

public struct Ray {
	public Vector3 origin, direction;
	public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
}

public struct RaycastHit {
	public Vector3 point;
	public Collider collider;
	public Transform transform => collider?.transform;
}

public static class Physics {
	public static void IgnoreCollision (Collider collider1, Collider collider2) {
		Engine.ignored.Add ((collider1, collider2));
		Engine.ignored.Add ((collider2, collider1));
	}

	public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
		hitInfo = Nearest (ray.origin, ray.direction, null, float.PositiveInfinity);
		return hitInfo.collider != null;
	}

	static T[] OnActiveObjects<T> () => Engine.objects.ToList ().Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<T> ()).ToArray ();
	static BoxCollider[] Boxes () => OnActiveObjects<BoxCollider> ();

	// The nearest box that the path from origin enters, not one that it starts in; a body also meets
	// a box that has moved onto it since it was made.
	static RaycastHit Nearest (Vector3 origin, Vector3 direction, Rigidbody body, float reach) {
		var hit = new RaycastHit ();
		foreach (BoxCollider box in Boxes ()) {
			if (body != null && (box.gameObject == body.gameObject || Engine.ignored.Contains ((body.collider, box))))
				continue;
			bool met = box.Enter (origin, direction, out float t);
			if (!met && body != null && !body.startedIn.Contains (box) && box.Contains (origin)) {
				met = true;
				t = 0;
			}
			if (met && t <= reach + 1e-4f) {
				reach = t;
				hit = new RaycastHit { point = origin + direction * t, collider = box };
			}
		}
		return hit;
	}

	// Moves each rigidbody along its velocity; the first box that it enters stops it, and both get
	// OnCollisionEnter.
	internal static void Step () {
		foreach (Rigidbody body in OnActiveObjects<Rigidbody> ()) {
			Vector3 from = body.transform.position, path = body.velocity * Time.deltaTime;
			if (body.destroyed || !body.gameObject.activeInHierarchy || path.magnitude == 0)
				continue;
			body.startedIn = body.startedIn ?? Boxes ().Where (b => b.Contains (from)).ToArray ();
			RaycastHit hit = Nearest (from, path, body, 1);
			if (hit.collider == null) {
				body.transform.position = from + path;
				continue;
			}
			body.transform.position = hit.point;
			body.velocity = Vector3.zero;
			Engine.SendToObject (body.gameObject, "OnCollisionEnter", new Collision { gameObject = hit.collider.gameObject });
			Engine.SendToObject (hit.collider.gameObject, "OnCollisionEnter", new Collision { gameObject = body.gameObject });
		}
	}
}

// Sees the world from above, orthographically: the screen centre is over the camera's x and z.
public class Camera : Behaviour {
	public const float PixelsPerUnit = 10;

	public static Camera main => Engine.Live<Camera> ().FirstOrDefault (c => c.tag == "MainCamera");

	public Ray ScreenPointToRay (Vector3 position) {
		Vector3 at = transform.position;
		var origin = new Vector3 (at.x + (position.x - Screen.width / 2f) / PixelsPerUnit, at.y, at.z + (position.y - Screen.height / 2f) / PixelsPerUnit);
		return new Ray (origin, new Vector3 (0, -1, 0));
	}

	public Vector3 WorldToScreenPoint (Vector3 position) {
		Vector3 at = transform.position;
		return new Vector3 (Screen.width / 2f + (position.x - at.x) * PixelsPerUnit, Screen.height / 2f + (position.z - at.z) * PixelsPerUnit, at.y - position.y);
	}
}

// Moves its transform straight toward the destination each frame unless stopped.
public class NavMeshAgent : Behaviour {
	public float speed = 3.5f;
	Vector3 target;
	bool hasTarget, stopped;

	public Vector3 destination {
		get => target;
		set {
			target = value;
			hasTarget = true;
		}
	}

	public void Stop (bool stopUpdates) => stopped = true;
	public void Resume () => stopped = false;

	internal void Move () {
		if (hasTarget && !stopped)
			transform.position = Vector3.MoveTowards (transform.position, target, speed * Time.deltaTime);
	}
}

public class AudioClip : Object {
	public AudioClip (string name) { this.name = name; }
}

public static class AudioListener {
	public static float volume = 1;
}

// No sound device: what is played is logged with its clip and its volume after the master volume.
public class AudioSource : Behaviour {
	public AudioClip clip;
	public float volume = 1;
	double playingUntil = -1;

	public bool isPlaying => Engine.time < playingUntil;

	static void Record (AudioClip clip, float volume) => Engine.Log.Add ("sound " + clip?.name + " at volume " + (volume * AudioListener.volume).ToString ("0.##"));

	public void Play () {
		playingUntil = Engine.time + 1;
		Record (clip, volume);
	}

	public void PlayOneShot (AudioClip clip) => PlayOneShot (clip, 1);
	public void PlayOneShot (AudioClip clip, float volumeScale) => Record (clip, volume * volumeScale);
	public static void PlayClipAtPoint (AudioClip clip, Vector3 position) => Record (clip, 1);
}

}
