// Stand-in for Unity's value types (namespace UnityEngine): vectors, rotations, colours, rectangles, rays
// and hits, with the members the game's scripts call. The rotation math hands on to System.Numerics.
using System;
using Num = System.Numerics;

namespace UnityEngine {

public struct Vector2 {
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    public override string ToString() { return string.Format("({0:0.##}, {1:0.##})", x, y); }
}

public struct Vector3 {
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
    public static Vector3 up { get { return new Vector3(0, 1, 0); } }
    public static Vector3 down { get { return new Vector3(0, -1, 0); } }
    public float sqrMagnitude { get { return x * x + y * y + z * z; } }
    internal float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }
    /// <summary>
    /// Lengths at or below 1e-6 give zero here. Unity's own cut-off is 1e-5, so vectors with a
    /// length between the two normalise in this stub but become zero in Unity.
    /// </summary>
    internal Vector3 normalized { get { float m = magnitude; return m > 1e-6f ? this / m : new Vector3(0, 0, 0); } }
    public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
    public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    public static Vector3 operator *(float d, Vector3 a) { return a * d; }
    public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
    public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
    internal static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
    internal static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
    internal static Vector3 Cross(Vector3 a, Vector3 b) {
        return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    }

    /// <summary>Turns current toward target by at most maxRadiansDelta, its length toward target's by at most maxMagnitudeDelta.</summary>
    public static Vector3 RotateTowards(Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta) {
        float from = current.magnitude, to = target.magnitude;
        float length = from + Mathf.Clamp(to - from, -maxMagnitudeDelta, maxMagnitudeDelta);
        float angle = (float)Math.Acos(Mathf.Clamp(Dot(current.normalized, target.normalized), -1, 1));
        if (angle <= maxRadiansDelta) return target.normalized * length;
        Vector3 axis = Cross(current, target).normalized;
        if (axis.sqrMagnitude == 0) axis = up;
        return Quaternion.AngleAxis(maxRadiansDelta * Mathf.Rad2Deg, axis) * current.normalized * length;
    }

    internal Num.Vector3 N { get { return new Num.Vector3(x, y, z); } }
    public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
}

public struct Quaternion {
    public float x, y, z, w;
    Num.Quaternion N { get { return new Num.Quaternion(x, y, z, w); } }
    static Quaternion From(Num.Quaternion q) { return new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W }; }
    public static Quaternion identity { get { return new Quaternion { w = 1 }; } }

    /// <summary>Rotates z degrees around z, then x around x, then y around y, as Unity does.</summary>
    public static Quaternion Euler(float x, float y, float z) {
        return From(Num.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
    }

    /// <summary>The Euler angles that give this rotation, each in 0..360.</summary>
    internal Vector3 eulerAngles {
        get {
            Vector3 f = this * Vector3.forward, r = this * new Vector3(1, 0, 0), u = this * Vector3.up;
            float ax = (float)Math.Asin(Mathf.Clamp(-f.y, -1, 1)), ay = Mathf.Atan2(f.x, f.z), az = Mathf.Atan2(r.y, u.y);
            return new Vector3(Angle(ax), Angle(ay), Angle(az));
        }
    }
    static float Angle(float radians) { float d = radians * Mathf.Rad2Deg % 360; return d < 0 ? d + 360 : d == 0 ? 0 : d; }

    public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
        return From(Num.Quaternion.Slerp(a.N, b.N, Mathf.Clamp(t, 0, 1)));
    }
    public static Quaternion LookRotation(Vector3 forward) {
        Vector3 f = forward.normalized;
        if (f.sqrMagnitude == 0) return identity;
        return Euler((float)Math.Asin(-f.y) * Mathf.Rad2Deg, Mathf.Atan2(f.x, f.z) * Mathf.Rad2Deg, 0);
    }
    public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection) {
        Vector3 axis = Vector3.Cross(fromDirection, toDirection);
        // Opposite directions also have a zero cross product, so they give identity here, whereas
        // Unity returns a half turn for them.
        if (axis.sqrMagnitude < 1e-12f) return identity;
        float angle = (float)Math.Acos(Mathf.Clamp(Vector3.Dot(fromDirection.normalized, toDirection.normalized), -1, 1));
        return AngleAxis(angle * Mathf.Rad2Deg, axis);
    }
    internal static Quaternion AngleAxis(float angle, Vector3 axis) {
        return From(Num.Quaternion.CreateFromAxisAngle(axis.normalized.N, angle * Mathf.Deg2Rad));
    }
    internal static Quaternion Inverse(Quaternion q) { return From(Num.Quaternion.Inverse(q.N)); }
    public static Quaternion operator *(Quaternion a, Quaternion b) { return From(a.N * b.N); }
    public static Vector3 operator *(Quaternion q, Vector3 v) {
        Num.Vector3 r = Num.Vector3.Transform(v.N, q.N);
        return new Vector3(r.X, r.Y, r.Z);
    }
    /// <summary>
    /// Unity prints the four components x, y, z and w; this stub prints the Euler angles instead.
    /// </summary>
    public override string ToString() { return "euler " + eulerAngles; }
}

public static class Mathf {
    public const float Rad2Deg = (float)(180 / Math.PI);
    internal const float Deg2Rad = (float)(Math.PI / 180);
    public static float Abs(float f) { return Math.Abs(f); }
    public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
    public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
}

public static class Random {
    static readonly System.Random random = new System.Random();
    /// <summary>min included, max left out.</summary>
    public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
    /// <summary>
    /// NextDouble stays below 1, so max is never returned, whereas Unity's float Range includes
    /// max.
    /// </summary>
    public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
}

public struct Color {
    public float r, g, b, a;
    public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
    public static Color white { get { return new Color(1, 1, 1, 1); } }
    public static Color red { get { return new Color(1, 0, 0, 1); } }
    public static Color clear { get { return new Color(0, 0, 0, 0); } }
    public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
    public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
    public override string ToString() { return string.Format("RGBA({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a); }
}

public struct Color32 {
    public byte r, g, b, a;
    public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
}

public struct Rect {
    public float x, y, width, height;
    public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
    public override string ToString() { return string.Format("(x:{0:0.##}, y:{1:0.##}, width:{2:0.##}, height:{3:0.##})", x, y, width, height); }
}

public struct Ray {
    public Vector3 origin, direction;
    public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
}

public struct RaycastHit {
    public Collider collider;
    public Vector3 point;
}

public struct ContactPoint {
    public Vector3 point, normal;
}

public class Collision {
    public Collider collider;
    public ContactPoint[] contacts;
}
}
