using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 挂在窗口预制体根节点上: 记录窗口里引用图集图片的 Image, 加载窗口时 (ResourcePool) 为没有图片的 Image 从图集补上
/// </summary>
public class UGUIHolder : MonoBehaviour
{
	[System.Serializable]
	public class UGUIImageInfo
	{
		public Image img;
		public string img_name;		// 图集名
		public string sprite_name;	// 图集里的小图名
	}

	public List<UGUIImageInfo> ulist = new List<UGUIImageInfo>();
}
