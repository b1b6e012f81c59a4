// Stand-in for Unity (which cannot run here): the vectors and numbers that the game's scripts use.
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

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 Lerp(Vector3 from, Vector3 to, float t)
        {
            t = Mathf.Clamp01(t);
            return new Vector3(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t);
        }
    }

    // Rotations are not simulated.
    public struct Quaternion
    {
        public Quaternion(float x, float y, float z, float w) { }
    }

    public struct Rect
    {
        public float x, y, width, height;
    }

    public static class Mathf
    {
        public static float Abs(float f) => System.Math.Abs(f);
        public static float Sqrt(float f) => (float)System.Math.Sqrt(f);
        public static float Min(float a, float b) => System.Math.Min(a, b);
        public static float Max(float a, float b) => System.Math.Max(a, b);
        public static float Clamp01(float value) => System.Math.Clamp(value, 0f, 1f);
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        // max excluded; max <= min gives min
        public static int Range(int min, int max) => max > min ? random.Next(min, max) : min;

        /// <summary>
        /// Unity's float Range can return max; NextDouble stays below 1, so this one never does.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }
}
