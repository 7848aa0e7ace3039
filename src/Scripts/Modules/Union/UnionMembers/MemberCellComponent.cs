/*
 * Fills one row of the union member list, either for another member or for the player's own pinned
 * row. initData wires the clicks by row type and then calls displayInfo. displayInfo writes
 * contribution, prestige, job, online status and coordinates, marks former leaders, and starts a
 * one-second countdown when this member is the next leader. Clicks open the player detail view,
 * move the map to the member's point after a confirm popup, or scroll the list to the player's own
 * row.
 */
using DG.Tweening;
using Message;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class MemberCellComponent : ComponentEx 
{
    [AutoAssign] public Text ui_UserName;
    [AutoAssign] public Text ui_gongxianAll;
    [AutoAssign] public Text ui_gongxianWeek;
    [AutoAssign] public Text ui_shengwang;
    [AutoAssign] public Text ui_StarName;
    [AutoAssign] public Text ui_coordTxt;
    [AutoAssign] public Text ui_Underline;
    [AutoAssign] public Text ui_WorkTxt;
    [AutoAssign] public Text ui_StatusTxt;
    [AutoAssign] public Text ui_lunxianBg;
    [AutoAssign] public Text ui_RetireTxt;//退位时间
    [AutoAssign] public Text ui_RetireTime;//退位倒计时
    private UnionMemberInfo info;

   /// <summary>
   /// Seconds left for the handover countdown; retireCountdownCB lowers it once per tick.
   /// </summary>
   private int remainTime;
    /// <summary>
    /// Id of the countdown timer, used to stop it when the count reaches zero.
    /// </summary>
    private long timeId;
   #region //初始化

    public void DoStart(GameObject go)
    {
        this.AutoSetGoProperty(this, go, new object[0]);
    }
    //初始化数据
    public void initData(UnionMemberInfo data, InfoType type = InfoType.other)
    {
        info = data;
        // Own row: a tap anywhere scrolls the list to the player. Other rows: the name and the
        // coordinates get their own buttons.
        if (type == InfoType.mine)
        {
            gameObject.getOrAddComponent<Button>().onClick.AddListener(positonMine);
        }
        else
        {
            ui_UserName.gameObject.getOrAddComponent<Button>().onClick.AddListener(onMemberNameClick);
            ui_coordTxt.gameObject.getOrAddComponent<Button>().onClick.AddListener(onPointClick);
        }

        displayInfo();
    }
    //显示成员信息
    public void displayInfo()
    {
        ui_RetireTxt.text = "被禅让:";
        ui_UserName.text    = info.userName;

        ui_gongxianAll.text = info.contributionAll + string.Empty;
        ui_gongxianWeek.text= info.contributionWeek + string.Empty;
        ui_shengwang.text   = info.prestigeValue + string.Empty;

        ui_WorkTxt.text   = ToolsEx.getUnionJobStr(info.job);

        long remainStatusTime = ToolsEx.getRemainTime(info.lastLoginTime);
        //状态
        ui_StatusTxt.text = remainStatusTime >= 1 ? StringUtils.NumberTimeFormat(remainStatusTime, "DD-HH-MM") : "在线";

        //国家
        ui_StarName.text  = info.kv + string.Empty;

        //位置坐标
        ui_coordTxt.text  = info.point.x + "," + info.point.y;
        // Unlike the mark row, the link gets a null callback; clicks on the coordinates come from
        // the Button added in initData.
        ToolsEx.CreateTxtLink(ui_coordTxt, ui_Underline, null);
        //是否历任联盟长
        if (info.isDown)
        {
           // getOrAddComponent should always return a component, so the null check is only a
           // guard.
           Image imgComp = gameObject.getOrAddComponent<Image>();
           if (imgComp != null)
           {
               Res.Singleton.SetImageSprite(imgComp, "lianmeng_beijingtiao3");
           }

            ui_lunxianBg.gameObject.SetActive(true);
        }
        else
        {
            ui_lunxianBg.gameObject.SetActive(false);
        }

        //退位显示
        long remaintimeLong = ToolsEx.getRemainTime(info.retireTime);
        remainTime = (int)remaintimeLong;
        // The countdown shows only on the row of the member whose userId equals nextLeaderId, and
        // only while time is left.
        if (info.nextLeaderId == info.userId && remainTime > 0)
        {
            ui_RetireTxt.gameObject.SetActive(true);
            ui_RetireTime.text = ToolsEx.CoverttoCountdown(remainTime);

            // Ticks retireCountdownCB every second.
            timeId = Singleton<TimeInfoMgr>.instance.AddTimer(1f, retireCountdownCB, remainTime, string.Empty);
        }
        else
        {
            ui_RetireTxt.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Timer callback: with remainTime 3, the ticks show 2 and then 1; the third tick reaches 0,
    /// hides the label and stops the timer.
    /// </summary>
    public void retireCountdownCB()
    {
        remainTime--;
        if (remainTime <= 0)
        {
            if (ui_RetireTxt != null)
            {
                ui_RetireTxt.gameObject.SetActive(false);
            }
            if (timeId > 0)
            {
                Singleton<TimeInfoMgr>.instance.StopTimer(timeId);
            }
        }
        else
        {
            if (ui_RetireTxt != null)
            {
                ui_RetireTime.text = ToolsEx.CoverttoCountdown(remainTime);
            }
        }
    }
    #endregion

    //点击玩家姓名 查看详情
    public void onMemberNameClick()
    {
        SingletonEx<PowerDetailCtr>.instance.openPowerDetailView(info.userId, PowerDetailModel.OpenType.inUnion);
    }
    //点击坐标
    public void onPointClick()
    {
        // Same confirm-then-move flow as the mark row, but it closes the members view instead of
        // the mark view.
        SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), string.Format(BeanFactory.getLanguageContent(10085), (info.point.x + string.Empty), (info.point.y + string.Empty)), PopupType.SingleBtn, null, moveToPos);
    }

    //移动到目的地
    private void moveToPos()
    {
        SingletonEx<UnionMembersCtr>.instance.closeView();
        SingletonEx<UnionMainCtr>.instance.closeView();

        Vector2 pointVec = new Vector2(info.point.x, info.point.y);
        RegionMapManager.instance.toPositionToCoordinateAndShowTileMenu(pointVec, null);
    }

    //定位到自己
    public void positonMine()
    {
        SingletonEx<UnionMembersCtr>.instance.gotoMydata();
    }

    public enum InfoType
    {
        other,
        mine
    };
}
