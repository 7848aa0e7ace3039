/*
 * Holds the local player's character state, such as level, name, experience, profession,
 * currencies, fight power values and token, and keeps it in step with the server. initService
 * registers handlers for ten reply types. Each handler deserializes the RMessage, writes the
 * matching properties and usually dispatches global events so UI can refresh. Full character data
 * flows through setCharacterInfo, which calls setCharacterInfoBrief and then setCharacterProperty.
 * A true flag marks an update where a level change should trigger the level-up popup and SDK
 * calls. The public req methods only build and send request messages.
 */
using System;
using System.Collections.Generic;

using Message;

using UnityEngine;

/// <summary>
/// Plain field holder; the only instances this code keeps live in CharacterService.buffList, which
/// it only creates and clears.
/// </summary>
public class ChanceBuff
{
    public int Type;
    public int Chance;
    public int BuffId;
}

/// <summary>
/// 角色特征服务
/// </summary>
public class CharacterService : BaseService<CharacterService>
{
    #region Private Field
    int mLevel;

    /// <summary>
    /// Backing field for mPractice, whose setter also dispatches an event.
    /// </summary>
    int practice;

    #endregion
    public int mWarrior;
    /// <summary>
    /// Set to true only in the configuration-error prompt branch, just before the quit popup is
    /// shown; nothing here sets it back.
    /// </summary>
    public bool waitingQuitGame = false;

    /// <summary>
    /// 设置基本信息
    /// </summary>
    public bool IsResetCharacterInfo = false;
    

    #region StateData
    public int Level
    {
        get
        {
            return mLevel;
        }
        private set
        {
            mLevel = value;
        }
    }

    /// <summary>
    /// 服务器同步时间是否完成
    /// </summary>
    public bool ServerInited
    {
        get;
        set;
    }

    /// <summary>
    /// 玩家名字
    /// </summary>
    public string mName
    {
        get;
        private set;
    }

    /// <summary>
    /// 当前经验
    /// </summary>
    public Int64 mCurExp
    {
        get;
        private set;
    }

    /// <summary>
    /// 职业
    /// </summary>
    public int mProfession
    {
        get;
        private set;
    }

    /// <summary>
    /// 体力
    /// </summary>
    public int mEnergy
    {
        get;
        private set;
    }

    /// <summary>
    /// 试炼次数
    /// </summary>
    public int mPractice
    {
        get
        {
            return practice;
        }
        private set
        {
            practice = value;
			SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(101094);
        }
    }

    /// <summary>
    /// 战力
    /// </summary>
    public Int64 mFightPower
    {
        get;
        private set;
    }

    /// <summary>
    /// 角色战力
    /// </summary>
    public Int64 FightPower_Role
    {
        get;
        private set;
    }

    /// <summary>
    /// 宠物战力
    /// </summary>
    public Int64 FightPower_Pet
    {
        get;
        private set;
    }

    /// <summary>
    /// 装备战力
    /// </summary>
    public Int64 FightPower_Equip
    {
        get;
        private set;
    }

    /// <summary>
    /// 符文战力
    /// </summary>
    public Int64 FightPower_Rune
    {
        get;
        private set;
    }

    /// <summary>
    /// Null until initService creates it, which is why clear checks for null.
    /// </summary>
    public List<ChanceBuff> buffList
    {
        get;
        private set;
    }

    /// <summary>
    /// 金币
    /// </summary>
    public Int64 mGold
    {
        get;
        private set;
    }

    /// <summary>
    /// 钻石
    /// </summary>
    public int mDiamond
    {
        get;
        private set;
    }
    /// <summary>
    /// 精华
    /// </summary>
    public Int64 mIron
    {
        get;
        set;
    }
    /// <summary>
    /// 祈灵
    /// </summary>
    public int mQiling
    {
        get;
        set;
    }
    /// <summary>
    /// 精石
    /// </summary>
    public int mJingshi
    {
        get;
        set;
    }
    /// <summary>
    /// 验证Token
    /// </summary>
    public string mToken
    {
        get;
        set;
    }

