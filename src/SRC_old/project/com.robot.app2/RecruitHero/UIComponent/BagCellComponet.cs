/*
 * Shows one recruit card bag in the bag list. DoStart binds the UI fields and looks up the bag's
 * config row by info.bagCId. It then draws the picture, name, grade and a tip text that depends on
 * the config type, and wires the button to selectClick. Timed bags (types 1 and 4) register
 * countdownCb with the shared timer manager; each call lowers timeSpan and rewrites the tip.
 * selectClick forwards an unlocked bag's UId to RecruitHeroCtr, and setSelectedBg shows or hides
 * the highlight for a given UId.
 */
using UnityEngine;
using UnityEngine.UI;
using Data.Beans;
using Message;

/// <summary>
/// 背包里会显示的的  单个卡包的模型
/// </summary>
public class BagCellComponet : ComponentEx
{
    
    public Image ui_SelectedBg;
    public Button ui_bagBg;
    public Image ui_bagTitleBg;
    public Text ui_BagTipTxt;
    public Text ui_bagName;
    public Text ui_bagHeroLev;

    /// <summary>
    /// Server-side bag state. bean is its config row, found once in DoStart and read again by
    /// countdownCb and getUnlockbuildStr.
    /// </summary>
    RecruitInfo info;
    t_recruitBean bean;

    long timerId;
    /// <summary>
    /// Seconds left on a timed bag. It is set in DoStart and lowered by one on each countdownCb
    /// call.
    /// </summary>
    private int timeSpan;
    
    public void DoStart(GameObject go, RecruitInfo data)
    {
        // Must run before any ui_ field is touched, since it fills those fields from go.
        this.AutoSetGoProperty(this, go);
        info = data;
        bean = BeanFactory.getRecruitBeanById(info.bagCId);
        // Without a config row the cell is hidden and returns early, so it gets no click listener
        // and no tip.
        if (bean == null)
        {
            Debug.LogError(" 找不到配置，数据错误");
            go.SetActive(false);
            return;
        }
        ui_SelectedBg.gameObject.SetActive(false);
        Res.Singleton.SetImageSprite(ui_bagBg.GetComponent<Image>(),bean.pic);
        // Locked bags are grayed here, and type 3 grays them again further down.
        WindowEventExtension.setToGray(ui_bagBg.GetComponent<Image>().gameObject,!info.isUnLock);

        ui_bagBg.onClick.AddListener(selectClick);

        ui_bagName.text = bean.name;

        ui_bagHeroLev.text = bean.grade;

        ui_BagTipTxt.text = string.Empty;

        if (bean.type == 1)// 倒计时
        {
            // With 90 seconds left, the countdown text is shown and the timer starts. With 0 or
            // less, the ended text is shown at once and no timer is added.
            timeSpan = (int)ToolsEx.getRemainTime(info.endTime);
            if (timeSpan > 0)
            {
                ui_BagTipTxt.text = string.Format(BeanFactory.getLanguageContent(20141), ToolsEx.CoverttoCountdown(timeSpan));
                Singleton<TimeInfoMgr>.instance.AddTimer(1, countdownCb, timeSpan);
            }
            else
            {
               ui_BagTipTxt.text =  BeanFactory.getLanguageContent(20258);
            }
        }
        else if (bean.type == 2)// 免费
        {
            ui_BagTipTxt.text = string.Empty;
        }
        else if (bean.type == 3)// 每日限量
        {
            if (info.isUnLock)
            {
                // Shows the draws left against the daily limit, for example remainCount 2 with
                // daily 5.
                ui_BagTipTxt.text = string.Format(BeanFactory.getLanguageContent(20140), info.remainCount, bean.daily);

            }
            else
            {
                WindowEventExtension.setToGray(ui_bagBg.GetComponent<Image>().gameObject,true);
                ui_BagTipTxt.text = getUnlockbuildStr();
            }
        }
        else if (bean.type == 4)// 特殊 活动形
        {
            timeSpan = (int)ToolsEx.getRemainTime(info.endTime);
            if (timeSpan > 0)
            {
                ui_BagTipTxt.text = string.Format(BeanFactory.getLanguageContent(20142), ToolsEx.CoverttoCountdown(timeSpan));
                Singleton<TimeInfoMgr>.instance.AddTimer(1, countdownCb, timeSpan);
            }
            else
            {
                ui_BagTipTxt.text = string.Empty;
            }
        }
        else
        {
            ui_BagTipTxt.text = string.Empty;
            Debug.LogError("卡包类型出错！！");
        }

        // The title strip appears only when some tip text was set. Free bags, expired type 4 bags
        // and unknown types show none.
        ui_bagTitleBg.gameObject.SetActive(!string.IsNullOrEmpty(ui_BagTipTxt.text));
        
    }

