/*
 * Runs the client side of login. It builds and sends the login, reconnect, queue-cancel,
 * network-check and config-count requests, and handles the server's forced-quit, queue, reconnect
 * and config-count replies. The constructor subscribes to two global events that call initService
 * again, which registers the forced-quit receiver. UserName must be set through startLogin before
 * reqLogin, because both login branches copy it into the request. The queue fields keep their
 * values between resQueue calls, so each later reply is measured against the first one.
 */
using UnityEngine;
using Message;

public class LoginService : BaseService<LoginService>
{
    private long mCurrentSelectCharacterId;         //角色列表
    /// <summary>
    /// Snapshot of the first queue reply: its wait count and the time it arrived. Later replies use
    /// it as the baseline for the remaining-time estimate.
    /// </summary>
    private long firstQueueTime;
    private long firstQueueNum;
    private bool isInQueue;
    private int waitNum;
    public int ResCount;

    public LoginService()
    {
        //注销登录的时候
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101209, reInitService);
        //重连进入主城
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101210, reInitService);
    }

    public string UserName
    {
        get;
        set;
    }

    public string ActivationCode
    {
        get;
        set;
    }

    public int InQueueNum
    {
        get { return waitNum; }
    }

    private void reInitService(BaseEvent evt)
    {
        initService();
    }

    public int getCurMainCityId()
    {
        return 1;
    }

    public bool isProfessionCreated(int profession)
    {
        return false;
    }

    //重新初始化service
    public override void initService()
    {
        //服务器通知退出游戏
        addMsgReceiver<ResForceQuitGame>(resForceQuitGame);
    }
    //强制退出游戏
    private void resForceQuitGame(RMessage msg)
    {
        // Logs out only while CharacterService.waitingQuitGame is false; otherwise the server's
        // quit message is ignored here.
        if(SingletonTemplate<CharacterService>.Singleton.waitingQuitGame == false)
            SingletonTemplate<ConnectManager>.Singleton.logout();
    }

    //服务器返回排队数量
    void resQueue(RMessage msg)
    {
        ConnectingService.hide();
        ResQueue res = msg.deserialize<ResQueue>();
        waitNum = res.waitNum;
        // On the first reply, or when the count has not moved since then, the code dispatches
        // 101212 with a null payload because no rate can be measured yet. This branch also keeps
        // the division below from ever dividing by zero.
        if (isInQueue == false || firstQueueNum==waitNum)
        {
            if (isInQueue == false)
            {
                isInQueue = true;
                firstQueueNum = res.waitNum;
                firstQueueTime = TimeUtils.currentMilliseconds();
            }
            SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(101212, null);
        }
        else
        {
            // The estimate comes from the rate observed so far. Example: 100 waiting at time T and
            // 60 waiting at T+20000 ms gives 20000/40 = 500 ms per person. That makes 500*60 =
            // 30000 ms left, which is cast to int and sent as the event payload.
            long diffTime = TimeUtils.currentMilliseconds() - firstQueueTime;
            float timePerPerson = (float)diffTime / (firstQueueNum - res.waitNum);
            float surplusTime = timePerPerson * res.waitNum;
            SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(101212, (int)surplusTime);
        }
        
    }

    public void reqCancelQueue()
    {
        ReqCancelQueue req = new ReqCancelQueue();
        sendMessage<ReqCancelQueue>(req);
    }

    //发送登录请求
    public void reqLogin(string activationCode = null)
    {
        ReqLogin req = new ReqLogin();

        // The code is stored first so that both branches copy the same value. A call without an
        // argument resets ActivationCode to null.
        ActivationCode = activationCode;

        // With sdk_type 1, the platform id comes from the SDK channel. Any other value sends a
        // fixed LoginKey and PlatformId -1.
        if (AppConfigList.Current.sdk_type == 1)
        {
            req.SDKuid = this.UserName;
            req.LoginKey = this.UserName;
            if (Application.platform == RuntimePlatform.Android)
            {
                // On Android the key is UserName, the SDK main data code and AppVer joined by
                // underscores, for example name_code_ver. Other platforms send UserName alone.
                req.LoginKey = this.UserName + "_"+ SingletonTemplate<QuickSDKMgr>.Singleton.getMainDataCode() +"_" + GameConfig.VersionConfig.AppVer;//为了兼容机锋，服务器生成sign，和SDK参数相同
            }
            Logger.err("Req Login UserName:" + this.UserName);

            req.ServerId = ServerList.CurrentServer.ServerId;
            req.PlatformId = SingletonTemplate<QuickSDKMgr>.Singleton.getChannelType();
            Logger.err("req.PlatformId: " + req.PlatformId);
            req.LoginTime = TimeUtils.currentMilliseconds();
            req.DeviceType = GameConfig.getDeviceType();
            req.ActiveCode = ActivationCode;
          
        }
        else
        {
            req.SDKuid = this.UserName;
            req.LoginKey = "12345678";
            req.ServerId = ServerList.CurrentServer.ServerId;
            req.PlatformId = -1;
            req.LoginTime = TimeUtils.currentMilliseconds();
            req.DeviceType = GameConfig.getDeviceType();
            req.ActiveCode = ActivationCode;
        }

        //手机配置
        MobileInfo mi = SingletonTemplate<QuickSDKMgr>.Singleton.getMobileInfo();
        // Device details are optional. When the SDK returns no MobileInfo these request fields
        // stay unset, and the screen sizes are truncated to int.
        if (mi != null)
        {
            Debug.LogWarning("发送设备信息到服务器 : " + mi.ToString());
            req.MobileBrand = mi.MobileBrand;
            req.MobileModel = mi.MobileModel;
            req.IOS = mi.OSVesion;
            req.ScreenH = (int)mi.ScreenH;
            req.ScreenW = (int)mi.ScreenW;
            req.UUID = mi.UUID;
            req.CpuFrequency = mi.CpuFrequency;
            req.CpuType = mi.CpuType;
        }

        sendMessage<ReqLogin>(req);
    }

    private void resLoginCallBack(RMessage msg)
    {
        
    }

    //登录对线
    private void resCharacterList(RMessage msg)
    {
        // The connecting overlay is hidden only if it is currently shown.
        if (ConnectingService.isShowing)
        {
            ConnectingService.hide();
        }
    }
    public void startLogin(string name, string activationCode = null)
    {
        UserName = name;
    }

    public void reqReconnect(int isInBattle)
    {
        // Event 101211 fires before the request is built, so its listeners run before the
        // reconnect is sent.
        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(101211, null);

        ReqReconnect req = new ReqReconnect();
        // The reconnect identifies the session by the role id and token that CharacterService
        // already holds.
        req.roleId = SingletonTemplate<CharacterService>.Singleton.mRoleId;
        req.token = SingletonTemplate<CharacterService>.Singleton.mToken;
        sendMessage<ReqReconnect>(req);
    }
    //reconnect response
    private void resReconnect(RMessage rMsg)
    {
        ResReconnect response = rMsg.deserialize<ResReconnect>();
        // Server time is synced first, then ServerInited is set, and the ReConnectUtils checks run
        // last, after these flags and timeScale are restored.
        TimeUtils.setServerTime(response.curTime);
        SingletonTemplate<CharacterService>.Singleton.ServerInited = true;
        
        ConnectingService.hide();

        // Game time resumes only if it was paused and the current state is Main. In any other
        // state a timeScale of 0 stays 0.
        if (Time.timeScale == 0)
        {
            if (Main.Singleton.getCurrentState() == Main.EnumGameState.Main)
                Time.timeScale = 1;
        }
        
        ReConnectUtils.checkReConnectNorMsg();
        ReConnectUtils.checkReConnectResult();
    }
    //检查网络
    public void checkNetWork()
    {
        ReqCheckNetwork req = new ReqCheckNetwork();
        sendMessage<ReqCheckNetwork>(req);
    }

    public void reqConfigReloadCount()
    {
        ReqConfigReloadCount req = new ReqConfigReloadCount();
        sendMessage<ReqConfigReloadCount>(req);
    }
    public void resConfigReloadCount(RMessage msg)
    {
        ResConfigReloadCount res = msg.deserialize<ResConfigReloadCount>();
        // ResCount always takes the latest count. GameConfig.ResCount is written only while it is
        // zero or below, so once it holds a positive value this method does not overwrite it.
        ResCount = res.count;
        if (GameConfig.ResCount <= 0)
        {
            GameConfig.ResCount = res.count;
        }
        else if (GameConfig.ResCount < res.count)
        {
        }
    }
}
