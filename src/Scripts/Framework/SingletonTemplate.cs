/*
 * Lazy singleton. When T derives from BaseService<>, its public parameterless initService is
 * called by reflection right after construction.
 */
using System;
using System.Reflection;

/// <summary>
/// 服务/管理器单例: SingletonTemplate&lt;T&gt;.Singleton, 第一次访问时创建;
/// BaseService 子类创建后立即调用 initService() 注册消息 (各服务只在这里以及重连/切换角色时初始化)
/// </summary>
public class SingletonTemplate<T> where T : class, new()
{
	private static T mInstance;

	public static T Singleton
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = new T();
				if (isService(typeof(T)))
				{
					// DoNotWrapExceptions lets an exception from initService surface as itself.
					// The instance is already stored, so a later read skips init.
					typeof(T).GetMethod("initService", Type.EmptyTypes).Invoke(mInstance, BindingFlags.DoNotWrapExceptions, null, null, null);
				}
			}
			return mInstance;
		}
	}

	private static bool isService(Type t)
	{
		for (; t != null; t = t.BaseType)
		{
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(BaseService<>))
			{
				return true;
			}
		}
		return false;
	}
}
