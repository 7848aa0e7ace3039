/*
 * Renders one chronicle entry in a list. DoStart binds the widgets, shows the one-based position,
 * wires the card and reward buttons, and calls displayView when it is given info. displayView
 * stores that info, loads the config bean by cId, then fills in the description, progress and
 * awards. curGalsxyInfo is the state every handler reads, while timeId and remainTime are shared
 * between displayProgress, which starts a countdown, and displayTime, which ticks it and asks for
 * a refresh when it runs out. Clicking a locked entry flashes its lock overlay instead of opening
 * details.
 */
using System;
using UnityEngine.UI;
using Data.Beans;
using UnityEngine;


using DG.Tweening;
public class GalaxyCellComp : ComponentEx
{
    public Button ui_GalaxyInfoBg;
    public Text ui_taskName;
    public Text ui_taskDes;
    public Text ui_taskTarget;
    public Slider ui_ProgressSlider;
    public Text ui_curProgress;

    public Text ui_ProgressText;
    public Text ui_lockCondition;
    //任务进行中|已完成
    public Text ui_taskStatus;
    //完成者
    public Text ui_finishTitle;
    //完成联盟
    public Text ui_finishUnion;
    //排行榜联盟cell
    public Transform ui_unionRankCell;
    public Transform ui_unionRankPanel;
    //时间
    public Text ui_timeText;

    //领取奖励
    public Button ui_getAward;
    //第几个引导id
    public Text ui_GalaxyIdx;
    //遮挡图片
    public Transform ui_LockConditionImage;

    //奖励
    public Transform ui_AwardCell;
    public Transform ui_AwardContent;

    /// <summary>
    /// Set by displayView; onGetAward, onClickBtn and displayTime dereference it, so they need
    /// displayView to have run (or this field to be set) first.
    /// </summary>
    public Message.GalaxyInfo curGalsxyInfo;
    /// <summary>
    /// Handle returned by TimeInfoMgr.AddTimer. Every AddTimer in this class is preceded by
    /// StopTimer on this handle, so redisplaying the cell replaces the countdown rather than
    /// stacking a second one.
    /// </summary>
    private long timeId;
    /// <summary>
    /// Whole seconds left until the deadline. It is set in displayProgress, then lowered by one on
    /// each displayTime callback.
    /// </summary>
    private long remainTime;
    public GameObject curGo;
    public void DoStart(GameObject go,Message.GalaxyInfo galaxyInfo,int idx)
    {
        this.AutoSetGoProperty(this, go);
        curGo = go;
        // idx is zero-based: idx 0 shows "1".
        ui_GalaxyIdx.text = (idx+1).ToString();
        // Clearing listeners first keeps a single onClickBtn handler when a reused cell goes
        // through DoStart again; the same holds for ui_getAward below.
        ui_GalaxyInfoBg.onClick.RemoveAllListeners();
        ui_GalaxyInfoBg.onClick.AddListener(onClickBtn);
        if(galaxyInfo != null)
        {
            displayView(galaxyInfo);
        }

        ui_getAward.onClick.RemoveAllListeners();
        ui_getAward.onClick.AddListener(onGetAward);
    }

    private void onGetAward()
    {
        // Only sends the request for this entry's cId; the view itself is not changed here.
        SingletonEx<ReqCtr>.instance.reqGetChronicleReward(curGalsxyInfo.baseInfo.cId);
    }

    /// <summary>
    /// Public so a cell can be refreshed without rebinding; the three display steps all read the
    /// same bean.
    /// </summary>
    public void displayView(Message.GalaxyInfo galInfo)
    {
        curGalsxyInfo = galInfo;
        t_chronicleBean chnicleBean = BeanFactory.getChronicleBean(curGalsxyInfo.baseInfo.cId);
        displayDes(chnicleBean);
        displayProgress(chnicleBean);
        displayAward(chnicleBean);
    }


    private void displayDes(Data.Beans.t_chronicleBean bean)
    {
        ui_taskName.text = bean.name;
        ui_taskDes.text = bean.targetDescription;
        string target_display = bean.target_display;
        string[] targetArr = target_display.split('+');
        if (targetArr != null && targetArr.Length > 0)
        {
            // The '+' pieces become format arguments: objectiveDescription "{0} of {1}" with
            // target_display "5+8" gives "5 of 8". A string[] binds to Format's params object[],
            // one piece per placeholder.
            ui_taskTarget.text = BeanFactory.getLanguageContent(10226) + ": " + string.Format(bean.objectiveDescription, targetArr);
        }
        else
        {
            ui_taskTarget.text = BeanFactory.getLanguageContent(10226) + ": " + bean.objectiveDescription;
        }
    }



