// Stand-in for the Unity engine's built-in components, not the engine itself: they keep what the
// scripts set and read. Nothing is drawn, no sound is heard and no body moves by itself.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float farClipPlane = 1000f;
        public float fieldOfView = 60f;

        // The first enabled camera on an active object tagged "MainCamera".
        public static Camera main => Engine.objects.Where(g => g.activeInHierarchy && g.CompareTag("MainCamera"))
            .SelectMany(g => g.GetComponents<Camera>()).FirstOrDefault(c => c.enabled);
    }

    public class Collider : Behaviour
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1f, 1f, 1f);
    }

    public class Collision
    {
        public GameObject gameObject;
        public Collision(GameObject gameObject) => this.gameObject = gameObject;
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public bool isKinematic;
        public Vector3 velocity;

        // One physics step (0.02 s) of the force on a body of mass 1, weaker with distance; the centre
        // is lowered by upwardsModifier, which lifts what it pushes.
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            float distance = Vector3.Distance(transform.position, explosionPosition);
            if (distance > explosionRadius) return;
            Vector3 direction = (transform.position - explosionPosition + new Vector3(0f, upwardsModifier, 0f)).normalized;
            velocity = velocity + direction * (explosionForce * (1f - distance / explosionRadius) * 0.02f);
        }
    }

    public class AnimationState
    {
        public float speed = 1f;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public bool isPlaying;

        public AnimationState this[string name] => states.TryGetValue(name, out AnimationState state) ? state : states[name] = new AnimationState();
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour
    {
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) => this.name = name;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f;
        public float volume = 1f;
        public bool ignoreListenerVolume;
        public bool isPlaying;

        /// <summary>Every clip started on this source, in order; what a listener would have heard.</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void Play()
        {
            isPlaying = true;
            played.Add(clip);
        }

        public void PlayOneShot(AudioClip clip) => played.Add(clip);
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class Material
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public void SetColor(string name, Color value) => colors[name] = value;
        public Color GetColor(string name) => colors.TryGetValue(name, out Color value) ? value : default;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
        public bool isPartOfStaticBatch;
    }

    public static class StaticBatchingUtility
    {
        // The renderers under the root.
        public static void Combine(GameObject staticBatchRoot) => Mark(staticBatchRoot.GetComponentsInChildren<Renderer>());

        // The renderers of the listed objects, batched under the root.
        public static void Combine(GameObject[] gos, GameObject staticBatchRoot) =>
            Mark(gos.Select(g => g.GetComponent<Renderer>()).Where(r => r != null));

        static void Mark(IEnumerable<Renderer> renderers)
        {
            foreach (Renderer renderer in renderers) renderer.isPartOfStaticBatch = true;
        }
    }
}
