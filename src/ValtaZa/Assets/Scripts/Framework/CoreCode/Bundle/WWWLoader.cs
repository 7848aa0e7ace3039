/*
 * The request is created at once; the registered check returns false while it is unfinished, and
 * true after calling either onLoaded or onError.
 */
using System;
using UnityEngine;

/// <summary>异步读资源文件 (路径同 IOLoader) : 用 WWW 读 file:// 地址, 完成后回调 (每帧检查)</summary>
public static class WWWLoader
{
	public static void LoadNoFrame(string fileName, Action<WWW> onLoaded, Action<WWW> onError)
	{
		WWW www = new WWW(new Uri(System.IO.Path.GetFullPath(IOLoader.GetPath(fileName))).AbsoluteUri);
		FastFrameManager.Add(delegate
		{
			if (!www.isDone)
			{
				return false;
			}
			if (string.IsNullOrEmpty(www.error))
			{
				onLoaded?.Invoke(www);
			}
			else
			{
				onError?.Invoke(www);
			}
			return true;
		});
	}
}
