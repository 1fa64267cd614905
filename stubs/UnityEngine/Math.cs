// Stand-in for Unity's math types (Vector2, Vector3, Vector3Int, Quaternion, Mathf, Random),
// handing the work on to System.Numerics.
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3Int
    {
        public int x;
        public int y;
        public int z;

        public Vector3Int(int x, int y, int z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0f, 0f, 0f);
        public static Vector3 up => new Vector3(0f, 1f, 0f);
        public Vector3 normalized => From(N.Vector3.Normalize(To(this)));

        public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(To(a), To(b));

        public static Vector3 ProjectOnPlane(Vector3 vector, Vector3 planeNormal)
        {
            N.Vector3 n = N.Vector3.Normalize(To(planeNormal));
            return From(To(vector) - N.Vector3.Dot(To(vector), n) * n);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => From(To(a) + To(b));
        public static Vector3 operator -(Vector3 a, Vector3 b) => From(To(a) - To(b));
        public static Vector3 operator -(Vector3 a) => From(-To(a));
        public static Vector3 operator *(Vector3 a, float d) => From(To(a) * d);
        public static Vector3 operator *(float d, Vector3 a) => From(To(a) * d);

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";

        internal static N.Vector3 To(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
        internal static Vector3 From(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public static Quaternion identity => From(N.Quaternion.Identity);

        /// <summary>
        /// Rotates about z, then x, then y, as Unity does.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) =>
            From(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));

        public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

        /// <summary>
        /// The angles that Euler takes back to this rotation, each in 0 to 360.
        /// </summary>
        public Vector3 eulerAngles
        {
            get
            {
                float sinX = Mathf.Clamp(-2f * (y * z - w * x), -1f, 1f);
                float ax = System.MathF.Asin(sinX);
                float ay;
                float az = 0f;
                if (System.MathF.Abs(sinX) < 0.9999f)
                {
                    ay = System.MathF.Atan2(2f * (x * z + w * y), 1f - 2f * (x * x + y * y));
                    az = System.MathF.Atan2(2f * (x * y + w * z), 1f - 2f * (x * x + z * z));
                }
                else
                {
                    ay = System.MathF.Atan2(-2f * (x * z - w * y), 1f - 2f * (y * y + z * z));
                }
                return new Vector3(Degrees(ax), Degrees(ay), Degrees(az));
            }
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => From(To(a) * To(b));
        public static Vector3 operator *(Quaternion q, Vector3 v) => Vector3.From(N.Vector3.Transform(Vector3.To(v), To(q)));

        internal static Quaternion Inverse(Quaternion q) => From(N.Quaternion.Inverse(To(q)));

        internal static N.Quaternion To(Quaternion q) => new N.Quaternion(q.x, q.y, q.z, q.w);
        internal static Quaternion From(N.Quaternion q) => new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W };

        private static float Degrees(float radians)
        {
            return (radians / Mathf.Deg2Rad % 360f + 360f) % 360f;
        }
    }

    public static class Mathf
    {
        public const float Deg2Rad = System.MathF.PI / 180f;

        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static float Abs(float f) => System.MathF.Abs(f);
        public static int Max(int a, int b) => System.Math.Max(a, b);
    }

    public static class Random
    {
        private static readonly System.Random Generator = new System.Random();

        /// <summary>
        /// Both ends can come out.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (maxInclusive - minInclusive) * Generator.Next(0, (1 << 24) + 1) / (1 << 24);

        /// <summary>
        /// The upper end never comes out; an empty range gives its lower end.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive) =>
            maxExclusive > minInclusive ? Generator.Next(minInclusive, maxExclusive) : minInclusive;
    }
}
