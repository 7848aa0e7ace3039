/// <summary>
/// 资源请求体
/// </summary>
public class ResourceRequest 
{
	public readonly long orderNumber;	

	public string	requestMainFile;
	/// <summary>
	/// ResourcePool.CheckForCallback calls this with the Resource on success; it calls
	/// loadErrorCallback instead when haveError is set.
	/// </summary>
	public System.Action<Resource>	loadedCallback;
    public System.Action<Resource> loadErrorCallback;
}
