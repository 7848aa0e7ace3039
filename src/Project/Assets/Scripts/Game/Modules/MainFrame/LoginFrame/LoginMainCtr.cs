/*
 * Runs the client login handshake. startLogin records the name and opens a connection to the
 * current server. The Net_Connected event then sends a login request, or a reconnect request when
 * the event data is true. A successful login leads to a character-existence check: an existing
 * character leads to fetching player info, and no character leads to the place-select scene.
 * Player info seeds server time and user data, starts the repeating sync timer and requests newbie
 * info. Server pushes for queue position, prompts, forced quit and reconnect results are handled
 * alongside, sharing UserName, ActivationCode, the lazily built LoginModel, timerId and the
 * waitingQuitGame flag.
 */
using System;
using System.Collections.Generic;
using Data;
using UnityEngine;
using Message;
using QuickSDK;
using SDK_Audit;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;


public class LoginMainCtr : Controller<LoginMainCtr>
{
    /// <summary>
    /// Every use checks this for null, and most also check its RootObject, so the controller keeps
    /// working while no login UI is loaded.
    /// </summary>
    public LoginMainView view;
    /// <summary>
    /// Set to true only by a type 7 prompt. While it is true, resForceQuitGame skips its logout, so
    /// the quit popup stays the way out.
    /// </summary>
    public bool waitingQuitGame = false;

    #region 本地数据存储

    /// <summary>
    /// Set by startLogin, then sent by reqLogin as SDKuid and as the base of LoginKey.
    /// </summary>
    public string UserName { get; set; }
    /// <summary>
    /// onNetConnected reads this and passes it to reqLogin, which writes it back. startLogin does
    /// not set it, so a login sends whatever value is stored here when the connection comes up.
    /// </summary>
    public string ActivationCode { get; set;}

    #endregion

    /// <summary>
    /// Created on first read. Assigning null through the setter just makes the next read build a
    /// fresh LoginModel.
    /// </summary>
    public LoginModel Model
    {
        get
        {
            if (_model == null)
            {
                _model = new LoginModel();
            }

            return _model;
        }
        set { _model = value; }
    }

    /// <summary>
    /// MVC 服务初始化
    /// </summary>
    public override void initService()
    {
        // Each response type is bound to its handler here. The Net_Connected listener added last
        // is what turns a finished connection into a login or reconnect request.
        addMsgReceiver<ResLogin>(resLogin);
        addMsgReceiver<ResPlayerInfo>(resPlayerInfo);
        addMsgReceiver<ResCheckPlayerExist>(resCheckPlayerExist);
        addMsgReceiver<ResLogin>(resLogin);
        addMsgReceiver<ResReconnect>(resReconnect);
        addMsgReceiver<ResQueue>(resQueue);
        addMsgReceiver<ResForceQuitGame>(resForceQuitGame);
        addMsgReceiver<ResPrompt>(resPrompt);
        GlobalED.addListener(EventId.Net_Connected, onNetConnected);
    }

    #region 登录流程
    /// <summary>
    /// Forwards to the view only when one is attached, so it is a no-op before the login UI exists.
    /// </summary>
    public void displayAnnounce()
    {
        if (view != null)
        {
            view.displayAnnounce();
        }
    }

    private LoginModel _model;

    /// <summary>
    /// 开始登录流程
    /// </summary>
    /// <param name="name"></param>
    /// <param name="activationCode">激活码</param>
    public void startLogin(string name, string activationCode = null)
    {
        Debug.LogError("连接一次");
        this.UserName = name;
        // This only opens the socket. The login request goes out later from onNetConnected, which
        // is why UserName has to be stored before connecting.
        ConnectManager.Singleton.connectToServer(ServerList.CurrentServer.ServerUrl, ServerList.CurrentServer.Port);
    }

    /// <summary>
    /// 连上服务器: 首次连接发登录, 断线重连发重连 (数据: 是否为重连)
    /// </summary>
    private void onNetConnected(BaseEvent evt)
    {
        // evt.Data must be a boxed bool, or the cast throws. True marks a reconnect after a drop,
        // and false marks a first connection.
        if ((bool)evt.Data)
            reqReconnect();
        else
            reqLogin(ActivationCode);
    }

