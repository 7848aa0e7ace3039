using System.Collections.Generic;
using Message;

/// <summary>
/// 新手引导控制器 (界面各处用的名字): 请求与引导完成记录交给 NewbieService (同一套消息, 不重复),
/// 这里保存服务器给的当前引导 id、进行中的引导 (curIndex), 以及界面对引导步骤的操作 (遮罩、派发步骤事件).
/// 登录时收到新手信息后进入主城 (LoginMainCtr.EnterReginMap)
/// </summary>
public class NewbieCtr : Controller<NewbieCtr>
{
    /// <summary>服务器下发的当前引导 id (ResNewbieInfo.currGuideIds), 主城打开时再派发一次 5000001</summary>
    public List<int> currGuideIds = new List<int>();

    /// <summary>进行中的引导 id: 收到新手信息时为第一个当前引导, 引导开始时 (GuideNewbie) 更新</summary>
    public int curIndex;

    public bool isGuideOpen
    {
        get { return SingletonTemplate<NewbieService>.Singleton.isGuideOpen; }
    }

    public override void initService()
    {
        base.initService();
        // 先创建 NewbieService (创建时登记它的 ResNewbieInfo 处理), 使 isGuideOpen 在本类处理之前已更新
        NewbieService service = SingletonTemplate<NewbieService>.Singleton;
        removeMsgReceiver<ResNewbieInfo>(resNewbieInfo);
        addMsgReceiver<ResNewbieInfo>(resNewbieInfo);
    }

    public override void clear(BaseEvent evt)
    {
        currGuideIds = new List<int>();
        curIndex = 0;
    }

    public void reqNewbieInfo()
    {
        SingletonTemplate<NewbieService>.Singleton.reqNewbieInfo();
    }

    private void resNewbieInfo(RMessage msg)
    {
        var response = msg.deserialize<ResNewbieInfo>();
        currGuideIds = new List<int>(response.currGuideIds);
        curIndex = currGuideIds.Count > 0 ? currGuideIds[0] : 0;

        // 登录流程: 玩家信息 -> 新手信息 -> 进入主城 (已在主城时只更新数据)
        if (SingletonBehaviour<Main>.Singleton.CurrentState != Main.EnumGameState.Main)
        {
            LoginMainCtr.instance.EnterReginMap();
        }
    }

    /// <summary>完成引导 idFinish (-1: 不打开新的引导)</summary>
    public void reqFinishGuide(int idFinish, int idOpen = -1)
    {
        SingletonTemplate<NewbieService>.Singleton.reqFinishGuide(idFinish, idOpen);
    }

    /// <summary>当前引导步骤只显示遮罩 (true) 或显示引导框 (false)</summary>
    public void displayMask(bool isDisplay)
    {
        if (GuideStepInfo.instance != null)
        {
            GuideStepInfo.instance.displayMask(isDisplay);
        }
    }

    /// <summary>通知引导步骤 steps ("82" 或 "91+92") 可以出现/结束 (GuideEventId.doGuideStep_EVDATO)</summary>
    public void dispatchNextGuide(string steps)
    {
        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent((int)GuideEventId.doGuideStep_EVDATO, steps);
    }

    public void dispatchWithGuideEventId(GuideEventId eventId)
    {
        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent((int)eventId, null);
    }
}
