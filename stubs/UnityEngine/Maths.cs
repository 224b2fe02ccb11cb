// Stand-in for the Unity engine: vectors and rotations, only the members that the scripts call.
using System;

namespace UnityEngine {

public struct Vector2 {
	public float x, y;
	public Vector2 (float x, float y) { this.x = x; this.y = y; }
	public static Vector2 zero => new Vector2 (0, 0);
	public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
	public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
	public override string ToString () => $"({x:0.#}, {y:0.#})";
}

public struct Vector3 {
	public float x, y, z;
	public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 zero => new Vector3 (0, 0, 0);
	public static Vector3 one => new Vector3 (1, 1, 1);
	public static Vector3 forward => new Vector3 (0, 0, 1);
	public static Vector3 up => new Vector3 (0, 1, 0);
	public float magnitude => (float)Math.Sqrt (x * x + y * y + z * z);
	public Vector3 normalized => magnitude > 1e-6f ? this / magnitude : zero;
	public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator - (Vector3 a) => new Vector3 (-a.x, -a.y, -a.z);
	public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
	public static Vector3 operator * (float d, Vector3 a) => a * d;
	public static Vector3 operator / (Vector3 a, float d) => new Vector3 (a.x / d, a.y / d, a.z / d);
	public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
	public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;

	public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
		Vector3 d = target - current;
		float length = d.magnitude;
		return length <= maxDistanceDelta || length == 0 ? target : current + d / length * maxDistanceDelta;
	}

	// Turns the direction of current toward target by at most maxRadiansDelta; the length moves
	// toward the target's by at most maxMagnitudeDelta.
	public static Vector3 RotateTowards (Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta) {
		float from = current.magnitude, to = target.magnitude;
		float length = from + Math.Clamp (to - from, -maxMagnitudeDelta, maxMagnitudeDelta);
		if (from < 1e-6f || to < 1e-6f)
			return target.normalized * length;
		Vector3 a = current / from, b = target / to;
		float angle = (float)Math.Acos (Math.Clamp (Dot (a, b), -1f, 1f));
		if (angle <= maxRadiansDelta)
			return b * length;
		if (angle > Math.PI - 1e-4)
			b = Math.Abs (a.y) < 0.9f ? new Vector3 (a.z, 0, -a.x).normalized : new Vector3 (1, 0, 0);
		Vector3 side = (b - a * Dot (a, b)).normalized;
		return (a * (float)Math.Cos (maxRadiansDelta) + side * (float)Math.Sin (maxRadiansDelta)) * length;
	}

	/// <summary>
	/// Formats each part with at most one decimal and drops trailing zeros, so (0, 50, 0) prints as
	/// "(0, 50, 0)", while Unity prints a fixed number of decimals.
	/// </summary>
	public override string ToString () => $"({x:0.#}, {y:0.#}, {z:0.#})";
}

public struct Quaternion {
	public float x, y, z, w;
	public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static Quaternion identity => new Quaternion (0, 0, 0, 1);

	static Quaternion Axis (Vector3 axis, float degrees) {
		double half = degrees * Math.PI / 360;
		float s = (float)Math.Sin (half);
		return new Quaternion (axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos (half));
	}

	// As in the engine: z first, then x, then y.
	public static Quaternion Euler (float x, float y, float z) => Axis (Vector3.up, y) * Axis (new Vector3 (1, 0, 0), x) * Axis (Vector3.forward, z);

	public static Quaternion LookRotation (Vector3 forward) {
		Vector3 f = forward.normalized;
		// A zero vector gives identity here without a word, where Unity also logs that the look
		// rotation vector is zero.
		if (f.magnitude == 0)
			return identity;
		float yaw = (float)(Math.Atan2 (f.x, f.z) * 180 / Math.PI);
		float pitch = (float)(-Math.Asin (Math.Clamp (f.y, -1f, 1f)) * 180 / Math.PI);
		return Euler (pitch, yaw, 0);
	}

	public static Quaternion Inverse (Quaternion q) => new Quaternion (-q.x, -q.y, -q.z, q.w);

	public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
		a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
		a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
		a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
		a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

	public static Vector3 operator * (Quaternion q, Vector3 v) {
		Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * Inverse (q);
		return new Vector3 (r.x, r.y, r.z);
	}
}

public struct Rect {
	public float x, y, width, height;
	public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	public bool Contains (Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	public bool Contains (Vector3 p) => Contains (new Vector2 (p.x, p.y));
	public override string ToString () => $"({x:0.#}, {y:0.#}, {width:0.#}, {height:0.#})";
}

public struct Color {
	public float r, g, b, a;
	public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static Color white => new Color (1, 1, 1, 1);
}

}