    /// <summary>
    /// 发送登录消息
    /// </summary>
    /// <param name="activationCode">激活码</param>
    public void reqLogin(string activationCode = null)
    {
        ReqLogin req = new ReqLogin();
       

        this.ActivationCode = activationCode;

        // A channel type other than -1 takes the SDK branch, with the SDK session id as token.
        // Otherwise fixed key and token strings are sent with PlatformId -1.
        if (QuickSDKMgr.Singleton.getChannelType() != -1)
        {
            req.SDKuid = UserName;
            req.LoginKey = UserName;
            if (Application.platform == RuntimePlatform.Android)
            {
                // On Android the key becomes UserName, the SDK main-data code and AppVer, each
                // separated by an underscore.
                req.LoginKey = UserName + "_" + QuickSDKMgr.Singleton.getMainDataCode() + "_" +
                               GameConfig.VersionConfig.AppVer;
            }

            Logger.err("Req Login UserName:" + UserName);
            req.ServerId = ServerList.CurrentServer.ServerId;
            req.PlatformId = QuickSDKMgr.Singleton.getChannelType();
            Logger.err("req.PlatformId: " + req.PlatformId);
            req.LoginTime = TimeUtils.currentMilliseconds(false);
            req.DeviceType = GameConfig.getDeviceType();
			req.ActiveCode = ActivationCode;
            req.token = QuickSDKMgr.Singleton.getSid();
        }
        else
        {
            req.SDKuid = UserName;
            req.LoginKey = "12345678";
            req.ServerId = ServerList.CurrentServer.ServerId;
            req.PlatformId = -1;
            req.LoginTime = TimeUtils.currentMilliseconds(false);
            req.DeviceType = GameConfig.getDeviceType();
			req.ActiveCode = ActivationCode;
            req.token = "111111";
            
        }

        // Device details are added in both branches, but only when the SDK returns info; otherwise
        // those fields keep their defaults. Screen sizes are truncated to int by the casts.
        MobileInfo info = QuickSDKMgr.Singleton.getMobileInfo();

        if (info != null)
        {
            Debug.LogWarning("发送设备信息到服务器 : " + info.ToString());
            req.MobileBrand = info.MobileBrand;
            req.MobileModel = info.MobileModel;
            req.IOS = info.OSVesion;
            req.ScreenH = (int) info.ScreenH;
            req.ScreenW = (int) info.ScreenW;
            req.UUID = info.UUID;
            req.CpuFrequency = info.CpuFrequency;
            req.CpuType = info.CpuType;
        }

        sendMessage(req);
    }

    /// <summary>
    /// 登录反馈
    /// </summary>
    /// <param name="msg"></param>
    private void resLogin(RMessage msg)
    {
        // The event is dispatched before the result is read, so its listeners fire for every login
        // response, whether it succeeded or failed.
        GlobalED.Singleton.ED.dispatchEvent(101202, null);
        ResLogin res = msg.deserialize<ResLogin>();
        // Result 0 moves on to the existence check. Result 4 is handled as a token failure, and
        // any other code goes to view.onServerExcption with that code.
        if (res.res == 0)
        {

            Logger.dbg("登录成功！  返回resLogin ");

            reqCheckPlayerExist();
        }
        else if (res.res ==4)
        {
            Logger.err("Token校验失败" + res.res);
            // The connecting overlay is hidden only in the token-failure path.
            ConnectingService.hide();
            if (view != null && view.RootObject != null)
            {
                view.onTokenCheckFail();
            }
        }
        else
        {
            Logger.err("登陆失败， 原因: " + res.res);
            if (view != null && view.RootObject != null)
            {
                view.onServerExcption(res.res);
            }

        }
    }

    /// <summary>
    /// 检测角色是否存在
    /// </summary>
    public void reqCheckPlayerExist()
    {
        ReqCheckPlayerExist req = new ReqCheckPlayerExist();
        sendMessage(req);
    }

    /// <summary>
    /// 检测角色反馈
    /// </summary>
    /// <param name="msg"></param>
    private void resCheckPlayerExist(RMessage msg)
    {
        // The star list is replaced only when the reply carries at least one star, so an empty
        // reply keeps the previously stored list.
        ResCheckPlayerExist res = msg.deserialize<ResCheckPlayerExist>();
        //获取星球状态列表
        if (res.stars != null && res.stars.Count > 0)
        {
            CommonCtr.instance.Model.stars = res.stars;
        }
        // A non-empty userName means a character exists. Otherwise the client loads
        // Scene_PlaceSelect and switches to the Character state, where ModulePlaceSelect and
        // PlaceSelectCtr create one.
        if (!string.IsNullOrEmpty(res.userName))
            reqPlayerInfo();
        else
        {
            Singleton<SceneManagerEx>.instance.ReplaceScene(StrFixedScene.Scene_PlaceSelect, typeof (SceneNormal));

            SingletonBehaviour<Main>.Singleton.changeState(Main.EnumGameState.Character, null);
        }
    }

