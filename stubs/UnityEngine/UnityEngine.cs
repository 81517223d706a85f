// Plain stand-in for the Unity engine, its UI package and TextMeshPro: only the members that the
// scripts in src/ call, written from those calls. Nothing is drawn and nothing is heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class GameObject
    {
        readonly Dictionary<Type, object> components = new Dictionary<Type, object>();

        public GameObject(string name)
        {
            this.name = name;
        }

        public string name { get; set; }
        /// <summary>
        /// A new object starts hidden in this stub, unlike Unity, where a newly made GameObject is
        /// active.
        /// </summary>
        public bool activeSelf { get; private set; }
        public Transform transform { get; } = new Transform();

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        // The object's one component of that type, added the first time it is asked for.
        public T GetComponent<T>()
        {
            // This is never null in this stub, unlike Unity, whose GetComponent returns null when
            // the object has no component of that type.
            return (T)Component(typeof(T));
        }

        internal object Component(Type type)
        {
            if (!components.TryGetValue(type, out object component))
            {
                component = Activator.CreateInstance(type);
                components[type] = component;
            }
            return component;
        }
    }

    public class Transform
    {
        public Vector2 position { get; set; }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public float magnitude => (float)Math.Sqrt(x * x + y * y);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

        public static float Distance(Vector2 a, Vector2 b)
        {
            return (b - a).magnitude;
        }

        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            if (distance <= maxDistanceDelta || distance == 0f)
                return target;
            return current + (target - current) * (maxDistanceDelta / distance);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        None,
        Space
    }

    // True only during the one frame of a press, which LoadedScene.Frame sets.
    public static class Input
    {
        internal static KeyCode keyDown;
        internal static int mouseButtonDown = -1;

        public static bool GetKeyDown(KeyCode key)
        {
            return key != KeyCode.None && key == keyDown;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button >= 0 && button == mouseButtonDown;
        }
    }

    // Kept in memory for the life of the process.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out object value) && value is int i ? i : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out object value) && value is string s ? s : "";
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public class Sprite
    {
        public string name { get; set; }
    }

    public class AudioClip
    {
        public string name { get; set; }
    }

    public class AudioSource
    {
        public AudioClip clip { get; set; }

        public void Play()
        {
        }

        public void PlayOneShot(AudioClip clip)
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Image
    {
        public Sprite sprite { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene a script asked for last; the host loads it and clears this.
        public static string Requested { get; set; }

        public static void LoadScene(string sceneName)
        {
            // The stub only records the name, whereas Unity goes on to load the named scene in
            // place of the current one.
            Requested = sceneName;
        }
    }
}

namespace TMPro
{
    public class TMP_Text
    {
        public string text { get; set; } = "";
    }
}