    /// <summary>
    /// 角色Id
    /// </summary>
    public Int64 mRoleId
    {
        get;
        private set;
    }

    /// <summary>
    /// 主城Id
    /// </summary>
    public int mMainCityId
    {
        get;
        private set;
    }
    /// <summary>
    /// 玩家职业等级
    /// </summary>
    public int PlayerTemplateId
    {
        // Combines profession and level as profession times 100 plus level; profession 3 at level
        // 25 gives 325.
        get
        {
            int id = 0;
            id = this.mProfession * 100 + this.Level;

            return id;
        }
    }

    /// <summary>
    /// Maps current experience into a 0 to 1 ratio with fixed bounds: levelExp is 0 at level 1 and
    /// 100 above it, and the top is 1000. At level 1 with 550 exp this gives 550/1000 = 0.55. At
    /// level 3 with 550 exp it gives (550-100)/900 = 0.5.
    /// </summary>
    public float CurExpRate
    {
        get
        {
            int levelExp = 0;
            if( SingletonTemplate<CharacterService>.Singleton.Level > 1 )
            {
                levelExp = 100;
            }
            int curLevelExp = 1000;

            float cur = 1f * (SingletonTemplate<CharacterService>.Singleton.mCurExp - levelExp) / (curLevelExp - levelExp);
            // Clamps the ratio to the range 0 to 1: 1200 exp gives 1, and 50 exp above level 1
            // gives a negative value that becomes 0.
            cur = Mathf.Min(cur, 1);
            cur = Mathf.Max(cur, 0);
            return cur;
        }
    }
    

    #endregion
    #region Method

    /// <summary>
    /// 初始化服务
    /// </summary>
    public override void initService()
    {
        // A new list is created on every init, so earlier buff entries are discarded.
        buffList = new List<ChanceBuff>();
        ServerInited = false;
        //接受消息
        removeMsgReceiver<ResCharacterInfo>(resCharacterInfo);
        removeMsgReceiver<ResPropertyChanged>(resPropertyChanged);
        removeMsgReceiver<Res64PropertyChanged>(res64PropertyChanged);
        removeMsgReceiver<ResCurrentTime>(resCurrentTime);
        removeMsgReceiver<ResPrompt>(resPrompt);
        removeMsgReceiver<ResRoleLevelUpdate>(resRoleLevelUpdate);
        removeMsgReceiver<ResChangeName>(resChangeName);
        removeMsgReceiver<ResUpdateEnergyAndPracticeTime>(resUpdateEnergyAndPracticeTime);
        removeMsgReceiver<ResBeStrongFightPower>(resBeStrongFightPower);
        removeMsgReceiver<ResSyncConf>(resSyncConf);
        addMsgReceiver<ResCharacterInfo>(resCharacterInfo);
        addMsgReceiver<ResPropertyChanged>(resPropertyChanged);
        addMsgReceiver<Res64PropertyChanged>(res64PropertyChanged);
        addMsgReceiver<ResCurrentTime>(resCurrentTime);
        addMsgReceiver<ResPrompt>(resPrompt);
        addMsgReceiver<ResRoleLevelUpdate>(resRoleLevelUpdate);
        addMsgReceiver<ResChangeName>(resChangeName);
        addMsgReceiver<ResUpdateEnergyAndPracticeTime>(resUpdateEnergyAndPracticeTime);
        addMsgReceiver<ResBeStrongFightPower>(resBeStrongFightPower);
        addMsgReceiver<ResSyncConf>(resSyncConf);
    }

    public override void clear(BaseEvent evt)
    {
        base.clear(evt);
        if (buffList != null)
        {
            buffList.Clear();
        }
    }

    /// <summary>
    /// 服务器对时
    /// </summary>
    /// <param name="rMsg"></param>
    private void resCurrentTime(RMessage rMsg)
    {
        Logger.dbg("收到对时消息!!!");
        ConnectingService.hide();
        ResCurrentTime msg = rMsg.deserialize<ResCurrentTime>();
        // Server time is applied before ServerInited becomes true, so code that waits on the flag
        // reads synchronized time.
        TimeUtils.setServerTime(msg.curTime);
        ServerInited = true;
        int fromId = SingletonTemplate<LoginService>.Singleton.getCurMainCityId();
    }

