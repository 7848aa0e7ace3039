/*
 * Second-layer view with a click-blocking lock layer, an optional spinner and a background layer.
 * On load it registers with its controller, hides every layer, and tells the splash to fade out.
 */
using UnityEngine;

/// <summary>
/// 第二层常驻界面: 锁屏 (等待服务器回应时挡住点击, 可带转圈) 与透明背景 (弹窗动画期间挡住点击).
/// 它打开即开场界面已就绪, 由 PreCGSplashWindow 结束开场闪屏 (→ CommonView 播 CG / 进入 DLC).
/// </summary>
public class Common_SecView : UIView<Common_SecView>
{
    public Transform ui_LockScreen;
    public Transform ui_LockCircle;
    public Transform ui_Background;

    protected override void OnLoadCompleted()
    {
        base.OnLoadCompleted();
        AutoSetGoProperty(this);
        SingletonEx<Common_SecCtr>.instance.view = this;
        RootObject.SetActive(true);
        hideLockSreen();
        showBackground(false);
        PreCGSplashWindow.Singleton.startFadeOut();
    }

    public void showLockScreen(bool isShow, bool showCircle)
    {
        ui_LockScreen.gameObject.SetActive(isShow);
        // The spinner shows only while the lock is shown, so hiding the lock also hides the
        // spinner.
        ui_LockCircle.gameObject.SetActive(isShow && showCircle);
    }

    public void hideLockSreen()
    {
        showLockScreen(false, false);
    }

    public void showBackground(bool isShow)
    {
        ui_Background.gameObject.SetActive(isShow);
    }
}
