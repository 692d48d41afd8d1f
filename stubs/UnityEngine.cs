// Plain stand-in for the Unity engine (UnityEngine), which can't be had here. It keeps the objects of one
// scene and runs the scripts' lifecycle as Unity does; there is no renderer, physics simulation, audio
// device or editor. It holds only the members that src/ uses, and Host, the driver that does the host's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests")]

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;
        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool Alive(Object o) { return !(o is null) && !o.destroyed; }
        public static implicit operator bool(Object o) { return Alive(o); }
        public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// A zero delay destroys at once here, unlike Unity, which waits at least until the end of
        /// the current frame; OnDestroy is never sent.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (t > 0f) Host.timed.Add(new KeyValuePair<double, Object>(Time.now + t, obj));
            else DestroyNow(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            obj.destroyed = true;
            if (obj is Component c) c.gameObject.components.Remove(c);
            if (!(obj is GameObject go)) return;
            foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
            foreach (Component part in go.components) part.destroyed = true;
            go.transform.Attach(null);
            Host.objects.Remove(go);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = (GameObject)Instantiate(original);
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            return copy;
        }

        /// <summary>
        /// Only a GameObject can be cloned here: a component throws InvalidCastException, whereas
        /// Unity clones its object and returns the copied component. The clone's root is also
        /// always active, even when the original is not, unlike Unity.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject source = (GameObject)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Copy(source, map);
            copy.name = source.name + "(Clone)";
            copy.active = true;
            copy.transform.localPosition = source.transform.position;
            copy.transform.localRotation = source.transform.rotation;
            foreach (Object part in map.Values.Where(p => p is MonoBehaviour).ToArray()) Remap(part, map);
            return copy;
        }

        /// <summary>
        /// Each component is copied field by field, private fields included, whereas Unity copies
        /// only serialized fields; the copies get Awake at the next Host.Frame, while Unity runs it
        /// inside Instantiate.
        /// </summary>
        static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name) { tag = source.tag, active = source.active };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                Component n = (Component)c.MemberwiseClone();
                n.gameObject = go;
                if (n is MonoBehaviour b) b.Reset();
                go.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in source.transform.children) Copy(child.gameObject, map).transform.Attach(go.transform);
            return go;
        }

        // Points the copy's references to the original's own parts at their copies.
        static void Remap(Object part, Dictionary<Object, Object> map)
        {
            for (Type t = part.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(part);
                    if (value is Object o && map.ContainsKey(o)) f.SetValue(part, map[o]);
                    else if (value is Object[] array)
                    {
                        Array copy = (Array)array.Clone();
                        for (int i = 0; i < array.Length; i++)
                            if (!(array[i] is null) && map.ContainsKey(array[i])) copy.SetValue(map[array[i]], i);
                        f.SetValue(part, copy);
                    }
                }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, prefab;
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }
        internal bool inScene { get { return !destroyed && (transform.parent is null ? !prefab : transform.parent.gameObject.inScene); } }
        /// <summary>
        /// Only the flag changes; unlike Unity, no OnEnable or OnDisable is sent.
        /// </summary>
        public void SetActive(bool value) { active = value; }
        public bool CompareTag(string tag) { return this.tag == tag; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        /// <summary>
        /// Awake and Start wait for the next Host.Frame, while Unity calls Awake inside
        /// AddComponent when the object is active.
        /// </summary>
        internal Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(r.type.IsInstanceOfType)) AddComponent(r.type);
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        void Collect<T>(List<T> found)
        {
            if (!active) return;
            found.AddRange(components.OfType<T>());
            foreach (Transform child in transform.children) child.gameObject.Collect(found);
        }

        public void SendMessage(string methodName, object value = null)
        {
            if (!Deliver(methodName, value)) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        public void SendMessageUpwards(string methodName)
        {
            bool found = false;
            for (Transform t = transform; !(t is null); t = t.parent) found |= t.gameObject.Deliver(methodName, null);
            if (!found) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        bool Deliver(string methodName, object value)
        {
            bool found = false;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
                found |= !b.destroyed && Host.Call(b, methodName, value);
            return found;
        }

        public static GameObject Find(string path)
        {
            string[] names = path.Split('/');
            return Host.Active().FirstOrDefault(go => Matches(go.transform, names, names.Length - 1));
        }

        static bool Matches(Transform t, string[] names, int i)
        {
            if (t is null || t.name != names[i]) return false;
            return i == 0 || Matches(t.parent, names, i - 1);
        }

        /// <summary>
        /// A tag that is not defined just finds nothing here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            return Host.Active().FirstOrDefault(go => go.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<Coroutine> routines = new List<Coroutine>();

        internal void Reset()
        {
            awoken = started = false;
            routines = new List<Coroutine>();
        }

        /// <summary>
        /// Starts even on an inactive object, where Unity logs an error and doesn't run the
        /// routine. Any yielded value other than WaitForSeconds, a nested routine or Coroutine
        /// included, waits one frame here, whereas Unity waits for the nested routine to finish.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { routine = routine, owner = this };
            if (c.Step()) routines.Add(c);
            return c;
        }

        public void StopAllCoroutines() { routines.Clear(); }
    }

    public sealed class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        int frame;
        double due;

        internal bool Ready { get { return Host.frameCount > frame && Time.now >= due - 1e-6; } }

        // Runs to the next yield; false once the routine has ended.
        internal bool Step()
        {
            try
            {
                if (!routine.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Host.Report(e, owner.GetType().Name);
                return false;
            }
            frame = Host.frameCount;
            due = Time.now + (routine.Current is WaitForSeconds w ? w.seconds : 0f);
            return true;
        }
    }

    public sealed class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public sealed class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }

        /// <summary>
        /// World position and rotation are kept but world scale is not; Unity's SetParent keeps
        /// scale too by default.
        /// </summary>
        public void SetParent(Transform p)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            Attach(p);
            position = pos;
            rotation = rot;
        }

        internal void Attach(Transform p)
        {
            if (!(parentTransform is null)) parentTransform.children.Remove(this);
            parentTransform = p;
            if (!(p is null)) p.children.Add(this);
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public Transform FindChild(string name) { return children.Find(c => c.name == name); }

        public Vector3 position
        {
            get { return parentTransform is null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform is null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform is null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 right { get { return rotation * Vector3.right; } }

        internal Vector3 TransformPoint(Vector3 p)
        {
            Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, p);
            return parentTransform is null ? local : parentTransform.TransformPoint(local);
        }

        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            if (!(parentTransform is null)) p = parentTransform.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(localRotation) * (p - localPosition);
            return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
        }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
        public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }
        public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
        public void Translate(float x, float y, float z) { position += TransformDirection(new Vector3(x, y, z)); }
        public void LookAt(Transform target) { LookAt(target.position); }
        public void LookAt(Vector3 point) { rotation = Quaternion.LookRotation(point - position); }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 down { get { return new Vector3(0, -1, 0); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }
        public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
        /// <summary>
        /// Vectors count as equal when the squared distance is under 1e-9, which is looser than
        /// Unity's 1e-10.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) { return Dot(a - b, a - b) < 1e-9f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object o) { return o is Vector3 v && x == v.x && y == v.y && z == v.z; }
        public override int GetHashCode() { return (x, y, z).GetHashCode(); }
        public override string ToString() { return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")"; }

        public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
        public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
        public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 d = target - current;
            float m = d.magnitude;
            return m <= maxDistanceDelta || m == 0f ? target : current + d / m * maxDistanceDelta;
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            double half = angle * Math.PI / 360.0;
            Vector3 a = axis.normalized * (float)Math.Sin(half);
            return new Quaternion(a.x, a.y, a.z, (float)Math.Cos(half));
        }

        // Unity's order: z, then x, then y.
        public static Quaternion Euler(float x, float y, float z)
        {
            return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
        }

        public static Quaternion LookRotation(Vector3 forward)
        {
            Vector3 f = forward.normalized;
            Vector3 r = Vector3.Cross(Vector3.up, f).normalized;
            if (f == Vector3.zero) return identity;
            if (r == Vector3.zero) return FromToRotation(Vector3.forward, f);
            Vector3 u = Vector3.Cross(f, r);
            float trace = r.x + u.y + f.z;
            if (trace > 0f)
            {
                float s = (float)Math.Sqrt(trace + 1f) * 2f;
                return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, 0.25f * s);
            }
            if (r.x > u.y && r.x > f.z)
            {
                float s = (float)Math.Sqrt(1f + r.x - u.y - f.z) * 2f;
                return new Quaternion(0.25f * s, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
            }
            if (u.y > f.z)
            {
                float s = (float)Math.Sqrt(1f + u.y - r.x - f.z) * 2f;
                return new Quaternion((u.x + r.y) / s, 0.25f * s, (f.y + u.z) / s, (f.x - r.z) / s);
            }
            float t = (float)Math.Sqrt(1f + f.z - r.x - u.y) * 2f;
            return new Quaternion((f.x + r.z) / t, (f.y + u.z) / t, 0.25f * t, (r.y - u.x) / t);
        }

        public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
        {
            Vector3 a = fromDirection.normalized, b = toDirection.normalized;
            float d = Vector3.Dot(a, b);
            if (d < -0.99999f)
            {
                Vector3 axis = Vector3.Cross(Vector3.right, a);
                return AngleAxis(180f, axis == Vector3.zero ? Vector3.Cross(Vector3.up, a) : axis);
            }
            Vector3 c = Vector3.Cross(a, b);
            Quaternion q = new Quaternion(c.x, c.y, c.z, 1f + d);
            float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
        }

        public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = 2f * Vector3.Cross(u, v);
            return v + q.w * t + Vector3.Cross(u, t);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color yellow { get { return new Color(1f, 0.92f, 0.016f, 1f); } }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
        /// <summary>
        /// The result can't be max itself, while Unity's float Range includes max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class Time
    {
        internal static double now;
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 800;
        public static int height { get; private set; } = 480;
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
    }

    public enum KeyCode { Escape, F, J, K, M }

    public static class Input
    {
        internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
        static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        /// <summary>
        /// An axis that was never set gives 0 here; Unity throws for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }

        internal static void NextFrame()
        {
            down = pressed;
            up = released;
            pressed = new HashSet<KeyCode>();
            released = new HashSet<KeyCode>();
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; private set; }
        public static string loadedLevelName { get; private set; }
        /// <summary>
        /// This only destroys the current objects, at once, and loads no scene content; Unity
        /// builds the new scene at the end of the frame. LoadLevel(int) also leaves loadedLevelName
        /// null, where Unity gives the scene's name.
        /// </summary>
        public static void LoadLevel(int index) { loadedLevel = index; loadedLevelName = null; Host.ClearScene(); }
        public static void LoadLevel(string name) { loadedLevelName = name; Host.ClearScene(); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory, and NewScene clears them; Unity keeps PlayerPrefs on disk
        /// across runs.
        /// </summary>
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { ints[key] = value; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { Console.WriteLine("ray " + start + " " + dir); }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawLine(Vector3 from, Vector3 to) { Console.WriteLine("line " + from + " " + to); }
    }

    // Physics: no simulation. The host delivers contacts with SendMessage; Raycast takes each collider
    // as a sphere round its object.
    public class Collider : Behaviour
    {
        internal virtual float reach { get { return 0.5f; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override float reach { get { return Math.Max(size.x, Math.Max(size.y, size.z)) / 2f; } }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override float reach { get { return radius; } }
    }

    public class CharacterController : Collider
    {
        public bool isGrounded { get; set; }
        /// <summary>
        /// Moves with no collision test and never sets isGrounded, both of which Unity's Move does.
        /// </summary>
        public void Move(Vector3 motion) { transform.position += motion; }
    }

    public class Collider2D : Behaviour { }

    public struct ContactPoint
    {
        public Vector3 point, normal;
        public ContactPoint(Vector3 point, Vector3 normal) { this.point = point; this.normal = normal; }
    }

    public class Collision
    {
        public Collider collider { get; private set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public ContactPoint[] contacts { get; private set; }
        public Collision(Collider collider, params ContactPoint[] contacts) { this.collider = collider; this.contacts = contacts; }
    }

    public class Collision2D
    {
        public Collider2D collider { get; private set; }
        public Collision2D(Collider2D collider) { this.collider = collider; }
    }

    public class ControllerColliderHit
    {
        public Collider collider { get; private set; }
        public Vector3 point { get; private set; }
        public ControllerColliderHit(Collider collider, Vector3 point) { this.collider = collider; this.point = point; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            Vector3 d = direction.normalized;
            foreach (GameObject go in Host.Active())
                foreach (Collider c in go.components.OfType<Collider>().Where(c => c.enabled))
                {
                    Vector3 toCentre = go.transform.position - origin;
                    float along = Vector3.Dot(toCentre, d);
                    float off2 = Vector3.Dot(toCentre, toCentre) - along * along;
                    float r = c.reach;
                    if (off2 > r * r) continue;
                    float enter = along - (float)Math.Sqrt(r * r - off2);
                    if (enter < 0f || enter >= nearest) continue;
                    nearest = enter;
                    hitInfo.collider = c;
                    hitInfo.point = origin + d * enter;
                }
            return !(hitInfo.collider is null);
        }
    }

    public class Rigidbody : Component
    {
        public float mass = 1f;
        public bool useGravity = true, isKinematic;
        public Vector3 velocity;
        /// <summary>
        /// Adds force/mass to velocity at once, like an impulse, where Unity's default mode applies
        /// force over a physics step; nothing here moves the body by its velocity or gravity.
        /// </summary>
        public void AddForce(Vector3 force) { velocity += force / mass; }
    }

    public enum WrapMode { Default, Once, Loop }
    public enum PlayMode { StopSameLayer, StopAll }

    public class AnimationState
    {
        public float length;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;
        public WrapMode wrapMode;

        public AnimationState this[string name]
        {
            get
            {
                // Any name gets a fresh state, where Unity gives null for an animation the
                // component doesn't have.
                if (!states.ContainsKey(name)) states[name] = new AnimationState();
                return states[name];
            }
        }

        /// <summary>
        /// IsPlaying stays true until Stop or another Play, even with WrapMode.Once, whereas Unity
        /// stops when the clip ends.
        /// </summary>
        public bool Play(string animation) { playing = animation; return true; }
        public void CrossFade(string animation, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer) { playing = animation; }
        public void Stop() { playing = null; }
        public bool IsPlaying(string name) { return playing == name; }
    }

    public class Animator : Behaviour
    {
        internal string state;
        public void Play(string stateName) { state = stateName; }
    }

    public class Material : Object { }

    public class Renderer : Component
    {
        public Material material;
    }

    public class SkinnedMeshRenderer : Renderer { }
    public class MeshRenderer : Renderer { }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class Camera : Behaviour { }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
    }

    public class GUIText : Behaviour
    {
        public Vector2 pixelOffset;
        public int fontSize;
    }

    public class AudioClip : Object { }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Pause; Unity clears it when the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { Console.WriteLine("play " + clip.name); }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Console.WriteLine("play " + clip.name); }
    }

    // No Android device here: the calls made on the Java side are written out.
    public class AndroidJavaObject
    {
        internal string javaName;

        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine(javaName + "." + methodName + "(" + string.Join(", ", args.Select(a => "\"" + a + "\"")) + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { javaName = className; }
        /// <summary>
        /// Always returns an object that writes out its later calls, so any T that isn't assignable
        /// from AndroidJavaObject throws InvalidCastException; Unity returns the Java method's
        /// result.
        /// </summary>
        public T CallStatic<T>(string methodName) { return (T)(object)new AndroidJavaObject { javaName = javaName + "." + methodName + "()" }; }
    }

    // The host's part: runs frames, presses keys, makes prefabs and starts clean scenes.
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<KeyValuePair<double, Object>> timed = new List<KeyValuePair<double, Object>>();
        internal static int frameCount;
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        internal static IEnumerable<GameObject> Live() { return objects.Where(go => go.inScene).ToArray(); }
        internal static IEnumerable<GameObject> Active() { return Live().Where(go => go.activeInHierarchy); }

        public static void NewScene()
        {
            objects.Clear();
            timed.Clear();
            Time.now = 0;
            Time.timeScale = 1f;
            Input.pressed.Clear();
            Input.released.Clear();
            Input.axes.Clear();
            Input.NextFrame();
            PlayerPrefs.ints.Clear();
            Screen.SetResolution(800, 480, false);
            AudioListener.volume = 1f;
        }

        internal static void ClearScene()
        {
            foreach (GameObject go in Live()) Object.DestroyNow(go);
        }

        // A GameObject kept out of the scene: its scripts don't run and Find doesn't see it.
        public static GameObject Prefab(string name) { return new GameObject(name) { prefab = true }; }

        public static void Press(KeyCode key) { Input.pressed.Add(key); }
        public static void Release(KeyCode key) { Input.released.Add(key); }
        public static void SetAxis(string axisName, float value) { Input.axes[axisName] = value; }

        public static void Frame(float seconds = 0.02f, int count = 1)
        {
            for (int i = 0; i < count; i++) Step(seconds);
        }

        /// <summary>
        /// Only Awake, Start, Update and coroutines run here; unlike Unity, FixedUpdate,
        /// LateUpdate, OnEnable and OnDisable are never called, and scripts added mid-frame first
        /// run at the next step.
        /// </summary>
        static void Step(float seconds)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.now += Time.deltaTime;
            Input.NextFrame();
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken))
            {
                b.awoken = true;
                Call(b, "Awake", null);
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
                if (Runs(b))
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
                if (Runs(b)) Call(b, "Update", null);
            // A coroutine on a deactivated object only pauses and resumes on reactivation, whereas
            // Unity stops it for good.
            foreach (MonoBehaviour b in Behaviours())
                foreach (Coroutine c in b.routines.ToArray())
                    if (Live(b) && b.routines.Contains(c) && c.Ready && !c.Step()) b.routines.Remove(c);
            foreach (KeyValuePair<double, Object> due in timed.Where(t => t.Key <= Time.now + 1e-6).ToArray())
            {
                timed.Remove(due);
                Object.DestroyNow(due.Value);
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Active().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
        }

        static bool Live(MonoBehaviour b) { return !b.destroyed && b.gameObject.inScene && b.gameObject.activeInHierarchy; }
        static bool Runs(MonoBehaviour b) { return b.enabled && Live(b); }

        // Calls a script's method by name, public or not, as the engine does; false when it has none.
        // An exception is written out and the game goes on, as in Unity.
        internal static bool Call(MonoBehaviour b, string name, object value)
        {
            string key = b.GetType().FullName + "." + name;
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
                methods[key] = m;
            }
            if (m == null) return false;
            try
            {
                m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
            }
            catch (Exception e)
            {
                Report(e, b.GetType().Name + "." + name);
            }
            return true;
        }

        internal static void Report(Exception e, string where) { Console.WriteLine(e.GetType().Name + ": " + e.Message + " in " + where); }
    }
}
