/*
 * One file-pool request: file names and a callback, numbered from a static counter so that the
 * first request gets 1.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 资源文件请求体
/// </summary>
public class ResourceFileRequest
{
	//唯一性
	public readonly long orderNumber;	
	static long Num = 0;
	public ResourceFileRequest ()
	{
		Num ++;
		orderNumber = Num;
	}

	public string[]	requestFiles;
	public System.Action<List<ResourceFile>>	loadedCallback;
}
