/*
 * Shows one resource-output entry in the tile menu with a type icon, a label, a relation badge and
 * an optional countdown. DoStart stores the icon id string and label before AutoSetGoProperty
 * runs. origin_Start then hides the badge and union image, resolves the icon from the icon table,
 * and writes the label. updataTime starts a one-second timer whose ticks rewrite the label with
 * the remaining time in cyan.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Data.Beans;
using NewResourceSolution;
using Message;

public class ResOutputComp : ComponentEx
{
    public Image ui_typeIcon;

    public Text ui_typeText;

	private string typeText;

	private long remainTime;

	public long recoverTimeId;

    public Image ui_occupyImage; // 占领，友好，敌对

    public Image ui_unionRelationImage;

    public string iconName;

    public void DoStart(GameObject go, string iconName, string resText)
    {
        this.iconName = iconName;
		typeText = resText;
        AutoSetGoProperty(this, go);
    }

    public override void origin_Start(params object[] param)
    {
        base.origin_Start(param);
        setLeftImage(EnumRightImageName.invalid);
        ui_unionRelationImage.gameObject.SetActive(false);
        // iconName must hold a number in the Int16 range, or Convert.ToInt16 throws.
        t_iconListBean iconBean = BeanFactory.getIconNameBeanById(Convert.ToInt16(iconName));
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_typeIcon, iconBean.pic);
        ui_typeText.text = typeText;
    }

    // 设置tilemenu 左侧图片
    public void setLeftImage(EnumRightImageName type)
    {
        bool show = false;
        string rightImageName = null;
        // invalid, and any value not listed here, leaves show false and hides the badge.
        switch (type)
        {
            case EnumRightImageName.invalid:
                show = false;
                break;
            case EnumRightImageName.occupied:
                show = true;
                rightImageName = "chuzheng_icon_lunxian";
                break;
            case EnumRightImageName.friend:
                show = true;
                rightImageName = "chuzheng_icon_youhao";
                break;
            case EnumRightImageName.enemy:
                show = true;
                rightImageName = "chuzheng_icon_didui";
                break;
        }
        ui_occupyImage.gameObject.SetActive(show);
        if (show)
        {
            SingletonTemplate<Res>.Singleton.SetImageSprite(ui_occupyImage, rightImageName);
        }
    }

    public void updataTime(long endTime)
    {
        // An endTime of zero or less leaves any running timer and the current label untouched.
        if (endTime > 0)
        {
			remainTime = ToolsEx.getRemainTime(endTime);

			// The previous timer is stopped first, so repeated calls keep only one countdown
			// running.
			Singleton<TimeInfoMgr>.instance.StopTimer(recoverTimeId);
			recoverTimeId = Singleton<TimeInfoMgr>.instance.AddTimer(1, updateRecoverTime, (int)remainTime, string.Empty);
        }
    }
		
	private void updateRecoverTime()
	{		
		remainTime -= 1;
		if (ui_typeText != null)
		{
			// Once remainTime drops below zero, the label is fixed at 00:00:00.
			if (remainTime >= 0)
			{
				ui_typeText.text = typeText + ": <color=#32FFFE>" + ToolsEx.CoverttoCountdown((int)remainTime) + "</color>";
			}
			else
			{
				ui_typeText.text = typeText + ": <color=#32FFFE>00:00:00</color>";
			}
		}
	}
}