    /// <summary>
    /// 提示性消息
    /// </summary>
    /// <param name="rMsg"></param>
    private void resPrompt(RMessage rMsg)
    {

        var msg = RMessageExtension.deserialize<ResPrompt>(rMsg);
        // A count of 1 or less becomes 1, so a count of 3 queues three roll notices and 0 still
        // queues one; only the ROLL_TEXT case uses it.
        int times = msg.count > 1 ? msg.count : 1;


        // White is the default for ONLY_TEXT; YELLOW_TEXT and RED_TEXT replace it before
        // notifying. A type that matches no case is ignored.
        Color textcolor = Color.white;
        switch (msg.type)
        {
            case (int)PromptStyle.ONLY_TEXT:
                {
                    SingletonEx<CommonCtr>.instance.view.AddNotify(msg.content, textcolor, 2);
                }
                break;
            case (int)PromptStyle.YELLOW_TEXT:
                {
                    textcolor = Color.yellow;

                    SingletonEx<CommonCtr>.instance.view.AddNotify(msg.content, textcolor, 2);
                }
                break;
            case (int)PromptStyle.RED_TEXT:
                {
                    textcolor = Color.red;

                    SingletonEx<CommonCtr>.instance.view.AddNotify(msg.content, textcolor, 2);
                }
                break;
            case (int)PromptStyle.ROLL_TEXT://滚动文本
                {
                    for (int i = 0; i < times; ++i)
                    {
                        RollNotifier.Singleton.addNotify( msg.content, RollNotifier.NotifyType.NORAML);

                    }
                }
                break;
            case (int)PromptStyle.AUDIO:
                {
                }
                break;
            case (int)PromptStyle.MSG_KICK_OUT:    // 接收被踢下线
                {
                    // Shows a single-button popup with no callback, so closing it does nothing
                    // further.
                    SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), msg.content
                        , PopupType.SingleBtn, null, null);
                    break;

                }

