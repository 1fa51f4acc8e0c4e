// Stand-in for Unity's GameObject: a node of the scene tree holding components; Find, tags, activity, messages.
using System;
using System.Collections.Generic;
using System.Linq;
namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool keep;      // DontDestroyOnLoad
        internal bool asset;     // a prefab/asset, not in the scene: no life cycle
        internal bool lenient;   // a placeholder: missing children/components are made on request
        internal bool activeState = true;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false, false) { Player.roots.Add(transform); }
        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (var t in components) AddComponent(t);
        }
        internal GameObject(string name, bool asset, bool lenient)
        {
            this.name = name;
            this.asset = asset;
            this.lenient = lenient;
            var t = lenient ? new RectTransform() : new Transform();
            t.go = this;
            comps.Add(t);
        }

        public GameObject gameObject => this;
        public Transform transform => (Transform)comps[0];
        public Animation animation => GetComponent<Animation>();
        public Collider collider => GetComponent<Collider>();
        public Renderer renderer => GetComponent<Renderer>();
        /// <summary>
        /// Any int is kept here, unlike Unity, which accepts only layers 0 to 31.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string is taken as a tag here, unlike Unity, which throws for a tag not defined in
        /// its tag manager.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool CompareTag(string tag) => this.tag == tag;
        public bool activeSelf => activeState;
        public bool activeInHierarchy => activeState && (transform.parent is null || transform.parent.go.activeInHierarchy);
        public void SetActive(bool value)
        {
            if (activeState == value) return;
            activeState = value;
            Player.Refresh(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (!type.IsInstanceOfType(transform)) transform.Replace((Transform)Activator.CreateInstance(type, true));
                return transform;
            }
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var t in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
                    if (t != null && Own(t) == null) AddComponent(t);
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            comps.Add(c);
            if (lenient) Placeholder.Fill(c);
            if (!asset && c is MonoBehaviour m)
            {
                Player.behaviours.Add(m);
                m.Sync();
            }
            return c;
        }

        Component Own(Type t) => comps.FirstOrDefault(t.IsInstanceOfType);
        // on a placeholder, a missing component is made on first request
        Component Lenient(Type t) =>
            lenient && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters && !(t == typeof(Component)) ? AddComponent(t) : null;
        static T As<T>(Component c) => c is T t ? t : default;

        public T GetComponent<T>() => As<T>(GetComponent(typeof(T)));
        public Component GetComponent(Type type) => Own(type) ?? Lenient(type);
        public Component GetComponent(string type)
        {
            var c = comps.FirstOrDefault(x => x.GetType().Name == type);
            var t = c == null && lenient ? Placeholder.TypeNamed(type) : null;
            return c ?? (t != null ? Lenient(t) : null);
        }
        public T[] GetComponents<T>() => comps.OfType<T>().ToArray();
        public Component[] GetComponents(Type type) => comps.Where(type.IsInstanceOfType).ToArray();
        public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(comps.OfType<T>()); }

        IEnumerable<GameObject> Tree(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            yield return this;
            foreach (var c in transform.children.ToArray())
                foreach (var g in c.go.Tree(includeInactive)) yield return g;
        }
        IEnumerable<GameObject> Up()
        {
            for (var t = transform; !(t is null); t = t.parent) yield return t.go;
        }
        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => As<T>(GetComponentInChildren(typeof(T), includeInactive));
        public Component GetComponentInChildren(Type type) => GetComponentInChildren(type, false);
        public Component GetComponentInChildren(Type type, bool includeInactive) =>
            Tree(includeInactive).Select(g => g.Own(type)).FirstOrDefault(c => c != null) ?? Lenient(type);
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => Tree(includeInactive).SelectMany(g => g.comps.OfType<T>()).ToArray();
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) { result.Clear(); result.AddRange(GetComponentsInChildren<T>(includeInactive)); }
        public T GetComponentInParent<T>() => As<T>(GetComponentInParent(typeof(T)));
        /// <summary>
        /// Inactive parents are searched too in this stub, unlike Unity's one-argument
        /// GetComponentInParent, which returns only components on active objects.
        /// </summary>
        public Component GetComponentInParent(Type type) => Up().Select(g => g.Own(type)).FirstOrDefault(c => c != null);

        public void SendMessage(string methodName) => Send(new[] { this }, methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => Send(new[] { this }, methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => Send(new[] { this }, methodName, value, options);
        public void SendMessage(string methodName, SendMessageOptions options) => Send(new[] { this }, methodName, null, options);

        void Send(IEnumerable<GameObject> targets, string method, object arg, SendMessageOptions options)
        {
            bool any = false;
            foreach (var g in targets.ToArray())
            {
                if (!g.activeInHierarchy) continue;
                foreach (var c in g.comps.OfType<MonoBehaviour>().ToArray())
                    any |= Scripts.Message(c, method, arg);
            }
            if (!any && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + method + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            var parts = name.Split('/');
            bool rooted = name.StartsWith("/");
            if (rooted) parts = parts.Skip(1).ToArray();
            foreach (var go in Player.AllObjects())
            {
                if (!go.activeInHierarchy) continue;
                var t = go.transform;
                int i = parts.Length - 1;
                while (i >= 0 && !(t is null) && t.name == parts[i]) { t = t.parent; i--; }
                if (i < 0 && (!rooted || t is null)) return go;
            }
            // a placeholder scene holds what is asked for: under a root of that name, else under the scene's placeholder
            if (Dead(Player.sceneRoot) || parts.Length == 0 || parts.Contains("") || ChildSearch.NamedByScripts(parts.Last())) return null;
            var root = Player.roots.FirstOrDefault(r => r.name == parts[0]);
            var found = root is null ? Player.sceneRoot.transform.Find(string.Join("/", parts))
                : parts.Length > 1 ? root.Find(string.Join("/", parts.Skip(1))) : root;
            return found is null || !found.go.activeInHierarchy ? null : found.go;
        }
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        /// <summary>
        /// An undefined tag gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Player.AllObjects().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
    }
}
