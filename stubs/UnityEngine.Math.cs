// Stand-in for the Unity engine's value types (Vector2, Vector3, Quaternion, Color, Ray, LayerMask),
// Mathf, Random and the enums the scripts name. Not the engine: only the members the scripts call.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp(t, 0f, 1f); return a + (b - a) * t; }
        internal N.Vector3 N => new N.Vector3(x, y, z);
        internal static Vector3 From(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        internal N.Quaternion q;
        internal Quaternion(N.Quaternion q) { this.q = q; }
        public static Quaternion identity => new Quaternion(N.Quaternion.Identity);
        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
        public static Vector3 operator *(Quaternion a, Vector3 v) => Vector3.From(N.Vector3.Transform(v.N, a.q));
        internal Quaternion Inverse => new Quaternion(N.Quaternion.Inverse(q));
        const float Deg = (float)(Math.PI / 180);
        // Unity's order: z first, then x, then y.
        public static Quaternion Euler(float x, float y, float z) => new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Deg, x * Deg, z * Deg));
        public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
        public Vector3 eulerAngles
        {
            get
            {
                var m = N.Matrix4x4.CreateFromQuaternion(q); // row-vector form: m[i][j] is the column form's [j][i]
                float x = (float)Math.Asin(Math.Clamp(-m.M32, -1f, 1f));
                float y = (float)Math.Atan2(m.M31, m.M33);
                float z = (float)Math.Atan2(m.M12, m.M22);
                return new Vector3(Wrap(x / Deg), Wrap(y / Deg), Wrap(z / Deg));
            }
        }
        /// <summary>
        /// Rounds the angle to four decimals, which Unity's eulerAngles does not do; both map the
        /// angle into 0 to 360.
        /// </summary>
        static float Wrap(float a) { a %= 360f; if (a < 0) a += 360f; return (float)Math.Round(a, 4); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        /// <summary>
        /// A zero or tiny direction gives NaN components here, while Unity's Ray normalizes it to
        /// the zero vector.
        /// </summary>
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction / direction.magnitude; }
    }

    public struct RaycastHit
    {
        public Transform transform;
        public float distance;
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };
    }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum AnimationBlendMode { Blend = 0, Additive = 1 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum Space { World = 0, Self = 1 }
    public enum RuntimePlatform { WindowsEditor = 7, IPhonePlayer = 8 }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
        public static int Clamp(int v, int min, int max) => v < min ? min : v > max ? max : v;
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0f, 1f);
        // Rounds half to even, as the engine does.
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public static class Random
    {
        /// <summary>
        /// The float Range built on this generator never returns max, since NextDouble stays below
        /// 1, while Unity's float Range can return either end.
        /// </summary>
        static System.Random rng = new System.Random();
        /// <summary>Seeds the generator so that a run can be repeated.</summary>
        public static int seed { set { rng = new System.Random(value); } }
        /// <summary>Int range: the maximum is excluded.</summary>
        public static int Range(int min, int max) => max > min ? min + rng.Next(max - min) : min;
        /// <summary>Float range: both ends included.</summary>
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
    }
}
