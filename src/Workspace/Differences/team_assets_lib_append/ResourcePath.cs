/*
 * Builds the two bundle root paths: one under Unity's writable data folder, one beside the app's
 * data folder.
 */
using UnityEngine;

/// <summary>资源目录: 下载的资源 (DLC) 在可写目录下, 包内资源包在 Application.dataPath/../ResEx/AB_Android</summary>
public static class ResourcePath
{
	public static string DLCUri
	{
		get
		{
			return Application.persistentDataPath + "/DLC";
		}
	}

	public static string PackageUri
	{
		get
		{
			return Application.dataPath + "/../ResEx/AB_Android";
		}
	}
}
