using UnityEngine;

/// <summary>
/// 单独图片资源包 (GAMEOBJECT_ALONE_IMAGE) 的预制体上挂的脚本: 持有贴图, 或以字节保存的图片 (加载时由 ResourcePool 还原成贴图)
/// </summary>
public class AloneImageHolder : MonoBehaviour
{
	public Texture Texture { get; set; }
	public bool SaveToBytes { get; set; }
	public byte[] ImageData { get; set; }
	public string Desc_ImageName { get; set; }
	public int Desc_ImageWidth { get; set; }
	public int Desc_ImageHeight { get; set; }
}
