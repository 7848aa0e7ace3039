/*
 * Fills one row of a union invitation list from an InviteUnionItemInfo and wires its agree and
 * reject buttons to JoinUnionCtr.reqUserAgreeUnion. DoStart must run first, since it binds the UI
 * fields and stores the item whose unionId both handlers send.
 */
using Data.Beans;
using Message;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class InviteUnionCellComponent : ComponentEx
{
    public Text ui_UnionName;
    public Text ui_UnionLeader;
    public Text ui_UnionLvel;
    public Text ui_StarName;
    public Text ui_shengwang;
    public Button ui_AgreeBtn;
    public Button ui_RejectBtn;
    private InviteUnionItemInfo info;

    public void DoStart(GameObject go, InviteUnionItemInfo data)
    {
        base.AutoSetGoProperty<InviteUnionCellComponent>(this, go, new object[0]);
        this.info = data;
        this.ui_UnionName.text = this.info.unionName;
        this.ui_UnionLeader.text = this.info.leaderName;
        // Concatenating with string.Empty turns the numeric level and prestige into text.
        this.ui_UnionLvel.text = this.info.level + string.Empty;
        this.ui_shengwang.text = this.info.prestigeValue + string.Empty;
        t_starDesBean starDesBean = BeanFactory.getStarDesBean(this.info.starId);
        // Cleared first so that a star id with no description bean leaves the label blank.
        this.ui_StarName.text = string.Empty;
        if (starDesBean != null)
        {
            this.ui_StarName.text = starDesBean.name;
        }
        this.ui_AgreeBtn.onClick.AddListener(new UnityAction(this.agreeJoin));
        this.ui_RejectBtn.onClick.AddListener(new UnityAction(this.rejectJoin));
    }

    public void agreeJoin()
    {
        // A user who already belongs to a union (unionId above zero) gets a single-button popup,
        // and no request is sent. Otherwise the agreement goes out with closeViewAndOpenMian as
        // its completion callback.
        if (SingletonEx<DataMgr>.instance.user.myUnion.unionId > 0L)
        {
            SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(0x4e21), BeanFactory.getLanguageContent(0x4e33), PopupType.SingleBtn, null, null, null, null, null);
        }
        else
        {
            SingletonEx<JoinUnionCtr>.instance.reqUserAgreeUnion(this.info.unionId, true, new System.Action(SingletonEx<JoinUnionCtr>.instance.closeViewAndOpenMian));
        }
    }

    public void rejectJoin()
    {
        // Unlike agreeJoin, rejection skips the current-union check.
        SingletonEx<JoinUnionCtr>.instance.reqUserAgreeUnion(this.info.unionId, false, null);
    }
}
