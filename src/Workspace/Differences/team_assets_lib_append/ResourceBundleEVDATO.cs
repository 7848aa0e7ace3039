/*
 * Data record for one asset bundle: its file, reference count, load request, state flags and atlas
 * callback.
 */
using UnityEngine;
using System;

public class ResourceBundleEVDATO
{
	public string fileName;
	public int	refer_num;
	public AssetBundle assetBundle;
	public AssetBundleCreateRequest createRequest;
	public bool asyncLoadStarted;
	public bool asyncLoadCompleted;
	public bool haveError;
	public bool autoUnload;
	public Action<string, string> AtlasCallBack;
	public string spriteName;
}
