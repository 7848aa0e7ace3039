using UnityEngine;

/// <summary>
/// 动画控制器包 (SceneEx.LoadAnimatorCtrl 加载的物体) 上的组件: 带着要给角色 Animator 用的动画控制器
/// </summary>
public class AniCotrolBase : MonoBehaviour
{
    public RuntimeAnimatorController rac;
}
