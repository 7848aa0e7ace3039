/*
 * Defines the app-wide SDK facade, a singleton implementing IQuickSDK that holds one platform
 * implementation and forwards each call to it. init must run first: it creates the Android wrapper
 * only when running on Android, starts SDK initialisation, and removes the logo view after a
 * delayed call or when an init result event arrives. Without a wrapper each forwarder returns a
 * fallback (-1, NotSupport, empty or null) or does nothing. The class also keeps login flags and
 * an order record, and cancels three fixed notification IDs on a timer or event.
 */
using System.Collections.Generic;
using UnityEngine;

public class SDKEnum
{
    public const string YES = "YES";
    public const string NO = "NO";
    public const string CANCEL = "CANCEL";
}

public class ChannelID
{
    public const int YingYongBao = 32;
    public const int KuaiYongAndroid = 88;
}

public class QuickSDKMgr : SingletonTemplate<QuickSDKMgr>, IQuickSDK
{
    /// <summary>
    /// Name passed to initSDK as goName; QuickSDKIOS.reInitSDK uses the same literal.
    /// </summary>
    public const string GoName = "GameManager";
    /// <summary>
    /// These three IDs are cancelled together by cancelSpecailNotifications.
    /// </summary>
    private const int fixed_id0 = 111000;
    private const int fixed_id1 = 111001;
    private const int fixed_id2 = 111002;
    /// <summary>
    /// Platform implementation; assigned only in init and only on Android, so on every other
    /// platform it stays null and each forwarder takes its fallback branch.
    /// </summary>
    private IQuickSDK mQuickSDK;

    /// <summary>
    /// Maps cpOrderID to the amount as text, filled by the GameRoleInfo/OrderInfo doPay overload
    /// before the purchase is forwarded.
    /// </summary>
    public Map<string, string> OrderRecord = new Map<string, string>(); 

    /// <summary>
    /// When true, the next doLogin clears it and returns without logging in.
    /// </summary>
    public bool IsChangeCount = false;
    /// <summary>
    /// Read once in init to choose between removing the logo at once and waiting for the init
    /// events; nothing in this class sets it.
    /// </summary>
    public bool IsSdkInited = false;
    public bool IsCallLogin = false; //调用了登录接口，返回登录信息 自动登录开始标志
    /// <summary>
    /// Last purpose given to doLogout, kept here while the platform call itself always receives
    /// Normal.
    /// </summary>
    public LogoutPurpose Purpose = LogoutPurpose.Normal;
    /// <summary>
    /// Cache filled by getMobileInfo with its first non-null result.
    /// </summary>
    private MobileInfo mMobileInfo;
    public bool IsLoginCmp = false; //登录完全成功(连接也成功)
    public bool GetUserInfoError = false;
    public bool IsNotifyInit = false;
	/// <summary>
	/// ID returned by the delayed removeLogoView call; -1 means no removal is pending, which stops
	/// onInitOver from removing the logo a second time.
	/// </summary>
	private long removeId = -1;
    public void init()
    {
        Debug.LogError("Game init");
        if(Application.platform == RuntimePlatform.Android)
        {
            mQuickSDK = new QuickSDKAndroid();
        }
        // initSDK runs after the wrapper is chosen so that it reaches the Android implementation.
        initSDK(GoName);
        Debug.LogError("QuickSDKMgr init  && IsSdkInited:" + IsSdkInited);

        // The delayed removal is scheduled in both branches below, and its ID is what onInitOver
        // checks.
        removeId = CoroutineManager.Singleton.delayedCall(1, removeLogoView);
        if (IsSdkInited)
        {
            removeLogoView();
        }
        else
        {
            // The error and success events both end initialisation through the same handler.
            SingletonTemplate<GlobalED>.Singleton.ED.addListener(EventConst.SDK_INIT_ERR_OVER, onInitOver);
            SingletonTemplate<GlobalED>.Singleton.ED.addListener(EventConst.SDK_INIT_SUCCESS, onInitOver);
        }
        // This event and the 5 * 60 = 300 interval below both run intervalAddSpecailNotify, which
        // on Android cancels the fixed notification IDs.
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(EventConst.S_ADD_SPEC_NOTIFY, intervalAddSpecailNotify);

        var action = new DoActionInterval();
        action.doAction(5 * 60, intervalAddSpecailNotify, null, false);
    }

