// Stand-in for the Unity engine's value types and helpers (Vector2, Vector3, Quaternion, Rect, Mathf,
// Random, Time, Input, GUI), with only the members the game's scripts call. Not Unity: rotations are
// about z alone, as in this 2D game.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 up { get { return new Vector3(0, 1, 0); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
    }

    /// <summary>
    /// A turn about z kept as a unit quaternion: z is sin(angle / 2) and w is cos(angle / 2).
    /// </summary>
    public struct Quaternion
    {
        public float z, w;

        public static Quaternion identity { get { return Euler(0, 0, 0); } }

        public static Quaternion Euler(float x, float y, float z)
        {
            double half = z * System.Math.PI / 360;
            return new Quaternion { z = (float)System.Math.Sin(half), w = (float)System.Math.Cos(half) };
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion { z = a.w * b.z + a.z * b.w, w = a.w * b.w - a.z * b.z };
        }

        /// <summary>Turns a vector about z by this rotation.</summary>
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            double angle = eulerZ(q) * System.Math.PI / 180;
            float cos = (float)System.Math.Cos(angle), sin = (float)System.Math.Sin(angle);
            return new Vector3(v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
        }

        public Vector3 eulerAngles { get { return new Vector3(0, 0, eulerZ(this)); } }

        static float eulerZ(Quaternion q)
        {
            double degrees = 2 * System.Math.Atan2(q.z, q.w) * 180 / System.Math.PI;
            return (float)((degrees % 360 + 360) % 360);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return System.Math.Abs(f); }
    }

    /// <summary>
    /// A class, since particleDestroy declares a field of this type. The int range leaves out its upper
    /// bound; the float range holds both ends.
    /// </summary>
    public class Random
    {
        static readonly System.Random source = new System.Random();

        public static int Range(int min, int max) { return max > min ? source.Next(min, max) : min; }

        public static float Range(float min, float max) { return min + (max - min) * (source.Next((1 << 24) + 1) / 16777216f); }
    }

    public static class Time
    {
        /// <summary>The length of the frame being stepped, in seconds.</summary>
        public static float deltaTime;
    }

    public static class Input
    {
        /// <summary>The buttons the host holds down.</summary>
        public static readonly HashSet<string> held = new HashSet<string>();

        public static bool GetButton(string buttonName) { return held.Contains(buttonName); }
    }

    public static class GUI
    {
        /// <summary>The labels drawn since the host last cleared this list.</summary>
        public static readonly List<KeyValuePair<Rect, string>> drawn = new List<KeyValuePair<Rect, string>>();

        public static void Label(Rect position, string text) { drawn.Add(new KeyValuePair<Rect, string>(position, text)); }
    }
}
