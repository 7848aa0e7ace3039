/*
 * Runs the job-assignment panel cloned by PowerDetailView, reading the target member from
 * PowerDetailCtr's shared model. DoStart binds the UI, labels the buttons and calls
 * displayJobSetData. That method picks each button's label and visibility from the target's
 * current job, any pending leader succession and the viewer's rights, and may start a one-second
 * retirement countdown. Each job button sends an appoint or abdicate request through
 * PowerDetailCtr and closes the detail popup, except when the target's job makes the change
 * invalid.
 */
using Data.Beans;
using Message;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class SetJobPanelComponent : ComponentEx
{
    public Button ui_SetPanelClose;
    public Text ui_SetTitleText;
    public Button ui_CityLeaderBtn;
    public Button ui_LeaderBtn;
    public Button ui_SecondBtn;
    public Button ui_OfficeBtn;
    public Text ui_CityLeaderBtnTxt;
    public Text ui_LeaderBtnTxt;
    public Text ui_SecondBtnTxt;
    public Text ui_OfficeBtnTxt;
    public Text ui_RetireTxt;
    public Text ui_RetireTimeTxt;
    private int remainTime;
    private long timeId;

    public void DoStart(GameObject go)
    {
        base.AutoSetGoProperty<SetJobPanelComponent>(this, go, new object[0]);
        this.ui_SetPanelClose.onClick.AddListener(new UnityAction(this.onHideSetJobPanel));
        this.ui_SetTitleText.text = BeanFactory.getLanguageContent(0x4e66);
        this.ui_RetireTxt.text = BeanFactory.getLanguageContent(0x4e67);
        this.ui_CityLeaderBtn.onClick.AddListener(new UnityAction(this.onCityLeaderBtnClick));
        this.ui_LeaderBtn.onClick.AddListener(new UnityAction(this.onLeaderBtnClick));
        this.ui_SecondBtn.onClick.AddListener(new UnityAction(this.onSecondBtnClick));
        this.ui_OfficeBtn.onClick.AddListener(new UnityAction(this.onOfficeBtnClick));
        this.ui_CityLeaderBtnTxt.text = BeanFactory.getLanguageContent(0x4f59);
        this.ui_LeaderBtnTxt.text = BeanFactory.getLanguageContent(0x4e68);
        this.ui_SecondBtnTxt.text = BeanFactory.getLanguageContent(0x4e69);
        this.ui_OfficeBtnTxt.text = BeanFactory.getLanguageContent(0x4f54);
        this.displayJobSetData();
        // The city leader button is always hidden once setup ends.
        this.ui_CityLeaderBtn.gameObject.SetActive(false);
    }

    public void displayJobSetData()
    {
        if (SingletonEx<PowerDetailCtr>.instance.Model.info != null)
        {
            // A leader target cannot be reassigned, so an error is logged and every job button is
            // hidden.
            if (SingletonEx<PowerDetailCtr>.instance.Model.info.jobType == UnionJobType.leader)
            {
                Debug.LogError("盟主官职不能被谁设置，有错");
                this.ui_LeaderBtn.gameObject.SetActive(false);
                this.ui_SecondBtn.gameObject.SetActive(false);
                this.ui_OfficeBtn.gameObject.SetActive(false);
            }
            else
            {
                // If the target already holds the second or officer job, that button is
                // relabelled, because clicking it then demotes them to loser.
                if (SingletonEx<PowerDetailCtr>.instance.Model.info.jobType == UnionJobType.secondLeader)
                {
                    this.ui_SecondBtnTxt.text = BeanFactory.getLanguageContent(0x4e6a);
                }
                else if (SingletonEx<PowerDetailCtr>.instance.Model.info.jobType == UnionJobType.officer)
                {
                    this.ui_OfficeBtnTxt.text = BeanFactory.getLanguageContent(0x4e6b);
                }
                this.ui_RetireTxt.gameObject.SetActive(false);
                // A nextLeaderId equal to the target marks a pending handover to them, so the
                // leader button gets the other label used for cancelling. An id of 0, or one
                // naming another member, keeps the default label.
                if (SingletonEx<PowerDetailCtr>.instance.Model.info.nextLeaderId != 0L)
                {
                    if (SingletonEx<PowerDetailCtr>.instance.Model.info.nextLeaderId == SingletonEx<PowerDetailCtr>.instance.Model.info.userId)
                    {
                        this.ui_LeaderBtnTxt.text = BeanFactory.getLanguageContent(0x4e6c);
                        // The countdown shows only when retireTime is set and the remaining time
                        // is still positive. A timer with a one-second interval then drives
                        // retireCountdownCB.
                        if (SingletonEx<PowerDetailCtr>.instance.Model.info.retireTime > 0L)
                        {
                            this.remainTime = (int) ToolsEx.getRemainTime(SingletonEx<PowerDetailCtr>.instance.Model.info.retireTime);
                            if (this.remainTime > 0)
                            {
                                this.ui_RetireTxt.gameObject.SetActive(true);
                                this.ui_RetireTimeTxt.text = ToolsEx.CoverttoCountdown(this.remainTime);
                                this.timeId = Singleton<TimeInfoMgr>.instance.AddTimer(1f, new TimeInfoMgr.Action(this.retireCountdownCB), this.remainTime, string.Empty);
                            }
                        }
                    }
                    else
                    {
                        this.ui_LeaderBtnTxt.text = BeanFactory.getLanguageContent(0x4e68);
                    }
                }
                else
                {
                    this.ui_LeaderBtnTxt.text = BeanFactory.getLanguageContent(0x4e68);
                }
                // Each job button's visibility comes from the viewer's rights and is applied after
                // the labels.
                this.ui_LeaderBtn.gameObject.SetActive(ToolsEx.hasJobBtnRight(ToolsEx.EnumJobBtnType.leaderBtn));
                this.ui_SecondBtn.gameObject.SetActive(ToolsEx.hasJobBtnRight(ToolsEx.EnumJobBtnType.SecondLeaderBtn));
                this.ui_OfficeBtn.gameObject.SetActive(ToolsEx.hasJobBtnRight(ToolsEx.EnumJobBtnType.officeBtn));
                // The countdown stays visible only if it was shown above and the viewer may use
                // the leader button.
                if (this.ui_RetireTxt.gameObject.activeSelf)
                {
                    this.ui_RetireTxt.gameObject.SetActive(ToolsEx.hasJobBtnRight(ToolsEx.EnumJobBtnType.leaderBtn));
                }
            }
        }
        else
        {
            // Without fetched info no job can be offered, so every job button and the countdown
            // are hidden.
            this.ui_LeaderBtn.gameObject.SetActive(false);
            this.ui_SecondBtn.gameObject.SetActive(false);
            this.ui_OfficeBtn.gameObject.SetActive(false);
            this.ui_RetireTxt.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Called once a second, it counts remainTime down and redraws it. Starting from 3, it shows 2
    /// and then 1. When it reaches 0 the countdown hides, and the timer stops if timeId is set.
    /// </summary>
    private void retireCountdownCB()
    {
        this.remainTime--;
        if (this.remainTime <= 0)
        {
            if (this.ui_RetireTxt != null)
            {
                this.ui_RetireTxt.gameObject.SetActive(false);
            }
            if (this.timeId > 0L)
            {
                Singleton<TimeInfoMgr>.instance.StopTimer(this.timeId);
            }
        }
        else if (this.ui_RetireTxt != null)
        {
            this.ui_RetireTimeTxt.text = ToolsEx.CoverttoCountdown(this.remainTime);
        }
    }

    public void onCityLeaderBtnClick()
    {
        // The city leader button only closes the popup and sends no request.
        SingletonEx<PowerDetailCtr>.instance.closeView(null);
    }

    public void onHideSetJobPanel()
    {
        // Hides only this clone. It stays under ui_SetJobObj until the next onSetJobClick destroys
        // it.
        base.gameObject.SetActive(false);
    }

    public void onShowSetJobPanel()
    {
        base.gameObject.SetActive(true);
    }

    public void onLeaderBtnClick()
    {
        // With no pending successor, it abdicates to the target with isCancel false. If the target
        // is already pending, it cancels with isCancel true. If another member is pending, nothing
        // is sent, yet the popup still closes.
        if (SingletonEx<PowerDetailCtr>.instance.Model.info.nextLeaderId == 0L)
        {
            SingletonEx<PowerDetailCtr>.instance.reqAbdicate(SingletonEx<PowerDetailCtr>.instance.Model.info.userId, false);
        }
        else if (SingletonEx<PowerDetailCtr>.instance.Model.info.nextLeaderId == SingletonEx<PowerDetailCtr>.instance.Model.info.userId)
        {
            SingletonEx<PowerDetailCtr>.instance.reqAbdicate(SingletonEx<PowerDetailCtr>.instance.Model.info.userId, true);
        }
        SingletonEx<PowerDetailCtr>.instance.closeView(null);
    }

    public void onOfficeBtnClick()
    {
        // Toggles the officer job: an officer is demoted to loser and a loser becomes officer. Any
        // other job gets a notice and returns early, leaving the popup open.
        if (SingletonEx<PowerDetailCtr>.instance.Model.info.jobType == UnionJobType.officer)
        {
            SingletonEx<PowerDetailCtr>.instance.reqAppoint(SingletonEx<PowerDetailCtr>.instance.Model.info.userId, UnionJobType.loser);
        }
        else
        {
            if (SingletonEx<PowerDetailCtr>.instance.Model.info.jobType != UnionJobType.loser)
            {
                SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(0x4e63), 2f, true);
                return;
            }
            SingletonEx<PowerDetailCtr>.instance.reqAppoint(SingletonEx<PowerDetailCtr>.instance.Model.info.userId, UnionJobType.officer);
        }
        SingletonEx<PowerDetailCtr>.instance.closeView(null);
    }

    public void onSecondBtnClick()
    {
        // Same toggle as onOfficeBtnClick, applied to the secondLeader job.
        if (SingletonEx<PowerDetailCtr>.instance.Model.info.jobType == UnionJobType.secondLeader)
        {
            SingletonEx<PowerDetailCtr>.instance.reqAppoint(SingletonEx<PowerDetailCtr>.instance.Model.info.userId, UnionJobType.loser);
        }
        else
        {
            if (SingletonEx<PowerDetailCtr>.instance.Model.info.jobType != UnionJobType.loser)
            {
                SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(0x4e63), 2f, true);
                return;
            }
            SingletonEx<PowerDetailCtr>.instance.reqAppoint(SingletonEx<PowerDetailCtr>.instance.Model.info.userId, UnionJobType.secondLeader);
        }
        SingletonEx<PowerDetailCtr>.instance.closeView(null);
    }
}
