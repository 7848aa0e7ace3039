using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Renvoro;
using Message;


public class ChatService : BaseService<ChatService>
{
    // pve中收到其他人发的消息
    private bool mChangeTeamInfoNum = true;
    // 第几次收到私聊
    private bool mChangeSiliaoNum = true;
    // 家族
    private bool mChangeJiayuanNum = true;
    // 公会
    private bool mChangeGuildNum = true;
    public bool mChangeKuafuNum = true;

    public ChatService()
    {
        WorldList = new List<ChatCellData>();
        PrivateList = new List<ChatCellData>();
        GuildList = new List<ChatCellData>();
        TeamList = new List<ChatCellData>();
        TeamInfoList = new List<ChatCellData>();
        HomeList = new List<ChatCellData>();
        PingbiList = new List<BlackList>();
        UnreadVoices = new List<ChatVoiceCellData>();
        Setting = new ChatSetting();
        Setting.autoPlayTeamVoice = false;
        Setting.pingbiWorld = false;
    }


    public List<ChatCellData> WorldList { get; private set; }

    public List<ChatCellData> PrivateList { get; private set; }
    public List<ChatCellData> GuildList { get; private set; }
    public List<ChatCellData> TeamList { get; private set; }
    public List<ChatCellData> TeamInfoList { get; private set; }
    public List<ChatCellData> HomeList { get; set; }

    public List<ChatCellData> KuaFuList { get; set; }
    public int SendCount { get; private set; }

    public int RemainCount
    {
        get { return 10; }
    }

    public ChatSetting Setting { get; private set; }
    public List<BlackList> PingbiList { get; private set; }

    public List<ChatVoiceCellData> UnreadVoices { get; private set; }



    /// <summary>
    /// pve中收到其他人发的信息的条数 
    /// </summary>
    public int TeamInfoNum { get; private set; }

    /// <summary>
    /// 第几次收到私聊
    /// </summary>
    public int SiliaoNum { get; private set; }

    public int JiayuanNum { get; private set; }

    public int GuildNum { get; private set; }

    public int KuafuNum { get; set; }

    public override void clear(BaseEvent evt)
    {
        base.clear(evt);

        if (null != WorldList) {
            WorldList.Clear();
        }

        if (null != PrivateList) {
            PrivateList.Clear();
        }
        if (null != GuildList) {
            GuildList.Clear();
        }
        if (null != TeamList) {
            TeamList.Clear();
        }

        if (null != TeamInfoList) {
            TeamInfoList.Clear();
        }
        if (null != HomeList) {
            HomeList.Clear();
        }

        Setting = null;
        if (null != PingbiList) {
            PingbiList.Clear();
        }

        if (null != UnreadVoices) {
            UnreadVoices.Clear();
        }
    }


    public override void initService()
    {
        base.initService();
        addMsgReceiver<ResChatContent>(resChatContent);
        addMsgReceiver<ResChatCount>(resChatCount);
        addMsgReceiver<ResChatSetting>(resChatSetting);
        addMsgReceiver<ResChatPingbiList>(resChatPingbiList);

        destoryService();
        SingletonTemplate<GlobalED>.Singleton.ED.addListener((int) MessageId.CHAT_TEAMINFONUMCALCULATE, onChat_TeamInfoNumCalculate);
        SingletonTemplate<GlobalED>.Singleton.ED.addListener((int) MessageId.CHAT_SILIAO_NUMCALCULATE, onChat_SiliaoNumCalculate);
        SingletonTemplate<GlobalED>.Singleton.ED.addListener((int) MessageId.CHAT_JIAYUAN_NUMCALCULATE, onChat_JiayuanNumCalculate);
    }

    public override void destoryService()
    {
        base.destoryService();
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener((int) MessageId.CHAT_TEAMINFONUMCALCULATE, onChat_TeamInfoNumCalculate);
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener((int) MessageId.CHAT_SILIAO_NUMCALCULATE, onChat_SiliaoNumCalculate);
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener((int) MessageId.CHAT_JIAYUAN_NUMCALCULATE, onChat_JiayuanNumCalculate);
    }

#region 聊天内容数据

