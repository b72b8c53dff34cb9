// A plain stand-in for Unity and its Input System: only the members called, plain values, no rendering,
// no physics solver. What is marked "not Unity's" is for the example and tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class CreateAssetMenuAttribute : Attribute { public string menuName; }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class SerializeField : Attribute { }
    public class Object { public string name; }
    public class ScriptableObject : Object { public static T CreateInstance<T>() where T : ScriptableObject => Activator.CreateInstance<T>(); }

    public class GameObject : Object
    {
        static readonly List<GameObject> all = new();
        readonly List<Component> components = new();
        public string tag;
        public int layer;
        public bool activeSelf = true;
        public Transform transform { get; }
        public GameObject(string name) { this.name = name; all.Add(this); transform = AddComponent<Transform>(); }
        /// <summary>
        /// Only sets the flag; Unity also deactivates the children and calls OnDisable or OnEnable
        /// on the components.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        /// <summary>
        /// Calls no Awake or OnEnable, unlike Unity, which runs them as the component is added.
        /// </summary>
        public T AddComponent<T>() where T : Component { T c = Activator.CreateInstance<T>(); c.gameObject = this; components.Add(c); return c; }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// Returns the newest match, inactive objects included, and null for an unknown tag; Unity
        /// searches only active objects and throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => all.FindLast(o => o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public bool enabled = true;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.tag == tag;
    }
    public class Transform : Component { public Vector3 position; }
    public class Collider2D : Component { }
    public class Collision2D { public GameObject gameObject; }
    public class WaitForSeconds(float seconds) { public readonly float seconds = seconds; }

    public class MonoBehaviour : Component
    {
        static readonly List<(IEnumerator routine, float wake)> waiting = new();
        public void StartCoroutine(IEnumerator routine) => Resume(routine);
        static void Resume(IEnumerator r) { if (r.MoveNext()) waiting.Add((r, Time.time + ((r.Current as WaitForSeconds)?.seconds ?? 0))); }
        public static void StepCoroutines() // not Unity's: each frame, goes on with those whose wait is over
        {
            foreach (var c in waiting.Where(c => c.wake <= Time.time).ToList()) { waiting.Remove(c); Resume(c.routine); }
        }
    }

    /// <summary>
    /// These are plain writable fields; in Unity they are read-only and advanced by the engine.
    /// </summary>
    public static class Time { public static float time, deltaTime = 0.02f, fixedDeltaTime = 0.02f; }
    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
    }

    public struct LayerMask
    {
        int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new() { value = value };
    }

    public struct Vector2(float x, float y)
    {
        public float x = x, y = y;
        public static Vector2 zero => new();
        public static Vector2 down => new(0, -1);
        public float sqrMagnitude => x * x + y * y;
        /// <summary>
        /// A zero vector divides by zero here, while Unity gives a zero vector.
        /// </summary>
        public Vector2 normalized => this / MathF.Sqrt(sqrMagnitude);
        public static float Distance(Vector2 a, Vector2 b) => MathF.Sqrt((a - b).sqrMagnitude);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
        public static Vector2 operator *(float d, Vector2 a) => a * d;
        public static Vector2 operator /(Vector2 a, float d) => a * (1 / d);
        public static implicit operator Vector3(Vector2 v) => new() { x = v.x, y = v.y };
        public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Vector3
    {
        public float x, y;
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector2(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t));
    }

    public enum RigidbodyType2D { Dynamic, Kinematic }
    public enum RigidbodyConstraints2D { None, FreezeAll }
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1, gravityScale = 1;
        public RigidbodyType2D bodyType;
        public RigidbodyConstraints2D constraints;
        public Vector2 position { get => transform.position; set => transform.position = value; }
        public void MovePosition(Vector2 position) => this.position = position;
        public void AddForce(Vector2 force) => velocity += force / mass * Time.fixedDeltaTime;
    }
    public class SpringJoint2D : Component { public Rigidbody2D connectedBody; public float distance; }
    public class AudioClip : Object { }
    public class AudioSource : Component { public AudioClip clip; public bool loop, isPlaying; public void Play() => isPlaying = true; }
    public class Animator : Component
    {
        readonly Dictionary<int, bool> bools = new();
        /// <summary>
        /// string.GetHashCode can differ between runs in .NET, unlike Unity's fixed hash.
        /// </summary>
        public static int StringToHash(string name) => name.GetHashCode();
        public void SetBool(int id, bool value) => bools[id] = value;
        public bool GetBool(int id) => bools.GetValueOrDefault(id);
    }
    public class Camera : Component
    {
        public float orthographicSize = 5;
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
    }
}

namespace UnityEngine.InputSystem
{
    public class PlayerInput : Component { }

    public class InputAction
    {
        object value;
        public string name;
        public bool enabled;
        public event Action<CallbackContext> started, performed, canceled;
        public struct CallbackContext { }
        public void Enable() => enabled = true;
        public void Disable() => enabled = false;
        /// <summary>
        /// A stored value of another type gives default here, where Unity throws.
        /// </summary>
        public T ReadValue<T>() => value is T t ? t : default;
        public void Press(object value = null) // not Unity's: what a device does, ignored while disabled
        {
            if (!enabled) return;
            this.value = value;
            started?.Invoke(default);
            performed?.Invoke(default);
        }
        public void Release() // not Unity's
        {
            if (!enabled) return;
            value = null;
            canceled?.Invoke(default);
        }
    }

    public class InputActionMap
    {
        internal readonly List<InputAction> actions = new();
        public string name;
        public InputAction AddAction(string name) { actions.Add(new() { name = name }); return actions.Last(); }
        public void Enable() => actions.ForEach(a => a.Enable());
        public void Disable() => actions.ForEach(a => a.Disable());
    }

    public class InputActionAsset : ScriptableObject
    {
        readonly List<InputActionMap> maps = new();
        public InputActionMap AddActionMap(string name) { maps.Add(new() { name = name }); return maps.Last(); }
        public InputAction FindAction(string name) => maps.SelectMany(m => m.actions).FirstOrDefault(a => a.name == name);
        public void Enable() => maps.ForEach(m => m.Enable());
        public void Disable() => maps.ForEach(m => m.Disable());
    }
}
