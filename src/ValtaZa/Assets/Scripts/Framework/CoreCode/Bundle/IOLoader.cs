/*
 * Turns a resource file name into a path and reads the whole file in one blocking call; GetPath is
 * static and is shared with WWWLoader.
 */
using System.IO;
using UnityEngine;

/// <summary>
/// 同步读资源文件: 先找下载目录 (ResourcePath.DLCUri), 再找包内 (Application.dataPath/../ResEx/AB_Android/); 没有时返回 null
/// </summary>
public class IOLoader
{
	private static IOLoader mInstance;

	public static IOLoader Instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = new IOLoader();
			}
			return mInstance;
		}
	}

	public static string GetPath(string fileName)
	{
		string path = ResourcePath.DLCUri + "/" + fileName;
		if (File.Exists(path))
		{
			return path;
		}
		// This path is returned without an existence check, so LoadSync's own check is what
		// reports a file missing from both places.
		return ResourcePath.PackageUri + "/" + fileName;
	}

	public byte[] LoadSync(string fileName)
	{
		string path = GetPath(fileName);
		if (!File.Exists(path))
		{
			Debug.LogError("file not found: " + fileName);
			return null;
		}
		return File.ReadAllBytes(path);
	}
}
