/*
 * Stores the prefab name and view type string passed to Initalize in public fields.
 */
using UnityEngine;

/// <summary>挂在窗口根物体上的标记: 窗口的预制体名与类型 (SceneEx 实例化窗口后添加)</summary>
public class ViewRootObject : MonoBehaviour
{
	public string prefabName;
	public string viewType;

	public void Initalize(string prefabName, string viewType)
	{
		this.prefabName = prefabName;
		this.viewType = viewType;
	}
}
