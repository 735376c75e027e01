// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): a plain host, not a rebuild.
// It keeps the loaded scene's objects, calls the scripts' Awake, Start, Update and OnDestroy, runs
// their coroutines, and holds time, touches, PlayerPrefs and the few render values the scripts set.
// Nothing is drawn and there is no physics. Engine is the host's side: the start and the tests make
// prefabs, register scenes, put touches on the screen and advance frames with it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static Quaternion identity => new Quaternion { w = 1 };
    }

    public class Object
    {
        public string name;

        /// <summary>A new active object in the loaded scene, copied from original with all its components.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // Only components are copied, not children, and the copy always starts active, whereas
            // Unity clones the whole hierarchy and keeps the original's active state.
            foreach (Component component in original.components.Where(c => !(c is Transform)))
            {
                copy.Attach(component.Copy());
            }
            Engine.Awake(copy);
            return copy;
        }

        /// <summary>The object leaves the scene at the end of the frame, or at once outside a frame.</summary>
        public static void Destroy(GameObject obj) => Engine.Destroy(obj);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene, destroyed;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            transform = new Transform();
            Attach(transform);
            if (inScene) Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.Awake(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            Engine.Awake(this);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Calls the method of that name, private too, on every script of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            object[] args = value == null ? new object[0] : new[] { value };
            bool heard = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                heard |= behaviour.Call(methodName, args, out _);
            }
            // A message with no receiver throws here, whereas Unity logs an error and carries on.
            if (!heard) throw new MissingMethodException(name, methodName);
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        /// <summary>
        /// Any string serves as a tag here, so an unknown tag gives null, unlike Unity, which
        /// throws for a tag not defined in the project.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>A copy for Instantiate that shares no state with this one.</summary>
        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        /// <summary>
        /// Position is a plain field: moving a parent does not move its children, and SetParent
        /// changes no position, unlike Unity's world and local positions.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public int childCount => children.Count;

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public Transform GetChild(int index) => children[index];
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal override Component Copy()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Copy();
            copy.awoken = copy.started = false;
            return copy;
        }

        internal void Call(string method) => Call(method, new object[0], out _);

        internal bool Call(string method, object[] args, out object result)
        {
            result = null;
            MethodInfo info = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
            if (info == null) return false;
            try
            {
                result = info.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }

        /// <summary>Runs the IEnumerator method of that name up to its first yield.</summary>
        public void StartCoroutine(string methodName)
        {
            Call(methodName, new object[0], out object routine);
            Engine.Resume(new Engine.Routine { owner = this, body = (IEnumerator)routine });
        }

        public void StopAllCoroutines() => Engine.routines.RemoveAll(r => r.owner == this);

        public static void print(object message) => Debug.Log(message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        /// <summary>The host's view of the bool parameters set so far.</summary>
        public IReadOnlyDictionary<string, bool> parameters => bools;

        /// <summary>
        /// Any name is stored, unlike Unity, where only parameters that the controller defines can
        /// be set.
        /// </summary>
        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

        internal override Component Copy()
        {
            Animator copy = (Animator)base.Copy();
            copy.bools = new Dictionary<string, bool>(bools);
            return copy;
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;

        /// <summary>The host's view of the force the body got.</summary>
        public Vector3 force;

        /// <summary>A kinematic body ignores forces.</summary>
        public void AddForce(float x, float y, float z)
        {
            // The force is only summed and nothing moves, unlike Unity's physics, which turns
            // force into motion.
            if (!isKinematic) force = new Vector3(force.x + x, force.y + y, force.z + z);
        }
    }

    public class Texture : Object
    {
        public Texture(string name) { this.name = name; }
    }

    public class Material : Object
    {
        public Texture mainTexture;
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Material(string name) { this.name = name; }

        public void SetFloat(string name, float value) => floats[name] = value;

        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0f;
    }

    public class Renderer : Component
    {
        public Material material = new Material("Default");
    }

    public class ParticleSystem : Component
    {
        public float duration = 1f;
        float until = -1f;

        /// <summary>A burst plays for duration seconds of scaled time.</summary>
        public void Play() => until = Time.time + duration;

        public bool isPlaying => Time.time < until;
    }

    public class Collision
    {
        public GameObject gameObject { get; }
        public Collision(GameObject other) { gameObject = other; }
    }

    public static class Time
    {
        internal static double elapsed;

        /// <summary>Kept across scene loads; 0 stops time and deltaTime.</summary>
        public static float timeScale = 1f;
        public static float time => (float)elapsed;
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        public static int touchCount => Engine.touches.Count;
        public static Touch GetTouch(int index) => Engine.touches[index];
    }

    /// <summary>Kept while the program runs.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static bool HasKey(string key) => ints.ContainsKey(key);
        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed) => generator = new System.Random(seed);

        /// <summary>The maximum is excluded.</summary>
        public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);

        /// <summary>
        /// NextDouble stays below 1, so maxInclusive never comes out, unlike Unity's float Range,
        /// which includes it. A seed also yields different numbers from Unity's generator.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)generator.NextDouble() * (maxInclusive - minInclusive);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("[log] " + message);
        public static void LogWarning(object message) => Console.WriteLine("[warning] " + message);
    }

    public static class Shader
    {
        static readonly List<string> names = new List<string>();
        static readonly Dictionary<int, float> floats = new Dictionary<int, float>();

        public static int PropertyToID(string name)
        {
            if (!names.Contains(name)) names.Add(name);
            return names.IndexOf(name);
        }

        public static void SetGlobalFloat(int nameID, float value) => floats[nameID] = value;

        public static float GetGlobalFloat(string name) => floats.TryGetValue(PropertyToID(name), out float value) ? value : 0f;
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    /// <summary>The host's side of the stand-in engine.</summary>
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Touch> touches = new List<Touch>();
        static readonly List<GameObject> doomed = new List<GameObject>();
        static readonly Dictionary<string, (Scene scene, Action build)> scenes = new Dictionary<string, (Scene, Action)>();
        internal static Scene activeScene;
        static string pendingScene;
        static bool inFrame;

        /// <summary>The objects of the loaded scene, active or not.</summary>
        public static IReadOnlyList<GameObject> SceneObjects => objects;

        /// <summary>An object outside the scene: never found, started or updated, only copied.</summary>
        public static GameObject Prefab(string name, string tag = "Untagged") => new GameObject(name, false) { tag = tag };

        /// <summary>LoadScene(name) destroys the loaded scene's objects, then calls build.</summary>
        public static void AddScene(string name, int buildIndex, Action build)
        {
            scenes[name] = (new Scene(name, buildIndex), build);
        }

        /// <summary>Puts a touch on the screen for the next frame.</summary>
        public static void PutTouch(TouchPhase phase, Vector2 position) => touches.Add(new Touch { phase = phase, position = position });

        /// <summary>Frames of dt until seconds of unscaled time have passed.</summary>
        public static void Run(float seconds, float dt = 0.02f)
        {
            for (int frame = (int)MathF.Round(seconds / dt); frame > 0; frame--) Frame(dt);
        }

        /// <summary>One frame: time, Start and Update, coroutines, then destroys and a scene load.</summary>
        public static void Frame(float dt = 0.02f)
        {
            Time.unscaledTime += dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.elapsed += Time.deltaTime;
            inFrame = true;
            try
            {
                List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
                foreach (MonoBehaviour behaviour in behaviours.Where(b => Live(b) && !b.started))
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
                foreach (MonoBehaviour behaviour in behaviours)
                {
                    if (Live(behaviour) && behaviour.started) behaviour.Call("Update");
                }
                foreach (Routine routine in routines.ToList())
                {
                    if (routines.Contains(routine) && Time.elapsed >= routine.resumeAt) Resume(routine);
                }
            }
            finally
            {
                inFrame = false;
                touches.Clear();
            }
            foreach (GameObject obj in doomed.ToList()) Remove(obj);
            doomed.Clear();
            if (pendingScene != null) Load(pendingScene);
        }

        static bool Live(MonoBehaviour behaviour) =>
            behaviour.enabled && !behaviour.gameObject.destroyed && behaviour.gameObject.activeInHierarchy;

        internal static void Resume(Routine routine)
        {
            if (!routines.Contains(routine)) routines.Add(routine);
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.resumeAt = Time.elapsed + (wait?.seconds ?? 0f);
        }

        /// <summary>Awake once, for each script of an active object in the scene.</summary>
        internal static void Awake(GameObject obj)
        {
            if (!obj.inScene || !obj.activeInHierarchy) return;
            foreach (MonoBehaviour behaviour in obj.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                behaviour.awoken = true;
                behaviour.Call("Awake");
            }
            for (int i = 0; i < obj.transform.childCount; i++) Awake(obj.transform.GetChild(i).gameObject);
        }

        internal static void Destroy(GameObject obj)
        {
            // Outside a frame removal is immediate, unlike Unity, which always delays destruction
            // until after the current Update loop.
            if (inFrame) doomed.Add(obj);
            else Remove(obj);
        }

        static void Remove(GameObject obj)
        {
            if (obj.destroyed) return;
            obj.destroyed = true;
            objects.Remove(obj);
            routines.RemoveAll(r => r.owner.gameObject == obj);
            foreach (MonoBehaviour behaviour in obj.components.OfType<MonoBehaviour>().Where(b => b.awoken))
            {
                behaviour.Call("OnDestroy");
            }
            while (obj.transform.childCount > 0)
            {
                Transform child = obj.transform.GetChild(0);
                child.SetParent(null);
                Remove(child.gameObject);
            }
        }

        internal static void LoadScene(string sceneName)
        {
            // An unknown name throws here, unlike Unity, which logs an error and loads nothing.
            if (!scenes.ContainsKey(sceneName)) throw new ArgumentException("Scene '" + sceneName + "' is not registered");
            pendingScene = sceneName;
            // Outside a frame the load is immediate, unlike Unity, where LoadScene always
            // completes in a later frame.
            if (!inFrame) Load(sceneName);
        }

        static void Load(string sceneName)
        {
            pendingScene = null;
            foreach (GameObject obj in objects.ToList()) Remove(obj);
            routines.Clear();
            activeScene = scenes[sceneName].scene;
            scenes[sceneName].build();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; }
        public int buildIndex { get; }
        public Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
    }

    public static class SceneManager
    {
        /// <summary>Called during a frame, the load happens at that frame's end.</summary>
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);

        public static Scene GetActiveScene() => Engine.activeScene;
    }
}
