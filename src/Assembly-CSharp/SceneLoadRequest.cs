/*
 * Pending load entry kept in SceneEx's loadRequestList: the callbacks for one resource name, plus
 * iswait, which decides whether the entry must finish before scene completion.
 */
using System;

public class SceneLoadRequest
{
    public string _resoureType;
    public string resourceName;
    public Action<Resource> onLoadedCallback;
    public Action<Resource> onLoadErrorCallback;
    public bool iswait = true;

    public SceneLoadRequest(string resType, string resName, Action<Resource> load, Action<Resource> loaderror, bool wait)
    {
        this._resoureType = resType;
        this.resourceName = resName;
        this.onLoadedCallback = load;
        this.onLoadErrorCallback = loaderror;
        this.iswait = wait;
    }
}
