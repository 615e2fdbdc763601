// Stand-in for the Unity engine's value types, not the engine itself. A rotation is kept as its
// pitch and yaw in degrees, which is all the turning that the scripts do.
using System;

namespace UnityEngine
{
    public enum KeyCode { Escape = 27 }
    public enum Space { World, Self }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0f, 0f, 1f);
        public static Vector3 right => new Vector3(1f, 0f, 0f);
        /// <summary>
        /// Any index other than 0 or 1 gives z in this stub, unlike Unity, which throws for an
        /// index outside 0 to 2.
        /// </summary>
        public float this[int index] => index == 0 ? x : index == 1 ? y : z;
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : default;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 toTarget = target - current;
            float distance = toTarget.magnitude;
            return distance <= maxDistanceDelta || distance == 0f ? target : current + toTarget / distance * maxDistanceDelta;
        }

        public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
    }

    public struct Quaternion
    {
        const float Deg2Rad = MathF.PI / 180f;
        public Vector3 eulerAngles;

        public static Quaternion identity => default;
        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };

        // Pitch is positive looking down; a zero vector gives no turn.
        public static Quaternion LookRotation(Vector3 forward) => Euler(new Vector3(
            -MathF.Atan2(forward.y, MathF.Sqrt(forward.x * forward.x + forward.z * forward.z)) / Deg2Rad,
            MathF.Atan2(forward.x, forward.z) / Deg2Rad, 0f));

        // Pitch about x first, then yaw about y.
        public static Vector3 operator *(Quaternion rotation, Vector3 v)
        {
            float pitch = rotation.eulerAngles.x * Deg2Rad, yaw = rotation.eulerAngles.y * Deg2Rad;
            float y = v.y * MathF.Cos(pitch) - v.z * MathF.Sin(pitch);
            float z = v.y * MathF.Sin(pitch) + v.z * MathF.Cos(pitch);
            return new Vector3(v.x * MathF.Cos(yaw) + z * MathF.Sin(yaw), y, z * MathF.Cos(yaw) - v.x * MathF.Sin(yaw));
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        /// <summary>
        /// Always takes the collider's transform, so a hit with no collider throws here, where
        /// Unity gives null. A hit on a collider under a Rigidbody gives the collider's own
        /// transform, where Unity gives the Rigidbody's.
        /// </summary>
        public Transform transform => collider.transform;
    }

    public struct LayerMask
    {
        // The engine's built-in layers, and the project's own "Cinematic" on user layer 9.
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, null, "Cinematic" };
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
        public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class AsyncOperation
    {
        internal string scene;
        public bool isDone;
        public float progress;
    }
}
