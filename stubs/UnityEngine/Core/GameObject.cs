// Stand-in for UnityEngine.GameObject (Unity engine): name, active flags, tag/layer, components, Find, SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;
namespace UnityEngine
{
    public partial class GameObject : Object
    {
        internal static bool creatingTemplate;          // set by the bundle reader: prefabs are templates, not in the scene
        internal readonly List<Component> comps = new List<Component>();
        internal Transform m_transform;
        internal bool m_active = true, template;
        string m_tag = "Untagged";
        /// <summary>
        /// Any int is kept as the layer here, whereas Unity accepts only layers 0 to 31 and logs an
        /// error for other values.
        /// </summary>
        public int layer { get; set; }
        public bool isStatic { get; set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, null) { }
        public GameObject(string name, params Type[] components)
        {
            Init(name, false);
            if (components != null) foreach (var t in components) AddComponent(t);
        }
        internal GameObject(string name, bool rect) { Init(name, rect); }
        void Init(string n, bool rect)
        {
            name = n; template = creatingTemplate;
            var tr = rect ? new RectTransform() : new Transform();
            tr.m_go = this; m_transform = tr; comps.Add(tr);
            if (!template) Engine.objects.Add(this);
        }

        public Transform transform => m_transform;
        public GameObject gameObject => this;
        /// <summary>
        /// Any string is stored as the tag here, whereas Unity throws a UnityException when the tag
        /// is not defined in the project.
        /// </summary>
        public string tag { get => m_tag; set => m_tag = value; }
        public bool activeSelf => m_active;
        public bool activeInHierarchy { get { if (destroyed) return false; for (var t = m_transform; t != null; t = t.m_parent) if (!t.m_go.m_active) return false; return true; } }
        internal bool live => !template && activeInHierarchy;

        public void SetActive(bool value)
        {
            if (m_active == value || destroyed) return;
            bool was = live; m_active = value;
            if (was != live) Engine.ActivationChanged(this, !was);
        }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var go = new GameObject(type.ToString());
            go.AddComponent<MeshFilter>(); go.AddComponent<MeshRenderer>();
            // Only a Cube gets its own collider type here, and every other primitive gets a plain
            // Collider, whereas Unity gives a Sphere a SphereCollider and a Capsule a
            // CapsuleCollider.
            go.AddComponent(type == PrimitiveType.Cube ? typeof(BoxCollider) : typeof(Collider));
            return go;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return m_transform;
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var f in rc.GetType().GetFields())
                    if (f.GetValue(rc) is Type req && GetComponent(req) == null) AddComponent(req);
            if (type == typeof(RectTransform) || Engine.IsUIType(type)) { MakeRect(); if (type == typeof(RectTransform)) return m_transform; }
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (c is MonoBehaviour mb && live) Engine.Wake(mb);
            return c;
        }
        internal void Attach(Component c)
        {
            c.m_go = this; comps.Add(c);
            if (c is MonoBehaviour mb && !template) Engine.behaviours.Add(mb);
        }
        internal void MakeRect()
        {
            if (m_transform is RectTransform) return;
            var old = m_transform; var r = new RectTransform();
            r.m_go = this; r.m_parent = old.m_parent; r.m_children = old.m_children; r.m_pos = old.m_pos; r.m_rot = old.m_rot; r.m_scale = old.m_scale;
            foreach (var ch in r.m_children) ch.m_parent = r;
            if (old.m_parent != null) old.m_parent.m_children[old.m_parent.m_children.IndexOf(old)] = r;
            comps[comps.IndexOf(old)] = r; m_transform = r; old.destroyed = true;
        }

        // ---- component lookup ----
        internal static Type TypeByName(string n)
        {
            var t = Engine.ResolveType(n);
            return t ?? typeof(void);
        }
        public T GetComponent<T>() { foreach (var c in comps) if (c is T t) return t; return default; }
        public Component GetComponent(Type type) { foreach (var c in comps) if (type.IsInstanceOfType(c)) return c; return null; }
        public Component GetComponent(string type) => GetComponent(TypeByName(type));
        public T[] GetComponents<T>() { var l = new List<T>(); foreach (var c in comps) if (c is T t) l.Add(t); return l.ToArray(); }
        public Component[] GetComponents(Type type) { var l = new List<Component>(); foreach (var c in comps) if (type.IsInstanceOfType(c)) l.Add(c); return l.ToArray(); }

        internal void Collect<T>(List<T> l, bool includeInactive, bool first, Type type)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (var c in comps) if (type != null ? type.IsInstanceOfType(c) : c is T) { l.Add((T)(object)c); if (first) return; }
            foreach (var ch in m_transform.m_children.ToArray()) { ch.m_go.Collect(l, includeInactive, first, type); if (first && l.Count > 0) return; }
        }
        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) { var l = new List<T>(); Collect(l, includeInactive, true, null); return l.Count > 0 ? l[0] : default; }
        public Component GetComponentInChildren(Type type) { var l = new List<Component>(); Collect(l, false, true, type); return l.Count > 0 ? l[0] : null; }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) { var l = new List<T>(); Collect(l, includeInactive, false, null); return l.ToArray(); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive) { var l = new List<Component>(); Collect(l, includeInactive, false, type); return l.ToArray(); }
        public T GetComponentInParent<T>() { for (var t = m_transform; t != null; t = t.m_parent) if (t.m_go.activeInHierarchy) { var c = t.m_go.GetComponent<T>(); if (c != null) return c; } return default; }
        public Component GetComponentInParent(Type type) { for (var t = m_transform; t != null; t = t.m_parent) if (t.m_go.activeInHierarchy) { var c = t.m_go.GetComponent(type); if (c != null) return c; } return null; }

        // ---- scene search ----
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            bool rooted = name.StartsWith("/"); var path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            foreach (var go in Engine.objects.ToArray())
            {
                if (go.name != first || !go.activeInHierarchy || (rooted && go.m_transform.m_parent != null)) continue;
                if (slash < 0) return go;
                var t = go.m_transform.Find(path.Substring(slash + 1));
                if (t != null && t.m_go.activeInHierarchy) return t.m_go;
            }
            return null;
        }
        /// <summary>
        /// An undefined tag just finds nothing and gives null in this stub, unlike Unity, which
        /// throws a UnityException for a tag that is not defined.
        /// </summary>
        public static GameObject FindWithTag(string tag) { foreach (var go in Engine.objects.ToArray()) if (go.m_tag == tag && go.activeInHierarchy) return go; return null; }
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);

        // ---- messages ----
        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        internal bool Deliver(string methodName, object value)
        {
            bool any = false;
            if (!activeInHierarchy) return false;
            foreach (var c in comps.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed && Engine.Call(mb, methodName, value)) any = true;
            return any;
        }
        public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool any = false;
            void Walk(GameObject g) { if (g.Deliver(methodName, parameter)) any = true; foreach (var ch in g.m_transform.m_children.ToArray()) Walk(ch.m_go); }
            Walk(this);
            if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool any = false;
            for (var t = m_transform; t != null; t = t.m_parent) if (t.m_go.Deliver(methodName, value)) any = true;
            if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessageUpwards " + methodName + " has no receiver!");
        }
    }
}