    /// <summary>
    /// 拉取玩家信息
    /// </summary>
    public void reqPlayerInfo()
    {
        ReqPlayerInfo req = new ReqPlayerInfo();
        sendMessage(req);
    }

    /// <summary>
    /// 玩家信息反馈
    /// </summary>
    /// <param name="msg"></param>
    private void resPlayerInfo(RMessage msg)
    {
        DebugEX.LogError("请求玩家信息成功");
        // On success the order matters: server time is set before InitUser and the timer, so later
        // time calculations use it. Newbie info is requested last.
        ResPlayerInfo res = msg.deserialize<ResPlayerInfo>();
        if (res.res == 0)
        {
            TimeUtils.setServerTime(res.curTime);
            DataMgr.instance.InitUser(res);
            addSyncDataTimer();
            NewbieCtr.instance.reqNewbieInfo();
        }
        else
        {
            // A nonzero result only dispatches event 101028 and logs; no further request is sent.
            GlobalED.dispatchEvent(101028, null);
            Logger.dbg("登录失败！");
        }
    }

    public void EnterReginMap()
    {
        DebugEX.LogError("开始加载loading界面");
        GlobalED.Singleton.ED.dispatchEvent(101200, null);
        // The Loading scene's target is set before switching to it, so that scene already knows to
        // continue to Scene_RegionMap.
        LoadingCtr.instance.SetNextScene(StrFixedScene.Scene_RegionMap, false);
        Singleton<SceneManagerEx>.instance.ReplaceScene(StrFixedScene.Scene_Loading, typeof (SceneNormal));

        SingletonBehaviour<Main>.Singleton.changeState(Main.EnumGameState.Main, null);
    }

    public void refreshServerTxt()
    {
        if (view != null && view.RootObject != null)
        {
            // ServerName holds a language id. int.Parse throws if it is not numeric.
            view.ui_TextServer.text =
                BeanFactory.getLanguageContent(int.Parse(ServerList.CurrentServer.ServerName));
        }
    }

