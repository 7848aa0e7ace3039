/*
 * Data record for one resource request: main file, load callback and error callback.
 */
using UnityEngine;
using System;

public class ResourceRequestEVDATO
{
	public readonly long    orderNumber;
	public string 		    requestMainFile;
	public Action<GameObject, UnityEngine.Object>     loadedCallback;
	public Action<UnityEngine.Object>     loadErrorCallback;


}
