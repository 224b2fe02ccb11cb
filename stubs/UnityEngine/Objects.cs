// Stand-in for the Unity engine: objects, game objects, components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {
	string ownName;
	internal bool destroyed;

	public virtual string name { get => ownName; set => ownName = value; }

	static bool IsNull (Object o) => ReferenceEquals (o, null) || o.destroyed;
	public static implicit operator bool (Object o) => !IsNull (o);
	public static bool operator == (Object a, Object b) => IsNull (a) ? IsNull (b) : !IsNull (b) && ReferenceEquals (a, b);
	public static bool operator != (Object a, Object b) => !(a == b);
	public override bool Equals (object other) => ReferenceEquals (this, other);
	public override int GetHashCode () => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode (this);

	// Clones the game object (or the component's game object) with its components and children into
	// the running scene; for a component, the clone's matching component is returned.
	public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
		GameObject source = original is Component c ? c.gameObject : (GameObject)original;
		var map = new Dictionary<Object, Object> ();
		GameObject clone = source.CloneTree (map);
		foreach (Component copy in map.Values.OfType<Component> ())
			foreach (FieldInfo field in Engine.Fields (copy.GetType (), typeof (Component)))
				if (field.GetValue (copy) is Object value && map.TryGetValue (value, out Object mapped))
					field.SetValue (copy, mapped);
		clone.name = source.name + "(Clone)";
		clone.transform.position = position;
		clone.transform.rotation = rotation;
		return map [original];
	}

	public static void Destroy (Object obj) => Destroy (obj, 0);
	public static void Destroy (Object obj, float t) {
		if (obj)
			Engine.destroys.Add ((obj, Engine.time + t));
	}

	internal virtual void DestroyNow () => destroyed = true;
}

public class GameObject : Object {
	internal readonly List<Component> components = new List<Component> ();
	bool active = true;
	public string tag = "Untagged";
	public Transform transform;

	public GameObject (string name) {
		this.name = name;
		transform = new Transform { gameObject = this };
		components.Add (transform);
		Engine.objects.Add (this);
	}

	public GameObject gameObject => this;
	public bool activeSelf => active;
	public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
	public void SetActive (bool value) => active = value;

	public Rigidbody rigidbody => GetComponent<Rigidbody> ();
	public Collider collider => GetComponent<Collider> ();

	public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
	public T AddComponent<T> () where T : Component => (T)AddComponent (typeof (T));

	public Component AddComponent (Type type) {
		foreach (RequireComponent need in type.GetCustomAttributes<RequireComponent> (true))
			if (!components.Any (c => need.m_Type0.IsInstanceOfType (c)))
				AddComponent (need.m_Type0);
		var c = (Component)Activator.CreateInstance (type, true);
		c.gameObject = this;
		components.Add (c);
		return c;
	}

	// Inactive children are counted too.
	public Component[] GetComponentsInChildren (Type type) =>
		components.Where (type.IsInstanceOfType).Concat (transform.children.SelectMany (t => t.gameObject.GetComponentsInChildren (type))).ToArray ();

	/// <summary>
	/// Matches the whole name only: unlike Unity's GameObject.Find, a name containing '/' is not
	/// read as a path through the hierarchy.
	/// </summary>
	public static GameObject Find (string name) => Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);

	internal GameObject CloneTree (Dictionary<Object, Object> map) {
		var copy = new GameObject (name) { tag = tag, active = active };
		map [this] = copy;
		map [transform] = copy.transform;
		copy.transform.localPosition = transform.localPosition;
		copy.transform.localRotation = transform.localRotation;
		foreach (Component c in components.Where (c => !(c is Transform))) {
			Component k = c.Copy ();
			k.gameObject = copy;
			copy.components.Add (k);
			map [c] = k;
		}
		foreach (Transform child in transform.children)
			child.gameObject.CloneTree (map).transform.SetParent (copy.transform, false);
		return copy;
	}

	internal override void DestroyNow () {
		foreach (Transform child in transform.children.ToList ())
			child.gameObject.DestroyNow ();
		foreach (Component c in components)
			c.destroyed = true;
		transform.parent?.children.Remove (transform);
		Engine.objects.Remove (this);
		base.DestroyNow ();
	}
}

public class Component : Object {
	public GameObject gameObject;
	public override string name { get => gameObject.name; set => gameObject.name = value; }
	public Transform transform => gameObject.transform;
	public string tag { get => gameObject.tag; set => gameObject.tag = value; }
	public AudioSource audio => GetComponent<AudioSource> ();
	public Rigidbody rigidbody => GetComponent<Rigidbody> ();
	public Collider collider => GetComponent<Collider> ();
	public Camera camera => GetComponent<Camera> ();
	public bool active { get => gameObject.activeSelf; set => gameObject.SetActive (value); }
	public T GetComponent<T> () => gameObject.GetComponent<T> ();

	/// <summary>
	/// A shallow MemberwiseClone, so a list or array field stays shared between the original and
	/// the clone, whereas Unity's Instantiate gives the clone its own copy of serialized arrays and
	/// lists.
	/// </summary>
	internal virtual Component Copy () => (Component)MemberwiseClone ();

	internal override void DestroyNow () {
		gameObject.components.Remove (this);
		base.DestroyNow ();
	}
}

public class Behaviour : Component {
	public bool enabled = true;
	internal bool live => enabled && !destroyed && gameObject.activeInHierarchy;
}

public class MonoBehaviour : Behaviour {
	internal bool started;

	internal override Component Copy () {
		var copy = (MonoBehaviour)base.Copy ();
		copy.started = false;
		return copy;
	}

	public static void print (object message) => Engine.Print (message);

	// Runs the routine to its first yield at once; the frame loop resumes it.
	public Coroutine StartCoroutine (IEnumerator routine) {
		var c = new Coroutine { owner = this, routine = routine };
		if (c.Advance ())
			Engine.coroutines.Add (c);
		return c;
	}

	public void Invoke (string methodName, float time) => Engine.invokes.Add ((this, methodName, Engine.time + time));
	public void CancelInvoke (string methodName) => Engine.invokes.RemoveAll (i => i.owner == this && i.method == methodName);
}

public class Transform : Component {
	internal Transform parent;
	internal readonly List<Transform> children = new List<Transform> ();
	public Vector3 localPosition;
	public Quaternion localRotation = Quaternion.identity;

	public Vector3 position {
		get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
		set => localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position);
	}

	public Quaternion rotation {
		get => parent == null ? localRotation : parent.rotation * localRotation;
		set => localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value;
	}

	public Vector3 forward => rotation * Vector3.forward;
	public Vector3 TransformDirection (Vector3 direction) => rotation * direction;
	public void LookAt (Transform target) => rotation = Quaternion.LookRotation (target.position - position);
	/// <summary>
	/// Only direct children with exactly this name; Unity's Transform.Find also follows '/' paths
	/// into deeper children.
	/// </summary>
	public Transform Find (string name) => children.FirstOrDefault (c => c.name == name);
	public Transform GetChild (int index) => children [index];

	public void SetParent (Transform newParent, bool worldPositionStays) {
		Vector3 p = position;
		Quaternion r = rotation;
		parent?.children.Remove (this);
		parent = newParent;
		parent?.children.Add (this);
		if (worldPositionStays) {
			position = p;
			rotation = r;
		}
	}
}

[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
public class RequireComponent : Attribute {
	public Type m_Type0;
	/// <summary>
	/// Only the one-type form; Unity's attribute also has constructors for two and three types,
	/// filling m_Type1 and m_Type2.
	/// </summary>
	public RequireComponent (Type requiredComponent) { m_Type0 = requiredComponent; }
}

}
