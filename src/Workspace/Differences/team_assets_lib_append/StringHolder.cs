using UnityEngine;

/// <summary>
/// 打进资源包的字符串列表 (如材质包里 "DepAB" 记录所依赖的贴图包名)
/// </summary>
public class StringHolder : ScriptableObject
{
	/// <summary>
	/// A public field, so Unity serializes it into the asset.
	/// </summary>
	public string[] content;
}
