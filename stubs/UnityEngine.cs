// A plain stand-in for the Unity engine, with only what the scripts and the start call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public class Object
    {
        internal static readonly List<GameObject> Scene = new List<GameObject>();

        public string name;

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name);
            foreach (var component in original.Components.Skip(1))
                copy.Attach((Component)component.MemberwiseClone());
            copy.transform.parent = parent;
            return copy;
        }

        /// <summary>
        /// Removes the object from the scene at once, whereas Unity's Destroy takes effect after
        /// the current frame.
        /// </summary>
        public static void Destroy(GameObject obj) => Scene.Remove(obj);

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        /// <summary>
        /// Includes inactive objects, unlike Unity, whose FindObjectsOfType skips them by default.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object => Scene.SelectMany(g => g.Components.Prepend<Object>(g)).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();

        public string tag;
        public bool activeSelf { get; private set; } = true;
        public Transform transform => (Transform)Components[0];

        public GameObject(string name)
        {
            this.name = name;
            Scene.Add(this);
            AddComponent<Transform>();
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            Components.Add(component);
            return component;
        }

        public T GetComponent<T>() => Components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// A method that no component has is skipped silently here, while Unity's default
        /// RequireReceiver logs an error.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in Components.ToArray())
            {
                var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component, IEnumerable
    {
        public Transform parent;

        public IEnumerator GetEnumerator() => Scene.Select(g => g.transform).Where(t => t.parent == this).GetEnumerator();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the whole coroutine at once, blocking on each WaitForSeconds, whereas Unity resumes
        /// it over later frames.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
                if (routine.Current is WaitForSeconds wait)
                    Thread.Sleep((int)(wait.Seconds * 1000));
        }
    }

    public class WaitForSeconds
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds) => Seconds = seconds;
    }

    public class Collider : Component { }
    public class Animator : Behaviour { }
    public class Sprite : Object { }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory, unlike Unity, which saves them to disk.
        /// </summary>
        static readonly Dictionary<string, int> Values = new Dictionary<string, int>();

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key) => Values.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void DeleteAll() => Values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    public static class Random
    {
        public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text; }
    public class Image : Behaviour { public Sprite sprite; }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour { }
}
