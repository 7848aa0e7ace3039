/// <summary>SceneAsycn 预加载列表的一项: 资源名与资源类型 (ResourceTypes)</summary>
public class LoadCache
{
	public string name;
	public string type;
}
