using UnityEngine;

/// <summary>
/// 资源包里渲染到贴图 (RTT) 的设置: 窗口加载时 (ResourcePool) 调用.
/// 本构建不渲染画面, 没有要接上的渲染贴图相机, 所以这里只检查窗口不为空.
/// </summary>
public class AssetBundleRTTManager : SingletonBehaviour<AssetBundleRTTManager>
{
	public void SetRttInfo(GameObject window)
	{
		if (window == null)
		{
			Debug.LogWarning("SetRttInfo: window is null");
		}
	}
}
