// Stand-in for the part of Unity's scripting API that the scripts call: objects, components,
// transforms, prefs, application and the components the scenes carry. The host's part, the
// player loop, is in Engine.cs.
using System;
using System.Collections.Generic;
using System.Net;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Copies a GameObject with copies of its components, named original's name + "(Clone)".
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Unlike Unity, only the object's own components are copied, each by a shallow
            // MemberwiseClone. Child objects are not cloned, and anything but a GameObject fails
            // the cast.
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.SetActive(source.activeSelf);
            foreach (Component component in source.components)
            {
                if (!(component is Transform))
                {
                    copy.components.Add(component.CopyTo(copy));
                }
            }
            copy.transform.position = position;
            copy.transform.localRotation = rotation;
            copy.transform.localScale = source.transform.localScale;
            return copy;
        }

        public static void Destroy(Object obj, float t)
        {
            // Only whole GameObjects can be destroyed here, while Unity can also destroy a single
            // component. A repeated call restarts the countdown with the new t.
            Engine.destroys[(GameObject)obj] = t;
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject obj in Engine.objects)
            {
                foreach (Component component in obj.components)
                {
                    if (obj.activeInHierarchy && type.IsInstanceOfType(component))
                    {
                        return component;
                    }
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; private set; }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return active; } }

        internal bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Unity also calls OnDisable and OnEnable here; this stub only flips the flag.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity runs Awake at once for a component added to an active object; here it waits
            // for the next Engine.Frame.
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T)
                {
                    return (T)component;
                }
            }
            return null;
        }

        /// <summary>
        /// Calls the named method, private too, on each MonoBehaviour of this object; the host
        /// reports trigger contacts this way.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in components.ToArray())
            {
                // A method that no behaviour has is skipped silently, while Unity's default
                // options log an error.
                if (component is MonoBehaviour)
                {
                    Engine.Call(component, methodName, value);
                }
            }
        }

        public static GameObject Find(string name)
        {
            // Matches the exact name only; Unity also reads a slash as a path through the
            // hierarchy.
            return Engine.objects.Find(obj => obj.activeInHierarchy && obj.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return Engine.objects.Find(obj => obj.activeInHierarchy && obj.tag == tag);
        }
    }

    /// <summary>
    /// A child's position is its parent's plus its own offset; rotation and scale don't carry to
    /// children.
    /// </summary>
    public class Transform : Component
    {
        Vector3 localPosition;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent { get; private set; }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>
        /// Keeps the world position, as Unity does by default.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            if (parent != null)
            {
                parent.children.Remove(this);
            }
            parent = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
            position = world;
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform Find(string childName)
        {
            return children.Find(child => child.name == childName);
        }

        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }

        public void Translate(Vector3 translation)
        {
            position = position + localRotation * translation;
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Log(message.ToString());
        }
    }

    /// <summary>
    /// Kept in memory; missing keys give 0 and "".
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        public static int GetInt(string key)
        {
            int value;
            ints.TryGetValue(key, out value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static string GetString(string key)
        {
            string value;
            return strings.TryGetValue(key, out value) ? value : "";
        }

        public static void SetString(string key, string value)
        {
            strings[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
            strings.Clear();
        }
    }

    public enum RuntimePlatform
    {
        Android,
        IPhonePlayer
    }

    public static class Application
    {
        /// <summary>
        /// Fixed to Android, while Unity reports the platform it actually runs on.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;

        public static string loadedLevelName { get; internal set; }

        public static int loadedLevel { get { return Engine.sceneNames.IndexOf(loadedLevelName); } }

        /// <summary>
        /// Only requests the scene; it is loaded at the end of the frame, as Unity does.
        /// </summary>
        public static void LoadLevel(string name)
        {
            Engine.Log("Application.LoadLevel " + name);
            Engine.requested = name;
        }

        public static void LoadLevel(int index)
        {
            LoadLevel(Engine.sceneNames[index]);
        }

        public static void OpenURL(string url)
        {
            Engine.Log("Application.OpenURL " + url);
        }
    }

    public class WWW
    {
        public static string EscapeURL(string s)
        {
            return WebUtility.UrlEncode(s);
        }
    }

    /// <summary>
    /// No gravity and no collisions: the loop moves a non-kinematic body by its velocity.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;

        /// <summary>
        /// One fixed step of 0.02 s on a mass of 1.
        /// </summary>
        public void AddForce(Vector2 force)
        {
            velocity = (Vector3)velocity + force * 0.02f;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string id, bool value)
        {
            bools[id] = value;
        }

        public bool GetBool(string id)
        {
            bool value;
            bools.TryGetValue(id, out value);
            return value;
        }

        public void SetTrigger(string id)
        {
            // The trigger stays true until it is set false, while Unity resets a trigger once a
            // transition uses it.
            bools[id] = true;
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            Engine.Log("Animator.Play " + stateName);
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class CircleCollider2D : Collider2D
    {
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Canvas : Behaviour
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            Engine.Log("AudioSource.PlayClipAtPoint " + clip.name + " " + volume);
        }
    }
}
