// Stand-in for the Unity engine (UnityEngine): its objects, components, messages, coroutines and
// frame loop, plus the Engine class through which the example hands in its scene loader and runs
// the frames, as Unity does for a built game.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Takes a game object out of the scene, or a component off its object.</summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.destroyed = true;
                Engine.scene.Remove(gameObject);
            }
            else if (obj is Component component)
                component.gameObject.components.Remove(component);
        }

        /// <summary>A copy of the object with copies of its components, placed in the scene.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var component in original.components.Where(c => !(c is Transform)))
                copy.Add((Component)component.Copy());
            return copy;
        }

        internal object Copy() => MemberwiseClone();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        /// <summary>A new object, in the scene that is loaded.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = Add(new Transform());
            Engine.scene.Add(this);
        }

        public GameObject gameObject => this;

        public T AddComponent<T>() where T : Component, new() => Add(new T());

        internal T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            Engine.Send(component, "Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        public bool CompareTag(string tag) => this.tag == tag;

        /// <summary>Calls the method on each script of the object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components.ToArray())
                Engine.Send(component, methodName, value);
        }

        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class Transform : Component
    {
        private Vector3 localPosition;
        private Transform parentTransform;
        public Quaternion rotation = Quaternion.identity;

        /// <summary>Setting a parent keeps the position; the child then moves with its parent.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var kept = position;
                parentTransform = value;
                position = kept;
            }
        }

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public void LookAt(Transform target)
        {
            var d = target.position - position;
            rotation.eulerAngles = new Vector3(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * 180 / MathF.PI, MathF.Atan2(d.x, d.z) * 180 / MathF.PI, 0);
        }

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float timeScale = 1, fixedDeltaTime = 0.02f, deltaTime, time;
        public static int frameCount;
    }

    public static class Application
    {
        /// <summary>Replaces the scene at the end of the frame.</summary>
        public static void LoadLevel(int index) => Engine.pending = index;

        public static void Quit() => Engine.quit = true;
    }

    /// <summary>
    /// The engine's own part: loads scenes through the loader that the game hands in and runs the
    /// frames, 60 a second.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> scene = new List<GameObject>();
        public static int loadedLevel;
        public static bool quit;
        internal static int? pending;
        private static Action<int> loader;
        private static float fixedTime;
        private static readonly List<Routine> routines = new List<Routine>();

        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float resumeAt;
            public int frame;
        }

        /// <summary>Starts the game as a fresh launch does and loads the first scene.</summary>
        public static void Start(Action<int> sceneLoader, int firstScene = 0)
        {
            loader = sceneLoader;
            quit = false;
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02f;
            Time.time = fixedTime = 0;
            AudioListener.volume = 1;
            Load(firstScene);
        }

        public static void Load(int index)
        {
            foreach (var gameObject in scene)
                gameObject.destroyed = true;
            scene.Clear();
            routines.Clear();
            pending = null;
            loadedLevel = index;
            loader(index);
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < MathF.Round(seconds * 60) && !quit; i++)
                Frame();
        }

        /// <summary>
        /// One frame: Start for new scripts, FixedUpdate per fixed step of scaled time, Update, then
        /// the coroutines whose wait is over, then a scene that was asked for.
        /// </summary>
        public static void Frame()
        {
            Time.frameCount++;
            Time.deltaTime = Time.timeScale / 60;
            Time.time += Time.deltaTime;
            foreach (var behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            for (fixedTime += Time.deltaTime; fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime)
                Call("FixedUpdate");
            Call("Update");
            foreach (var routine in routines.ToArray())
            {
                if (routine.owner.gameObject.destroyed)
                    routines.Remove(routine);
                else if (routine.frame < Time.frameCount && Time.time >= routine.resumeAt && !Step(routine))
                    routines.Remove(routine);
            }
            if (pending is int index)
                Load(index);
        }

        private static MonoBehaviour[] Behaviours() => scene.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();

        private static void Call(string method)
        {
            foreach (var behaviour in Behaviours().Where(b => b.started && !b.gameObject.destroyed && b.gameObject.components.Contains(b)))
                Send(behaviour, method);
        }

        /// <summary>Calls a script's method by name; one that returns IEnumerator runs as a coroutine.</summary>
        internal static void Send(Component component, string method, object value = null)
        {
            var found = component is MonoBehaviour ? component.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance) : null;
            if (found == null)
                return;
            var result = found.Invoke(component, BindingFlags.DoNotWrapExceptions, null, found.GetParameters().Length == 0 ? null : new[] { value }, null);
            if (result is IEnumerator routine)
                ((MonoBehaviour)component).StartCoroutine(routine);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var routine = new Routine { owner = owner, steps = steps };
            if (Step(routine))
                routines.Add(routine);
        }

        /// <summary>Runs a coroutine to its next yield; false once it has ended.</summary>
        private static bool Step(Routine routine)
        {
            if (!routine.steps.MoveNext())
                return false;
            routine.frame = Time.frameCount;
            routine.resumeAt = Time.time + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
            return true;
        }
    }
}
