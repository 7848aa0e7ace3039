// Stand-in for UnityEngine.JsonUtility: Unity's rules – public and [SerializeField] instance fields (not readonly/[NonSerialized]),
// nested [Serializable] classes/structs, arrays and List<T>, enums as numbers, null strings as "", no dictionaries or properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
namespace UnityEngine
{
    public static partial class JsonUtility
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        static List<FieldInfo> Fields(Type t)
        {
            var chain = new List<Type>();
            for (var b = t; b != null && b != typeof(object) && b != typeof(ValueType) && !Engine(b); b = b.BaseType) chain.Insert(0, b);
            if (chain.Count == 0 && Engine(t) && t.IsValueType) chain.Add(t);
            var list = new List<FieldInfo>();
            // Backing fields of auto-properties are left out here even when they carry [field:
            // SerializeField]. Unity's serializer writes and reads such fields under their
            // generated names.
            foreach (var b in chain)
                foreach (var f in b.GetFields(Flags))
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Supported(f.FieldType, true)
                        && !f.IsDefined(typeof(CompilerGeneratedAttribute), false))
                        list.Add(f);
            return list;
        }
        static bool Engine(Type t) => t.Namespace != null && (t.Namespace == "UnityEngine" || t.Namespace.StartsWith("UnityEngine."));
        static Type ElementType(Type t) => t.IsArray && t.GetArrayRank() == 1 ? t.GetElementType()
            : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
        static bool Custom(Type t) => !t.IsPrimitive && !t.IsEnum && t != typeof(string) && !typeof(Object).IsAssignableFrom(t) && ElementType(t) == null;
        static bool Supported(Type t, bool allowList)
        {
            if (t.IsPrimitive && t != typeof(IntPtr) && t != typeof(UIntPtr) || t.IsEnum || t == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(t) || t.IsAbstract || t.IsInterface || t.IsPointer || t.IsGenericTypeDefinition) return false;
            var e = ElementType(t);
            if (e != null) return allowList && Supported(e, false);
            if (Engine(t)) return t.IsValueType;
            if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }
        static object New(Type t)
        {
            if (t.IsValueType) return Activator.CreateInstance(t);
            var c = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return c != null ? c.Invoke(null) : RuntimeHelpers.GetUninitializedObject(t);
        }

        public static string ToJson(object obj) => ToJson(obj, false);
        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            var t = obj.GetType();
            if (t.IsPrimitive || t == typeof(string) || t.IsEnum || ElementType(t) != null || t.IsArray) return "{}";
            var sb = new StringBuilder();
            WriteObject(sb, obj, t, prettyPrint, 0);
            return sb.ToString();
        }
        static void NewLine(StringBuilder sb, bool pretty, int depth) { if (pretty) sb.Append('\n').Append(' ', depth * 4); }
        static void WriteObject(StringBuilder sb, object obj, Type t, bool pretty, int depth)
        {
            obj ??= New(t);
            var fields = depth > 10 ? new List<FieldInfo>() : Fields(t);
            sb.Append('{');
            for (int i = 0; i < fields.Count; i++)
            {
                if (i > 0) sb.Append(',');
                NewLine(sb, pretty, depth + 1);
                WriteString(sb, fields[i].Name); sb.Append(pretty ? ": " : ":");
                WriteValue(sb, fields[i].GetValue(obj), fields[i].FieldType, pretty, depth + 1);
            }
            if (fields.Count > 0) NewLine(sb, pretty, depth);
            sb.Append('}');
        }
        static void WriteValue(StringBuilder sb, object v, Type t, bool pretty, int depth)
        {
            if (t == typeof(string)) WriteString(sb, (string)v ?? "");
            else if (t == typeof(bool)) sb.Append((bool)v ? "true" : "false");
            else if (t == typeof(float)) sb.Append(((float)v).ToString("R", Inv));
            else if (t == typeof(double)) sb.Append(((double)v).ToString("R", Inv));
            else if (t == typeof(char)) sb.Append((int)(char)v);
            else if (t.IsEnum) sb.Append(System.Convert.ToInt64(v, Inv).ToString(Inv));
            else if (t.IsPrimitive) sb.Append(System.Convert.ToString(v, Inv));
            else if (ElementType(t) is Type e)
            {
                sb.Append('['); int n = 0;
                if (v != null) foreach (var item in (IEnumerable)v)
                    {
                        if (n++ > 0) sb.Append(',');
                        NewLine(sb, pretty, depth + 1); WriteValue(sb, item, e, pretty, depth + 1);
                    }
                if (n > 0) NewLine(sb, pretty, depth);
                sb.Append(']');
            }
            else WriteObject(sb, v, t, pretty, depth);
        }
        static void WriteString(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (char c in s)
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default: if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4")); else sb.Append(c); break;
                }
            sb.Append('"');
        }

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            if (type == null) throw new ArgumentNullException(nameof(type));
            if (typeof(Object).IsAssignableFrom(type)) throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            object obj = New(type);
            using (var doc = Parse(json)) Read(doc.RootElement, ref obj, type);
            return obj;
        }
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrEmpty(json)) return;
            if (objectToOverwrite == null) throw new ArgumentNullException(nameof(objectToOverwrite));
            using (var doc = Parse(json)) Read(doc.RootElement, ref objectToOverwrite, objectToOverwrite.GetType());
        }
        static JsonDocument Parse(string json)
        {
            JsonDocument doc;
            try { doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }); }
            catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message); }
            if (doc.RootElement.ValueKind != JsonValueKind.Object) { doc.Dispose(); throw new ArgumentException("JSON must represent an object type."); }
            return doc;
        }
        static void Read(JsonElement el, ref object obj, Type t)
        {
            foreach (var f in Fields(t))
                if (el.TryGetProperty(f.Name, out var v) && Convert(v, f.FieldType, f.GetValue(obj), out object r)) f.SetValue(obj, r);
        }
        static bool Convert(JsonElement v, Type t, object old, out object r)
        {
            r = null;
            switch (v.ValueKind)
            {
                case JsonValueKind.String:
                    if (t == typeof(string)) { r = v.GetString(); return true; }
                    return false;
                case JsonValueKind.True:
                case JsonValueKind.False:
                    if (t != typeof(bool)) return false;
                    r = v.GetBoolean(); return true;
                case JsonValueKind.Number:
                    if (t == typeof(bool) || !(t.IsPrimitive || t.IsEnum)) return false;
                    if (t == typeof(float)) r = (float)v.GetDouble();
                    else if (t == typeof(double)) r = v.GetDouble();
                    else if (t == typeof(ulong)) r = v.TryGetUInt64(out ulong u) ? u : (ulong)v.GetDouble();
                    else
                    {
                        long l = v.TryGetInt64(out long x) ? x : (long)v.GetDouble();
                        r = t.IsEnum ? Enum.ToObject(t, l) : t == typeof(char) ? (char)l : System.Convert.ChangeType(unchecked(l), t, Inv);
                    }
                    return true;
                case JsonValueKind.Array:
                    var e = ElementType(t); if (e == null) return false;
                    var items = new List<object>();
                    foreach (var item in v.EnumerateArray()) items.Add(Convert(item, e, null, out object o) ? o : e.IsValueType ? Activator.CreateInstance(e) : e == typeof(string) ? "" : Custom(e) ? New(e) : null);
                    if (t.IsArray) { var a = Array.CreateInstance(e, items.Count); for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i); r = a; }
                    else { var l = (IList)Activator.CreateInstance(t); foreach (var o in items) l.Add(o); r = l; }
                    return true;
                case JsonValueKind.Object:
                    if (!Custom(t)) return false;
                    r = old ?? New(t); Read(v, ref r, t); return true;
                default: return false;
            }
        }
    }
}
