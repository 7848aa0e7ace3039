/// <summary>
/// 普通单例: Singleton&lt;T&gt;.instance, 第一次访问时创建
/// </summary>
public class Singleton<T> where T : class, new()
{
	private static T mInstance;

	public static T instance
	{
		get
		{
			// Created lazily on first read, with no locking around the check.
			if (mInstance == null)
			{
				mInstance = new T();
			}
			return mInstance;
		}
	}
}
