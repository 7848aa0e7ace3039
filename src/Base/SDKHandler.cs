/*
 * Receives string callbacks from the SDK and turns each one into game actions. OnGameSdkCallback
 * splits a message into a callback type and a result and routes it to a result handler, while the
 * other public methods take a bare result string directly. Handlers drive the QuickSDKMgr
 * singleton, dispatch GlobalED events, show CommonCtr popups or quit the application. A successful
 * init is what starts the first doLogin. Logout handling may run later, so the latest logout
 * result is kept in a field.
 */
using System;
using Common;
using System.Runtime.InteropServices;

using UnityEngine;
using QT;
using QT.Res;
using QT.Download;

public class SDKHandler : BaseBehaviour
{
    /// <summary>
    /// Expected values of the first message segment; each selects a handler, and UserCenter and
    /// EnterUI are accepted but do nothing.
    /// </summary>
    public const string CALLBACKTYPE_InitSDK = "InitSDK";
    public const string CALLBACKTYPE_Login = "Login";
    public const string CALLBACKTYPE_Logout = "Logout";
    public const string CALLBACKTYPE_UserCenter = "UserCenter";
    public const string CALLBACKTYPE_EnterUI = "EnterUI";
    public const string CALLBACKTYPE_Pay = "Pay";
    public const string CALLBACKTYPE_ExitSDK = "ExitSDK";

    /// <summary>
    /// Latest logout result, kept here so logoutCmpDelay still sees it when it runs later through
    /// delayCall.
    /// </summary>
    string mLogOutRes = "YES";
    /// <summary>
    /// Static failure counter shared by all instances; it allows one reInitSDK per cycle and goes
    /// back to 0 once the failure popup is shown.
    /// </summary>
    static int initCount = 0;


    public void OnGameSdkCallback(string data)
    {
        // For Login&_&_&YES the type is Login and the result is YES. A message with no separator
        // gives an empty result, and segments after the second are ignored. A null data throws,
        // and types matching no case are dropped silently.
        string[] splitStr = { "&_&_&" };
        string[] infos = data.Split(splitStr, System.StringSplitOptions.None);
        string callbackType = infos[0];
        string result = infos.Length > 1 ? infos[1] : string.Empty;
        Debug.LogError("callbackType:" + callbackType + "  result:" + result);
        switch (callbackType)
        {
            case CALLBACKTYPE_InitSDK:
                OnInitResult(result);
                break;
            case CALLBACKTYPE_Login:
                OnLoginResult(result);
                break;
            case CALLBACKTYPE_Logout:
                OnLogoutResult(result);
                break;
            case CALLBACKTYPE_UserCenter:
                break;
            case CALLBACKTYPE_EnterUI:
                break;
            case CALLBACKTYPE_Pay:
                OnPayResult(result);
                break;
            case CALLBACKTYPE_ExitSDK:
                OnExitResult(result);
                break;
        }
    }

    //以下是sdk调用unity测回调方法

    public void OnInitResult(string msg)
    {
        if (msg == "YES")
        {
            QuickSDKMgr.Singleton.IsSdkInited = true;
            Debug.LogError("SDK初始化成功");
            int id = QuickSDKMgr.Singleton.getChannelType();
            Debug.LogError("channel id is : " + id);
            SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(101214, null);
            QuickSDKMgr.Singleton.doLogin();
        }
        else
        {
            QuickSDKMgr.Singleton.IsSdkInited = false;
            Debug.LogError("SDK初始化失败" + msg);
            SingletonEx<CommonCtr>.instance.view.AddNotify("初始化失败正在重试...", 2, true);
            // Post-increment makes the first failure retry (0 < 1) and the second give up (1 < 1
            // is false), which dispatches the fail event and shows the quit popup.
            if (initCount++ < 1)
                QuickSDKMgr.Singleton.reInitSDK();
            else
            {
                GlobalED.dispatchEvent(EventId.QuickSDKInitFail);
            
                SingletonEx<CommonCtr>.instance.ShowThirdView(BeanFactory.getLanguageContent(20001), BeanFactory.getLanguageContent(10165), PopupType.DoubleBtn, null, quitApp);
                initCount = 0;
            }
        }
    }

    void quitApp()
    {
        UnityEngine.Application.Quit();
    }

    public void OnLoginResult(string msg)
    {
        Logger.err("SDK登陆返回啦===========");
        if (string.IsNullOrEmpty(msg))
        {
            Logger.err("SDK return a invalid Token" + msg);
            return;
        }

        // NO restarts login with no retry limit here; results other than YES, NO or empty do
        // nothing.
        if (msg == "NO")
        {
            Logger.err("SDK登陆失败");
            QuickSDKMgr.Singleton.doLogin();
        }

        //SDK登陆成功
        if (msg == "YES")
        {
            Logger.err("SDK登陆成功啦=========== Main.Singleton.CurrentState" + Main.Singleton.CurrentState);
            // When login succeeds after version checking, IsChangeCount is set and the server
            // connection is logged out, which also keeps the login-complete event below from
            // firing.
            if (Main.Singleton.CurrentState > GameState.VersionChecking)
            {
                QuickSDKMgr.Singleton.IsChangeCount = true;
                ConnectManager.Singleton.logout();
            }
            if (QuickSDKMgr.Singleton.IsChangeCount == false)
            {
                Logger.err("SDK登陆成功分发事件");
                GlobalED.dispatchEvent(EventId.QuickSDKLoginCMP);
            }
        }
    }

