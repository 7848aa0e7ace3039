/*
 * Controller for the recruit screen. It subscribes to global data events and two server replies,
 * sends recruit, page-check and break-status requests, and forwards results to RecruitHeroView.
 * Every handler first checks that view and its RootObject exist, so events that arrive while the
 * screen is closed change nothing on screen. Breaking heroes is a two-step exchange:
 * qingqiuFenjieHero keeps the id list in _FjHeroIdList until resBreakHeroForExp uses and clears
 * it. The controller also hands out the bag list sorted for display.
 */
using System.Collections.Generic;
using Message;

public class RecruitHeroCtr : Controller<RecruitHeroCtr>
{
    public RecruitHeroView view;

    /// <summary>
    /// Ids from the last break request, kept until its reply arrives. A second request sent before
    /// that reply replaces them.
    /// </summary>
    List<long> _FjHeroIdList;


    public override void initService()
    {
        base.initService();

        // Resource updates and role updates both refresh the currency display through the same
        // handler.
        GlobalED.addListener(EventId.onUpdateRes, onfreshMoneyAndSkillNum);
        GlobalED.addListener(EventId.onRoleDataUpdate, onfreshMoneyAndSkillNum);
        GlobalED.addListener(EventId.onRecruitInfoListChanged, onfreshBagsInfo);
        GlobalED.addListener(EventId.onAutoFjStatusChanged, onfreshFJStatus);


        this.addMsgReceiver<Message.ResBreakHeroForExp>(resBreakHeroForExp);
        this.addMsgReceiver<Message.ResRecruitHeroNew>(resRecruitHeroNew);
    }


    public void openRecruitHeroView()
    {
        // The scene is pushed first and the page info is requested after it. The resulting events
        // only reach the view once it exists.
        SceneManagerEx.instance.PushScene(StrFixedScene.Scene_RecruitHero, typeof(SceneNormal));

        reqCheckRecruitPage();
    }

    private void onfreshMoneyAndSkillNum(BaseEvent evt = null)
    {
        if (view != null && view.RootObject != null)
        {
            view.showNumContent();
            // The event data is passed on for the change animation only when it is present and
            // non-empty as text.
            if (evt != null && evt.Data != null && !string.IsNullOrEmpty(evt.Data.ToString()))
            {
                view.showMoneyNumChangeFlash(evt.Data.ToString() );
            }
        }
    }


    #region 获取招募初始信息
    public void reqCheckRecruitPage()
    {
        ReqCheckRecruitPage msg = new ReqCheckRecruitPage();
        
        sendMessage(msg);
    }

    public void reqSetFJSatus(bool isAuto, int autoLev)
    {
        ReqSetFJSatus msg = new ReqSetFJSatus();
        msg.isAutoFj = isAuto;
        msg.autoLev = autoLev;
        
        sendMessage(msg);
    }

    void onfreshFJStatus(BaseEvent evt = null)
    {
        if (view != null && view.RootObject != null)
        {
            view.showAutoFjContent();
        }
    }
    #endregion

    #region 招募
    public void reqRecruitHeroNew(long bagId, bool  isOnce)
    {
        ReqRecruitHeroNew msg = new ReqRecruitHeroNew();
        msg.bagUId = bagId;
        msg.isOnce = isOnce;

        sendMessage(msg);
    }

    void resRecruitHeroNew(RMessage msg)
    {
        Message.ResRecruitHeroNew aa = msg.deserialize<Message.ResRecruitHeroNew>();
        if (view != null && view.RootObject != null)
        {
            view.receiveRecruitHeroList(aa.heroIdList);
        }
    }
    #endregion 招募

    #region  卡包相关

    void onfreshBagsInfo(BaseEvent evt=null)
    {
        if (view != null && view.RootObject != null)
        {
            view.showMidPanel();
            // After the bag list changes, the middle panel is rebuilt and setSelectedBag is called
            // with id 0.
            view.setSelectedBag(0);
        }
    }
    #endregion 卡包相关


    #region 分解相关
    public void qingqiuFenjieHero(List<long> heroIdList, Message.EnumPayType type)
    {
        _FjHeroIdList = heroIdList;
        ReqCtr.instance.reqBreakHeroForExp(heroIdList, type);
    }

    void resBreakHeroForExp(RMessage msg)
    {
        ResBreakHeroForExp aa = msg.deserialize<Message.ResBreakHeroForExp>();
        if (view != null && view.RootObject != null)
        {
            if (aa.res)
            {
                // On success, the stored ids and the gained exp, coin and token are shown. On
                // failure, the view gets null and zeros.
                view.receiveFenjieHeroList(_FjHeroIdList);
                view.showExpAndMoneyNumChangeFlash(aa.AddExp, aa.coin, aa.token);
            }
            else
            {
                view.receiveFenjieHeroList(null);
                view.showExpAndMoneyNumChangeFlash(0, 0, 0);
            }
        }
        // Cleared in every case, even when the view is closed, so a later reply never reuses an
        // old list.
        _FjHeroIdList = null;
    }
    #endregion 分解相关



    #region 选择卡包的相关操作

    public void OneBagSelected(long bagId)
    {
        if (view != null && view.RootObject != null)
        {
            view.SelectCardchangedWithFlash(bagId);
            view.setSelectedBag(bagId);
        }
    }

    #endregion 选择卡包的相关操作

    public List<Message.RecruitInfo> getRecruitInfoList()
    {
        // The values are copied into a new list, so sorting leaves the model's dictionary
        // unchanged.
        List<RecruitInfo> templist = new List<RecruitInfo>(DataMgr.instance.recruitHeroInfoModel.infoDic.Values);

        templist.Sort(sortRecruitInfoList);

        return templist;  

    }

    /// <summary>
    /// Orders bags for display: non-null before null, unlocked before locked, bags with a config
    /// row before those without, then higher position first. For example, two unlocked bags with
    /// positions 3 and 1 sort as 3, 1. Equal positions return 0.
    /// </summary>
    public int sortRecruitInfoList(RecruitInfo obj1, RecruitInfo obj2)
    {
        if (obj1 == null && obj2 == null)
            return 0;
        if (obj1 != null && obj2 == null)
            return -1;
        if (obj1 == null && obj2 != null)
            return 1;

        if (obj1.isUnLock && !obj2.isUnLock)
            return -1;
        if (!obj1.isUnLock && obj2.isUnLock)
            return 1;

        Data.Beans.t_recruitBean bean1 = BeanFactory.getRecruitBeanById(obj1.bagCId);
        Data.Beans.t_recruitBean bean2 = BeanFactory.getRecruitBeanById(obj2.bagCId);

        if (bean1 == null && bean2 == null)
            return 0;
        if (bean1 != null && bean2 == null)
            return -1;
        if (bean1 == null && bean2 != null)
            return 1;

        if (bean1.position > bean2.position)
            return -1;
        if (bean1.position < bean2.position)
            return 1;

        return 0;
    }

}
