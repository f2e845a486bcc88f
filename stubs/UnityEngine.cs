// Stand-in for the Unity engine: the UnityEngine types that the game's scripts use, with only the
// members they call. It lets the scripts run on the frame loop in Engine.cs; it is no engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        // The object goes at the end of the frame once t scaled seconds have passed.
        public static void Destroy(Object obj, float t = 0f)
        {
            // Only GameObjects are scheduled. Destroying a component does nothing in this stub,
            // unlike Unity, which removes the component.
            if (obj is GameObject go) Engine.DestroyLater(go, t);
        }

        // Clones the object with its children and components; fields that point inside the
        // original point inside the clone.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject clone = Copy(source, null, copies);
            clone.name = source.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (Component c in copies.Values.OfType<Component>())
                for (Type type = c.GetType(); type != typeof(Object); type = type.BaseType)
                    foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object value && copies.TryGetValue(value, out Object copy))
                            f.SetValue(c, copy);
            return (T)copies[original];
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject clone = new GameObject(source.name) { tag = source.tag };
            clone.active = source.active;
            clone.transform.parent = parent;
            clone.transform.position = source.transform.position;
            clone.transform.localScale = source.transform.localScale;
            clone.transform.rotation = source.transform.rotation;
            copies[source] = clone;
            copies[source.transform] = clone.transform;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                Component copy = (Component)c.MemberwiseClone();
                copy.go = clone;
                if (copy is MonoBehaviour script) script.started = false;
                clone.components.Add(copy);
                copies[c] = copy;
            }
            foreach (Transform child in source.transform.children)
                Copy(child.gameObject, clone.transform, copies);
            return clone;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        // A new object joins the running scene, as in Unity.
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes. Unity would also send OnEnable or OnDisable to the object's
        /// scripts, which this stub never does.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.go = this;
            components.Add(c);
            return c;
        }

        // Exact name, active objects of the running scene only.
        public static GameObject Find(string name) => Engine.Objects.Find(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public T GetComponent<T>() => go.GetComponent<T>();
    }

    // A child's position follows its parent's by offset only.
    public class Transform : Component
    {
        Transform parentTransform;
        Vector3 offset;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            get => parentTransform == null ? offset : parentTransform.position + offset;
            set => offset = parentTransform == null ? value : value - parentTransform.position;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 at = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = at;
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) { Engine.StartRoutine(this, routine); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.StartRoutine(this, Repeat(methodName, time, repeatRate));
        }

        IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                Engine.Send(this, methodName);
                yield return new WaitForSeconds(repeatRate);
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);

        // t is clamped to 0..1.
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
    }

    // Kept as the Euler angles it was made from.
    public struct Quaternion
    {
        Vector3 angles;
        public static Quaternion identity => default;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { angles = new Vector3(x, y, z) };
        public override string ToString() => angles.ToString();
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.00}, {1:0.00}, {2:0.00}, {3:0.00})", r, g, b, a);
    }

    public static class Time
    {
        public static float timeScale = 1f;
        // Each frame is 0.02 s of real time.
        public static float deltaTime => 0.02f * timeScale;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // Excludes max; given min above max, yields max + 1 up to min.
        public static int Range(int min, int max) => min <= max ? random.Next(min, Math.Max(min + 1, max)) : random.Next(max + 1, min + 1);

        // Includes both ends.
        public static float Range(float min, float max) => min + (max - min) * random.Next(0x1000001) / 0x1000000;
    }

    public static class Mathf
    {
        public static float Round(float f) => (float)Math.Round(f);
        public static float Max(float a, float b) => Math.Max(a, b);
        public static float Min(float a, float b) => Math.Min(a, b);
    }

    public enum KeyCode { P = 112 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static void LoadLevel(string name) { Engine.sceneToLoad = name; }

        public static void Quit()
        {
            Console.WriteLine("quit");
            Engine.QuitAsked = true;
        }
    }

    public static class PlayerPrefs
    {
        // Starts with the values that an earlier run saved.
        static readonly SortedDictionary<string, float> kept = new SortedDictionary<string, float>(File.Exists("PlayerPrefs.txt")
            ? File.ReadAllLines("PlayerPrefs.txt").Select(l => l.Split('=')).ToDictionary(k => k[0], k => float.Parse(k[1], CultureInfo.InvariantCulture))
            : new Dictionary<string, float>());

        public static void SetFloat(string key, float value) { kept[key] = value; }

        public static float GetFloat(string key) => kept.TryGetValue(key, out float value) ? value : 0f;

        public static void Save()
        {
            File.WriteAllLines("PlayerPrefs.txt", kept.Select(k => k.Key + "=" + k.Value.ToString(CultureInfo.InvariantCulture)));
        }
    }

    public enum ForceMode2D { Force, Impulse }

    // Keeps what the scripts set; nothing falls or moves by itself.
    public class Rigidbody2D : Component
    {
        public float gravityScale = 1f;
        public bool isKinematic;
        public Vector3 velocity;

        // Mass 1; a force acts for one 0.02 s step.
        public void AddForce(Vector3 force, ForceMode2D mode = ForceMode2D.Force)
        {
            float k = mode == ForceMode2D.Impulse ? 1f : 0.02f;
            velocity += new Vector3(force.x * k, force.y * k, force.z * k);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D { }

    public class PolygonCollider2D : Collider2D { }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            // volumeScale is ignored and the clip is only printed, unlike Unity, which plays it at
            // the scaled volume.
            if (AudioListener.volume > 0) Console.WriteLine("sound " + clip.name);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// The class has no members here, unlike Unity's SceneManager, which offers LoadScene among
    /// others.
    /// </summary>
    public static class SceneManager { }
}

namespace UnityEngine.Video
{
    /// <summary>
    /// The class is empty here, unlike Unity's VideoPlayer, which is a Behaviour with playback
    /// members.
    /// </summary>
    public class VideoPlayer { }
}
