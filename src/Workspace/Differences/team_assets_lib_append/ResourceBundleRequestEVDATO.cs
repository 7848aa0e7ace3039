/*
 * Data record for one bundle request: names, completion callback and timing.
 */
using UnityEngine;
using System;

public class ResourceBundleRequestEVDATO
{
	public readonly long    orderNumber;
	public string 		    requestBundleNames;
	public Action<ResourceBundleEVDATO>     loadedCallback;
	public long			    usetime;
	public long			    starttime;
}
