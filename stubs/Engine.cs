// Stand-in for the Unity engine, not the engine itself: it renders nothing, plays no sound and
// simulates no physics. It keeps the state that the scripts set and read, and Engine.Step runs
// the scripts frame by frame the way the engine does. Transforms hold world positions only.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Every GameObject enters Engine.objects when constructed and leaves only through Kill, and
    /// Reset and Load empty that list along with the timers, pending destroys and started set.
    /// Find, the frame steps and the physics queries all read that one list. Scripts get only
    /// Start, FixedUpdate, Update, timed calls and coroutines from Step, plus whatever SendMessage
    /// delivers.
    /// </summary>
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        // False once destroyed, as the engine's objects are.
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public static void Destroy(Object obj, float t = 0f) => Engine.destroys.Add((obj, Time.time + t));

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Engine.Clone(original, null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        internal Object Copy() => (Object)MemberwiseClone();
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool active = true;
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Unlike Unity, SetActive calls no OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value) => active = value;
        public bool CompareTag(string tag) => this.tag == tag;

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity runs Awake and OnEnable here; this stub calls nothing until Start on the next
            // Step.
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        // This object's components first, then its children's, depth first; inactive ones left out.
        public T[] GetComponentsInChildren<T>() => !activeInHierarchy ? new T[0]
            : GetComponents<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

        // Calls the method of that name on every script of this object, private ones included.
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!activeInHierarchy) return;
            // The options argument is ignored: where no script has the method nothing happens,
            // while Unity reports an error for RequireReceiver.
            foreach (MonoBehaviour script in GetComponents<MonoBehaviour>()) Engine.Call(script, methodName, value);
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);

        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            for (Transform t = transform; t != null; t = t.parent) t.gameObject.SendMessage(methodName, value, options);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1f);
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, at = Time.time + time, repeat = repeatRate, frame = Engine.frame });
        public void CancelInvoke(string methodName) => Engine.timers.RemoveAll(t => t.owner == this && t.method == methodName);

        // Runs at once up to the first yield, as the engine does.
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Timer { owner = this, routine = routine });
        public void StopAllCoroutines() => Engine.timers.RemoveAll(t => t.owner == this && t.routine != null);
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Quaternion rotation;

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;
        public Transform root => parent == null ? this : parent.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public void Translate(Vector3 translation, Space relativeTo = Space.Self) =>
            position = position + (relativeTo == Space.Self ? rotation * translation : translation);

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }

    /// <summary>
    /// The host's side of the engine: a fresh scene, and the frame step that runs the scripts.
    /// </summary>
    public static class Engine
    {
        internal class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public float at, repeat;
            public int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
        internal static readonly List<string> levels = new List<string>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        internal static string scene;
        internal static AsyncOperation loading;
        internal static int frame;

        /// <summary>An empty scene of that name, with time, input and saved settings as new.</summary>
        public static void Reset(string sceneName)
        {
            levels.Clear();
            Load(sceneName);
            loading = null;
            frame = 0;
            Time.time = Time.deltaTime = 0f;
            Time.timeScale = 1f;
            AudioListener.volume = 1f;
            Input.down.Clear();
            Input.axes.Clear();
            PlayerPrefs.DeleteAll();
        }

        /// <summary>
        /// One frame: time advances by seconds x timeScale; scripts new to the scene get Start, then
        /// all get FixedUpdate and Update; due Invoke calls and coroutines run; due objects are destroyed.
        /// </summary>
        public static void Step(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour script in Running())
                if (started.Add(script) && Call(script, "Start") is IEnumerator routine) script.StartCoroutine(routine);
            foreach (MonoBehaviour script in Running()) Call(script, "FixedUpdate");
            // FixedUpdate runs once per Step whatever its length, where Unity runs it at its fixed
            // timestep. LateUpdate, which Unity calls after Update, is never called.
            foreach (MonoBehaviour script in Running()) Call(script, "Update");
            timers.RemoveAll(t => !t.owner);
            foreach (Timer t in timers.ToArray())
            {
                if (!timers.Contains(t) || t.at > Time.time || t.frame >= frame) continue;
                if (t.routine != null) Resume(t);
                else
                {
                    if (t.repeat < 0f) timers.Remove(t);
                    else t.at += t.repeat;
                    Call(t.owner, t.method);
                }
            }
            foreach (var due in destroys.Where(d => d.at <= Time.time).ToArray())
            {
                destroys.Remove(due);
                Kill(due.obj);
            }
            if (loading != null)
            {
                Load(loading.scene);
                loading.isDone = true;
                loading.progress = 1f;
                loading = null;
            }
            Input.down.Clear();
        }

        static MonoBehaviour[] Running() => objects.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(s => s.enabled).ToArray();

        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DoNotWrapExceptions;

        internal static object Call(MonoBehaviour script, string methodName, object value = null)
        {
            MethodInfo method = script.GetType().GetMethod(methodName, Flags);
            return method?.Invoke(script, Flags, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }

        // WaitForSeconds waits in game time; any other yield waits one frame.
        internal static void Resume(Timer t)
        {
            if (!t.routine.MoveNext())
            {
                timers.Remove(t);
                return;
            }
            // A yielded nested coroutine or AsyncOperation also waits just one frame, where Unity
            // waits for it to finish.
            t.at = Time.time + (t.routine.Current is WaitForSeconds wait ? wait.seconds : 0f);
            t.frame = frame;
            if (!timers.Contains(t)) timers.Add(t);
        }

        internal static void Load(string sceneName)
        {
            foreach (GameObject g in objects.ToArray()) Kill(g);
            timers.Clear();
            destroys.Clear();
            started.Clear();
            scene = sceneName;
            if (!levels.Contains(sceneName)) levels.Add(sceneName);
        }

        static void Kill(Object obj)
        {
            if (!obj) return;
            obj.destroyed = true;
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                return;
            }
            GameObject g = (GameObject)obj;
            // Unlike Unity, no OnDestroy is called on the killed scripts.
            foreach (Transform child in g.transform) Kill(child.gameObject);
            foreach (Component c in g.components) c.destroyed = true;
            g.transform.parent = null;
            objects.Remove(g);
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag, layer = original.layer, active = original.active };
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            copy.transform.parent = parent;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone is shallow, so a copy shares lists, dictionaries and referenced
                // objects with the original. Unity gives each copy its own serialized lists and
                // points references within the copied hierarchy at the copies.
                Component component = (Component)c.Copy();
                component.gameObject = copy;
                copy.components.Add(component);
            }
            foreach (Transform child in original.transform) Clone(child.gameObject, copy.transform);
            return copy;
        }
    }
}
