// Stand-in for Unity's value types and maths (UnityEngine): vectors, rotations kept as Euler
// angles, colours, rectangles, Mathf and Random.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3();

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    /// <summary>A rotation held as Euler angles in degrees, each read back within 0..360.</summary>
    public struct Quaternion
    {
        /// <summary>
        /// Unity's Quaternion stores four components, x, y, z and w. This stub keeps only three
        /// Euler angles, so every rotation is built from them.
        /// </summary>
        private Vector3 angles;

        public static Quaternion identity => new Quaternion();

        public Vector3 eulerAngles
        {
            get => angles;
            set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        private static float Wrap(float degrees) => (degrees % 360 + 360) % 360;

        /// <summary>Turns the vector about z, then x, then y, the order Unity gives Euler angles.</summary>
        public static Vector3 operator *(Quaternion rotation, Vector3 v)
        {
            v = Turn(v.x, v.y, rotation.angles.z, (a, b) => new Vector3(a, b, v.z));
            v = Turn(v.y, v.z, rotation.angles.x, (a, b) => new Vector3(v.x, a, b));
            return Turn(v.z, v.x, rotation.angles.y, (a, b) => new Vector3(b, v.y, a));
        }

        private static Vector3 Turn(float a, float b, float degrees, Func<float, float, Vector3> result)
        {
            float cos = MathF.Cos(degrees * MathF.PI / 180), sin = MathF.Sin(degrees * MathF.PI / 180);
            return result(a * cos - b * sin, a * sin + b * cos);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1, 1);
        public static Color green => new Color(0, 1, 0, 1);
        public static Color cyan => new Color(0, 1, 1, 1);

        public override string ToString() => $"RGBA({r:0.00}, {g:0.00}, {b:0.00}, {a:0.00})";
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class Mathf
    {
        public static float Floor(float f) => MathF.Floor(f);

        public static float Round(float f) => MathF.Round(f);
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>An int from min up to max, max left out.</summary>
        public static int Range(int min, int max) => random.Next(min, max);

        /// <summary>
        /// Unity's float Range can return max itself. Here it never does, because NextDouble always
        /// stays below 1.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }
}
