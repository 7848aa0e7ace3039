/*
 * A queued bundle-pool request: names with the main bundle first, a completion callback, and start
 * ticks for timing.
 */
using UnityEngine;
using System.Collections.Generic;
public class ResourceBundleRequest
{
    public readonly long orderNumber;
	public string[] 		requestBundleNames;
	public System.Action<List<ResourceBundle>>	loadedCallback;
    public long usetime;
	public long starttime;
}
