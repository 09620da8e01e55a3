// Stand-in for the Unity engine.
using System;

namespace UnityEngine {
    /// <summary>
    /// Unlike in Unity, nothing calls OnEnable or other messages here, so callers must call them
    /// themselves.
    /// </summary>
    public class MonoBehaviour {
    }

    public struct Vector2 {
        public float x, y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => $"({x:0.#}, {y:0.#})";
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        // Turns a toward b by t of the angle between them; with no plane to turn in, a plain blend.
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t) {
            t = Mathf.Clamp(t, 0, 1);
            float la = a.magnitude, lb = b.magnitude;
            float omega = (float)Math.Acos(Mathf.Clamp((a.x * b.x + a.y * b.y + a.z * b.z) / (la * lb), -1, 1)), sin = Mathf.Sin(omega);
            if (!(sin > 1e-5f)) return a * (1 - t) + b * t;
            return (a * (Mathf.Sin((1 - t) * omega) / la) + b * (Mathf.Sin(t * omega) / lb)) * (Mathf.Lerp(la, lb, t) / sin);
        }
    }

    public struct Color {
        public float r, g, b, a;
        public static Color white => new Color(1, 1, 1);

        public Color(float r, float g, float b, float a = 1) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color Lerp(Color x, Color y, float t) {
            t = Mathf.Clamp(t, 0, 1);
            return new Color(Mathf.Lerp(x.r, y.r, t), Mathf.Lerp(x.g, y.g, t), Mathf.Lerp(x.b, y.b, t), Mathf.Lerp(x.a, y.a, t));
        }

        /// <summary>
        /// Unity prints colours as RGBA with all four channels to three places, while this stub
        /// prints three channels.
        /// </summary>
        public override string ToString() => $"RGB({r:0.##}, {g:0.##}, {b:0.##})";
    }

    public static class Mathf {
        public const float PI = (float)Math.PI;

        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    public static class Random {
        private static readonly System.Random random = new System.Random();

        /// <summary>
        /// This can never return 1, unlike Unity's Random.value, whose range includes 1.
        /// </summary>
        public static float value => (float)random.NextDouble();

        public static int Range(int min, int max) => random.Next(min, max);
    }
}
