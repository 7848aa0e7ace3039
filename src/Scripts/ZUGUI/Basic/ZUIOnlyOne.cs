using UnityEngine;

/// <summary>一组子节点里只显示一个: show(i) 显示第 i 个子节点, 隐藏其余</summary>
public class ZUIOnlyOne : MonoBehaviour
{
	public void show(int index)
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActive(i == index);
		}
	}
}
