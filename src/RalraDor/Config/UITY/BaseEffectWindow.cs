/*
 * Adds an optional open and close animation to the base window lifecycle. On show, once the base
 * has built and attached the prefab, it fetches or adds a WindowEffect on the prefab root,
 * configures it from the chosen effect type and plays it. On close it plays the hide animation and
 * passes the base close as the completion callback, so teardown waits until the animation ends;
 * with the none type both steps fall straight through to the base.
 */
using System;
using UnityEngine;

/// <summary>
/// 带有进场出场动画的window
/// </summary>
public class BaseEffectWindow : BaseWindow
{
    /// <summary>
    /// 窗口打开关闭效果类型 用于快速设置效果
    /// </summary>
    public enum WinEffectType
    {
        none,
        tanchu,  // 弹出
        move,    // 左右侧拉
    }

    private WindowEffect mWinEffect;

    private WinEffectType mWinEffectType;

    public BaseEffectWindow(string name, WinEffectType winEffectType = WinEffectType.tanchu) : base(name)
    {
        mWinEffectType = winEffectType;
    }

    protected override void onShow()
    {
        base.onShow();
        if( mWinEffectType == WinEffectType.none)
        {
            return;
        }
        if (mWinEffect == null)
        {
            // The component is cached after the first show, but setWinEase still reapplies the
            // settings on every show.
            mWinEffect = TransformExt.gameObject.getOrAddComponent<WindowEffect>();
        }
        setWinEase();
        mWinEffect.Show(null);
    }

    public override void onClose()
    {
        if (mWinEffectType == WinEffectType.none)
        {
            base.onClose();
            return;
        }
        if (mWinEffect == null)
        {
            return;
        }
        mWinEffect.Hide(base.onClose);
    }

    /// <summary>
    /// Virtual so subclasses can choose other eases; onShow never calls it for the none type, so
    /// that case needs no branch.
    /// </summary>
    protected virtual void setWinEase()
    {
        switch (mWinEffectType)
        {
            case WinEffectType.tanchu:
                mWinEffect.HideBackground = true;
                mWinEffect.Type = WindowEffect.EffectType.ShrinkScale;
                mWinEffect.ShowMethod = DG.Tweening.Ease.OutBack;
                mWinEffect.HideMethod = DG.Tweening.Ease.InBack;
                break;
            case WinEffectType.move:
                mWinEffect.HideBackground = false;
                mWinEffect.Type = WindowEffect.EffectType.MoveOffset;
                mWinEffect.ShowMethod = DG.Tweening.Ease.Linear;
                mWinEffect.HideMethod = DG.Tweening.Ease.Linear;
                // The side-pull style slides by 960 units along +x and keeps the background
                // visible.
                mWinEffect.MoveOffset = Vector3.right * 960;
                break;
        }        
    }
}