    void onInitOver(BaseEvent evt)
    {
		// Removal happens only while a positive delayedCall ID is held; resetting it to -1 means
		// whichever init event arrives first removes the logo and a later one does nothing.
		if (removeId > 0) {
			removeLogoView();
		}

		removeId = -1;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="goName"></param>
    public void initSDK(string goName)
    {
        Debug.LogError("initSDK:"+goName);
        if (mQuickSDK != null)
        {
			mQuickSDK.initSDK(goName);
        }
    }

    public void reInitSDK()
    {
        if (mQuickSDK != null) {
            mQuickSDK.reInitSDK();
		}
    }

    /// <summary>
    /// 闪屏页面
    /// </summary>
    public void showSplash()
    {
        if (mQuickSDK != null) {
					mQuickSDK.showSplash ();
		}
    }

    /// <summary>
    /// 登录
    /// </summary>
    public void doLogin()
    {
        Debug.LogError("SDK Loging....");
        // One-shot skip: the flag is consumed, so the following doLogin proceeds normally.
        if (IsChangeCount)
        {
            IsChangeCount = false;
            return;

        }
        if (mQuickSDK != null)
        {
            // Set before the platform call, so the flag is already true by the time login results
            // come back.
            IsCallLogin = true;
            mQuickSDK.doLogin();
        }
    }

    /// <summary>
    /// 登出
    /// </summary>
    public void doLogout(LogoutPurpose purpose = LogoutPurpose.Normal)
    {
        Debug.LogError(" SDK logout with " + purpose);
		if (mQuickSDK != null) {
			Purpose = purpose;
			// Purpose is recorded here while the platform always receives Normal.
			mQuickSDK.doLogout (LogoutPurpose.Normal);
		}
    }

    public void doPay(string serverID, string serverName, string gameRoleName, string gameRoleID, string gameUserBalance,
        string vipLvel, string gameUserLevel, string partyName, string goodsID, string goodsName, string goodsDesc,
        string cpOrderID, float price, int count, float amount,
        string callbackUrl, string extrasParam, string quantifier)
    {
        // This overload forwards without writing OrderRecord.
        if (mQuickSDK != null)
        {
            mQuickSDK.doPay(serverID, serverName, gameRoleName, gameRoleID, gameUserBalance,
                vipLvel, gameUserLevel, partyName, goodsID, goodsName, goodsDesc,
                cpOrderID, price, count, amount, callbackUrl, extrasParam, quantifier);
        }
    }
	

    /// <summary>
    /// 退出
    /// </summary>
    public void doQuit()
    {
        if (mQuickSDK != null)
        {
            mQuickSDK.doQuit();
        }
    }

    /// <summary>
    /// 获取渠道区分码
    /// </summary>
    /// <returns>渠道区分码</returns>
    public int getChannelType()
    {
        if (mQuickSDK != null)
        {
            int ct = mQuickSDK.getChannelType();
            Logger.err("getChannelType:" +
                ct);
            return ct;
        }
        // -1 signals that no platform implementation exists; the iOS wrapper returns 0 instead
        // when its SDK is off.
        return -1;
    }

    public string getDeviceInfo()
    {
        if (mQuickSDK != null)
        {
            return mQuickSDK.getDeviceInfo();
        }
        return "Unkown";
    }

    public void doPay(GameRoleInfo roleInfo, OrderInfo orderInfo)
    {
        if (mQuickSDK != null)
        {
            // Written before the pay call and only when a wrapper exists; amount is stored as its
            // default float text, for example 6 becomes "6".
            OrderRecord.add((orderInfo.cpOrderID),(orderInfo.amount.ToString()));
            mQuickSDK.doPay(roleInfo, orderInfo);
        }

    }

    /// <summary>
    /// 移除logo界面
    /// </summary>
    public void removeLogoView()
    {	        
           	if (mQuickSDK != null)
				mQuickSDK.removeLogoView();
    }

    /// <summary>
    /// 退出游戏
    /// </summary>
    public void onExit()
    {
			if (mQuickSDK != null)
				mQuickSDK.onExit();
    }

    public MobileInfo getMobileInfo()
    {
        // A cached result is returned without asking the device again.
        if (mMobileInfo != null)
        {
            return mMobileInfo;
        }
        
        // Windows gets a fixed description with only brand, model and OS version set.
        if (GameConfig.getDeviceType() == "Windows")
        {
            mMobileInfo = new MobileInfo();
            mMobileInfo.MobileBrand = "Microsoft";
            mMobileInfo.MobileModel = "Windows";
            mMobileInfo.OSVesion = "Win7";
            return mMobileInfo;
        }

        if (mQuickSDK != null)
        {
            // A null result from the wrapper is stored as null, so the next call asks again; the
            // Android wrapper returns null.
            mMobileInfo = mQuickSDK.getMobileInfo();
            return mMobileInfo;
        }

        return null;
    }

    public void setGameRoleInfo(string serverID, string serverName, string gameRoleName, string gameRoleID, 
        string gameUserBalance, string vipLvel, string gameUserLevel, string partyName,bool isNew)
    {
        if (mQuickSDK != null)
        {
            mQuickSDK.setGameRoleInfo(serverID,serverName,gameRoleName,gameRoleID,gameUserBalance,
                vipLvel,gameUserLevel,partyName,isNew);
        }
    }

    public void setGameRoleInfo(GameRoleInfo info,bool isNew)
    {
        setGameRoleInfo(info.serverID,info.serverName,info.gameRoleName,info.gameRoleID,info.gameRoleBalance,
            info.vipLevel,info.gameUserLevel,info.partyName,isNew);
    }

    public void onSDKLogout()
    {
        IsLoginCmp = false;
        SingletonTemplate<ConnectManager>.Singleton.logout();
    }
    private void levelLoaded(BaseEvent evt)
    {
        // The scene name arrives in evt.Data and is compared as text with the login scene name.
        if (evt.Data.ToString() == StrFixedScene.Scene_Login)
        {
            SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(101210, null);
        }
    }

    /// <summary>
    /// Builds a GameRoleInfo from the current server and character services, turning numbers into
    /// strings by concatenating an empty string; it is sent only when sdk_type is 1.
    /// </summary>
    public void setGameRoleInfo(bool isNew)
    {
        GameRoleInfo info = new GameRoleInfo();
        info.serverID = ServerList.CurrentServer.ServerId + "";
        info.serverName = ServerList.CurrentServer.ServerName;
        info.gameRoleName = SingletonTemplate<CharacterService>.Singleton.mName;
        info.gameRoleID = SingletonTemplate<CharacterService>.Singleton.mRoleId + "";
        info.gameUserLevel = SingletonTemplate<CharacterService>.Singleton.Level + "";
        // A missing VIP record reports level "0".
        if (SingletonTemplate<MallService>.Singleton.VIP != null)
        {
            info.vipLevel = (SingletonTemplate<MallService>.Singleton.VIP.Level+"");
        }
        else
        {
            info.vipLevel = (0 + "");
        }
       
        info.gameRoleBalance = (SingletonTemplate<CharacterService>.Singleton.mDiamond + "");
        // Party name is a fixed literal, not read from any service.
        info.partyName = "无";
        if(AppConfigList.Current.sdk_type == 1)
		{
        setGameRoleInfo(info,isNew);
		}
    }

    public void onPause()
    {
        if (mQuickSDK != null)
        {
            mQuickSDK.onPause();
        }
    }

    /// <summary>
    /// 获取登录的SID
    /// </summary>
	public string getSid()
    {
        if (mQuickSDK != null)
        {
            return mQuickSDK.getSid();
        }
        // The fallback is the text "null..", not a null reference, whereas getSDKuid returns a
        // real null.
        return "null..";
    }


    public string getSDKuid()
    {
        if (mQuickSDK != null)
        {
            return mQuickSDK.getSDKuid();
        }
        return null;
    }

    /// <summary>
    /// 判断用户是否登录
    /// </summary>
    /// <returns></returns>
    public bool isLogin()
    {
        // Short-circuits so the wrapper is asked only when it exists; no wrapper means false.
        return (mQuickSDK != null && mQuickSDK.isLogin());
    }

    #region Notify

    /// <summary>
    /// Marks notifications as initialised and forwards an empty extra list.
    /// </summary>
    public void initNotification(bool containSpecail = false)
    {
        IsNotifyInit = true;
        addNotification(new List<Data.Beans.t_notifyBean>());
        if (!containSpecail && Application.platform == RuntimePlatform.IPhonePlayer) {
        }
    }

	private void intervalAddSpecailNotify(object obj) {
		// obj is ignored; on Android the three fixed IDs are cancelled on each event or interval
		// tick.
		if (Application.platform == RuntimePlatform.Android) {
		cancelSpecailNotifications ();
		}
	}

	public void cancelSpecailNotifications()
	{
		List <int> canceList = new List<int>();
		canceList.Add(fixed_id0);
		canceList.Add(fixed_id1);
		canceList.Add(fixed_id2);
		cancelNotifications(canceList);
	}

    /// <summary>
    /// 添加cp推送 每次都会清理一次推送表
    /// </summary>
    public void addNotification(List<Data.Beans.t_notifyBean> extraList)
    {
        if (mQuickSDK != null)
        {
            mQuickSDK.addNotification(extraList);
        }
    }

    public void cancelNotifications(List<int> idList)
    {
        // Cancellation is forwarded only on Android; elsewhere the list is dropped.
        if (Application.platform == RuntimePlatform.Android && mQuickSDK != null)
        {
            mQuickSDK.cancelNotifications(idList);
        }
    }

    public void clearNotification()
    {
        if (mQuickSDK != null)
        {
            mQuickSDK.clearNotification();
        }
    }

    public void initSODownloadURL()
    {
        if (mQuickSDK != null) { 
		     // The cast holds because init assigns only QuickSDKAndroid, and only on Android.
		     if (Application.platform == RuntimePlatform.Android) {
                ((QuickSDKAndroid)mQuickSDK).initSODownloadURL();
            }
        }
    }

    public bool isLowMemory()
    {
        if (mQuickSDK != null)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                // On Android with a wrapper, the wrapper's answer is returned and the memory-size
                // check below is skipped.
                return  ((QuickSDKAndroid)mQuickSDK).getIsLowMemory();
            }
        }

