// Stand-in for Unity's Object.Instantiate (Unity engine): clones a hierarchy with its components; references inside the clone point into it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.Events;
namespace UnityEngine
{
    static class Cloner
    {
        internal static Object Instantiate(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
        {
            if (ReferenceEquals(original, null) || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.m_go;
            if (srcGo == null) { var c = original.ShallowCopy(); c.name = original.name + "(Clone)"; return c; }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component, Component)>();
            var dst = CopyTree(srcGo, map, pairs);
            foreach (var (s, d) in pairs) CopyFields(s, d, map, 0);
            dst.name = srcGo.name + "(Clone)";
            var st = srcGo.m_transform; var dt = dst.m_transform;
            if (parent != null) { dt.m_parent = parent; parent.m_children.Add(dt); }
            if (parent == null || worldStays) { dt.position = st.position; dt.rotation = st.rotation; }
            if (pos.HasValue) { dt.position = pos.Value; dt.rotation = rot.Value; }
            if (parent == null || !parent.m_go.template) { Register(dst); if (dst.live) Engine.Activate(dst); }
            return original is GameObject ? dst : (Object)map[original];
        }

        static GameObject CopyTree(GameObject s, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            GameObject.creatingTemplate = true;   // built silently; registered and woken by the caller
            GameObject d;
            try { d = new GameObject(s.name, s.m_transform is RectTransform); }
            finally { GameObject.creatingTemplate = false; }
            d.m_active = s.m_active; d.tag = s.tag; d.layer = s.layer; d.isStatic = s.isStatic;
            map[s] = d;
            var st = s.m_transform; var dt = d.m_transform;
            dt.m_pos = st.m_pos; dt.m_rot = st.m_rot; dt.m_scale = st.m_scale;
            if (st is RectTransform sr) ((RectTransform)dt).CopyRect(sr);
            map[st] = dt;
            foreach (var c in s.comps)
            {
                if (c is Transform) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                if (c is Behaviour b) ((Behaviour)n).m_enabled = b.m_enabled;
                d.Attach(n); map[c] = n; pairs.Add((c, n));
            }
            foreach (var ch in st.m_children)
            {
                var cd = CopyTree(ch.m_go, map, pairs);
                cd.m_transform.m_parent = dt; dt.m_children.Add(cd.m_transform);
            }
            return d;
        }
        static void Register(GameObject go)
        {
            go.template = false; Engine.objects.Add(go);
            foreach (var c in go.comps) if (c is MonoBehaviour mb) Engine.behaviours.Add(mb);
            foreach (var ch in go.m_transform.m_children) Register(ch.m_go);
        }

        // Fields declared by the engine's own classes are copied whole; the game's classes copy what Unity serializes
        // (public or [SerializeField], not [NonSerialized]); the rest (also dictionaries, delegates, other .NET objects) keeps the value
        // that the constructor gave. Lists and arrays are copied; [Serializable] classes of the game or engine deep-copied.
        static readonly Assembly engineAsm = typeof(Object).Assembly;
        static void CopyFields(object s, object d, Dictionary<object, object> map, int depth)
        {
            for (var t = s.GetType(); t != null && t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (f.IsNotSerialized) continue;
                    if (t.Assembly != engineAsm && ((!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) || f.IsInitOnly)) continue;
                    if (Copy(f.GetValue(s), map, depth, out var v)) f.SetValue(d, v);
                }
        }
        static bool Copy(object v, Dictionary<object, object> map, int depth, out object r)
        {
            r = v;
            // Value types, structs included, are copied whole with their private and
            // [NonSerialized] fields, whereas Unity's Instantiate carries over only the fields it
            // serializes.
            if (v == null || v is string || v.GetType().IsValueType) return true;
            if (v is Object o) { if (map.TryGetValue(o, out var m)) r = m; return true; }
            if (v is UnityEventBase e) { r = e.CloneEvent(); return true; }
            if (depth > 7) return false;
            var type = v.GetType();
            if (v is Array a)
            {
                var na = Array.CreateInstance(type.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) if (Copy(a.GetValue(i), map, depth + 1, out var x)) na.SetValue(x, i);
                r = na; return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(type);
                foreach (var item in (IList)v) nl.Add(Copy(item, map, depth + 1, out var x) ? x : null);
                r = nl; return true;
            }
            if (type.IsSerializable && !(v is Delegate) && (type.Namespace == null || !type.Namespace.StartsWith("System")))
            {
                object n;
                try { n = Activator.CreateInstance(type, true); } catch (MissingMethodException) { n = RuntimeHelpers.GetUninitializedObject(type); }
                CopyFields(v, n, map, depth + 1);
                r = n; return true;
            }
            return false;
        }
    }
}
