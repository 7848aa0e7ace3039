using UnityEngine;

/// <summary>
/// 挂在物体上的单例: T.Singleton; Awake 时登记自己 (子类重写 Awake 可不调 base, 此时按类型查找), 场景里没有时创建一个常驻物体并挂上
/// </summary>
public class SingletonBehaviour<T> : BaseBehaviour where T : MonoBehaviour
{
	private static T mInstance;

	public static T Singleton
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = FindObjectOfType<T>();
			}
			if (mInstance == null)
			{
				GameObject go = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(go);
				mInstance = go.AddComponent<T>();
			}
			return mInstance;
		}
	}

	public override void Awake()
	{
		mInstance = this as T;
	}
}
