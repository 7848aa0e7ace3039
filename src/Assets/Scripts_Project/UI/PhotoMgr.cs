/*
 * Singleton with one public method, UnityGetXiangChe, whose body is empty, so calling it has no
 * effect.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏中的一些绑定在GameObject上工具mono类管理者
/// </summary>
public class PhotoMgr : SingletonTemplate<PhotoMgr>
{
    public void UnityGetXiangChe()
    {
    }
}
