// Stand-in for the Unity engine, which is not rebuilt: only the members that src/ControloJogador.cs calls,
// and the little of the engine that makes it run (objects, components, the frame loop, keys, trigger contacts),
// which the example and the tests drive through Engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            all.Add(this);
        }

        public GameObject gameObject => this;
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { public bool enabled = true; }
    public class MonoBehaviour : Behaviour { }
    public class Animator : Behaviour { }
    public class Collider : Component { public bool isTrigger; }
    public class BoxCollider : Collider { }
    public class Transform : Component { public Vector3 position; public Quaternion rotation; }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Quaternion { public float x, y, z, w; }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)Math.Floor(f);
    }

    public enum KeyCode { A, D, S, W, Space }

    public static class Input
    {
        internal static HashSet<string> held = new HashSet<string>(), heldBefore = new HashSet<string>();
        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKey(KeyCode key) => GetKey(key.ToString());
        public static bool GetKeyDown(KeyCode key) => GetKey(key) && !heldBefore.Contains(key.ToString());
        public static bool GetKeyUp(KeyCode key) => !GetKey(key) && heldBefore.Contains(key.ToString());
    }

    /// <summary>The engine's part: a new scene, and frames with the keys held and the contacts made in them.</summary>
    public static class Engine
    {
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        public static void Clear()
        {
            GameObject.all.Clear();
            started.Clear();
            Input.held = new HashSet<string>();
            Input.heldBefore = new HashSet<string>();
            Time.time = Time.deltaTime = 0;
        }

        /// <summary>
        /// Runs one frame of the given length. Start runs once on each active MonoBehaviour before its first
        /// Update; then each walker that meets an active trigger gets OnTriggerEnter; then each MonoBehaviour
        /// still active gets Update. One that its object turns on in this frame begins in the next.
        /// </summary>
        public static void Frame(float seconds, IEnumerable<string> keys, params (GameObject walker, GameObject other)[] contacts)
        {
            Time.deltaTime = seconds;
            Time.time += seconds;
            Input.heldBefore = Input.held;
            Input.held = new HashSet<string>(keys);
            var live = GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var behaviour in live)
                if (behaviour.gameObject.activeSelf && started.Add(behaviour))
                    Call(behaviour, "Start");
            foreach (var (walker, other) in contacts)
            {
                var collider = other.GetComponent<Collider>();
                if (other.activeSelf && collider != null && collider.isTrigger)
                    foreach (var behaviour in walker.components.OfType<MonoBehaviour>())
                        Call(behaviour, "OnTriggerEnter", collider);
            }
            foreach (var behaviour in live)
                if (behaviour.gameObject.activeSelf && started.Contains(behaviour))
                    Call(behaviour, "Update");
        }

        static void Call(MonoBehaviour behaviour, string method, params object[] arguments) =>
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(behaviour, arguments);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}
