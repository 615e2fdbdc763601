// Stand-in for the Unity engine's static services, not the engine itself: time, input, the log,
// random numbers, saved settings (kept in memory), ray and sphere queries, and scene loading.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public static class Input
    {
        /// <summary>Keys and named buttons that the host holds down for the next step only.</summary>
        public static readonly HashSet<object> down = new HashSet<object>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed) => generator = new System.Random(seed);
        public static int Range(int min, int max) => generator.Next(min, max);
        public static int RandomRange(int min, int max) => Range(min, max);
        public static float value => (float)generator.NextDouble();
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> saved = new Dictionary<string, object>();

        public static int GetInt(string key) => saved.TryGetValue(key, out object value) && value is int i ? i : 0;
        public static float GetFloat(string key) => saved.TryGetValue(key, out object value) && value is float f ? f : 0f;
        public static void SetInt(string key, int value) => saved[key] = value;
        public static void SetFloat(string key, float value) => saved[key] = value;
        public static void DeleteAll() => saved.Clear();
    }

    public static class Physics
    {
        static IEnumerable<Collider> Colliders => Engine.objects.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled);

        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            Colliders.Where(c => Vector3.Distance(c.transform.position, position) <= radius).ToArray();

        // The nearest collider in the mask that the ray enters, each a box of its size around its
        // position; one that holds the ray's origin is not hit.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            foreach (Collider collider in Colliders.Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                Vector3 size = collider is BoxCollider box ? box.size : new Vector3(1f, 1f, 1f);
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                for (int axis = 0; axis < 3; axis++)
                {
                    float low = (collider.transform.position[axis] - size[axis] / 2f - ray.origin[axis]) / ray.direction[axis];
                    float high = (collider.transform.position[axis] + size[axis] / 2f - ray.origin[axis]) / ray.direction[axis];
                    near = Math.Max(near, Math.Min(low, high));
                    far = Math.Min(far, Math.Max(low, high));
                }
                if (near >= 0f && near <= far && near <= maxDistance && (hitInfo.collider == null || near < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = collider, distance = near };
            }
            return hitInfo.collider != null;
        }
    }

    public static class Application
    {
        // Scenes are numbered in the order that they are first loaded.
        public static int loadedLevel => Engine.levels.IndexOf(Engine.scene);
        public static void LoadLevel(string name) => Engine.Load(name);
        public static void LoadLevel(int index) => Engine.Load(Engine.levels[index]);

        // The load completes at the end of the next step.
        public static AsyncOperation LoadLevelAsync(string levelName) => Engine.loading = new AsyncOperation { scene = levelName };
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Engine.scene };
    }
}
