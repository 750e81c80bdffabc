// Stand-in for the Unity engine (it can't be had here): only the members the scripts in src/ call,
// plus what the host in example/ needs to play the engine. No physics, rendering, sound or
// projection: a force is added to the velocity, a sound or log is a printed line, a world point is
// its own screen point, and a child's position adds its parent's (no rotation or scale inherited).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public record struct Vector2(float x, float y);

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
    }

    /// <summary>Keeps the Euler angles it was made from; the default is no rotation.</summary>
    public record struct Quaternion(Vector3 eulerAngles)
    {
        /// <summary>
        /// Rotations keep the Euler angles they were made from, so two are equal only if made from
        /// the same angles. Euler(360, 0, 0) differs from Euler(0, 0, 0) in this stub, though Unity
        /// treats them as the same rotation.
        /// </summary>
        public static Quaternion Euler(Vector3 euler) => new Quaternion(euler);
        public static Quaternion Euler(float x, float y, float z) => new Quaternion(new Vector3(x, y, z));
    }

    public record struct Rect(float x, float y, float width, float height);

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color yellow => new Color(1f, 0.92f, 0.016f, 1f);
        public static Color gray => new Color(0.5f, 0.5f, 0.5f, 1f);
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    /// <summary>The host sets these as it runs frames.</summary>
    public static class Time
    {
        public static float time, deltaTime, realtimeSinceStartup;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>The host puts this frame's touches in touches.</summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed in this stub; Unity reports the device's actual size.
        /// </summary>
        public const int width = 720, height = 1280;
    }

    /// <summary>Records what was asked; the host acts on it.</summary>
    public static class Application
    {
        public static bool quitAsked;
        public static int? levelAsked;
        public static void Quit() => quitAsked = true;
        public static void LoadLevel(int index) => levelAsked = index;
        public static void LoadLevelAsync(int index) => levelAsked = index;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>Buttons answer the host's click of this pass; labels are printed.</summary>
    public static class GUI
    {
        public static GUISkin skin;
        public static Vector2? click;

        public static bool Button(Rect position, Texture image, string style) =>
            click is Vector2 c && c.x >= position.x && c.x < position.x + position.width
            && c.y >= position.y && c.y < position.y + position.height;

        public static void Label(Rect position, string text) => Console.WriteLine(text);
    }

    public class ExecuteInEditMode : Attribute { }
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    public class Object
    {
        public string name;

        /// <summary>
        /// Only a null reference is false in this stub, so an object passed to Destroy still tests
        /// true. Unity also makes a destroyed object test false.
        /// </summary>
        public static implicit operator bool(Object o) => (object)o != null;

        public override string ToString() => name + " (" + GetType().FullName + ")";

        /// <summary>Copies a GameObject and its components, named "(Clone)", placed there.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                // Components are copied with MemberwiseClone, and the original's children are not
                // copied. Unity's Instantiate copies the object's whole hierarchy.
                var part = (Component)c.MemberwiseClone();
                part.gameObject = copy;
                copy.components.Add(part);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = source.transform.localScale;
            Debug.Log("made " + copy.name + " at " + position);
            return copy;
        }

        /// <summary>The object leaves the scene: it is no longer found or updated.</summary>
        public static void Destroy(Object obj) => GameObject.all.Remove(obj as GameObject);
    }

    public class GameObject : Object
    {
        /// <summary>Every live object, in the order made.</summary>
        public static readonly List<GameObject> all = new List<GameObject>();
        public readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            foreach (var type in components)
                AddComponent(type);
            all.Add(this);
        }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Finds a live object by name, or by a path "a/b" through children.</summary>
        public static GameObject Find(string name)
        {
            var path = name.Split('/');
            var t = all.Find(g => g.name == path[0])?.transform;
            for (int i = 1; i < path.Length && t != null; i++)
                t = t.Find(path[i]);
            return t?.gameObject;
        }

        /// <summary>
        /// A tag that no object carries gives null in this stub; Unity throws for a tag that is not
        /// defined in the project.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => all.Find(g => g.tag == tag);

        /// <summary>Calls the method of that name, private ones too, on each script of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no script answers is silently ignored in this stub; Unity's
            // SendMessage logs an error by default when there is no receiver.
            foreach (var script in components.OfType<MonoBehaviour>().ToArray())
                script.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public void SendMessageUpwards(string methodName)
        {
            for (var t = transform; t != null; t = t.parent)
                t.gameObject.SendMessage(methodName);
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Quaternion localRotation;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Quaternion rotation
        {
            get => localRotation;
            set => localRotation = value;
        }

        public Transform Find(string name) =>
            GameObject.all.Find(g => g.transform.parent == this && g.name == name)?.transform;
    }

    public class MonoBehaviour : Component
    {
        static readonly List<(float due, MonoBehaviour script, string method)> invoked =
            new List<(float, MonoBehaviour, string)>();

        public static void print(object message) => Debug.Log(message);

        public void Invoke(string methodName, float time) => invoked.Add((Time.time + time, this, methodName));

        /// <summary>The host calls this each frame: runs the Invokes that are due, on live objects.</summary>
        public static void RunDue()
        {
            foreach (var i in invoked.Where(i => i.due <= Time.time).ToList())
            {
                invoked.Remove(i);
                if (GameObject.all.Contains(i.script.gameObject))
                    i.script.Call(i.method, null);
            }
        }

        internal void Call(string methodName, object value)
        {
            var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }
    }

    public class Texture : Object { }
    public class GUISkin : Object { }
    public class AudioClip : Object { }
    public class Collider : Component { }
    public class GUIText : Component { public string text; }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        float end = float.MinValue;
        /// <summary>A sound here lasts one second of game time.</summary>
        public bool isPlaying => Time.time < end;
        public void Play()
        {
            end = Time.time + 1f;
            Debug.Log(("sound: " + gameObject.name + " " + clip?.name).TrimEnd());
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public void AddForce(Vector3 force) => velocity += force;
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Color color;
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.GetValueOrDefault(name);
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Camera : Component
    {
        public Rect rect = new Rect(0f, 0f, 1f, 1f);
        public float orthographicSize = 5f;
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
        public Vector3 WorldToScreenPoint(Vector3 position) => position;
    }
}