        // systemMemorySize is in megabytes: 768 reports low memory, 2048 does not.
        if (UnityEngine.SystemInfo.systemMemorySize < 1000)
        {
            return true;
        }

        return false;
    }

    #endregion

    public void showToolbar(TOOLBAR_POS pos)
    {
        if (mQuickSDK != null)
        {
            mQuickSDK.showToolbar(pos);
        }
    }

    public void hideToolbar()
    {
        if (mQuickSDK != null)
        {
            mQuickSDK.hideToolbar();
        }
    }

    public void updateApplication(string url, string appVersion)
    {
        if (mQuickSDK != null)
        {
            mQuickSDK.updateApplication(url, appVersion);
        }
    }

    public SplashType isNeedSplash()
    {
        if(mQuickSDK != null)
        {
            // Channel codes are grouped into four splash modes; for example 42 gives
            // SDKBuildIn_First, 39 gives SDKBuildIn, 33 gives Need, and any unlisted code such as
            // 7 gives NoNeed.
            int channelid = mQuickSDK.getChannelType();
            Logger.err("渠道ID为：" + channelid);
            switch (channelid)
            {
                case 14:
                case 42:
                case 6:
                    return SplashType.SDKBuildIn_First;
                case 38:
                case 39:
                case 9:
                    return SplashType.SDKBuildIn;
                case 35:
                case 33:
                    return SplashType.Need;
                default:
                    return SplashType.NoNeed;
            }
        }

        // No wrapper means no splash.
        return SplashType.NoNeed;
    }

    public CallFunRes enterUserCenter()
    {
        if(mQuickSDK != null)
        {
            return mQuickSDK.enterUserCenter();
        }

        return CallFunRes.NotSupport;
    }

    public CallFunRes enterCustomerCenter()
    {
        if (mQuickSDK != null)
        {
            return mQuickSDK.enterCustomerCenter();
        }

        return CallFunRes.NotSupport;
    }

    public CallFunRes enterBBS()
    {
        if (mQuickSDK != null)
        {
            return mQuickSDK.enterBBS();
        }

        return CallFunRes.NotSupport;
    }

    public string getMainDataCode()
    {
        if (mQuickSDK != null)
        {
            return mQuickSDK.getMainDataCode();
        }

        return string.Empty;
    }

    public string getInternalStoragePath()
    {
        if (mQuickSDK != null)
        {
            return mQuickSDK.getInternalStoragePath();
        }

        return string.Empty;
    }

    public int getXianXingChannelID()
    {
        // Depends only on the runtime platform, not on the SDK: iOS 1000, Android 999, anything
        // else -1.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return 1000;
        }
        else if(Application.platform == RuntimePlatform.Android)
        {
            return 999;
        }

        return -1;
    }

	public void takeSave()
	{
		if (mQuickSDK != null)
		{
			mQuickSDK.takeSave();
		}
	}
    
    public void copyToClipBoard(string content)
    {
        if (mQuickSDK != null)
        {
            mQuickSDK.copyToClipBoard(content);
        }
    }
}
