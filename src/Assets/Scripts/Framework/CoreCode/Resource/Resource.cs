using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 资源池里的一个资源: 主资源包 (mainBundleName, 带 .aba) 及其实例化用的预制体; 引用计数由 ResourcePool 管理
/// </summary>
public class Resource
{
	public string mainBundleName;
	public string[] depBundleNames;
	public int refCount;
	public bool asyncLoadStarted;
	public bool asyncLoadCompleted;
	public bool haveError;
	public bool beDelete;
	public long starttime;
	public long usetime;
	/// <summary>加载时手工创建的资源 (如由字节生成的贴图), 释放资源时一起销毁</summary>
	public List<Object> mamualAssets;

	/// <summary>资源类型, 见 ResourceTypes</summary>
	public string ResType { get; set; }

	public GameObject Prefab { get; set; }

	/// <summary>资源名: 主资源包名去掉 .aba</summary>
	public string Name
	{
		get
		{
			string after = StrFixed.GetAfterAB;
			return mainBundleName != null && mainBundleName.EndsWith(after) ? mainBundleName.Substring(0, mainBundleName.Length - after.Length) : mainBundleName;
		}
	}

	public static Resource Create(string resourceName, string resourceType)
	{
		return new Resource { mainBundleName = resourceName, ResType = resourceType };
	}
}
