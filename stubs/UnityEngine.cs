// Stand-in for the Unity engine (UnityEngine.dll): not Unity, just the members that the game's scripts call,
// plus what the host's part (example/) needs to build a scene and feed input. It plays frames of 0.02 s,
// sends the scripts their messages by name, and checks sphere colliders for overlaps and rays.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        public static implicit operator bool(Object o) => o != null;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        public GameObject gameObject => this;
        internal readonly List<Component> components = new List<Component>();
        bool self = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.objects.Add(this);
        }
        public bool activeSelf => self;
        public bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value)
        {
            self = value;
            if (value) PlayerLoop.Wake();
        }
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public static GameObject Find(string name) => PlayerLoop.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<(float due, string method, float rate)> invokes = new List<(float, string, float)>();
        public void Invoke(string methodName, float time) => invokes.Add((Time.time + time, methodName, -1));
        public void InvokeRepeating(string methodName, float time, float repeatRate) => invokes.Add((Time.time + time, methodName, repeatRate));
    }

    // The player loop: the loaded scene's objects and one frame at a time.
    public static class PlayerLoop
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static string pending;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static IEnumerable<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        static bool Running(MonoBehaviour b) => b.enabled && b.gameObject.activeInHierarchy;

        public static void Send(object target, string message, params object[] args)
        {
            var key = (target.GetType(), message);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
        }

        internal static void Wake()
        {
            foreach (var b in Behaviours())
                if (!b.awoken && b.gameObject.activeInHierarchy)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
        }

        // A scene asked for by LoadLevel is built between frames, before the next one plays.
        public static void Frame()
        {
            if (pending != null)
            {
                Application.loadedLevelName = pending;
                pending = null;
                objects.Clear();
                Physics.touching.Clear();
                SceneManager.scenes.First(s => s.name == Application.loadedLevelName).build();
                Wake();
            }
            Time.deltaTime = 0.02f * Time.timeScale;
            Time.time += Time.deltaTime;
            var behaviours = Behaviours();
            foreach (var b in behaviours)
                if (!b.started && Running(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            if (Time.timeScale > 0)
            {
                foreach (var b in behaviours) if (Running(b)) Send(b, "FixedUpdate");
                Physics.Step();
            }
            foreach (var b in behaviours) if (Running(b)) Send(b, "Update");
            foreach (var b in behaviours)
                foreach (var i in b.invokes.Where(i => i.due <= Time.time).ToList())
                {
                    b.invokes.Remove(i);
                    if (i.rate >= 0) b.invokes.Add((i.due + i.rate, i.method, i.rate));
                    Send(b, i.method);
                }
            Input.EndFrame();
        }
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1;
    }

    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static readonly Dictionary<string, float> values = File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => float.Parse(p[1], CultureInfo.InvariantCulture))
            : new Dictionary<string, float>();
        public static int GetInt(string key) => (int)GetFloat(key);
        public static float GetFloat(string key) => values.TryGetValue(key, out var v) ? v : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void Save() => File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture)));
        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Application
    {
        public static string loadedLevelName;
        public static int loadedLevel => SceneManager.scenes.FindIndex(s => s.name == loadedLevelName);
        public static event Action quitting;
        public static void LoadLevel(string name) => PlayerLoop.pending = name;
        public static void LoadLevel(int index) => LoadLevel(SceneManager.scenes[index].name);
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
        public static void Quit() => quitting?.Invoke();
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static readonly Vector3 zero = new Vector3(0, 0, 0), up = new Vector3(0, 1, 0), forward = new Vector3(0, 0, 1);
        public float sqrMagnitude => x * x + y * y + z * z;
        public float magnitude => (float)Math.Sqrt(sqrMagnitude);
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public static Vector3 operator *(float f, Vector3 a) => a * f;
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);
        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
            return new Vector3(r.x, r.y, r.z);
        }
        public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);
        static Quaternion Axis(float deg, float ax, float ay, float az)
        {
            double h = deg * Math.PI / 360;
            float s = (float)Math.Sin(h);
            return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(h));
        }
        // Unity's order: z, then x, then y
        public static Quaternion Euler(float x, float y, float z) => Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1);
        public static Quaternion LookRotation(Vector3 forward)
        {
            if (forward.sqrMagnitude == 0) return identity;
            double flat = Math.Sqrt(forward.x * forward.x + forward.z * forward.z);
            return Euler((float)(-Math.Atan2(forward.y, flat) * 180 / Math.PI), (float)(Math.Atan2(forward.x, forward.z) * 180 / Math.PI), 0);
        }
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
            if (dot < 0) { dot = -dot; b = new Quaternion(-b.x, -b.y, -b.z, -b.w); }
            double wa = 1 - t, wb = t;
            if (dot < 0.9995f)
            {
                double angle = Math.Acos(dot), sin = Math.Sin(angle);
                wa = Math.Sin((1 - t) * angle) / sin;
                wb = Math.Sin(t * angle) / sin;
            }
            var q = new Quaternion((float)(wa * a.x + wb * b.x), (float)(wa * a.y + wb * b.y), (float)(wa * a.z + wb * b.z), (float)(wa * a.w + wb * b.w));
            float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }
        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public void Translate(Vector3 translation) => position += TransformDirection(translation);
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        public Vector3 center;
        internal Vector3 world => transform.position + transform.rotation * center;
    }

    public class Collision
    {
        public GameObject gameObject;
        public Collider collider;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        static List<SphereCollider> Active() => PlayerLoop.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<SphereCollider>()).ToList();

        internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // Sends OnTriggerEnter, or OnCollisionEnter, to both objects of each pair of colliders that begins to overlap.
        internal static void Step()
        {
            var colliders = Active();
            var at = colliders.Select(c => c.world).ToArray();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    SphereCollider a = colliders[i], b = colliders[j];
                    float r = a.radius + b.radius;
                    if ((at[i] - at[j]).sqrMagnitude >= r * r) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    foreach (var (self, other) in new[] { (a, b), (b, a) })
                        foreach (var m in self.GetComponents<MonoBehaviour>())
                            if (trigger) PlayerLoop.Send(m, "OnTriggerEnter", other);
                            else PlayerLoop.Send(m, "OnCollisionEnter", new Collision { gameObject = other.gameObject, collider = other });
                }
            touching.Clear();
            touching.UnionWith(now);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float nearest = maxDistance;
            var d = direction * (1 / direction.magnitude);
            foreach (var c in Active())
            {
                var oc = c.world - origin;
                float along = Vector3.Dot(oc, d), r2 = c.radius * c.radius, miss = oc.sqrMagnitude - along * along;
                if (oc.sqrMagnitude <= r2 || along < 0 || miss > r2) continue;
                float at = along - (float)Math.Sqrt(r2 - miss);
                if (at <= nearest) { nearest = at; hitInfo.collider = c; }
            }
            return hitInfo.collider != null;
        }
    }

    public enum KeyCode { A, C, Escape, UpArrow, DownArrow, LeftArrow, RightArrow }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        public static Touch[] touches = new Touch[0];
        public static Vector3 acceleration;
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static void Press(KeyCode key) { if (held.Add(key)) down.Add(key); }
        public static void Release(KeyCode key) { if (held.Remove(key)) up.Add(key); }
        internal static void EndFrame() { down.Clear(); up.Clear(); }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public class GUIElement : Behaviour
    {
        public Rect pixelInset;
        public bool HitTest(Vector3 screenPosition) => screenPosition.x >= pixelInset.x && screenPosition.x <= pixelInset.x + pixelInset.width
            && screenPosition.y >= pixelInset.y && screenPosition.y <= pixelInset.y + pixelInset.height;
    }

    public class GUITexture : GUIElement { }

    public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }

    public class AnimationState
    {
        public float speed = 1;
        public WrapMode wrapMode;
        public int layer;
    }

    public class Animation : Behaviour
    {
        public WrapMode wrapMode;
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        readonly SortedDictionary<int, string> playing = new SortedDictionary<int, string>();
        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();
        public bool Play(string animation) { playing[this[animation].layer] = animation; return true; }
        public void CrossFade(string animation, float fadeLength = 0.3f) => Play(animation);
        public void CrossFadeQueued(string animation, float fadeLength) => Play(animation);
        public void Stop(string name) { if (IsPlaying(name)) playing.Remove(this[name].layer); }
        public bool IsPlaying(string name) => playing.TryGetValue(this[name].layer, out var p) && p == name;
        public IEnumerable<string> clips => playing.Values;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
    }

    public class Camera : Behaviour { }

    public class Sprite : Object { }
}

namespace UnityEngine.SceneManagement
{
    // The game's scenes in build order; the host's part registers how each is built.
    public static class SceneManager
    {
        public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text; }
    public class Image : Behaviour { public Sprite sprite; }
    public class Button : Behaviour { public bool interactable = true; }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current = new EventSystem();
        public GameObject currentSelectedGameObject { get; private set; }
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer { }
}
