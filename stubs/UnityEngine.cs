// Stand-in for the Unity engine's scripting API (UnityEngine, UnityEngine.UI), which is not rebuilt:
// only the members that the game's scripts and its console host call. Engine.cs runs these objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// True for any reference that is not null; in Unity a destroyed object also tests false.
        /// </summary>
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null);

        /// <summary>Copies the object with its children and components; the copies start their
        /// lifecycle afresh.</summary>
        public static GameObject Instantiate(GameObject original) => original.Copy(null);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.Objects.Add(this);
        }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.Objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        internal GameObject Copy(Transform parent)
        {
            // The copy keeps the original's name, whereas Unity's Instantiate appends (Clone) to
            // it.
            GameObject copy = new GameObject(name) { tag = tag, active = active };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components)
            {
                copy.components.Add(c.CopyFor(copy));
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal Component CopyFor(GameObject owner)
        {
            // A shallow copy: fields that point into the copied tree still point at the originals,
            // whereas Unity redirects such references to the copies.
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
        public void StartCoroutine(System.Collections.IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    /// <summary>A child keeps its local position, so it moves with its parent.</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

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

        public Vector3 position
        {
            // Adds local positions only, with no parent rotation or scale, unlike Unity.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Transform FindChild(string childName) => children.FirstOrDefault(c => c.gameObject.name == childName);

        public void Translate(Vector3 translation) => localPosition = localPosition + translation;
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

        public static Vector3 forward => new Vector3(0, 0, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        /// <summary>Lands exactly on the target once it is within one step.</summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
        }

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;

        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
    }

    public static class Random
    {
        public static System.Random Source = new System.Random();

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max) => Source.Next(min, max);
    }

    public static class Time
    {
        public static float timeScale = 1;

        /// <summary>Every frame lasts 0.02 s of real time.</summary>
        public static float deltaTime => 0.02f * timeScale;
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        /// <summary>
        /// Values live only in memory for this run, whereas Unity keeps them on disk between runs.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Application
    {
        public static int loadedLevel => Engine.Level;

        public static void LoadLevel(int index) => Engine.Pending = index;

        /// <summary>
        /// An unregistered name gives index -1, so nothing loads and nothing is logged, whereas
        /// Unity reports an error.
        /// </summary>
        public static void LoadLevel(string name) => LoadLevel(Engine.Scenes.IndexOf(name));

        public static AsyncOperation LoadLevelAsync(string name) =>
            Engine.Loading = new AsyncOperation { level = Engine.Scenes.IndexOf(name) };

        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        public static void Quit()
        {
            Debug.Log("Quit");
            Engine.Quit = true;
        }
    }

    /// <summary>Engine advances the progress a quarter a frame; the scene switches when it is done.</summary>
    public class AsyncOperation
    {
        internal int level;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public enum KeyCode { Escape, LeftArrow, RightArrow }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.Keys.Contains(key);
    }

    /// <summary>A box of the given size around the object's position; every collider is a trigger.</summary>
    public class Collider : Behaviour
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log.Add(message.ToString());
    }

    public static class Handheld
    {
        public static void Vibrate() => Debug.Log("Handheld: vibrate");
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;

        public Transform rectTransform => transform;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