    /// <summary>
    /// Three layouts: locked (lock text and overlay, no progress); unlocked with a progress bar and
    /// countdown; or unlocked without a bar, listing up to three finishing unions.
    /// </summary>
    private void displayProgress(Data.Beans.t_chronicleBean bean)
    {
        //判断子任务是否解锁
        if (curGalsxyInfo.isUnlocked)
        {
            ui_LockConditionImage.gameObject.SetActive(false);
            // Runs before the branches below, which hide ui_taskStatus again while the task is
            // still Unover.
            displayTaskStatus();
            
            ui_lockCondition.gameObject.SetActive(false);
            if (curGalsxyInfo.baseInfo.isProgressBar)
            {
                ui_finishUnion.gameObject.SetActive(false);
                ui_finishTitle.gameObject.SetActive(false);

                ui_curProgress.gameObject.SetActive(true);
                ui_ProgressSlider.gameObject.SetActive(true);
               

                // Example: rate 37 and targetValue 50 show "37/50", "74%" and a slider value of
                // 0.74.
                ui_curProgress.text = BeanFactory.getLanguageContent(10312) + ": " + curGalsxyInfo.baseInfo.rate + "/" + bean.targetValue;
                ui_ProgressText.text = (curGalsxyInfo.baseInfo.rate * 100 / bean.targetValue) + "%";
                ui_ProgressSlider.value = curGalsxyInfo.baseInfo.rate / (float)bean.targetValue;
                // Only an Unover task keeps a countdown. Any finished or expired status stops the
                // timer and hides the time text.
                if (SingletonEx < ChronicleCtr>.instance.getTaskStatus(curGalsxyInfo)!= TaskStatus.Unover)
                {
                    Singleton<TimeInfoMgr>.instance.StopTimer(timeId);
                    ui_timeText.gameObject.SetActive(false);
                }
                else
                {
                    // Milliseconds become seconds by integer division, which truncates toward
                    // zero. 90500 ms left gives 90, and 500 ms overdue gives 0. A 0 still starts
                    // the timer, so its first tick reaches 00:00:00 and requests a refresh.
                    remainTime = (curGalsxyInfo.deadline - TimeUtils.currentMilliseconds()) / 1000;
                    ui_taskStatus.gameObject.SetActive(false);
                    if (remainTime < 0)
                    {
                        Singleton<TimeInfoMgr>.instance.StopTimer(timeId);
                        ui_timeText.gameObject.SetActive(false);
                    }
                    else
                    {
                        // Stopping first keeps a single countdown per cell when displayView runs
                        // repeatedly.
                        Singleton<TimeInfoMgr>.instance.StopTimer(timeId);
                        timeId = Singleton<TimeInfoMgr>.instance.AddTimer(1.0f, displayTime);
                        ui_timeText.gameObject.SetActive(true);
                    }
                }
            }
            else
            {
                // Entries without a bar show who finished instead of progress; the countdown rules
                // match the bar branch above.
                ui_timeText.gameObject.SetActive(false);
                ui_finishUnion.gameObject.SetActive(true);
                ui_finishTitle.gameObject.SetActive(true);
                ui_curProgress.gameObject.SetActive(false);
                ui_ProgressSlider.gameObject.SetActive(false);
                ui_finishTitle.text = BeanFactory.getLanguageContent(10326);
                if (SingletonEx<ChronicleCtr>.instance.getTaskStatus(curGalsxyInfo) != TaskStatus.Unover)
                {
                    Singleton<TimeInfoMgr>.instance.StopTimer(timeId);
                    ui_timeText.gameObject.SetActive(false);
                }
                else
                {
                    remainTime = (curGalsxyInfo.deadline - TimeUtils.currentMilliseconds()) / 1000;
                    ui_taskStatus.gameObject.SetActive(false);
                    if (remainTime < 0)
                    {
                        Singleton<TimeInfoMgr>.instance.StopTimer(timeId);
                        ui_timeText.gameObject.SetActive(false);
                    }
                    else
                    {
                        Singleton<TimeInfoMgr>.instance.StopTimer(timeId);
                        timeId = Singleton<TimeInfoMgr>.instance.AddTimer(1.0f, displayTime);
                        ui_timeText.gameObject.SetActive(true);
                    }
                }

                // DestroyImmediate detaches the child at once, so i-- keeps the index at 0 and the
                // loop ends when childCount reaches 0.
                for (int i = 0; i < ui_unionRankPanel.childCount; i++)
                {
                    GameObject.DestroyImmediate(ui_unionRankPanel.GetChild(i).gameObject);
                    i--;
                }
                // A null or empty list gets one placeholder line cloned from ui_finishUnion.
                if (curGalsxyInfo.baseInfo.targetAndUnionList == null || curGalsxyInfo.baseInfo.targetAndUnionList.list.Count <= 0)
                {
                    GameObject unionCell = GameObject.Instantiate(ui_finishUnion.gameObject);
                    // SetParent keeps the world transform by default, so local scale and position
                    // are reset to seat the clone in the panel.
                    unionCell.transform.SetParent(ui_unionRankPanel);
                    unionCell.transform.localScale = Vector3.one;
                    unionCell.transform.localPosition = Vector3.zero;
                    unionCell.GetComponent<Text>().text = BeanFactory.getLanguageContent(10316);
                    unionCell.SetActive(true);
                }
                else
                {
                    for (int i = 0; i < curGalsxyInfo.baseInfo.targetAndUnionList.list.Count; i++)
                    {
                        // At most the first three entries are shown; the break skips the rest.
                        if (i < 3)
                        {
                            Message.TargetAndUnion targetUnion = curGalsxyInfo.baseInfo.targetAndUnionList.list[i];
                            string des = string.Empty;
                            // Only this cId uses the rank cell template, filled by
                            // ChronicleRankCellComp with rank and name. Other entries clone the
                            // plain ui_finishUnion text.
                            if (curGalsxyInfo.baseInfo.cId == 100008)
                            {
                                des = targetUnion.rank + ": " + targetUnion.unionName;
                                GameObject rankCell = GameObject.Instantiate(ui_unionRankCell.gameObject);
                                rankCell.transform.SetParent(ui_unionRankPanel);
                                rankCell.transform.localScale = Vector3.one;
                                rankCell.transform.localPosition = Vector3.zero;

                                ChronicleRankCellComp chronicleRankComp = new ChronicleRankCellComp();
                                chronicleRankComp.DoStart(rankCell, targetUnion);
                                rankCell.SetActive(true);

                            }
                            else
                            {
                                des = targetUnion.unionName;
                                GameObject unionCell = GameObject.Instantiate(ui_finishUnion.gameObject);
                                unionCell.transform.SetParent(ui_unionRankPanel);
                                unionCell.transform.localScale = Vector3.one;
                                unionCell.transform.localPosition = Vector3.zero;
                                unionCell.GetComponent<Text>().text = targetUnion.unionName;
                                unionCell.SetActive(true);
                            }

                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
        }
        else
        {
            ui_lockCondition.gameObject.SetActive(true);
            // The lock message is formatted with the name of the predecessor chronicle named in
            // the bean.
            ui_lockCondition.text = string.Format(BeanFactory.getLanguageContent(10314), BeanFactory.getChronicleBean(bean.predecessors).name);
            ZUITools.FixTextBoundsToItsContent(ui_lockCondition, true, false, 0);

            ui_LockConditionImage.gameObject.SetActive(true);
            // Alpha 0 hides the overlay until onClickBtn flashes it. The overlay is sized to match
            // the fitted lock text.
            ui_LockConditionImage.GetComponent<CanvasGroup>().alpha = 0;
            ui_LockConditionImage.GetComponent<RectTransform>().sizeDelta = ui_lockCondition.GetComponent<RectTransform>().sizeDelta;

            ui_taskStatus.text = BeanFactory.getLanguageContent(10313);
            ui_timeText.gameObject.SetActive(false);
            ui_finishUnion.gameObject.SetActive(false);
            ui_curProgress.gameObject.SetActive(false);
            ui_getAward.gameObject.SetActive(false);
            ui_ProgressSlider.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Maps ChronicleCtr's status to the status text and the reward button. The button only appears
    /// for a finished, unclaimed task whose info grants rewardPrivilege.
    /// </summary>
    private void displayTaskStatus()
    {
        TaskStatus taskStatus = SingletonEx<ChronicleCtr>.instance.getTaskStatus(curGalsxyInfo);
        switch (taskStatus)
        {
            //任务完成已领奖
            case TaskStatus.OverFinishGet:
                ui_taskStatus.gameObject.SetActive(true);
                ui_taskStatus.text = BeanFactory.getLanguageContent(10315);
                ui_getAward.gameObject.SetActive(false);
                break;
            //任务完成未领奖
            case TaskStatus.OverFinishUnget:
                // Without the privilege, a finished unclaimed task shows the same text as a
                // claimed one.
                if (curGalsxyInfo.rewardPrivilege)
                {
                    ui_taskStatus.gameObject.SetActive(false);
                    ui_getAward.gameObject.SetActive(true);
                }
                else
                {
                    ui_taskStatus.gameObject.SetActive(true);
                    ui_taskStatus.text = BeanFactory.getLanguageContent(10315);
                    ui_getAward.gameObject.SetActive(false);
                }
                break;
            //任务未完成时间到期
            case TaskStatus.OverUnfinish:
                ui_taskStatus.gameObject.SetActive(true);
                ui_taskStatus.text = BeanFactory.getLanguageContent(10322);
                ui_getAward.gameObject.SetActive(false);
                break;
            //任务未完成时间未到
            case TaskStatus.Unover:
                ui_taskStatus.gameObject.SetActive(false);
                ui_getAward.gameObject.SetActive(false);
                break;
        }

    }




    /// <summary>
    /// Rebuilds the award row in two steps. First it adds one display-only icon per
    /// function_display entry whose first field is "1", then one reward icon from the first
    /// targetReward entry. All icons take their claimed mark from isGetReward.
    /// </summary>
    private void displayAward(Data.Beans.t_chronicleBean bean)
    {
        for (int i = 0; i < ui_AwardContent.childCount; i++)
        {
            GameObject.DestroyImmediate(ui_AwardContent.GetChild(i).gameObject);
            i--;
        }
        string function_display = bean.function_display;
        string targetReward = bean.targetReward;
        string[] resArr = function_display.split(';');
        if (resArr.Length > 0)
        {
            for (int i = 0; i < resArr.Length; i++)
            {
                string[] curRes = resArr[i].split('+');
                // Entries with any other first field are skipped; for the kept ones, AwardIconComp
                // reads field 1 as an icon id.
                if (curRes[0].Equals("1"))
                {
                    GameObject Cell = GameObject.Instantiate(ui_AwardCell.gameObject);
                    Cell.transform.SetParent(ui_AwardContent);
                    Cell.transform.localScale = Vector3.one;
                    Cell.transform.localPosition = Vector3.zero;
                    Cell.SetActive(true);
                    AwardIconComp awardIconComp = new AwardIconComp();
                    awardIconComp.DoStart(Cell, curGalsxyInfo.isGetReward, false, resArr[i]);
                }
            }
        }

        // Only targetArr[0] is used; further ';' entries in targetReward produce no cell.
        string[] targetArr = targetReward.split(';');
        if (targetArr.Length > 0)
        {
            GameObject Cell = GameObject.Instantiate(ui_AwardCell.gameObject);
            Cell.transform.SetParent(ui_AwardContent);
            Cell.transform.localScale = Vector3.one;
            Cell.transform.localPosition = Vector3.zero;
            Cell.SetActive(true);
            AwardIconComp awardIconComp = new AwardIconComp();
            awardIconComp.DoStart(Cell, curGalsxyInfo.isGetReward, true, targetArr[0]);
        }
    }

    /// <summary>
    /// Timer callback. It lowers remainTime by one, then redraws the countdown. Once remainTime
    /// reaches 0 or below, it shows zero time, stops the timer and asks for a refresh of this cId.
    /// </summary>
    private void displayTime()
    {
        remainTime--;
        // Unity's == reports a destroyed Text as null, so a cell removed while its timer runs
        // stops the timer here.
        if (ui_timeText == null)
        {
            Singleton<TimeInfoMgr>.instance.StopTimer(timeId);
            return;
        }
        if (remainTime > 0)
        {
            ui_timeText.text = BeanFactory.getLanguageContent(10311)
                + ": <color=white>"
                + ToolsEx.CoverttoCountdownWithDay((int)remainTime)
                + "</color>";
        }
        else
        {
            ui_timeText.text = BeanFactory.getLanguageContent(10311) + "<color=white>00:00:00</color>";
            Singleton<TimeInfoMgr>.instance.StopTimer(timeId);
            SingletonEx<ReqCtr>.instance.reqRefreshOnTimeOver(curGalsxyInfo.baseInfo.cId);
        }
    }

    /// <summary>
    /// Unlocked entries open the detail view through ChronicleCtr. Locked ones flash the overlay
    /// and post a notice lasting 2 seconds.
    /// </summary>
    private void onClickBtn()
    {
        if (curGalsxyInfo.isUnlocked)
        {
            SingletonEx<ChronicleCtr>.instance.onClickChronicleInfo(curGalsxyInfo);
        }
        else
        {

            // Four chained 0.5 s fades (in, out, in, out) take 2 s, the same length as the notice,
            // and leave the overlay at alpha 0.
            ui_LockConditionImage.GetComponent<CanvasGroup>().alpha = 0;
            ui_LockConditionImage.GetComponent<CanvasGroup>().DOFade(1f, .5f).OnComplete(() => {
                ui_LockConditionImage.GetComponent<CanvasGroup>().DOFade(0f, .5f).OnComplete(() => { 
                    ui_LockConditionImage.GetComponent<CanvasGroup>().DOFade(1f,.5f).OnComplete(()=> {
                        ui_LockConditionImage.GetComponent<CanvasGroup>().DOFade(0, .5f);
                    });
                });
            });
            
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10313), 2f, true);
        }
    }
}