    void countdownCb() 
    {
        // Starting from 3, the calls show 2 and then 1, and the third call reaches 0 and runs the
        // finish branch.
        timeSpan--;
        if (timeSpan <= 0)// 倒计时完成
        {
            if (ui_BagTipTxt != null && bean != null)
            {
                if (bean.type ==1 )
                {
                    ui_BagTipTxt.text = BeanFactory.getLanguageContent(20258);
                    // If this bag is the selected one, it is selected again through the controller
                    // so the view is refreshed for the ended bag.
                    if (ui_SelectedBg.gameObject.activeSelf)
                    {
                        selectClick();
                    }
                }
                else if (bean.type == 4)
                {

                }
            }
            if (timerId > 0)
                Singleton<TimeInfoMgr>.instance.StopTimer(timerId);
        }
        else // 倒计时中
        {
            if (ui_BagTipTxt != null && bean != null)
            {
                if (bean.type == 1)
                {
                   ui_BagTipTxt.text = string.Format(BeanFactory.getLanguageContent(20141), ToolsEx.CoverttoCountdown(timeSpan));
                }
                else if (bean.type == 4)
                {
                   ui_BagTipTxt.text = string.Format(BeanFactory.getLanguageContent(20142), ToolsEx.CoverttoCountdown(timeSpan));
                }
            }
        }
    }


    string getUnlockbuildStr()
    {
        //20143建筑名 + 等级解锁
        string tempstr = string.Empty;
        // unlock is expected as "1+N". Empty, "0", a wrong part count, another prefix or a
        // non-numeric N all give an empty string.
        if (!string.IsNullOrEmpty(bean.unlock) && bean.unlock != "0")
        {
            string[] buildIdLev = bean.unlock.split('+');
            int lev = 0;
            if (buildIdLev.Length == 2 && buildIdLev[0] == "1" && int.TryParse(buildIdLev[1], out lev))
            {
                // For example, unlock "1+5" passes 5 to getBuildingInfoBean, and the text is built
                // from that row's name and level.
                t_buildingBean buildBean=BeanFactory.getBuildingInfoBean(lev);
                if (buildBean != null)
                {
                    tempstr = string.Format(BeanFactory.getLanguageContent(20143), buildBean.name, buildBean.level);
                }

                
            }
        }
        return tempstr;
    }

    public void selectClick()
    {
        // Locked bags only show a notice, and no selection reaches the controller.
        if (info.isUnLock)
        {
            SingletonEx<RecruitHeroCtr>.instance.OneBagSelected(info.UId);
        }
        else
        {
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10069), 2f, true); // 此卡包暂时未开启
        }
       
    }

    public bool setSelectedBg(long bagId)
    {
        // Returns true and shows the highlight only when bagId equals this bag's UId. Any other
        // id, including 0, hides it and returns false.
        if (bagId == info.UId)
        {
            ui_SelectedBg.gameObject.SetActive(true);
            return true;
        }
        {
            ui_SelectedBg.gameObject.SetActive(false);
            return false;
        }
        
    }
}
