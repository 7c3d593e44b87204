// A stand-in for the Unity engine, not Unity: its vectors, rotations, colours and rectangles, with Unity's
// conventions (degrees, +Z forward, Euler angles applied Z, then X, then Y), the rotations through System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public static float Distance(Vector2 a, Vector2 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
        internal N.Vector3 n { get { return new N.Vector3(x, y, z); } }

        public static Vector3 zero { get { return new Vector3(); } }
        public float sqrMagnitude { get { return x * x + y * y + z * z; } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.n + b.n); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.n - b.n); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.n / d); }
        public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(N.Vector3.Cross(a.n, b.n)); }
        public static float Distance(Vector3 a, Vector3 b) { return N.Vector3.Distance(a.n, b.n); }
        /// <summary>
        /// Unity prints a fixed number of decimals; this stub drops trailing zeros and shows up to
        /// two places.
        /// </summary>
        public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        internal Quaternion(N.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }
        internal N.Quaternion n { get { return new N.Quaternion(x, y, z, w); } }
        internal Quaternion normalized { get { return new Quaternion(N.Quaternion.Normalize(n)); } }
        internal Vector3 Apply(Vector3 v) { return new Vector3(N.Vector3.Transform(v.n, n)); }

        public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }
        public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.n * b.n); }
        public static Quaternion Inverse(Quaternion q) { return new Quaternion(N.Quaternion.Inverse(q.n)); }
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) { return new Quaternion(N.Quaternion.Slerp(a.n, b.n, Math.Clamp(t, 0, 1))); }

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
        }

        // The rotation whose +Z is forward and whose +Y is as near world up as it can be.
        public static Quaternion LookRotation(Vector3 forward)
        {
            N.Vector3 f = N.Vector3.Normalize(forward.n);
            N.Vector3 r = N.Vector3.Cross(N.Vector3.UnitY, f);
            r = r.LengthSquared() < 1e-12f ? N.Vector3.UnitX : N.Vector3.Normalize(r);
            N.Vector3 u = N.Vector3.Cross(f, r);
            return new Quaternion(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
        }

        // Pitch and yaw of the forward axis, in degrees.
        public override string ToString()
        {
            // Unity prints the four components x, y, z and w; this stub prints pitch and yaw
            // instead.
            Vector3 f = Apply(new Vector3(0, 0, 1));
            return string.Format("({0:0.#}, {1:0.#})", 0 - Math.Asin(Math.Clamp(f.y, -1, 1)) * Mathf.Rad2Deg, Math.Atan2(f.x, f.z) * Mathf.Rad2Deg);
        }
    }

    public struct Matrix4x4
    {
        internal N.Matrix4x4 m;
        public static Matrix4x4 identity { get { return new Matrix4x4 { m = N.Matrix4x4.Identity }; } }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color black { get { return new Color(0, 0, 0, 1); } }
        public static Color red { get { return new Color(1, 0, 0, 1); } }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
        /// <summary>
        /// Unity labels each field, as x: and width:; this stub prints four bare numbers.
        /// </summary>
        public override string ToString() { return string.Format("({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height); }
    }

    public class RectOffset
    {
        /// <summary>
        /// All four arguments are dropped here, unlike Unity's RectOffset, which keeps them as
        /// left, right, top and bottom.
        /// </summary>
        public RectOffset(int left, int right, int top, int bottom) { }
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
        public const float Deg2Rad = (float)(Math.PI / 180);
        public const float Rad2Deg = (float)(180 / Math.PI);
        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
        public static float Min(float a, float b) { return Math.Min(a, b); }
        /// <summary>
        /// Math.Clamp throws when min is above max; Unity's Mathf.Clamp returns a value instead.
        /// </summary>
        public static int Clamp(int value, int min, int max) { return Math.Clamp(value, min, max); }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }
}
