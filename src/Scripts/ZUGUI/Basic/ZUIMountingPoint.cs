using UnityEngine;

/// <summary>
/// 界面挂点: 挂在跟随角色的界面物体 (模型、名字) 上, Hide 把它藏起来
/// </summary>
public class ZUIMountingPoint : MonoBehaviour
{
    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