    public void OnLogoutResult(string msg)
    {
        mLogOutRes = msg;
        // Completion is deferred through delayCall only on iPhone with channel type 36; every
        // other case completes at once.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            int id = QuickSDKMgr.Singleton.getChannelType();
            if (id == 36)
                delayCall(1, logoutCmpDelay);
            else
                logoutCmpDelay();
        }
        else
        {
            logoutCmpDelay();
        }
    }

    void logoutCmpDelay()
    {
        if (mLogOutRes == "YES")
        {
            Logger.err("SDK注销成功");
            QuickSDKMgr.Singleton.hideToolbar();
            // The SDK logout flow runs only for a Normal-purpose logout after version checking,
            // but event 101219 is dispatched for every successful logout.
            if (QuickSDKMgr.Singleton.Purpose == LogoutPurpose.Normal && Main.Singleton.CurrentState > GameState.VersionChecking)
            {
                Logger.dbg("跳转到登陆界面!!!!");
                QuickSDKMgr.Singleton.onSDKLogout();
            }
            SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(101219, null);
        }
        else
        {
            Logger.err("SDK注销失败" + mLogOutRes);
        }
    }

    public void OnMainPause(string msg)
    {
        // msg is ignored; the connecting indicator is hidden only while the GameStore window is
        // open.
        if (SingletonTemplate<WindowManager>.Singleton.isWindowOpen("GameStore"))
        {
            ConnectingService.hide();
        }
    }

    public void OnPayResult(string msg)
    {
        // CANCEL and NO both report a failed charge. An empty or null order only logs, and any
        // other string counts as success. The connecting indicator is hidden in every case.
        if (msg == "CANCEL")
        {
            Logger.err("SDK支付取消");
            ChargeService.Singleton.reqChargeFaild();
        }
        //SDK支付失败
        else if (msg == "NO")
        {
            Logger.err("SDK支付失败" + msg);
            ChargeService.Singleton.reqChargeFaild();
        }
        else if (string.IsNullOrEmpty(msg))
        {
            Debug.LogError("充值回调返回的订单为空");
        }
        else
        {
            Logger.err("SDK支付成功");
        }
        ConnectingService.hide();
    }

    public void OnExitResult(string msg)
    {
        // Only YES quits; CANCEL and any other result just log and leave the game running.
        if (msg == "YES")
        {
            Logger.err("SDK退出成功,强制退出游戏");
            Application.Quit();
        }
        else if (msg == "CANCEL")
        {
            Logger.err("SDK退出取消");
        }
        else
        {
            Logger.err("SDK退出失败" + msg);
        }
    }

    public void OnWeiXinSendTxtCMP(string msg)
    {
        // Event 101221 carries 1 for YES and 0 for cancel or any other failure.
        if (msg == "YES")
        {
            Logger.err("分享成功");
            SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(101221, 1);
        }
        else if (msg == "CANCEL")
        {
            Logger.err("分享取消");
            SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(101221, 0);
        }
        else
        {
            Logger.err("分享失败");
            SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(101221, 0);
        }
    }

    public void OnDownloadSOComplete(string result)
    {
        Debug.Log("OnDownloadSOComplete:" + result);
        // Server URL entries are reset before either branch runs; result must be non-null because
        // CompareTo is called on it.
        ServerUrlEntry.resetAll(SingletonEx<CommonCtr>.instance.Model.getServerList().ResourceServer);
        if (result.CompareTo("YES") == 0)
        {
            VersionListDownLoader.Singleton.check();
        }
        else
        {
            // The popup callback calls initSODownloadURL to try the download again.
            SingletonEx<CommonCtr>.instance.ShowThirdView(BeanFactory.getLanguageContent(20001), BeanFactory.getLanguageContent(10157) + " !", PopupType.DoubleBtn, null, () => {
                QuickSDKMgr.Singleton.initSODownloadURL();
            });
        }
    }

    public void OnTakePhoto(string str)
    {
        Debug.LogError("OnTakePhoto:");
        // Only null counts as failure; an empty string is still dispatched with event 101277.
        if (str == null)
        {
            Debug.LogError("OnTakePhoto:1");
            SingletonEx<CommonCtr>.instance.view.ShowNoticePopup(4001, 21038);
        }
        else
        {
            SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(101277, str);
        }
    }
}
