// A plain stand-in for the Unity engine (not Unity's code): the vector maths that the game's scripts use.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new(0, 0, 0);
        public static Vector3 up => new(0, 1, 0);
        public float magnitude => MathF.Sqrt(Dot(this, this));

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        internal static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        internal static Vector3 Cross(Vector3 a, Vector3 b) => new(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
        /// <summary>
        /// Exact comparison here; Unity's == counts nearly equal vectors as equal.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new(0, 0, 0, 1);
        public static Quaternion Inverse(Quaternion rotation) => new(-rotation.x, -rotation.y, -rotation.z, rotation.w);

        /// <summary>Faces along forward with world up kept up: a turn about y, then a tilt about x.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            if (forward == Vector3.zero) return identity;
            float yaw = MathF.Atan2(forward.x, forward.z) / 2, pitch = MathF.Asin(-forward.y / forward.magnitude) / 2;
            return new Quaternion(0, MathF.Sin(yaw), 0, MathF.Cos(yaw)) * new Quaternion(MathF.Sin(pitch), 0, 0, MathF.Cos(pitch));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w, sign = dot < 0 ? -1 : 1;
            float angle = MathF.Acos(MathF.Min(dot * sign, 1)), sin = MathF.Sin(angle);
            float wa = sin < 1e-4f ? 1 - t : MathF.Sin((1 - t) * angle) / sin;
            float wb = sign * (sin < 1e-4f ? t : MathF.Sin(t * angle) / sin);
            return new(wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            var axis = new Vector3(rotation.x, rotation.y, rotation.z);
            var twice = Vector3.Cross(axis, point) * 2;
            return point + twice * rotation.w + Vector3.Cross(axis, twice);
        }
    }

    public struct Plane
    {
        Vector3 normal;
        float distance;

        /// <summary>
        /// The normal is kept as given, while Unity normalizes it, so here distances and enter
        /// values scale with a normal that is not of length 1.
        /// </summary>
        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            normal = inNormal;
            distance = -Vector3.Dot(inNormal, inPoint);
        }

        /// <summary>False where the ray runs parallel to the plane or points away from it.</summary>
        public bool Raycast(Ray ray, out float enter)
        {
            float along = Vector3.Dot(ray.direction, normal);
            enter = along == 0 ? 0 : (-Vector3.Dot(ray.origin, normal) - distance) / along;
            return along != 0 && enter > 0;
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        /// <summary>
        /// A zero direction gives NaN components here, where Unity's normalizing gives a zero
        /// vector.
        /// </summary>
        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction * (1 / direction.magnitude);
        }

        public Vector3 GetPoint(float distance) => origin + direction * distance;
    }
}
