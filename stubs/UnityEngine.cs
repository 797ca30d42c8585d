// Stand-in for the part of Unity's UnityEngine API that the game's scripts call. It is not Unity:
// the scene is flat (a parent is kept but children do not follow it), rotation is kept as Euler
// angles, and Engine (Engine.cs) plays the part of the Unity player that steps it frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        // Clones a prefab (or object) into the scene: the components' fields are copied, and those
        // that point at the original's own parts are pointed at the clone's.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            var own = new Dictionary<object, object> { [original] = clone, [original.transform] = clone.transform };
            foreach (var component in original.components)
            {
                var copy = component.CopyTo(clone);
                own[component] = copy;
                clone.components.Add(copy);
            }
            foreach (var copy in clone.components)
                for (var type = copy.GetType(); type != typeof(Object); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(copy) is object value && own.TryGetValue(value, out var mine))
                            field.SetValue(copy, mine);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.transform.localScale = original.transform.localScale;
            foreach (var audio in clone.components.OfType<AudioSource>())
                if (audio.playOnAwake) audio.Play();
            return clone;
        }

        public static void Destroy(Object obj)
        {
            Engine.destroyed.Add(obj);
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            // Unity logs nothing here and calls OnEnable or OnDisable; this stub only logs the
            // change and calls neither.
            if (value != activeSelf) Engine.Log(name + (value ? " shown" : " hidden"));
            activeSelf = value;
        }

        /// <summary>
        /// The Transform is not in the component list, so GetComponent&lt;Transform&gt;() gives
        /// null here, whereas Unity returns the object's Transform.
        /// </summary>
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity runs Awake and OnEnable on a new component at once; this stub runs neither,
            // and Start only in the next Engine.Frame.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);

        public void SendMessage(string methodName, object value = null)
        {
            if (!Send(methodName, value)) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        internal bool Send(string methodName, object value)
        {
            bool received = false;
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                received |= behaviour.Call(methodName, value);
            return received;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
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
        internal bool started;

        /// <summary>
        /// Returns nothing, where Unity's StartCoroutine returns a Coroutine that StopCoroutine can
        /// take.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Run(this, routine);
        }

        // Calls a message by name, as Unity does; one that returns IEnumerator runs as a coroutine.
        internal bool Call(string methodName, object value = null)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return false;
            try
            {
                var result = method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
                if (result is IEnumerator routine) StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Engine.LogException(e.InnerException);
            }
            return true;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;

        public Vector3 right
        {
            get
            {
                double angle = rotation.eulerAngles.z * Math.PI / 180;
                return new Vector3((float)Math.Cos(angle), (float)Math.Sin(angle), 0);
            }
        }

        public void Rotate(Vector3 eulers)
        {
            rotation = new Quaternion(rotation.eulerAngles + eulers);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var toTarget = target - current;
            float distance = toTarget.magnitude;
            return distance <= maxDistanceDelta ? target : current + toTarget * (maxDistanceDelta / distance);
        }

        public override bool Equals(object other) => other is Vector3 v && this == v;
        public override int GetHashCode() => HashCode.Combine(x, y, z);
        public override string ToString() => FormattableString.Invariant($"({x:0.00}, {y:0.00}, {z:0.00})");
    }

    // Only what a 2D game reads: the Euler angles, each kept in 0..360.
    public struct Quaternion
    {
        readonly Vector3 euler;

        internal Quaternion(Vector3 euler)
        {
            this.euler = new Vector3(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z));
        }

        public static Quaternion identity => new Quaternion();
        public Vector3 eulerAngles => euler;

        static float Wrap(float angle) => (angle % 360 + 360) % 360;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public bool orthographic = true;
        public float nearClipPlane = 0.3f;
        public float aspect => (float)Screen.width / Screen.height;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position) =>
            ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            var centre = transform.position;
            return new Vector3(centre.x + (position.x - 0.5f) * 2 * orthographicSize * aspect,
                centre.y + (position.y - 0.5f) * 2 * orthographicSize, centre.z + position.z);
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1080;
        public static int height { get; internal set; } = 1920;
    }

    public static class Input
    {
        internal static bool down, up;
        public static Vector3 mousePosition { get; internal set; }

        /// <summary>
        /// Only button 0 is modelled; any other button gives false, where Unity reports the right
        /// and middle buttons too.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // Kept in a file of key=value lines, written at the end of a frame in which a value changed.
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new Dictionary<string, int>();
        static string file;
        static bool changed;

        internal static IReadOnlyDictionary<string, int> All => values;

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            if (values.TryGetValue(key, out var old) && old == value) return;
            values[key] = value;
            changed = true;
        }

        public static void DeleteAll()
        {
            values.Clear();
            changed = true;
        }

        public static void Save()
        {
            if (changed && file != null) File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
            changed = false;
        }

        internal static void Load(string path)
        {
            file = path;
            changed = false;
            values = File.Exists(path)
                ? File.ReadAllLines(path).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                : new Dictionary<string, int>();
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log(message.ToString());
        public static void LogWarning(object message) => Engine.Log("Warning: " + message);
        public static void LogError(object message) => Engine.Log("Error: " + message);
    }

    public static class Application
    {
        /// <summary>
        /// Opens nothing, unlike Unity; it only logs the address.
        /// </summary>
        public static void OpenURL(string url) => Engine.Log("Opens " + url);
    }

    public class Animator : Behaviour
    {
        // Triggers set and not yet reset; the stand-in plays no animation, so nothing consumes them.
        public readonly HashSet<string> triggers = new HashSet<string>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetTrigger(string trigger)
        {
            triggers.Add(trigger);
            Engine.Log(gameObject.name + " animates " + trigger);
        }

        public void ResetTrigger(string trigger)
        {
            triggers.Remove(trigger);
            Engine.Log(gameObject.name + " resets " + trigger);
        }

        public void SetBool(string parameter, bool value)
        {
            bools[parameter] = value;
            Engine.Log(gameObject.name + " sets " + parameter + " " + value);
        }

        public bool GetBool(string parameter) => bools.TryGetValue(parameter, out var value) && value;
    }

    public class AudioSource : Behaviour
    {
        public bool playOnAwake = true;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Plays no sound, and isPlaying stays true once set, whereas in Unity it turns false when
        /// the clip ends.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
            Engine.Log(gameObject.name + " plays");
        }
    }

    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public class Rigidbody2D : Component
    {
        public RigidbodyType2D bodyType;
        public float gravityScale = 1;
        public Vector2 velocity;
        internal Vector2 force;

        /// <summary>
        /// Takes no force mode and ignores mass; Engine.MoveBody adds the summed force to velocity
        /// as if the mass were 1.
        /// </summary>
        public void AddForce(Vector2 added)
        {
            force = new Vector2(force.x + added.x, force.y + added.y);
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public class HingeJoint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
        internal Vector3? offset;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        /// <summary>
        /// Unity's RangeAttribute keeps min and max for the inspector; this one discards them.
        /// </summary>
        public RangeAttribute(float min, float max)
        {
        }
    }
}
