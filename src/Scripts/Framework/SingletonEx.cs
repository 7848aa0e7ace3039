/// <summary>
/// 控制器/数据单例: SingletonEx&lt;T&gt;.instance, 第一次访问时创建 (Controller 的构造里会调用 Init 与 initService)
/// </summary>
public class SingletonEx<T> where T : class, new()
{
	private static T mInstance;

	public static T instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = new T();
			}
			return mInstance;
		}
	}
}
