// Stand-in for CLRSharp (C# IL script runtime): no script modules are loaded; a "script" type is a plain .NET type found by
// full name in the loaded assemblies and run through reflection, so the game's built-in paths run when no such type exists.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace CLRSharp
{
    public interface ICLRSharp_Environment
    {
        ICLRType GetType(string fullname);   // null when no type of that name is loaded
        ICLRType GetType(Type type);
    }

    public interface ICLRType
    {
        string Name { get; }
        string FullName { get; }
        Type TypeForSystem { get; }
        IMethod GetMethod(string funcname, MethodParamList types);   // null when there is no such method
    }

    public interface IMethod
    {
        string Name { get; }
        ICLRType DeclaringType { get; }
        object Invoke(ThreadContext context, object _this, object[] _params);
    }

    public class CLRSharp_Environment : ICLRSharp_Environment
    {
        readonly Dictionary<string, ICLRType> types = new Dictionary<string, ICLRType>();

        public ICLRType GetType(string fullname)
        {
            if (types.TryGetValue(fullname, out var found)) return found;
            var t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullname, false)).FirstOrDefault(x => x != null);
            return types[fullname] = t == null ? null : new SystemType(t);
        }

        public ICLRType GetType(Type type) => GetType(type.FullName) ?? new SystemType(type);
    }

    public class ThreadContext
    {
        public readonly ICLRSharp_Environment environment;
        public ThreadContext(ICLRSharp_Environment env) { environment = env; }
    }

    // An object of a script type.
    public class CLRSharp_Instance
    {
        public readonly ICLRType type;
        public readonly object obj;
        public CLRSharp_Instance(ICLRType type) { this.type = type; obj = Activator.CreateInstance(type.TypeForSystem, true); }
    }

    public class MethodParamList : List<ICLRType>
    {
        static readonly MethodParamList empty = new MethodParamList();
        public static MethodParamList constEmpty() => empty;
        public static MethodParamList Make(params ICLRType[] types) { var l = new MethodParamList(); l.AddRange(types); return l; }
    }

    class SystemType : ICLRType
    {
        public SystemType(Type t) { TypeForSystem = t; }
        public Type TypeForSystem { get; }
        public string Name => TypeForSystem.Name;
        public string FullName => TypeForSystem.FullName;

        public IMethod GetMethod(string funcname, MethodParamList types)
        {
            var m = TypeForSystem.GetMethod(funcname, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static,
                null, (types ?? MethodParamList.constEmpty()).Select(p => p.TypeForSystem).ToArray(), null);
            return m == null ? null : new SystemMethod(this, m);
        }
    }

    class SystemMethod : IMethod
    {
        readonly MethodInfo method;
        public SystemMethod(ICLRType owner, MethodInfo m) { DeclaringType = owner; method = m; }
        public string Name => method.Name;
        public ICLRType DeclaringType { get; }
        public object Invoke(ThreadContext context, object _this, object[] _params)
            => method.Invoke(_this is CLRSharp_Instance i ? i.obj : _this, _params);
    }
}