    void resChatContent(RMessage msg)
    {
        ResChatContent res = msg.deserialize<ResChatContent>();
        switch (res.data.type)
        {
            case ChatCellType.WORD:
                if (res.data.word == null)
                {
                    return;
                }
                for (int j = 0; j < PingbiList.Count; j++)
                {
                    if (res.data.word.name == PingbiList[j].name)
                    {
                        return;
                    }
                }
                break;
            case ChatCellType.VOICE:
                if (res.data.voice == null)
                {
                    return;
                }
                for (int j = 0; j < PingbiList.Count; j++)
                {
                    if (res.data.voice.name == PingbiList[j].name)
                    {
                        return;
                    }
                }
                if (res.data.voice.playerId != SingletonTemplate<CharacterService>.Singleton.mRoleId)
                {
                    UnreadVoices.Add(res.data.voice);
                }
                break;
        }
        switch (res.type)
        {
            case ChatType.WORLD:
                {
                    if (!Setting.pingbiWorld)
                    {
                        WorldList.Add(res.data);
                        WorldList.RemoveAt(0);
                        notifyChatData(res.data, res.type);
                    }
                    else
                    {
                        return;
                    }
                }
                break;
            case ChatType.PRIVATE:
                {
                    PrivateList.Add(res.data);
                    if (PrivateList.Count > 1)
                    {
                        PrivateList.RemoveAt(0);
                    }
                    if (mChangeSiliaoNum)
                    {
                        SiliaoNum = SiliaoNum + 1;
                        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent((int) MessageId.CHAT_SILIAO_NUMCHANGE, null);
                    }
                }
                break;
            case ChatType.GUILD:
                {
                    GuildList.Add(res.data);
                    if (GuildList.Count > 1)
                    {
                        GuildList.RemoveAt(0);
                    }
                    notifyChatData(res.data, res.type);
                }
                break;
            case ChatType.TEAM:
                {
                    TeamList.Add(res.data);
                    if (TeamList.Count > 1)
                    {
                        TeamList.RemoveAt(0);
                    }
                }
                break;
            case ChatType.TEAMINFO:
                {
                    TeamInfoList.Add(res.data);
                    if (TeamInfoList.Count > 1)
                    {
                        TeamInfoList.RemoveAt(0);
                    }
                    if (mChangeTeamInfoNum)
                    {
                        TeamInfoNum = TeamInfoNum + 1;
                        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent((int) MessageId.CHAT_TEAMINFONUMCHANGE, null);
                    }
                    notifyChatData(res.data, res.type);
                }
                break;
            case ChatType.FAMILY:
                {
                    HomeList.Add(res.data);
                    if (HomeList.Count > 1)
                    {
                        HomeList.RemoveAt(0);
                    }
                    if (mChangeJiayuanNum)
                    {
                        JiayuanNum = JiayuanNum + 1;
                        if (JiayuanNum > 1)
                        {
                            JiayuanNum = 1;
                        }
                        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent((int) MessageId.CHAT_JIAYUAN_NUMCHANGE, null);
                    }
                }
                break;
        }
        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent((int) MessageId.CHAT_CONTENTINFO, res);
    }

    public void reqChatContent(ChatType type, ChatCellData data, string to = null)
    {
        ReqChatContent req = new ReqChatContent();
        req.type = type;
        req.data = data;
        sendMessage(req);
    }
#endregion

#region 发送聊天剩余数

    void resChatCount(RMessage msg)
    {
        ResChatCount res = msg.deserialize<ResChatCount>();
        SendCount = res.count;
        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent((int) MessageId.CHAT_COUNTINFO, null);
    }

#endregion

#region 聊天设置

    void resChatSetting(RMessage msg)
    {
        ResChatSetting res = msg.deserialize<ResChatSetting>();
        Setting = res.setting;
    }

    public void reqChatSetting(ChatSetting setting)
    {
        ReqChatSetting req = new ReqChatSetting();
        req.setting = setting;
        sendMessage(req);
    }
#endregion

#region 聊天屏蔽列表

    void resChatPingbiList(RMessage msg)
    {
        ResChatPingbiList res = msg.deserialize<ResChatPingbiList>();
        PingbiList = res.blackLists;
        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent((int) MessageId.CHAT_PINGBINFO, null);
    }

    /// <summary>
    /// 屏蔽
    /// </summary>
    public void reqChatPingbi(string name, int type)
    {
        ReqChatPingbi req = new ReqChatPingbi();
        req.name = name;
        req.reqType = type;
        sendMessage(req);
    }
#endregion

#region pve界面，收到其他人发的信息的条数
    private void onChat_TeamInfoNumCalculate(BaseEvent e)
    {
        if (e.Data == null || !(e.Data is bool))
        {
            return;
        }
        mChangeTeamInfoNum = (bool)e.Data;
        if (!mChangeTeamInfoNum)
        {
            TeamInfoNum = 0;
            SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent((int) MessageId.CHAT_TEAMINFONUMCHANGE, null);
        }
    }
#endregion

#region 私聊系统，第几次收到私聊
    private void onChat_SiliaoNumCalculate(BaseEvent e)
    {
        if (e.Data == null || !(e.Data is bool))
        {
            return;
        }
        mChangeSiliaoNum = (bool)e.Data;
        if (!mChangeSiliaoNum)
        {
            SiliaoNum = 0;
            SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent((int) MessageId.CHAT_SILIAO_NUMCHANGE, null);
        }
    }
#endregion

#region 家园
    private void onChat_JiayuanNumCalculate(BaseEvent e)
    {
        if (e.Data == null || !(e.Data is bool))
        {
            return;
        }
        mChangeJiayuanNum = (bool)e.Data;
        if (!mChangeJiayuanNum)
        {
            JiayuanNum = 0;
            SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent((int) MessageId.CHAT_JIAYUAN_NUMCHANGE, null);
        }
    }
#endregion

#region 聊天播报
    private void notifyChatData(ChatCellData data, ChatType type)
    {
        if (data.type == ChatCellType.WORD)
        {
            string typeName = string.Empty;
            switch (type)
            {
                case ChatType.WORLD:
                    typeName = BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_20060));
                    break;
                case ChatType.GUILD:
                    typeName = BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_20061));
                    break;
            }
            SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent((int) MessageId.MSG_FORM_SERVER_BO, string.Format(BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_20062)), data.word.name, data.word.content, typeName));
        }
    }
#endregion

}
