/*
 * Holds data only: the reference count and the load flags change only through code outside this
 * class.
 */
using UnityEngine;

/// <summary>资源包池里的一个资源包: 文件名, 引用数, 加载状态与加载出的 AssetBundle</summary>
public class ResourceBundle
{
	public string fileName;
	public int refer_num;
	public AssetBundle assetBundle;
	public AssetBundleCreateRequest createRequest;
	public bool asyncLoadStarted;
	public bool asyncLoadCompleted;
	public bool haveError;
}
