// Stand-in for the Unity engine (UnityEngine), which does not run here: a plain engine with no renderer and no
// physics, holding only the members that the game calls. It does the real work of the object tree, components,
// lifecycle in Unity's order, the frame loop with scaled and unscaled time, coroutines, Invoke and SendMessage by
// name, tags, transform maths and saved prefs. Sounds, logs, scene loads, quit and URLs print one line each.
// The host (example/) builds the scenes through Engine.SceneBuilder and drives frames with Engine.Step/Run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string objectName;
        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = !a, bn = !b;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && !this; }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        /// <summary>
        /// Returns the bare name, whereas Unity's ToString also appends the type in parentheses.
        /// </summary>
        public override string ToString() { return name; }

        /// <summary>
        /// Only a GameObject can be cloned here, and any other Object fails the cast. Unity also
        /// clones a component together with its whole object and returns the copied component.
        /// </summary>
        public static Object Instantiate(Object original) { return ((GameObject)original).Copy(null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copy = ((GameObject)original).Copy(null);
            // Copy has already run Awake and OnEnable on the clone before this position and
            // rotation are set, so those calls see the original's local values. Unity applies the
            // given pose before Awake.
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
        public static void Destroy(Object o, float t = 0) { if (o) Engine.destroys.Add(new KeyValuePair<float, Object>(Time.time + t, o)); }
        public static void DontDestroyOnLoad(Object o) { ((o as Component) != null ? ((Component)o).gameObject : (GameObject)o).keep = true; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, inScene = true, keep;
        /// <summary>
        /// Any string is accepted as a tag, unlike Unity, which throws when the tag is not defined
        /// in the project.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name = "New Game Object") : this(name, true) { }
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            if (inScene) Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return inScene && !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Engine.Sync(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Engine.Sync(this);
            return c;
        }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            if (found != null) return found;
            foreach (var child in transform.children)
                if (child.gameObject.activeInHierarchy && (found = child.gameObject.GetComponentInChildren<T>()) != null) return found;
            return default(T);
        }

        /// <summary>Calls the named method on every MonoBehaviour of this object, as Unity does.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
            {
                object result;
                // String arguments are converted to the receiver's parameter type, and enums are
                // parsed by name. Unity passes the value unchanged, so a mismatched type fails
                // there.
                received |= Engine.Call(b, methodName, value, true, out result);
                if (result is IEnumerator) b.StartCoroutine((IEnumerator)result);
            }
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // An undefined tag simply gives an empty array here, while Unity throws for a tag it
            // does not know.
            return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }

        internal GameObject Copy(Transform parent)
        {
            var copy = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, active = false };
            copy.transform.SetParent(parent);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            foreach (var c in components)
            {
                if (c is Transform) continue;
                var n = (Component)Activator.CreateInstance(c.GetType());
                for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsNotSerialized) f.SetValue(n, f.GetValue(c));
                n.gameObject = copy;
                copy.components.Add(n);
            }
            foreach (var child in transform.children.ToArray()) child.gameObject.Copy(copy.transform);
            copy.active = active;
            Engine.Sync(copy);
            return copy;
        }
    }

    public class Component : Object
    {
        [NonSerialized] GameObject owner;
        public GameObject gameObject { get { return owner; } internal set { owner = value; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public void SendMessage(string methodName, object value = null) { owner.SendMessage(methodName, value); }
        internal virtual void EngineUpdate() { }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        [NonSerialized] internal bool awoken, isOn, started;
        public bool enabled
        {
            get { return isEnabled; }
            set { if (isEnabled == value) return; isEnabled = value; if (gameObject != null) Engine.Sync(gameObject); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.Start(this, routine, null); }
        public Coroutine StartCoroutine(string methodName)
        {
            var m = Engine.Method(GetType(), methodName);
            return Engine.Start(this, (IEnumerator)m.Invoke(this, null), methodName);
        }
        public void StopCoroutine(string methodName) { foreach (var c in Engine.coroutines.Where(c => c.owner == this && c.methodName == methodName)) c.done = true; }
        public void StopCoroutine(Coroutine routine) { routine.done = true; }
        public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Pending { owner = this, method = methodName, at = Time.time + time }); }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done;
        internal object wait;
        internal float resumeAt;
        internal int frame;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1;
        public static int frameCount { get; internal set; }
    }

    /// <summary>The host's side of the engine: the frame loop, scene changes and contacts.</summary>
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        internal class Pending { public MonoBehaviour owner; public string method; public float at; }
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<KeyValuePair<float, Object>> destroys = new List<KeyValuePair<float, Object>>();
        internal static string pendingScene;
        static float fixedTime;
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        /// <summary>Builds the named scene: the host's part, as Unity loads a scene file.</summary>
        public static Action<string> SceneBuilder;
        /// <summary>Every line of an error or exception that a script raised, as Unity's console shows them.</summary>
        public static readonly List<string> Errors = new List<string>();
        public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.destroyed).ToArray(); } }

        public static void LoadScene(string name)
        {
            foreach (var o in objects.Where(o => o.transform.parent == null && !o.keep).ToArray()) DestroyNow(o);
            if (SceneBuilder != null) SceneBuilder(name);
        }

        public static void Reset()
        {
            foreach (var o in objects.Where(o => o.transform.parent == null).ToArray()) DestroyNow(o);
            coroutines.Clear(); invokes.Clear(); destroys.Clear(); Errors.Clear(); Physics.ignored.Clear();
            pendingScene = null;
            Time.time = Time.unscaledTime = fixedTime = 0;
            Time.timeScale = 1;
            Time.frameCount = 0;
        }

        public static void Run(float seconds) { for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Step(); }

        public static void Step()
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = FrameTime;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.unscaledTime += FrameTime;
            foreach (var b in Behaviours()) if (b.isOn && !b.started && b is MonoBehaviour) { b.started = true; object r; Call(b, "Start", null, false, out r); if (r is IEnumerator) ((MonoBehaviour)b).StartCoroutine((IEnumerator)r); }
            fixedTime += Time.deltaTime;
            while (fixedTime >= Time.fixedDeltaTime - 1e-5f)
            {
                fixedTime -= Time.fixedDeltaTime;
                float dt = Time.deltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Broadcast("FixedUpdate");
                Resume(c => c.wait is WaitForFixedUpdate);
                Time.deltaTime = dt;
            }
            Time.time += Time.deltaTime;
            Broadcast("Update");
            foreach (var b in Behaviours()) if (b.isOn) b.EngineUpdate();
            foreach (var i in invokes.Where(i => i.at <= Time.time + 1e-5f).OrderBy(i => i.at).ToArray())
            {
                invokes.Remove(i);
                if (i.owner && !Call(i.owner, i.method, null, false))
                    Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
            }
            Resume(c => c.wait == null || c.wait is int ? c.frame < Time.frameCount : c.wait is WaitForSeconds && Time.time + 1e-5f >= c.resumeAt);
            Broadcast("LateUpdate");
            Resume(c => c.wait is WaitForEndOfFrame);
            foreach (var d in destroys.Where(d => d.Key <= Time.time + 1e-5f).ToArray()) { destroys.Remove(d); DestroyNow(d.Value); }
            coroutines.RemoveAll(c => c.done);
            if (pendingScene != null) { var s = pendingScene; pendingScene = null; LoadScene(s); }
        }

        /// <summary>OnTriggerEnter on obj with other's collider, when neither is off or ignored.</summary>
        public static bool Trigger(GameObject obj, GameObject other)
        {
            var col = other.GetComponent<Collider>();
            if (!Touching(obj, other)) return false;
            // Only obj receives the message; Unity sends it to the scripts of both objects.
            foreach (var b in obj.GetComponents<MonoBehaviour>()) Call(b, "OnTriggerEnter", col, false);
            return true;
        }

        /// <summary>OnCollisionEnter on obj from other, with the contact at other's position.</summary>
        public static bool Collide(GameObject obj, GameObject other)
        {
            if (!Touching(obj, other)) return false;
            // The single contact point is the other object's position, not a point on the touching
            // surfaces as Unity's physics reports.
            var collision = new Collision { gameObject = other, collider = other.GetComponent<Collider>(), contacts = new[] { new ContactPoint { point = other.transform.position } } };
            foreach (var b in obj.GetComponents<MonoBehaviour>()) Call(b, "OnCollisionEnter", collision, false);
            return true;
        }

        static bool Touching(GameObject a, GameObject b)
        {
            var ca = a.GetComponents<Collider>();
            var cb = b.GetComponents<Collider>();
            // Any two enabled colliders on active objects count as touching, with no Rigidbody or
            // isTrigger flag needed. Unity sends trigger and collision messages only when a
            // Rigidbody is involved, and its isTrigger setting decides which message is sent.
            return a.activeInHierarchy && b.activeInHierarchy && ca.Length > 0 && cb.Length > 0
                && ca.Any(x => x.enabled && cb.Any(y => y.enabled && !Physics.ignored.Contains(Physics.Pair(x, y))));
        }

        static IEnumerable<Behaviour> Behaviours()
        {
            return objects.ToArray().SelectMany(o => o.components.ToArray()).OfType<Behaviour>().Where(b => !b.destroyed);
        }

        static void Broadcast(string message)
        {
            foreach (var b in Behaviours()) if (b.isOn && b.started && b is MonoBehaviour) Call(b, message, null, false);
        }

        internal static MethodInfo Method(Type type, string name)
        {
            MethodInfo m;
            string key = type.FullName + ":" + name;
            if (methods.TryGetValue(key, out m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[key] = m;
        }

        internal static bool Call(Component target, string name, object arg, bool convert) { object r; return Call(target, name, arg, convert, out r); }

        internal static bool Call(Component target, string name, object arg, bool convert, out object result)
        {
            result = null;
            var m = Method(target.GetType(), name);
            if (m == null) return false;
            var ps = m.GetParameters();
            if (ps.Length == 1 && convert && arg is string && ps[0].ParameterType != typeof(string))
                arg = ps[0].ParameterType.IsEnum ? Enum.Parse(ps[0].ParameterType, (string)arg) : Convert.ChangeType(arg, ps[0].ParameterType, CultureInfo.InvariantCulture);
            try { result = m.Invoke(target, ps.Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Fail(target.GetType().Name + "." + name, e.InnerException); }
            return true;
        }

        static void Fail(string where, Exception e)
        {
            Debug.LogError(e.GetType().Name + " in " + where + ": " + e.Message + "\n" + e.StackTrace);
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                c.done = true;
                return c;
            }
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Resume(Func<Coroutine, bool> due)
        {
            foreach (var c in coroutines.ToArray())
                if (!c.done && c.owner && c.owner.gameObject.activeInHierarchy && due(c)) Advance(c);
        }

        static void Advance(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
            }
            catch (Exception e) { c.done = true; Fail(c.owner.GetType().Name + " coroutine", e); return; }
            c.wait = c.routine.Current;
            c.frame = Time.frameCount;
            var w = c.wait as WaitForSeconds;
            if (w != null) c.resumeAt = Time.time + w.seconds;
        }

        internal static void Sync(GameObject go)
        {
            if (!go.inScene) return;
            bool act = go.activeInHierarchy;
            foreach (var b in go.components.OfType<Behaviour>().ToArray())
            {
                if (b.destroyed) continue;
                if (act && !b.awoken) { b.awoken = true; Call(b, "Awake", null, false); }
                bool on = act && b.enabled && b.awoken && !b.destroyed;
                if (on == b.isOn) continue;
                b.isOn = on;
                Call(b, on ? "OnEnable" : "OnDisable", null, false);
            }
            if (!act) foreach (var c in coroutines.Where(c => c.owner && c.owner.gameObject == go)) c.done = true;
            foreach (var child in go.transform.children.ToArray()) Sync(child.gameObject);
        }

        internal static void DestroyNow(Object o)
        {
            if (!o) return;
            var go = o as GameObject;
            if (go == null)
            {
                var c = (Component)o;
                var b = c as Behaviour;
                if (b != null && b.isOn) { b.isOn = false; Call(b, "OnDisable", null, false); }
                // As with whole objects below, OnDestroy runs here even if Awake never did.
                if (b != null) Call(b, "OnDestroy", null, false);
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
            go.active = false;
            Sync(go);
            // Behaviours of an object that was never active still get OnDestroy here; Unity calls
            // OnDestroy only on objects that have been active.
            foreach (var c in go.components.OfType<Behaviour>().ToArray()) Call(c, "OnDestroy", null, false);
            foreach (var c in go.components) c.destroyed = true;
            go.transform.SetParent(null);
            go.destroyed = true;
            objects.Remove(go);
        }
    }

    public class Transform : Component
    {
        [NonSerialized] Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position; Quaternion r = rotation;
                SetParent(value);
                position = p; rotation = r;
            }
        }
        /// <summary>
        /// Local position, rotation and scale are kept, so the world pose changes. Unity's
        /// one-argument SetParent keeps the world pose instead, as the parent setter above does.
        /// </summary>
        public void SetParent(Transform value)
        {
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = value;
            if (value != null) value.children.Add(this);
            Engine.Sync(gameObject);
        }
        /// <summary>
        /// Matches direct children by exact name only; Unity's lookup also accepts a
        /// slash-separated path to deeper children.
        /// </summary>
        public Transform FindChild(string n) { return children.FirstOrDefault(c => c.name == n); }

        Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition); }
            set
            {
                if (parent == null) { localPosition = value; return; }
                Vector3 s = parent.lossyScale, v = Quaternion.Inverse(parent.rotation) * (value - parent.position);
                localPosition = new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
            }
        }
        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
        public void Rotate(Vector3 angles) { Rotate(angles.x, angles.y, angles.z); }
        public void LookAt(Transform target) { LookAt(target.position); }
        public void LookAt(Vector3 target)
        {
            var d = target - position;
            if (d.magnitude > 1e-6f) rotation = Quaternion.LookRotation(d, Vector3.up);
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
        public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }
        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
        public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
        public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var d = target - current;
            float m = d.magnitude;
            return m <= maxDistanceDelta || m == 0 ? target : current + d / m * maxDistanceDelta;
        }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        public static Quaternion AngleAxis(float degrees, Vector3 axis)
        {
            float h = degrees * Mathf.Deg2Rad / 2, s = (float)Math.Sin(h);
            var n = axis.normalized;
            return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(h));
        }
        /// <summary>Unity's order: z first, then x, then y.</summary>
        public static Quaternion Euler(float x, float y, float z) { return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward); }
        public static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }

        public Vector3 eulerAngles
        {
            get
            {
                float m12 = 2 * (y * z - w * x);
                float ex, ey, ez;
                if (Math.Abs(m12) < 0.99999f)
                {
                    ex = (float)Math.Asin(-m12);
                    ey = (float)Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
                    ez = (float)Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
                }
                else
                {
                    ex = (float)(-Math.Sign(m12) * Math.PI / 2);
                    ey = (float)Math.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z));
                    ez = 0;
                }
                return new Vector3(Mathf.Repeat(ex * Mathf.Rad2Deg, 360), Mathf.Repeat(ey * Mathf.Rad2Deg, 360), Mathf.Repeat(ez * Mathf.Rad2Deg, 360));
            }
        }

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
            var u = new Vector3(q.x, q.y, q.z);
            var t = 2 * Vector3.Cross(u, v);
            return v + q.w * t + Vector3.Cross(u, t);
        }
        public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp01(t);
            if (a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0) b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
            var r = new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
            float n = (float)Math.Sqrt(r.x * r.x + r.y * r.y + r.z * r.z + r.w * r.w);
            return new Quaternion(r.x / n, r.y / n, r.z / n, r.w / n);
        }

        public static Quaternion LookRotation(Vector3 forward, Vector3 up)
        {
            var f = forward.normalized;
            var r = Vector3.Cross(up, f).normalized;
            if (r.magnitude < 1e-5f) r = Vector3.right;
            var u = Vector3.Cross(f, r);
            float trace = r.x + u.y + f.z;
            if (trace > 0)
            {
                float s = (float)Math.Sqrt(trace + 1) * 2;
                return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
            }
            if (r.x > u.y && r.x > f.z)
            {
                float s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
                return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
            }
            if (u.y > f.z)
            {
                float s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
                return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
            }
            float s2 = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
            return new Quaternion((f.x + r.z) / s2, (f.y + u.z) / s2, s2 / 4, (r.y - u.x) / s2);
        }
        /// <summary>
        /// Prints the Euler angles, while Unity's Quaternion.ToString prints the four components x,
        /// y, z and w.
        /// </summary>
        public override string ToString() { return eulerAngles.ToString(); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color black { get { return new Color(0, 0, 0); } }
        public static Color white { get { return new Color(1, 1, 1); } }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.00}, {1:0.00}, {2:0.00}, {3:0.00})", r, g, b, a); }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "(x:{0:0.00}, y:{1:0.00}, width:{2:0.00}, height:{3:0.00})", x, y, width, height); }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI, Deg2Rad = PI / 180, Rad2Deg = 180 / PI;
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Max(float a, float b) { return Math.Max(a, b); }
        public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
        public static float Clamp01(float v) { return Clamp(v, 0, 1); }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
        public static float Repeat(float t, float length) { return Clamp(t - (float)Math.Floor(t / length) * length, 0, length); }
        public static float DeltaAngle(float current, float target)
        {
            float d = Repeat(target - current, 360);
            return d > 180 ? d - 360 : d;
        }
        public static float LerpAngle(float a, float b, float t) { return a + DeltaAngle(a, b) * Clamp01(t); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
    }

    /// <summary>Saved preferences, kept in memory; with a file named, read from it at start and written on change.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        public static void UseFile(string path)
        {
            file = path;
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                var p = line.Split(new[] { '\t' }, 3);
                if (p.Length < 3) continue;
                values[p[0]] = p[1] == "int" ? int.Parse(p[2], CultureInfo.InvariantCulture)
                    : p[1] == "float" ? (object)float.Parse(p[2], CultureInfo.InvariantCulture) : p[2];
            }
        }

        static T Get<T>(string key, T defaultValue) { object v; return values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue; }
        /// <summary>
        /// When a file is in use, every change is written to it at once. Unity keeps changes in
        /// memory until Save is called or the application quits.
        /// </summary>
        static void Set(string key, object value) { values[key] = value; Save(); }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static void DeleteAll() { values.Clear(); Save(); }
        public static void Save()
        {
            if (file == null) return;
            File.WriteAllLines(file, values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "int" : kv.Value is float ? "float" : "string") + "\t"
                + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name) { Console.WriteLine("[Scene] load " + name); Engine.pendingScene = name; }
        public static void Quit() { Console.WriteLine("[Application] quit"); }
        public static void OpenURL(string url) { Console.WriteLine("[Application] open URL " + url); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); Engine.Errors.Add(message.ToString()); }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }
    public class BoxCollider : Collider { }
    public class CharacterController : Collider { }
    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }
    public class Rigidbody : Component
    {
        /// <summary>
        /// Starts fully frozen here, while a new Unity Rigidbody has no constraints.
        /// </summary>
        public RigidbodyConstraints constraints = RigidbodyConstraints.FreezeAll;
        public bool isKinematic;
    }
    public class HingeJoint : Component { }

    public static class Physics
    {
        internal static readonly HashSet<string> ignored = new HashSet<string>();
        internal static string Pair(Collider a, Collider b)
        {
            int x = a.GetHashCode(), y = b.GetHashCode();
            return Math.Min(x, y) + ":" + Math.Max(x, y);
        }
        public static void IgnoreCollision(Collider a, Collider b, bool ignore = true)
        {
            if (ignore) ignored.Add(Pair(a, b)); else ignored.Remove(Pair(a, b));
        }
    }

    public struct ContactPoint { public Vector3 point; }
    public class Collision
    {
        public GameObject gameObject;
        public Collider collider;
        public ContactPoint[] contacts;
        public Transform transform { get { return gameObject.transform; } }
    }

    public class Animator : Behaviour
    {
        /// <summary>The parameters as last set (a trigger reads true until reset).</summary>
        public readonly Dictionary<string, object> Parameters = new Dictionary<string, object>();
        public float speed = 1;
        T Get<T>(string n) { object v; return Parameters.TryGetValue(n, out v) ? (T)v : default(T); }
        /// <summary>
        /// Any parameter name is stored and read back silently; Unity warns when the name is not a
        /// parameter of the controller.
        /// </summary>
        public void SetBool(string n, bool v) { Parameters[n] = v; }
        public bool GetBool(string n) { return Get<bool>(n); }
        public void SetFloat(string n, float v) { Parameters[n] = v; }
        public float GetFloat(string n) { return Get<float>(n); }
        public void SetInteger(string n, int v) { Parameters[n] = v; }
        public void SetTrigger(string n) { Parameters[n] = true; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop is called, whereas Unity clears it when the clip
        /// finishes.
        /// </summary>
        public void Play() { isPlaying = true; Console.WriteLine("[Sound] " + name + " plays" + (clip ? " " + clip.name : "")); }
        public void PlayOneShot(AudioClip sound) { Console.WriteLine("[Sound] " + name + " plays " + (sound ? sound.name : "nothing")); }
        public void Stop() { isPlaying = false; }
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Material { public Color color = Color.white; }
    public class Renderer : Component
    {
        public bool enabled = true;
        /// <summary>
        /// Each renderer gets its own Material on construction, but Instantiate copies this field
        /// by reference, so clones share the original's material. In Unity, reading
        /// renderer.material gives each clone its own instance.
        /// </summary>
        public Material material = new Material();
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class Camera : Behaviour { }

    public class NavMeshPath { public Vector3[] corners = new Vector3[0]; }

    /// <summary>Navigation without a mesh: the agent walks straight to its destination while enabled.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        bool hasPath;
        Vector3 target;
        public Vector3 destination
        {
            get { return hasPath ? target : transform.position; }
            set { target = value; hasPath = true; }
        }
        public bool CalculatePath(Vector3 targetPosition, NavMeshPath path)
        {
            // The path is always the straight line from the agent to the target and always
            // succeeds. Unity plans over the baked NavMesh and returns false when no path can be
            // found.
            path.corners = new[] { transform.position, targetPosition };
            return true;
        }
        internal override void EngineUpdate()
        {
            // Moves straight at constant speed and never turns the object. A Unity agent
            // accelerates, avoids obstacles and by default rotates to face its movement.
            if (hasPath) transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        }
    }

    public static class Resources
    {
        /// <summary>The art is missing: a blank placeholder object named after the path.</summary>
        public static Object Load(string path, Type type = null) { return new GameObject(path, false); }
    }
}