    /// <summary>
    /// 提示语反馈
    /// </summary>
    /// <param name="rMsg"></param>
    private void resPrompt(RMessage rMsg)
    {
        ResPrompt resPrompt = rMsg.deserialize<ResPrompt>();
        // Forced to at least 1. Only the type 4 marquee uses it, as a repeat count; for example,
        // count 3 shows the roll notice three times.
        var num = resPrompt.count > 1 ? resPrompt.count : 1;
        // The content is parsed as a language id before the switch, so it must be numeric for
        // every type. Type 3 shows the raw content text instead of the looked-up text.
        string content = BeanFactory.getLanguageContent(int.Parse(resPrompt.content));
        Color color = Color.white;
        switch (resPrompt.type)
        {
            //提示
            case 1:
                CommonCtr.instance.view.AddNotify(content, color, 2f, true);
                break;
            //普通
            case 2:
                color = Color.yellow;
                CommonCtr.instance.view.AddNotify(content, color, 2f, true);
                break;
            //错误
            case 3:
                color = Color.red;
                CommonCtr.instance.view.AddNotify(resPrompt.content, color, 2f, true);
                break;
            //滚动跑马灯
            case 4:
                for (int i = 0; i < num; i++)
                {
                    CommonCtr.instance.showRollNotifier((content));
                }
                break;
            //5 快捷提示
            case 5:
                // Type 5 shows nothing.
                break;
            //6弹出框(直接弹出内容)
            case 6:
                CommonCtr.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), content, PopupType.SingleBtn, null, null, null, null, null);
                break;
            //7 强制弹出退出游戏
            case 7:
                // The connection is stopped first, and waitingQuitGame is raised so a following
                // ResForceQuitGame does not log out. quitGame is passed to the popup, and the
                // close button is hidden so the popup cannot simply be dismissed.
                ConnectManager.Singleton.stop();
                waitingQuitGame = true;
                CommonCtr.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), content, PopupType.SingleBtn, null, quitGame, null, null, null);
                CommonCtr.instance.view.ShowCloseBtn = false;
                break;
        }
    }

    private void quitGame()
    {
        ConnectManager.Singleton.quitGame();
    }

    /// <summary>
    /// 心跳计时器
    /// </summary>
    private long timerId;

    /// <summary>
    /// 开始心跳持续发包计时器
    /// </summary>
    public void addSyncDataTimer()
    {
        // Any running timer is stopped first, so calling this again, for example after a second
        // player-info reply, leaves exactly one timer.
        if (timerId != 0L)
        {
            Singleton<TimeInfoMgr>.instance.StopTimer(timerId);
        }
        // Registers a timer with interval 30f and count -1 that calls reqSyncData.
        timerId = Singleton<TimeInfoMgr>.instance.AddTimer(30f, new TimeInfoMgr.Action(reqSyncData), -1, string.Empty);
    }

    public void reqSyncData()
    {
        ReqSyncData req = new ReqSyncData();
        sendMessage(req);
    }

    public void stopSyncDataTimer()
    {
        if (timerId != 0L)
        {
            Singleton<TimeInfoMgr>.instance.StopTimer(timerId);
            // Reset to 0 so a later addSyncDataTimer does not try to stop an id that no longer
            // exists.
            timerId = 0;
        }
    }

    private void resForceQuitGame(RMessage msg)
    {
        // Logs out unless a type 7 prompt already cut the connection and is waiting for the player
        // to quit.
        if (!LoginMainCtr.instance.waitingQuitGame)
        {
            ConnectManager.Singleton.logout();
        }
    }


    /// <summary>
    /// 排队
    /// </summary>
    private void resQueue(RMessage msg)
    {
        // The first queue message, or one whose position has not moved from the starting number,
        // records the start and dispatches 101212 with no estimate. Later messages dispatch an
        // estimated remaining time.
        Common_SecCtr.instance.view.hideLockSreen();
        ResQueue res = msg.deserialize<ResQueue>();
        Model.waitNum = res.waitNum;
        if (!Model.isInQueue || Model.firstQueueNum == Model.waitNum)
        {
            if (!Model.isInQueue)
            {
                Model.isInQueue = true;
                Model.firstQueueNum = res.waitNum;
                Model.firstQueueTime = TimeUtils.currentMilliseconds(false);
            }
            GlobalED.dispatchEvent(101212, null);
        }
        else
        {
            //根据已排队的时间和已排队的人数， 计算平均每个等待多少秒， 然后推算剩余时间
            long dis = TimeUtils.currentMilliseconds(false) - Model.firstQueueTime;
            // Example: the player started at 50, is now at 40, and 20000 ms have passed. That
            // gives 20000 / 10 = 2000 per place, and 2000 × 40 = 80000 is sent. The equality case
            // is taken by the branch above, so the divisor here is never zero.
            float singleTime = (float)dis/(Model.firstQueueNum - res.waitNum);
            float time = singleTime*res.waitNum;
            GlobalED.dispatchEvent(101212, (int)time);
        }
   
    }

    public void reqCancelQueue()
    {
        ReqCancelQueue req = new ReqCancelQueue();
        sendMessage(req);
    }



    /// <summary>
    /// 登陆过程中， 发送断线重连
    /// </summary>
    public void reqReconnect()
    {
        // This event is dispatched even when no request follows.
        GlobalED.dispatchEvent(101211, null);

        //已经获取角色信息的情况下， 如果角色数据还存在， 则可以断线重连
        if (DataMgr.instance.user != null && DataMgr.instance.user.userId > 0 &&
            !string.IsNullOrEmpty(DataMgr.instance.user.sessionToken)
            )
        {
            ReqReconnect req = new ReqReconnect();
            req.roleId = DataMgr.instance.user.userId;
            req.token = DataMgr.instance.user.sessionToken;
            sendMessage(req);
            Debug.LogError("断线重连请求");
        }
    }

    private void resReconnect(RMessage rMsg)
    {
        // 断线重连，  重连成功之后后， 自己启动聊天的连接
        Debug.LogError("断线重连返回");
        ResReconnect res = rMsg.deserialize<ResReconnect>();
        // Any nonzero result logs the player out instead of resuming.
        if (res.res != 0)
        {
            ConnectManager.Singleton.logout();
            return;
        }
        else
        {
            TimeUtils.setServerTime(res.curTime);
            // The new session token replaces the old one, so the next reconnect uses it.
            DataMgr.instance.user.sessionToken = res.sessionToken;
            Common_SecCtr.instance.view.hideLockSreen();

            //如果游戏暂停加载中， 则恢复游戏正常
            if (Time.timeScale == 0 && SingletonBehaviour<Main>.Singleton.CurrentState == Main.EnumGameState.Login)
                Time.timeScale = 1;

            //抓取之前- 失败的消息发送
            ReConnectUtils.checkReConnectNorMsg();
            //抓取之前- 是失败的请求   执行结果
            ReConnectUtils.checkReConnectResult();
            // The chat list is replaced with an empty list before ResetData runs.
            DataMgr.instance.chatItemDataList = new List<ChatItemData>();

            DataMgr.instance.ResetData();
        }
    }

    /// <summary>
    /// 网络情况检测
    /// </summary>
    public void checkNetWork()
    {
        ReqCheckNetwork req = new ReqCheckNetwork();
        sendMessage(req);
    }
    #endregion


}