            case (int)PromptStyle.MSG_CONF_ERROR: // APP 配置异常、断开连接并退出游戏
                {
                    // The connection is stopped first. The popup's single button calls quitGame,
                    // and its close button is hidden, so that button is the way to dismiss it.
                    SingletonTemplate<ConnectManager>.Singleton.stop();
                    waitingQuitGame = true;
                    SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), msg.content
                        , PopupType.SingleBtn, null, quitGame);
                    SingletonEx<CommonCtr>.instance.view.ShowCloseBtn = false;
                }
                break;
        }
    }
    
    void quitGame()
    {
        SingletonTemplate<ConnectManager>.Singleton.quitGame();
    }

    /// <summary>
    /// 角色属性变化
    /// </summary>
    /// <param name="rMsg"></param>
    private void resPropertyChanged(RMessage rMsg)
    {

    }
    
    private void res64PropertyChanged(RMessage rMsg)
    {
        
        Res64PropertyChanged msg = rMsg.deserialize<Res64PropertyChanged>();
        // propertyType and propertyValue are read as parallel lists by index, so propertyValue
        // must have at least as many entries. Only CURRENTExp updates state, and other types are
        // skipped. Event 101030 fires once after the loop, even if nothing matched.
        for( int i = 0, max = msg.propertyType.Count; i < max; i++ )
        {
            int type = msg.propertyType[i];
            Int64 value = msg.propertyValue[i];
            switch( type )
            {
                case (int)CharacterPropertyType.CURRENTExp:
                    {
                        mCurExp = value;
                    }
                    break;
            }
        }
		SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(101030);

    }

    /// <summary>
    /// 获得角色信息
    /// </summary>
    /// <param name="rMsg"></param>
    private void resCharacterInfo(RMessage msg)
    {
        IsResetCharacterInfo = true;
        ResCharacterInfo res = RMessageExtension.deserialize<ResCharacterInfo>(msg);
        // Result 0 only raises event 101028. Result 1 loads state without level-up handling,
        // raises 101029 and may report role info to the SDK. Result 2 loads state with level-up
        // handling enabled. Every result, including unknown values, ends with the logs and event
        // 101030.
        if (res.result == 0)
        {
            SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(101028);
		}
        else if (res.result == 1)		// 1表示进入游戏
        {
            // flag is false here, so reaching a new level through this path shows no popup and
            // raises no level event.
            setCharacterInfo(res.characterInfo);
            mEnergy = res.energy;
            mPractice = res.practice;
            mToken = res.token;
            mGold = res.gold;
            mDiamond = res.diamond;
            mIron = res.iron;
            mQiling = res.qiling;
            mJingshi = res.jingshi;

            mRoleId = res.characterInfo.characterInfoBrief.roleId;
            // mFightPower was already set from the same brief inside setCharacterInfoBrief; this
            // assigns the same value again.
            mFightPower = res.characterInfo.characterInfoBrief.fightPower;
            SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(101029);
            // When LoginService reports this profession as not yet created, QuickSDKMgr is told
            // with true; GameMainState later reports false.
            if (!SingletonTemplate<LoginService>.Singleton.isProfessionCreated(res.characterInfo.characterInfoBrief.profession))
            {
                Logger.err("CharacterService设置角色信息： " + true);
                SingletonTemplate<QuickSDKMgr>.Singleton.setGameRoleInfo(true);
            }
        }
        else if (res.result == 2)
        {
            // flag true lets setCharacterInfoBrief compare the new level with the old one and run
            // level-up handling on a change.
            setCharacterInfo(res.characterInfo, true);
            mEnergy = res.energy;
            mPractice = res.practice;
            mToken = res.token;
            mGold = res.gold;
            mDiamond = res.diamond;
            mIron = res.iron;
            mQiling = res.qiling;
            mJingshi = res.jingshi;

            mRoleId = res.characterInfo.characterInfoBrief.roleId;
             mFightPower = res.characterInfo.characterInfoBrief.fightPower;
        }
        Logger.dbg("玩家角色Id :" + mRoleId);
        Logger.dbg("玩家角色职业 :" + mProfession);
        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(101030);
    }

    /// <summary>
    /// 请求客户端初始化结束
    /// </summary>
    public void reqClientOver()
    {
        ReqClientInitOver message = new ReqClientInitOver();
        sendMessage(message);

    }

    /// <summary>
    /// Applies the brief first, since it can trigger level-up handling, then the property part, and
    /// finally refreshes the main city window.
    /// </summary>
    public void setCharacterInfo(CharacterInfoDetail info, bool flag = false)
    {
        setCharacterInfoBrief(info.characterInfoBrief, flag);
        setCharacterProperty(info.characterProperty);
        SingletonTemplate<WindowManager>.Singleton.refreshWindow(WinNames.MainCityMain, null);
    }

    public void setCharacterInfoBrief(CharacterInfoBrief info, bool flag = false)
    {
        // The old level must be read before Level is overwritten, or the change check below could
        // never see a difference.
        int prelevel = Level;
        Level = info.level;
        mName = info.name;
        mCurExp = info.curExp;
        mProfession = info.profession;
        mFightPower = info.fightPower;
        mMainCityId = info.curMainCityId;
        // Runs only when flag is true and the level actually changed. Going from 1 to 2 calls
        // TalkingDataRegister, dispatches 5000004 with "1+2", shows the popup for level 2 and
        // reports role info. A jump from 3 to 5 sends "3+5" and shows one popup for 5.
        if( flag && Level != prelevel )
        {
            if (Level == 2)
            {
                SingletonTemplate<WXSDKMgr>.Singleton.TalkingDataRegister();
            }
            //sevice event
            SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent( 5000004, prelevel + "+" + Level );

            PopupLevelUp.GetInstance().Show(info.level);
            SingletonTemplate<QuickSDKMgr>.Singleton.setGameRoleInfo(false);
        }
    }

    /// <summary>
    /// info is not read; the method only raises event 101030, so ResCharacterInfo raises that event
    /// twice.
    /// </summary>
    public void setCharacterProperty(CharacterProperty info)
    {
        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(101030);
    }

    /// <summary>
    /// 角色升级消息
    /// </summary>
    /// <param name="msg"></param>
    private void resRoleLevelUpdate(RMessage msg)
    {
        // Role id and fight power are written here, then setCharacterInfo with flag true applies
        // the rest and runs level-up handling if the level changed.
        ResRoleLevelUpdate message = RMessageExtension.deserialize<ResRoleLevelUpdate>(msg);
        mRoleId = message.characterInfoDetail.characterInfoBrief.roleId;
        mFightPower = message.characterInfoDetail.characterInfoBrief.fightPower;
        setCharacterInfo(message.characterInfoDetail, true);
    }

    /// <summary>
    /// 改名
    /// </summary>
    /// <param name="name"></param>
    public void reqChangeName(string name)
    {
        ReqChangeName message = new ReqChangeName();
        message.name = name;
        sendMessage(message);
    }

    private void resChangeName(RMessage msg)
    {
        ResChangeName message = msg.deserialize<ResChangeName>();
        // Only result 1 updates mName and raises 101030; any other result shows the failure text
        // and leaves the name unchanged.
        if (message.result == 1)     // 改名成功
        {
            mName = message.name;
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_4816)), 2);
            SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(101030);
        }
        else
        {
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_4817)), 2);
        }
    }

    /// <summary>
    /// 切换主城
    /// </summary>
    /// <param name="MainCityId"></param>
    public void reqChangeMainCity(int MainCityId)
    {
        ReqChangeMainCity message = new ReqChangeMainCity();
        message.mainCityId = MainCityId;
        // The local city id changes as soon as the request is sent; no reply handler for it is
        // registered in this class.
        mMainCityId = MainCityId;
        sendMessage(message);
    }

    /// <summary>
    /// 请求更新体力和试炼数
    /// </summary>
    public void reqUpdateEnergyAndPracticeTime()
    {
        ReqUpdateEnergyAndPracticeTime message = new ReqUpdateEnergyAndPracticeTime();
        sendMessage(message);
    }
    /// <summary>
    /// 收到体力试炼恢复时间
    /// </summary>
    /// <param name="msg"></param>
    private void resUpdateEnergyAndPracticeTime(RMessage msg)
    {
        ResUpdateEnergyAndPracticeTime message = RMessageExtension.deserialize<ResUpdateEnergyAndPracticeTime>(msg);
        // Listeners of 101032 receive an int array with the energy time at index 0 and the
        // practice time at index 1.
        int[] time = { message.energyTime, message.practiceTime };
        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(101032, time);

    }

    /// <summary>
    /// 请求退出副本/扫荡
    /// </summary>
    /// <param name="type"></param>
    public void reqQuitMission(int type)
    {
        ReqQuitMission message = new ReqQuitMission();
        message.missionType = type;
        sendMessage(message);
    }
    private void resBeStrongFightPower(RMessage msg)
    {
        ResBeStrongFightPower message = RMessageExtension.deserialize<ResBeStrongFightPower>(msg);
        // Stores the per-source breakdown only; mFightPower is not changed by this reply.
        FightPower_Equip = message.fightPower_equip;
        FightPower_Pet = message.fightPower_pet;
        FightPower_Rune = message.fightPower_Rune;
        FightPower_Role = message.fightPower_role;
    }
    public void reqClientInitFinish()
    {
        ReqClientInitFinish message = new ReqClientInitFinish();
        sendMessage(message);
    }

    /// <summary>
    /// 服务器端数据需要清空
    /// </summary>
    /// <value></value>
    public bool needSync { get; private set;}

    /// <summary>
    /// The payload is not deserialized; the reply only sets needSync, which stays true until
    /// clearNeedSync is called.
    /// </summary>
    private void resSyncConf(RMessage msg)
    {
        needSync = true;
    }

    public void clearNeedSync()
    {
        needSync = false;
    }
        
    #endregion
    #region Handler
    #endregion
}
