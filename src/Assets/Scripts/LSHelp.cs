using System;
using CLRSharp;

/// <summary>
/// 热更脚本助手 (CLRSharp): 类 X 的脚本版本是名为 "X_L" 的脚本类型; 调用方先 env.GetType("X_L"), 为 null (或无此方法) 时走自身的 C# 代码.
/// 本包没有脚本模块, 环境里只有已加载的程序集中的类型.
/// </summary>
public static class LSHelp
{
    public static ICLRSharp_Environment env { get; private set; }
    public static ThreadContext context { get; private set; }

    /// <summary>启动时建立脚本环境, 完成后回调 onStarted (可为 null)</summary>
    public static void MyStart(Action onStarted)
    {
        env = new CLRSharp_Environment();
        context = new ThreadContext(env);
        if (onStarted != null)
        {
            onStarted();
        }
    }

    /// <summary>资源更新、配置加载之后重建脚本环境, 之前找到的脚本类型作废</summary>
    public static void ReloadCLRSharp()
    {
        MyStart(null);
    }

    public static CLRSharp_Instance Instantiate(ICLRType type)
    {
        return new CLRSharp_Instance(type);
    }

    /// <summary>调用脚本方法; 脚本类型没有该方法时返回 null</summary>
    public static object CallMethod(ICLRType type, CLRSharp_Instance instance, string method, MethodParamList paramTypes, params object[] args)
    {
        IMethod m = type.GetMethod(method, paramTypes);
        if (m == null)
        {
            Logger.err("LSHelp: " + type.FullName + " 没有方法 " + method);
            return null;
        }
        return m.Invoke(context, instance, args);
    }

    public static object CallOnLoadCompleted(ICLRType type, CLRSharp_Instance instance, MethodParamList paramTypes)
    {
        return CallMethod(type, instance, "OnLoadCompleted", paramTypes);
    }
}
