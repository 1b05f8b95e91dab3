// Stand-in for the Unity host, not a Unity API: the build settings (AddScene), the player loop
// (Frame) and the log where all that leaves the program is written.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<string> log = new List<string>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<string> sceneNames = new List<string>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<GameObject, float> destroys = new Dictionary<GameObject, float>();
        static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        internal static string requested;

        /// <summary>
        /// A scene is a method that creates its objects; its index is the order it was added in.
        /// </summary>
        public static void AddScene(string name, Action build)
        {
            if (!scenes.ContainsKey(name))
            {
                sceneNames.Add(name);
            }
            scenes[name] = build;
        }

        /// <summary>
        /// The old objects go and the scene's build runs; its behaviours wake on the next frame.
        /// </summary>
        public static void Load(string name)
        {
            objects.Clear();
            destroys.Clear();
            awoken.Clear();
            started.Clear();
            requested = null;
            Application.loadedLevelName = name;
            scenes[name]();
        }

        /// <summary>
        /// Unlike Unity, which steps physics at a fixed rate before Update, this loop moves bodies
        /// once per frame, by deltaTime, after Update and before LateUpdate.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour behaviour in Behaviours(false))
            {
                if (awoken.Add(behaviour))
                {
                    Call(behaviour, "Awake");
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours(true))
            {
                if (started.Add(behaviour))
                {
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours(true))
            {
                Call(behaviour, "Update");
            }
            foreach (GameObject obj in objects.ToArray())
            {
                Rigidbody2D body = obj.GetComponent<Rigidbody2D>();
                if (obj.activeInHierarchy && body != null && !body.isKinematic)
                {
                    obj.transform.position += body.velocity * deltaTime;
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours(true))
            {
                Call(behaviour, "LateUpdate");
            }
            foreach (GameObject obj in new List<GameObject>(destroys.Keys))
            {
                destroys[obj] -= deltaTime;
                if (destroys[obj] <= 0)
                {
                    destroys.Remove(obj);
                    obj.transform.SetParent(null);
                    // A destroyed object only leaves the object list. Unlike Unity's destroyed
                    // objects, references to it still compare unequal to null.
                    Remove(obj.transform);
                }
            }
            if (requested != null)
            {
                Load(requested);
            }
        }

        static void Remove(Transform transform)
        {
            objects.Remove(transform.gameObject);
            foreach (Transform child in transform.children)
            {
                Remove(child);
            }
        }

        static List<MonoBehaviour> Behaviours(bool enabledOnly)
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            foreach (GameObject obj in objects.ToArray())
            {
                foreach (Component component in obj.components)
                {
                    MonoBehaviour behaviour = component as MonoBehaviour;
                    if (behaviour != null && obj.activeInHierarchy && (behaviour.enabled || !enabledOnly))
                    {
                        found.Add(behaviour);
                    }
                }
            }
            return found;
        }

        internal static void Call(object target, string methodName, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                // An exception thrown by a script leaves Frame at once, while Unity logs it and
                // goes on with the other scripts.
                method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }

        internal static void Log(string line)
        {
            log.Add(line);
            Console.WriteLine(line);
        }
    }
}
