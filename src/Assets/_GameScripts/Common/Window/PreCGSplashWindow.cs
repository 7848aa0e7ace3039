/*
 * Lazily created singleton that runs the splash fade. startFadeOut waits mHoldTime, then fades the
 * CommonView splash group's alpha to 0 over mDuration with DOTween; when the fade ends it hides
 * the node and dispatches the close event.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// CG 之前的闪屏 (CommonView 的 PreCGSplashWindow 节点): startFadeOut 停留片刻后淡出并关闭 (隐藏节点), 结束时派发窗口关闭事件 5000015 ("PreCGSplashWindow"),
/// CommonView 收到后决定播 CG 或直接进入 DLC. 只进行一次.
/// </summary>
public class PreCGSplashWindow
{
    private static PreCGSplashWindow mSingleton;
    public static PreCGSplashWindow Singleton
    {
        get
        {
            if (mSingleton == null)
            {
                mSingleton = new PreCGSplashWindow();
            }
            return mSingleton;
        }
    }

    private float mHoldTime = 0.5f;
    private float mDuration = 0.5f;
    private bool mStarted;
    private CanvasGroup mGroup;

    public void startFadeOut()
    {
        // Later calls are ignored, so the fade and its close event happen at most once.
        if (mStarted)
        {
            return;
        }
        mStarted = true;
        CoroutineManager.Singleton.delayedCall(mHoldTime, fade);
    }

    private void fade()
    {
        CommonView view = SingletonEx<CommonCtr>.instance.view;
        mGroup = view == null || view.ui_PreCGSplashWindow == null ? null : view.ui_PreCGSplashWindow.GetComponent<CanvasGroup>();
        // If the group is missing or not active, the fade is skipped and completion runs at once,
        // so listeners still get the close event.
        if (mGroup == null || !mGroup.gameObject.activeInHierarchy)
        {
            onFadeCmp();
            return;
        }
        mGroup.DOFade(0f, mDuration).OnComplete(onFadeCmp);
    }

    private void onFadeCmp()
    {
        if (mGroup != null)
        {
            mGroup.gameObject.SetActive(false);
        }
        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(5000015, WinNames.PreCGSplashWindow);
    }
}
