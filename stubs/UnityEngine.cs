// Stand-in for the Unity engine: only the members the game calls, plus Engine, the frame step
// that the start program and the tests drive. It renders nothing; audio and opened addresses are
// reported as one line on the console.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;

        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.destroyed;
        }

        /// <summary>
        /// Deep copy of a GameObject tree with its components; references inside the copy point
        /// into the copy.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, map);
            foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component))
            {
                CopyFields(pair.Key, pair.Value, map);
            }
            foreach (MonoBehaviour behaviour in map.Values.OfType<MonoBehaviour>())
            {
                Engine.Send(behaviour, "Awake");
            }
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // Unlike Unity, which also destroys a single component and defers the removal to the
            // end of the frame, this stub accepts only a GameObject and detaches and marks it at
            // once.
            var gameObject = (GameObject)obj;
            gameObject.transform.parent = null;
            gameObject.MarkDestroyed();
        }

        private static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name);
            copy.SetActive(source.activeSelf);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component component in source.components.Skip(1))
            {
                map[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType()));
            }
            for (int i = 0; i < source.transform.childCount; i++)
            {
                CopyTree(source.transform.GetChild(i).gameObject, map).transform.parent = copy.transform;
            }
            return copy;
        }

        private static void CopyFields(Object source, Object copy, Dictionary<Object, Object> map)
        {
            // Copies public instance fields only, including ones Unity would not serialize such as
            // dictionaries, while Unity's Instantiate also copies private fields marked
            // SerializeField.
            foreach (FieldInfo field in source.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                object value = field.GetValue(source);
                var array = value as Array;
                if (array != null)
                {
                    Array copied = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++)
                    {
                        copied.SetValue(Remap(array.GetValue(i), map), i);
                    }
                    value = copied;
                }
                field.SetValue(copy, Remap(value, map));
            }
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object mapped;
            return value is Object && map.TryGetValue((Object)value, out mapped) ? mapped : value;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Attach(new Transform());
        }

        public Transform transform { get; private set; }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component
        {
            var component = (T)Attach(Activator.CreateInstance<T>());
            // Awake runs here even when the object is inactive, unlike Unity, which waits until
            // the object becomes active.
            Engine.Send(component as MonoBehaviour, "Awake");
            return component;
        }

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            Engine.Register(component as MonoBehaviour);
            return component;
        }

        internal void MarkDestroyed()
        {
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.MarkDestroyed();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        private readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Vector3 localPosition;
        public Quaternion localRotation;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform Find(string childName)
        {
            // Matches a direct child's name only; Unity's Find also follows paths such as "a/b".
            return children.FirstOrDefault(c => c.name == childName);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                var wait = routine.Current as WaitForSeconds;
                // A yield of null resumes within the same Step here, while Unity resumes it on the
                // next frame.
                Engine.Schedule(this, wait != null ? wait.seconds : 0f, () => StartCoroutine(routine));
            }
        }

        public void Invoke(string methodName, float time)
        {
            Engine.Schedule(this, time, () => Engine.Send(this, methodName), methodName);
        }

        public bool IsInvoking(string methodName)
        {
            return Engine.IsInvoking(this, methodName);
        }

        public void CancelInvoke(string methodName)
        {
            Engine.CancelInvoke(this, methodName);
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Animation : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Texture : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true until Stop, even for a clip that is not looping, unlike Unity,
            // where it turns false once the clip ends.
            isPlaying = true;
            Console.WriteLine("[sound] " + clip.name + (loop ? " (loop)" : ""));
        }

        public void Stop()
        {
            if (isPlaying)
            {
                Console.WriteLine("[sound stop] " + clip.name);
            }
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Console.WriteLine("[sound] " + oneShot.name);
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
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(x, y, z) };
        }
    }

    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        public static int Range(int min, int max)
        {
            return max <= min ? min : generator.Next(min, max);
        }
    }

    public static class Resources
    {
        /// <summary>A blank placeholder named after the path's last part.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            // Always a new blank object named after the path's last part, unlike Unity, which
            // returns null when no asset is at the path.
            return new T { name = path.Substring(path.LastIndexOf('/') + 1) };
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Console.WriteLine("[url] " + url);
        }
    }

    /// <summary>
    /// The engine's frame step: Start once on each new active behaviour outside a prefab, then
    /// coroutines and Invokes in the order of game time; those of destroyed objects are dropped.
    /// </summary>
    public static class Engine
    {
        private class Timer
        {
            public double due;
            public MonoBehaviour owner;
            public Action action;
            public string invoked;
        }

        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<Timer> timers = new List<Timer>();
        private static readonly HashSet<GameObject> prefabs = new HashSet<GameObject>();

        private static double time;

        /// <summary>Marks a root object as a prefab: an asset that is copied, never started.</summary>
        public static GameObject Prefab(GameObject root)
        {
            prefabs.Add(root);
            return root;
        }

        /// <summary>Unloads the scene: every object is destroyed and the clock starts again.</summary>
        public static void Reset()
        {
            behaviours.ToList().ForEach(b => Object.Destroy(b.gameObject));
            behaviours.Clear();
            timers.Clear();
            prefabs.Clear();
            time = 0;
        }

        public static void Step(float seconds)
        {
            double end = time + seconds;
            RunStarts();
            Timer next;
            while ((next = timers.Where(t => t.due <= end).OrderBy(t => t.due).FirstOrDefault()) != null)
            {
                timers.Remove(next);
                time = next.due;
                if (next.owner)
                {
                    next.action();
                }
                RunStarts();
            }
            time = end;
        }

        internal static void Register(MonoBehaviour behaviour)
        {
            if (behaviour != null)
            {
                behaviours.Add(behaviour);
            }
        }

        internal static void Schedule(MonoBehaviour owner, float delay, Action action, string invoked = null)
        {
            timers.Add(new Timer { due = time + delay, owner = owner, action = action, invoked = invoked });
        }

        internal static bool IsInvoking(MonoBehaviour owner, string methodName)
        {
            return timers.Any(t => t.owner == owner && t.invoked == methodName);
        }

        internal static void CancelInvoke(MonoBehaviour owner, string methodName)
        {
            timers.RemoveAll(t => t.owner == owner && t.invoked == methodName);
        }

        internal static void Send(MonoBehaviour behaviour, string methodName)
        {
            MethodInfo method = behaviour == null ? null : behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }

        private static void RunStarts()
        {
            behaviours.RemoveAll(b => !b);
            MonoBehaviour next;
            while ((next = behaviours.Find(b => !b.started && b && b.gameObject.activeInHierarchy && !prefabs.Contains(Root(b.gameObject)))) != null)
            {
                next.started = true;
                Send(next, "Start");
            }
        }

        private static GameObject Root(GameObject gameObject)
        {
            return gameObject.transform.parent == null ? gameObject : Root(gameObject.transform.parent.gameObject);
        }
    }
}
