/*
 * Each send method builds a protocol request, copies its arguments into it, and sends it through
 * sendMessage without keeping any state, so calling a method twice sends two requests. initService
 * registers handlers for five reply types. Each handler deserializes its reply and passes the
 * result to the model or controller that owns it.
 */
using System.Collections.Generic;
using UnityEngine;
using Message;

/// <summary>
/// 各界面共用的零散请求: 每个方法发送一条协议请求 (和 Controller 的 sendMessage 同一路径);
/// 只有查看类请求的回复在这里接收并交给对应模块 (排行、编年史、个人资源加成、简介)
/// </summary>
public class ReqCtr : Controller<ReqCtr>
{
    public override void initService()
    {
        // The base setup runs before the reply handlers are added.
        base.initService();
        addMsgReceiver<ResRank>(resRank);
        addMsgReceiver<ResCheckChronicle>(resCheckChronicle);
        addMsgReceiver<ResResourceBonus>(resResourceBonus);
        addMsgReceiver<ResPersonalDes>(resPersonalDes);
        addMsgReceiver<ResShuhui>(resShuhui);
    }

    #region 武将 / 技能
    /// <summary>研究技能: 消耗选中的武将</summary>
    public void reqReserchSkill(List<long> heroIds, int baseId)
    {
        ReqReserchSkill req = new ReqReserchSkill();
        // heroIds must not be null, because List.AddRange throws on null.
        req.heroIds.AddRange(heroIds);
        req.baseId = baseId;
        sendMessage(req);
    }

    /// <summary>分解武将换经验</summary>
    public void reqBreakHeroForExp(List<long> heroIds, EnumPayType type)
    {
        ReqBreakHeroForExp req = new ReqBreakHeroForExp();
        req.heroIds.AddRange(heroIds);
        req.type = type;
        sendMessage(req);
    }

    /// <summary>分解武将换技能经验</summary>
    public void reqBreakHeroForSkill(long heroId)
    {
        ReqBreakHeroForSkill req = new ReqBreakHeroForSkill();
        req.heroId = heroId;
        sendMessage(req);
    }

    /// <summary>武将觉醒, 献祭材料武将</summary>
    public void reqHeroWake(long heroId, List<long> sacrificedIds)
    {
        ReqHeroWake req = new ReqHeroWake();
        req.heroId = heroId;
        req.sacrificedIds.AddRange(sacrificedIds);
        sendMessage(req);
    }

    public void reqDeleteSkill(int baseId)
    {
        ReqDeleteSkill req = new ReqDeleteSkill();
        req.baseId = baseId;
        sendMessage(req);
    }

    /// <summary>武将技能位操作 (卸下 remove / 替换 modify)</summary>
    public void reqHandleHeroSkill(long heroId, int skillPos, DataHandleType type)
    {
        ReqHandleHeroSkill req = new ReqHandleHeroSkill();
        req.heroId = heroId;
        req.skillPos = skillPos;
        req.type = type;
        sendMessage(req);
    }

    public void reqStudyHeroSkill(long heroId, int skillPos, int baseId)
    {
        ReqStudyHeroSkill req = new ReqStudyHeroSkill();
        req.heroId = heroId;
        req.skillPos = skillPos;
        req.baseId = baseId;
        sendMessage(req);
    }
    #endregion

    #region 内政 / 编年史
    /// <summary>赎回</summary>
    public void reqShuhui(EnumShuhuiType type, List<ExchangeData> dataList)
    {
        ReqShuhui req = new ReqShuhui();
        req.type = type;
        // A null dataList sends the request with an empty list.
        if (dataList != null)
        {
            req.dataList.AddRange(dataList);
        }
        sendMessage(req);
    }

    /// <summary>赎回成功: 建筑界面收起赎回按钮和面板</summary>
    void resShuhui(RMessage msg)
    {
        // Only result 0 counts as success; any other code leaves the building interface as it was.
        if (msg.deserialize<ResShuhui>().res == 0)
        {
            SingletonEx<BuildingInterfaceCtr>.instance.refreshShuhui();
        }
    }

    public void reqCheckChronicle()
    {
        sendMessage(new ReqCheckChronicle());
    }

    public void reqGetChronicleReward(int chronicleId)
    {
        ReqGetChronicleReward req = new ReqGetChronicleReward();
        req.chronicleId = chronicleId;
        sendMessage(req);
    }

    /// <summary>编年史倒计时到了, 请求刷新</summary>
    public void reqRefreshOnTimeOver(int chronicleId)
    {
        ReqRefreshOnTimeOver req = new ReqRefreshOnTimeOver();
        req.chronicleId = chronicleId;
        sendMessage(req);
    }

    /// <summary>编年史数据到了: 界面开着就刷新, 否则打开 (界面按 Model.res 显示)</summary>
    void resCheckChronicle(RMessage msg)
    {
        // The reply is stored before the view opens or refreshes, so either path shows the new
        // data.
        SingletonEx<ChronicleCtr>.instance.Model.res = msg.deserialize<ResCheckChronicle>();
        ChronicleView view = SingletonEx<ChronicleCtr>.instance.view;
        // A view whose root object is gone counts as closed, so the scene is pushed again.
        if (view == null || view.RootObject == null)
        {
            Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_Chronicle, typeof(SceneNormal));
        }
        else
        {
            SingletonEx<ChronicleCtr>.instance.refreshView();
        }
    }
    #endregion

    #region 排行 / 个人
    public void reqRank()
    {
        sendMessage(new ReqRank());
    }

    /// <summary>排行榜数据到了: 界面没开就打开 (界面按页签显示 Model.rankInfo)</summary>
    void resRank(RMessage msg)
    {
        // If the rank view is already open, only the model is replaced; nothing here refreshes the
        // view.
        SingletonEx<RankCtr>.instance.Model.rankInfo = msg.deserialize<ResRank>();
        RankView view = SingletonEx<RankCtr>.instance.view;
        if (view == null || view.RootObject == null)
        {
            Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_Rank, typeof(SceneNormal));
        }
    }

    void resResourceBonus(RMessage msg)
    {
        SingletonEx<PersonalInfoCtr>.instance.refreshResPanel(msg.deserialize<ResResourceBonus>());
    }

    public void reqGetTaskReward(int taskId)
    {
        ReqGetTaskReward req = new ReqGetTaskReward();
        req.taskId = taskId;
        sendMessage(req);
    }

    public void reqPersonalDes(string des)
    {
        ReqPersonalDes req = new ReqPersonalDes();
        req.personalDes = des;
        sendMessage(req);
    }

    /// <summary>简介已保存: 记下并交给个人信息界面</summary>
    void resPersonalDes(RMessage msg)
    {
        // The text is stored on the user before the callback, so onModifySuc sees the new
        // description.
        SingletonEx<DataMgr>.instance.user.personalDes = msg.deserialize<ResPersonalDes>().personalDes;
        SingletonEx<PersonalInfoCtr>.instance.onModifySuc();
    }

    public void reqResourceBonus(long userId)
    {
        ReqResourceBonus req = new ReqResourceBonus();
        req.userId = userId;
        sendMessage(req);
    }

    /// <summary>对地块所属联盟宣战</summary>
    public void reqDeclareWar(long unionId)
    {
        ReqDeclareWar req = new ReqDeclareWar();
        req.unionId = unionId;
        sendMessage(req);
    }
    #endregion
}
