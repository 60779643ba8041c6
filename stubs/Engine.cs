// Stand-in for the Unity engine (UnityEngine): its object model, messages, coroutines and the frame
// loop, written from what the game's scripts call. Not the real engine; the host steps it with Engine.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;
        internal float destroyAt = float.MaxValue;

        static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => this == o as Object;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;
        internal Object Copy() => (Object)MemberwiseClone();

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (Dead(obj)) return;
            obj.destroyAt = System.Math.Min(obj.destroyAt, Time.time + t);
            Engine.pending.Add(obj);
        }
        public static void DontDestroyOnLoad(Object obj) => Engine.Go(obj).transform.root.gameObject.keep = true;
        /// <summary>
        /// Both overloads cast to GameObject, so passing a component throws here, unlike Unity,
        /// which clones that component's object and returns the copied component.
        /// </summary>
        public static Object Instantiate(Object original) => Engine.Clone((GameObject)original);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject g = Engine.Clone((GameObject)original);
            g.transform.position = position;
            g.transform.rotation = rotation;
            return g;
        }
        public static T FindObjectOfType<T>() where T : Object => Engine.Components().OfType<T>().FirstOrDefault();
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool prefab, keep;
        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which throws when the tag is not
        /// defined in the tag manager.
        /// </summary>
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; internal set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }
        /// <summary>Host control: a prefab stays out of the scene until it is instantiated.</summary>
        public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool Live => !destroyed && !transform.root.gameObject.prefab && activeInHierarchy;
        public Collider collider => GetComponent<Collider>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public AudioSource audio => GetComponent<AudioSource>();

        public void SetActive(bool value)
        {
            bool was = Live;
            activeSelf = value;
            if (was != Live) Engine.Activate(this, value);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(System.Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.type) == null) AddComponent(r.type == typeof(Collider) ? typeof(BoxCollider) : r.type);
            Component c = (Component)System.Activator.CreateInstance(type);
            c.gameObject = this;
            Engine.Defaults(c);
            components.Add(c);
            if (c is MonoBehaviour b && Live) Engine.Enable(b);
            return c;
        }
        public Component GetComponent(System.Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => Engine.Tree(this).Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        public bool CompareTag(string t) => tag == t;
        public void SendMessage(string m, SendMessageOptions o) => Engine.Message(new[] { this }, m, new object[0], o);
        public void SendMessage(string m, object value = null, SendMessageOptions o = SendMessageOptions.RequireReceiver) =>
            Engine.Message(new[] { this }, m, value == null ? new object[0] : new[] { value }, o);
        public void BroadcastMessage(string m, SendMessageOptions o) => Engine.Message(Engine.Tree(this).Where(g => g.Live), m, new object[0], o);

        /// <summary>
        /// The name is compared whole, so a slash does not walk a hierarchy path as it does in
        /// Unity's Find.
        /// </summary>
        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);
        /// <summary>
        /// A tag with no live match gives null here even when the tag is undefined, whereas Unity
        /// throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Live().FirstOrDefault(g => g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public Collider collider => gameObject.collider;
        public Rigidbody rigidbody => gameObject.rigidbody;
        public AudioSource audio => gameObject.audio;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public bool CompareTag(string t) => gameObject.CompareTag(t);
        public void BroadcastMessage(string m, SendMessageOptions o) => gameObject.BroadcastMessage(m, o);
    }

    public class Transform : Component
    {
        Transform _parent;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get => _parent;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                _parent?.children.Remove(this);
                _parent = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }
        internal void Attach(Transform p) { _parent = p; p?.children.Add(this); }
        public Transform root => _parent == null ? this : _parent.root;
        public int childCount => children.Count;
        public Transform GetChild(int i) => children[i];
        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition;
            set => localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
        }
        public Quaternion rotation
        {
            get => _parent == null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;
        public Vector3 right => rotation * Vector3.right;
        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 point) => rotation = Quaternion.LookRotation(point - position);
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (this is MonoBehaviour b && b.awoken && gameObject.Live) Engine.Send(b, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        /// <summary>
        /// Nothing is returned here, unlike Unity, which returns a Coroutine, and only an
        /// IEnumerator is taken, not a method name.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Routine { owner = this, body = routine });
        public void Invoke(string method, float time) => Engine.timers.Add((this, method, Time.time + time));
        public void CancelInvoke() => Engine.timers.RemoveAll(t => t.owner == this);
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute { }

    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : System.Attribute
    {
        public System.Type type;
        public RequireComponent(System.Type type) { this.type = type; }
    }

    /// <summary>The host's side of the engine: steps frames, builds levels and clears the scene.</summary>
    public static class Engine
    {
        internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float wake; public int frame; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<Object> pending = new HashSet<Object>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<(MonoBehaviour owner, string method, float at)> timers = new List<(MonoBehaviour, string, float)>();
        static readonly Dictionary<(System.Type, string, int), MethodInfo> methods = new Dictionary<(System.Type, string, int), MethodInfo>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        internal static object nextLevel;
        static int frame;

        /// <summary>Unscaled seconds a frame lasts.</summary>
        public static float frameTime = 0.02f;
        /// <summary>The build settings: level names by index.</summary>
        public static string[] levels = new string[0];
        /// <summary>Builds the objects of a level when it loads, as its scene would.</summary>
        public static System.Action<int> buildLevel = i => { };

        /// <summary>Destroys everything and clears time, input, preferences and pending work.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.ToList()) { g.destroyed = true; g.components.ForEach(c => c.destroyed = true); }
            objects.Clear(); pending.Clear(); routines.Clear(); timers.Clear(); contacts.Clear();
            nextLevel = null;
            Time.time = 0f; Time.timeScale = 1f;
            Input.Clear();
            PlayerPrefs.DeleteAll();
        }

        /// <summary>
        /// Each frame sends only Start, Update and OnGUI, besides coroutines, Invoke timers and
        /// trigger messages; Unity's FixedUpdate and LateUpdate are never called here.
        /// </summary>
        public static void Step(int frames = 1)
        {
            for (int n = 0; n < frames; n++)
            {
                frame++;
                Time.deltaTime = frameTime * Time.timeScale;
                Time.time += Time.deltaTime;
                foreach (MonoBehaviour b in Behaviours())
                    if (!b.started && Runs(b)) { b.started = true; Send(b, "Start"); }
                foreach (MonoBehaviour b in Behaviours())
                    if (b.started && Runs(b)) Send(b, "Update");
                foreach (Routine r in routines.ToList())
                {
                    if (!r.owner.gameObject.Live || r.owner.destroyed) routines.Remove(r);
                    else if (r.frame < frame && r.wake <= Time.time) { routines.Remove(r); Resume(r); }
                }
                foreach (var t in timers.ToList())
                    if (t.at <= Time.time && timers.Remove(t) && !t.owner.destroyed) Send(t.owner, t.method);
                foreach (GameObject g in Live().ToList())
                {
                    // Rigidbodies only move by velocity times deltaTime in this step, with no
                    // gravity or collision response, unlike Unity's physics.
                    if (g.rigidbody != null) g.transform.position += g.rigidbody.velocity * Time.deltaTime;
                    NavMeshAgent agent = g.GetComponent<NavMeshAgent>();
                    // Agents slide straight toward their destination at their speed, without the
                    // path around obstacles that Unity's NavMeshAgent finds.
                    if (agent != null && agent.enabled) g.transform.position = Vector3.MoveTowards(g.transform.position, agent.destination, agent.speed * Time.deltaTime);
                }
                Triggers();
                GUI.shown.Clear();
                foreach (MonoBehaviour b in Behaviours())
                    if (b.started && Runs(b)) { GUI.matrix = Matrix4x4.identity; Send(b, "OnGUI"); }
                Input.Clear();
                foreach (Object o in pending.ToList())
                    if (o.destroyAt <= Time.time) Kill(o);
                if (nextLevel != null) Load(nextLevel);
            }
        }

        internal static IEnumerable<GameObject> Live() => objects.Where(g => g.Live);
        internal static IEnumerable<Component> Components() => Live().SelectMany(g => g.components);
        /// <summary>The enabled box colliders of active objects, which triggers and raycasts see.</summary>
        internal static IEnumerable<BoxCollider> Boxes() => Components().OfType<BoxCollider>().Where(c => c.enabled);
        static List<MonoBehaviour> Behaviours() => Components().OfType<MonoBehaviour>().ToList();
        static bool Runs(MonoBehaviour b) => b.enabled && !b.destroyed && b.gameObject.Live;
        internal static GameObject Go(Object o) => o as GameObject ?? ((Component)o).gameObject;
        internal static IEnumerable<GameObject> Tree(GameObject g) => new[] { g }.Concat(g.transform.children.ToList().SelectMany(t => Tree(t.gameObject)));

        internal static bool Send(MonoBehaviour b, string name, params object[] args)
        {
            var key = (b.GetType(), name, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (System.Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                methods[key] = m;
            }
            if (m == null) return false;
            if (m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator e) b.StartCoroutine(e);
            return true;
        }

        internal static void Message(IEnumerable<GameObject> targets, string name, object[] args, SendMessageOptions o)
        {
            bool received = false;
            foreach (GameObject g in targets.ToList())
                foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                    received |= Send(b, name, args);
            if (!received && o == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        internal static void Resume(Routine r)
        {
            if (!r.body.MoveNext()) return;
            r.frame = frame;
            // Any yielded value other than WaitForSeconds delays only one frame here, whereas in
            // Unity a yielded Coroutine waits for that routine to end.
            r.wake = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
            routines.Add(r);
        }

        internal static void Enable(MonoBehaviour b)
        {
            if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            if (Runs(b)) Send(b, "OnEnable");
        }

        internal static void Activate(GameObject g, bool on)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
            {
                if (on) Enable(b);
                else if (b.awoken && b.enabled) Send(b, "OnDisable");
            }
            foreach (Transform t in g.transform.children.ToList())
                if (t.gameObject.activeSelf) Activate(t.gameObject, on);
        }

        static void Kill(Object o)
        {
            pending.Remove(o);
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                if (g.Live) Activate(g, false);
                foreach (GameObject d in Tree(g).ToList())
                {
                    d.destroyed = true;
                    d.components.ForEach(c => c.destroyed = true);
                    objects.Remove(d);
                }
                g.transform.parent?.children.Remove(g.transform);
                return;
            }
            Component c = (Component)o;
            if (c is MonoBehaviour b && Runs(b) && b.awoken) Send(b, "OnDisable");
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }

        static void Load(object level)
        {
            nextLevel = null;
            int index = level is int i ? i : System.Array.FindIndex(levels, s => string.Equals(s, (string)level, System.StringComparison.OrdinalIgnoreCase));
            if (index < 0 || index >= levels.Length) { Debug.LogError("Level '" + level + "' couldn't be loaded"); return; }
            foreach (GameObject g in objects.ToList())
                if (g.transform.parent == null && !g.keep && !g.prefab) Kill(g);
            Application.loadedLevel = index;
            Application.loadedLevelName = levels[index];
            buildLevel(index);
            foreach (MonoBehaviour b in Behaviours()) Send(b, "OnLevelWasLoaded", index);
        }

        static void Triggers()
        {
            List<BoxCollider> all = Boxes().ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                    if ((all[i].isTrigger || all[j].isTrigger) && all[i].gameObject != all[j].gameObject && all[i].Overlaps(all[j]))
                        now.Add((all[i], all[j]));
            var before = contacts;
            contacts = now;
            foreach (var p in now) Contact(p, before.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var p in before)
                if (!now.Contains(p) && p.Item1.gameObject.Live && p.Item2.gameObject.Live) Contact(p, "OnTriggerExit");
        }

        static void Contact((Collider a, Collider b) p, string name)
        {
            foreach (var (self, other) in new[] { (p.a, p.b), (p.b, p.a) })
                foreach (MonoBehaviour b in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                    if (self.gameObject.Live && other.gameObject.Live) Send(b, name, other);
        }

        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, map);
            copy.name = original.name + "(Clone)";
            foreach (MonoBehaviour b in map.Values.OfType<MonoBehaviour>())
                Fields(b, (f, v) => v is Object o && map.TryGetValue(o, out Object n) ? n
                    : v is Object[] a ? Typed(a.Select(x => x != null && map.TryGetValue(x, out Object m) ? m : x).ToArray(), a.GetType().GetElementType())
                    : v != null && Serialized(v.GetType()) ? shallow.Invoke(v, null) : v);
            copy.transform.localPosition = original.transform.position;
            copy.transform.localRotation = original.transform.rotation;
            copy.prefab = false;
            if (copy.Live) Activate(copy, true);
            return copy;
        }

        static readonly MethodInfo shallow = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        static object Typed(Object[] items, System.Type type)
        {
            System.Array a = System.Array.CreateInstance(type, items.Length);
            System.Array.Copy(items, a, items.Length);
            return a;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
        {
            GameObject g = GameObject.Prefab(original.name);
            g.tag = original.tag;
            g.activeSelf = original.activeSelf;
            g.components.Clear();
            map[original] = g;
            foreach (Component c in original.components)
            {
                // Every field is copied here, private ones included, whereas Unity's Instantiate
                // carries over only serialized fields.
                Component k = (Component)c.Copy();
                k.gameObject = g;
                k.destroyed = false;
                k.destroyAt = float.MaxValue;
                if (k is MonoBehaviour b) b.awoken = b.started = false;
                map[c] = k;
                g.components.Add(k);
            }
            g.transform = (Transform)map[original.transform];
            g.transform.children = new List<Transform>();
            g.transform.Attach(null);
            foreach (Transform t in original.transform.children)
            {
                GameObject child = Copy(t.gameObject, map);
                child.prefab = false;
                child.transform.Attach(g.transform);
            }
            return g;
        }

        static bool Serialized(System.Type t) =>
            t.IsClass && !t.IsArray && !t.IsGenericType && t != typeof(string) && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(System.SerializableAttribute), false);

        /// <summary>What Unity's serializer gives a new script: empty strings and arrays, and [Serializable] fields filled.</summary>
        internal static void Defaults(Component c)
        {
            if (c is MonoBehaviour)
                Fields(c, (f, v) => v != null || !(f.IsPublic || f.IsDefined(typeof(SerializeField))) ? v
                    : f.FieldType == typeof(string) ? ""
                    : f.FieldType.IsArray ? System.Array.CreateInstance(f.FieldType.GetElementType(), 0)
                    : Serialized(f.FieldType) ? System.Activator.CreateInstance(f.FieldType) : null);
        }

        static void Fields(Component c, System.Func<FieldInfo, object, object> fix)
        {
            for (System.Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly) f.SetValue(c, fix(f, f.GetValue(c)));
        }
    }
}
