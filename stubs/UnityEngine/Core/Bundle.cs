// Stand-in for UnityEngine.AssetBundle and Resources (Unity engine), reading the project's plain-text bundle files.
//
// Bundle file format (UTF-8 text, one entry a line):
//   # comment                        (also blank lines are skipped)
//   asset NAME[: Type]               an asset that is not a prefab (sprite, texture, audio, material, mesh ...). Asked for with a type
//                                    (LoadAsset<Sprite>, LoadAllAssets(typeof(Sprite)) ...) it is a blank placeholder of that type named NAME;
//                                    asked for untyped (mainAsset, LoadAsset(name), LoadAllAssets()) it is of the optional Type (default Texture2D).
//   prefab NAME[: Comp, Comp][ = "text"]   a GameObject prefab named NAME with the listed components on its root; its hierarchy follows,
//     Child: Image, Button           one line a GameObject, indented by 2 spaces a level: name, then a colon and the component type names
//       Label: Text = "Start"        (resolved by simple or full type name over all loaded assemblies: UnityEngine types and the game's own
//                                    MonoBehaviours); `= "..."` sets the text of a Text/InputField on that node (\" and \n escapes).
//   A name written as !NAME is a GameObject saved inactive (activeSelf false), e.g. a template that the code clones.
//   An InputField's textComponent and placeholder are its children named Text and Placeholder (as Unity's default InputField).
//   @Comp.field = VALUE              (a line under a node, indented as its children) sets a serialized field of the node's component Comp,
//                                    as a prefab stores it: VALUE is a node path from the prefab root (a/b/c, or a bare name found at any
//                                    depth) giving that node's GameObject or component of the field's type; for a list or array field,
//                                    paths separated by commas; for a Sprite field, the sprite's name; else a number, true/false or text.
//   Every GameObject gets a Transform; a RectTransform when a UI component or RectTransform is listed or its parent has one.
//   Prefabs are templates: not in the scene, no messages until instantiated. The first entry is the bundle's mainAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
namespace UnityEngine
{
    public partial class AssetBundle : Object
    {
        internal static readonly Dictionary<string, AssetBundle> loaded = new Dictionary<string, AssetBundle>();
        string key;
        internal readonly List<(string name, GameObject prefab, Type type)> entries = new List<(string, GameObject, Type)>();
        readonly Dictionary<(string, Type), Object> placeholders = new Dictionary<(string, Type), Object>();

        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path)) { Debug.LogError("Unable to open archive file: " + path); return null; }
            return Load(Path.GetFullPath(path), File.ReadAllText(path), Path.GetFileName(path));
        }
        public static AssetBundle LoadFromMemory(byte[] binary) => binary == null ? null : Load(null, Encoding.UTF8.GetString(binary), "memory");
        public static AssetBundleCreateRequest LoadFromFileAsync(string path) => new AssetBundleCreateRequest { assetBundle = LoadFromFile(path) };
        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary) => new AssetBundleCreateRequest { assetBundle = LoadFromMemory(binary) };
        static AssetBundle Load(string key, string text, string name)
        {
            if (key != null && loaded.ContainsKey(key)) { Debug.LogError("The AssetBundle '" + key + "' can't be loaded because another AssetBundle with the same files is already loaded."); return null; }
            var b = new AssetBundle { name = name, key = key };
            b.Parse(text);
            if (key != null) loaded[key] = b;
            return b;
        }

        internal void Parse(string text)
        {
            var stack = new List<GameObject>();
            var fields = new List<(GameObject root, GameObject go, string spec)>();
            var lines = text.Replace("\r", "").Split('\n');
            GameObject.creatingTemplate = true;
            try
            {
                foreach (var raw in lines)
                {
                    var line = raw.TrimEnd();
                    if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
                    int indent = line.Length - line.TrimStart().Length;
                    var body = line.Trim();
                    if (indent == 0 && body.StartsWith("asset "))
                    {
                        var (n, comps, _) = Split(body.Substring(6));
                        var t = comps.Length > 0 ? ResolveAssetType(comps[0]) : typeof(Texture2D);
                        entries.Add((n, null, t ?? typeof(Texture2D))); stack.Clear();
                    }
                    else if (indent == 0 && body.StartsWith("prefab "))
                    {
                        var go = Node(body.Substring(7), null);
                        entries.Add((go.name, go, typeof(GameObject))); stack.Clear(); stack.Add(go);
                    }
                    else if (stack.Count > 0 && body.StartsWith("@"))
                    {
                        int level = Math.Max(1, Math.Min(indent / 2, stack.Count));
                        fields.Add((stack[0], stack[level - 1], body.Substring(1)));
                    }
                    else if (stack.Count > 0)
                    {
                        int level = Math.Max(1, Math.Min(indent / 2, stack.Count));
                        var go = Node(body, stack[level - 1]);
                        stack.RemoveRange(level, stack.Count - level); stack.Add(go);
                    }
                    else Debug.LogWarning("Bundle " + name + ": line outside a prefab: " + body);
                }
            }
            finally { GameObject.creatingTemplate = false; }
            foreach (var (root, go, spec) in fields) SetField(root, go, spec);
        }
        static void SetField(GameObject root, GameObject go, string spec)
        {
            int eq = spec.IndexOf('='), dot = spec.IndexOf('.');
            if (eq < 0 || dot < 0 || dot > eq) { Debug.LogWarning("Bundle: bad field line @" + spec); return; }
            string compName = spec.Substring(0, dot).Trim(), fieldName = spec.Substring(dot + 1, eq - dot - 1).Trim(), value = spec.Substring(eq + 1).Trim();
            var comp = go.comps.FirstOrDefault(x => x.GetType().Name == compName || x.GetType().FullName == compName);
            var f = comp?.GetType().GetField(fieldName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            for (var bt = comp?.GetType(); f == null && bt != null; bt = bt.BaseType)
                f = bt.GetField(fieldName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
            if (f == null) { Debug.LogWarning("Bundle: no field " + compName + "." + fieldName + " on " + go.name); return; }
            var ft = f.FieldType;
            Type elem = ft.IsArray ? ft.GetElementType() : ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) ? ft.GetGenericArguments()[0] : null;
            if (elem != null)
            {
                var items = value.Split(',').Select(x => x.Trim()).Where(x => x.Length > 0).Select(x => FieldValue(root, x, elem)).ToList();
                var list = (System.Collections.IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(elem));
                foreach (var it in items) list.Add(it);
                if (ft.IsArray) { var arr = Array.CreateInstance(elem, list.Count); list.CopyTo(arr, 0); f.SetValue(comp, arr); }
                else f.SetValue(comp, list);
            }
            else f.SetValue(comp, FieldValue(root, value, ft));
        }
        static object FieldValue(GameObject root, string v, Type t)
        {
            if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
            {
                var node = root.transform.Find(v) ?? FindDeep(root.transform, v);
                if (node == null) { Debug.LogWarning("Bundle: no node " + v + " under " + root.name); return null; }
                return t == typeof(GameObject) ? node.gameObject : (object)node.GetComponent(t);
            }
            if (typeof(Object).IsAssignableFrom(t)) return Placeholder(v, t, new Dictionary<(string, Type), Object>());
            if (t.IsEnum) return Enum.Parse(t, v);
            if (t == typeof(string)) return v.Trim('"');
            return Convert.ChangeType(v, t, System.Globalization.CultureInfo.InvariantCulture);
        }
        static Transform FindDeep(Transform t, string n)
        {
            foreach (Transform c in t) { if (c.name == n) return c; var d = FindDeep(c, n); if (d != null) return d; }
            return null;
        }
        static (string name, string[] comps, string text) Split(string s)
        {
            string text = null; int q = s.IndexOf(" = \"");
            if (q < 0) q = s.IndexOf("=\"");
            if (q >= 0)
            {
                var v = s.Substring(s.IndexOf('"', q) + 1); if (v.EndsWith("\"")) v = v.Substring(0, v.Length - 1);
                text = v.Replace("\\n", "\n").Replace("\\\"", "\""); s = s.Substring(0, q);
            }
            int c = s.IndexOf(':');
            if (c < 0) return (s.Trim(), new string[0], text);
            var comps = s.Substring(c + 1).Split(',').Select(x => x.Trim()).Where(x => x.Length > 0).ToArray();
            return (s.Substring(0, c).Trim(), comps, text);
        }
        internal static GameObject Node(string spec, GameObject parent)
        {
            var (n, comps, text) = Split(spec);
            var types = new List<Type>();
            foreach (var cn in comps) { var t = Engine.ResolveType(cn); if (t == null) Debug.LogWarning("Bundle: unknown component type " + cn); else types.Add(t); }
            bool rect = (parent != null && parent.m_transform is RectTransform) || types.Exists(t => t == typeof(RectTransform) || Engine.IsUIType(t));
            bool inactive = n.StartsWith("!"); if (inactive) n = n.Substring(1);
            var go = new GameObject(n, rect) { m_active = !inactive };
            if (parent != null) { go.m_transform.m_parent = parent.m_transform; parent.m_transform.m_children.Add(go.m_transform); }
            foreach (var t in types) if (!typeof(Transform).IsAssignableFrom(t)) go.AddComponent(t);
            if (parent != null && parent.GetComponent<UI.InputField>() is UI.InputField field)
            {
                if (n == "Text" && field.textComponent == null) field.textComponent = go.GetComponent<UI.Text>();
                if (n == "Placeholder" && field.placeholder == null) field.placeholder = go.GetComponent<UI.Graphic>();
            }
            if (text != null)
            {
                var target = go.comps.FirstOrDefault(x => x.GetType().Name == "InputField") ?? go.comps.FirstOrDefault(x => x.GetType().GetProperty("text")?.CanWrite == true);
                if (target != null) target.GetType().GetProperty("text").SetValue(target, text);
            }
            return go;
        }
        static Type ResolveAssetType(string n)
        {
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                foreach (var t in asm.GetTypes()) if ((t.Name == n || t.FullName == n) && typeof(Object).IsAssignableFrom(t)) return t;
            return null;
        }
        static string Key(string n) { n = n.Replace('\\', '/'); n = n.Substring(n.LastIndexOf('/') + 1); int d = n.LastIndexOf('.'); return (d > 0 ? n.Substring(0, d) : n).ToLowerInvariant(); }

        internal Object Get(int i, Type type)
        {
            var e = entries[i];
            if (e.prefab != null)
            {
                if (type == null || type.IsInstanceOfType(e.prefab)) return e.prefab;
                return typeof(Component).IsAssignableFrom(type) ? e.prefab.GetComponent(type) : null;
            }
            type = type == null || type == typeof(Object) ? e.type : type;
            if (typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject) || !typeof(Object).IsAssignableFrom(type) || type.IsAbstract) return null;
            return Placeholder(e.name, type, placeholders);
        }
        internal static Object Placeholder(string n, Type type, Dictionary<(string, Type), Object> cache)
        {
            if (cache.TryGetValue((n, type), out var o) && o) return o;
            o = (Object)Activator.CreateInstance(type, true); o.name = n;
            return cache[(n, type)] = o;
        }
        int Index(string n) { var k = Key(n ?? ""); return entries.FindIndex(e => Key(e.name) == k); }

        public Object mainAsset => entries.Count > 0 ? Get(0, null) : null;
        public bool Contains(string n) => Index(n) >= 0;
        public string[] GetAllAssetNames() => entries.Select(e => e.name.ToLowerInvariant()).ToArray();
        public Object LoadAsset(string n) => LoadAsset(n, typeof(Object));
        public Object LoadAsset(string n, Type type) { int i = Index(n); return i < 0 ? null : Get(i, type); }
        public T LoadAsset<T>(string n) where T : Object => LoadAsset(n, typeof(T)) as T;
        public AssetBundleRequest LoadAssetAsync(string n) => new AssetBundleRequest { asset = LoadAsset(n) };
        public AssetBundleRequest LoadAssetAsync<T>(string n) where T : Object => new AssetBundleRequest { asset = LoadAsset<T>(n) };
        public Object[] LoadAllAssets() => LoadAllAssets(typeof(Object));
        public Object[] LoadAllAssets(Type type) => Enumerable.Range(0, entries.Count).Select(i => Get(i, type)).Where(o => o != null).ToArray();
        public T[] LoadAllAssets<T>() where T : Object => LoadAllAssets(typeof(T)).Cast<T>().ToArray();
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (key != null && loaded.TryGetValue(key, out var b) && b == this) loaded.Remove(key);
            if (unloadAllLoadedObjects) { foreach (var e in entries) if (e.prefab != null) Engine.DestroyNow(e.prefab); foreach (var o in placeholders.Values) o.destroyed = true; }
            destroyed = true;
        }
    }
    public partial class AssetBundleCreateRequest : AsyncOperation { public AssetBundle assetBundle { get; internal set; } }
    public partial class AssetBundleRequest : AsyncOperation { public Object asset { get; internal set; } }
    public partial class ResourceRequest : AsyncOperation { public Object asset { get; internal set; } }

    /// Resources.Load(path) reads Application.dataPath/Resources/PATH.txt in the bundle format (its first prefab is the GameObject);
    /// a TextAsset is the file PATH.txt/.bytes/.json itself; missing art gives a blank placeholder named after the path; a missing GameObject gives null.
    public static partial class Resources
    {
        internal static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();
        static string Root => Path.Combine(Application.dataPath, "Resources");
        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type type)
        {
            if (cache.TryGetValue((path, type), out var o) && o) return o;
            var file = Path.Combine(Root, path + ".txt");
            if (type == typeof(TextAsset))
            {
                foreach (var ext in new[] { ".txt", ".bytes", ".json", "" })
                    if (File.Exists(Path.Combine(Root, path + ext))) return cache[(path, type)] = new TextAsset(File.ReadAllBytes(Path.Combine(Root, path + ext)), Path.GetFileName(path));
                return null;
            }
            if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                if (!File.Exists(file)) return null;
                var b = new AssetBundle { name = path };
                b.Parse(File.ReadAllText(file));
                var go = b.entries.FirstOrDefault(e => e.prefab != null).prefab;
                if (go == null) return null;
                o = type == typeof(Object) || type == typeof(GameObject) ? go : (Object)go.GetComponent(type);
                return o == null ? null : cache[(path, type)] = o;
            }
            if (type.IsAbstract || !typeof(Object).IsAssignableFrom(type)) return null;
            return AssetBundle.Placeholder(Path.GetFileName(path), type, cache);
        }
        public static ResourceRequest LoadAsync(string path) => new ResourceRequest { asset = Load(path) };
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
    }
}
