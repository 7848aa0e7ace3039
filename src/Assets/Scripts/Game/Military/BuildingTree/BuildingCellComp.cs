/*
 * Drives one node of the building tree. DoStart places the cell from the building's configured
 * "x,y" coordinate, fills in name, level and icon, and greys it out using the tree controller's
 * lock checks. It then draws connector lines to prerequisite buildings and starts a per-second
 * countdown when a build event is passed in. refreshBuildingCell later swaps in a new building
 * record and event, and re-tints the lines registered for this id in the view's buildingLineList.
 * The countdown timer id is kept in timeId, so the owning view calls stopTimer before the cell
 * goes away, and a click hands the cell's data to BuildingInfoCtr and opens the info scene.
 */
using Data.Beans;
using Message;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using SharpBufferLib;
using HighspeedDownLoader;
using Data.Enums;
using DG.Tweening;

public class BuildingCellComp : ComponentEx
{
    #region 占位符 勿删
    public Transform ui_SelectImage;
    public Image ui_BuildingFrame;
    public Image ui_BuildingIcon;
    public Image ui_NameBg;
    public Button ui_BuildingButton;
    public Image ui_NumImage;
    public Text ui_BuildingName;
    public Text ui_NumText;
    public Transform ui_UpgradeImage;
    public Image ui_BuildingShengjiBg;
    public Text ui_TimeText;
    public Transform ui_lockImage;
    #endregion
    /// <summary>
    /// Copied from buildingData.cId and replaced on every refresh; connector lines are matched
    /// against it.
    /// </summary>
    private int curbuildingId;
    public Building buildingData;
    private t_buildingBean curbuildingBean;
    private Vector3 curbuildingLocation;
    private CityBuildEvent curBuildEvent;
    /// <summary>
    /// isLock sets the grey tint of the cell and is passed to the info scene, while isLockCondition
    /// sets the tint of the connector lines; displayBuildStatus sets both.
    /// </summary>
    private bool isLock;
    private bool isLockCondition;
    /// <summary>
    /// Handle returned by TimeInfoMgr.AddTimer; it is stopped before a new timer starts and when
    /// the countdown ends.
    /// </summary>
    private long timeId;
    public GameObject curGo;

    /// <summary>
    /// Countdown state in whole seconds; updateCell advances throughTime by one per tick instead of
    /// reading the clock again.
    /// </summary>
    private int throughTime;
    private int totalTime;
    private int remainTime;

    public void DoStart(GameObject go,Building building,CityBuildEvent curBuildingEvent)
    {
        this.AutoSetGoProperty(this, go);
        curGo = go;
        buildingData = building;
        curbuildingId = building.cId;
        curBuildEvent = curBuildingEvent;
        go.name = curbuildingId.ToString();
        curbuildingBean = BeanFactory.getBuildingInfoBean(curbuildingId);

        // When there is no config row, or the id prefix is 629, the cell keeps its name but is
        // never positioned, filled in or made clickable.
        if (curbuildingBean == null || curbuildingId / 100 == 629)
            return;

        string coords = curbuildingBean.coordinate;
        string[] locatex = coords.Split(',');
        // The coordinate text is "x,y"; for example "-120,-450" puts the cell at local (-120,
        // -450, 0).
        curbuildingLocation = new Vector3((float)Convert.ToDouble(locatex[0]), (float)Convert.ToDouble(locatex[1]),0);
        go.GetComponent<RectTransform>().localPosition = curbuildingLocation;

        //初始化建筑
        ui_BuildingName.text = curbuildingBean.name;
        // Only the cap part is tinted here; refreshBuildingCell rewrites this text without the
        // colour tag.
        ui_NumText.text = curbuildingBean.level.ToString() + "<color=#FFD964>/" + curbuildingBean.levelCap.ToString() + "</color>";

        ui_BuildingButton.onClick.AddListener(onClickBuilding);

        ui_BuildingIcon.gameObject.SetActive(true);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_BuildingIcon, curbuildingBean.pic);
        ui_BuildingIcon.SetNativeSize();

        // Must run before the line drawing below, because it sets isLockCondition, which new lines
        // take as their grey state.
        displayBuildStatus(curbuildingId);

        //显示连线
        string unlockConditionId = curbuildingBean.unlockCondition;
        if (!unlockConditionId.isNullOrEmpty())
        {
            string[] conditionBuildingIds = unlockConditionId.Split(';');
            float goHeight = go.GetComponent<RectTransform>().sizeDelta.y;
            // Example: a 120-high cell with a 100-high frame gives a gap of 22, so the height
            // handed to displayLine is 120 - 22 = 98, which is the frame height minus 2.
            float lineGapNum = goHeight - ui_BuildingFrame.gameObject.GetComponent<RectTransform>().sizeDelta.y+2;
            displayLine(isLockCondition,conditionBuildingIds,(go.GetComponent<RectTransform>().sizeDelta.y-lineGapNum), curbuildingId,lineGapNum);
        }
        //显示建造倒计时
        IsDisplayBuildDaojishi(curBuildEvent);
    }

    /// <summary>
    /// Reads both lock flags for curbuildingId from the tree controller. When isLock is true it
    /// greys the number badge, the frame, the name background and every Image under the button.
    /// </summary>
    private void displayBuildStatus(int buildingId)
    {
        isLock = SingletonEx<BuildingTreeCtr>.instance.isLockBuilding(curbuildingId);
        isLockCondition = SingletonEx<BuildingTreeCtr>.instance.isLockCondition(curbuildingId);
        ui_NumImage.ImageGreyToggle(isLock);
        ui_BuildingFrame.ImageGreyToggle(isLock);
        ui_NameBg.ImageGreyToggle(isLock);
        ui_BuildingButton.gameObject.setToGrayIncludeChilds<Image>(isLock);
    }

    /// <summary>
    /// With an event, the countdown overlay is shown and a timer started; with null, the upgrade
    /// icon, progress bar and time text are hidden.
    /// </summary>
    private void IsDisplayBuildDaojishi(CityBuildEvent buildEvent)
    {

        if (buildEvent != null)
        {
            displayDaojishu(buildEvent);
        }
        else
        {
            ui_UpgradeImage.gameObject.SetActive(false);
            ui_BuildingShengjiBg.gameObject.SetActive(false);
            ui_TimeText.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Passing isRefreshEvent as false keeps the current event and any running timer; the view does
    /// this when only a neighbouring building changed.
    /// </summary>
    public void refreshBuildingCell(Building refreshBuilding, CityBuildEvent refreshBuildEvent,bool isRefreshEvent = true)
    {
        buildingData = refreshBuilding;
        curbuildingId = refreshBuilding.cId;
        curbuildingBean = BeanFactory.getBuildingInfoBean(curbuildingId);
        // On a missing config row the new record and id are already stored, but nothing on screen
        // changes.
        if (curbuildingBean == null)
        {
            return;
        }
        ui_NumText.text = curbuildingBean.level.ToString() + "/" + curbuildingBean.levelCap.ToString();
        displayBuildStatus(curbuildingId);

        if (isRefreshEvent)
        {
            curBuildEvent = refreshBuildEvent;
            //显示建造倒计时
            IsDisplayBuildDaojishi(curBuildEvent);
        }

        //更新相关建筑是否解锁
        for (int i = 0; i < SingletonEx<BuildingTreeCtr>.instance.view.buildingLineList.Count; i++)
        {
            lineItemComp curLine = SingletonEx<BuildingTreeCtr>.instance.view.buildingLineList[i];
            // Lines are registered with the id of the building they were drawn for, so only lines
            // whose lBuildingId equals the current id are re-tinted.
            if (curbuildingId == curLine.lBuildingId)
            {
                curLine.refreshLineStatus(isLockCondition);
            }
        }
    }

    private void displayDaojishu(CityBuildEvent buildEvent)
    {
        // Timestamps are in milliseconds. Example: start 0, end 60000 and now 15000 give total 60,
        // remain 45 and through 15, so the fill is 1 - 15/60 = 0.75.
        totalTime = (int)(buildEvent.endTime - buildEvent.startTime)/1000;
        remainTime = (int)(buildEvent.endTime - TimeUtils.currentMilliseconds(false)) / 1000;
        throughTime = totalTime - remainTime;

        ui_BuildingShengjiBg.gameObject.GetComponent<Image>().fillAmount = 1.0f - (float)throughTime/ (float)totalTime;
        ui_TimeText.text = remainTime.CoverttoCountdown();
        ui_UpgradeImage.gameObject.SetActive(true);
        ui_BuildingShengjiBg.gameObject.SetActive(true);
        ui_TimeText.gameObject.SetActive(true);

        // Stops any earlier timer first, so a repeated refresh does not leave two timers calling
        // updateCell.
        Singleton<TimeInfoMgr>.instance.StopTimer(timeId);
        timeId = Singleton<TimeInfoMgr>.instance.AddTimer(1.0f, updateCell, remainTime);
    }

    private void updateCell()
    {
        throughTime++;
        // Once the elapsed count reaches the total, the overlay is hidden and the timer stopped;
        // the cell is only redrawn when the view receives a refresh event.
        if (throughTime >= totalTime)
        {
            ui_UpgradeImage.gameObject.SetActive(false);
            ui_BuildingShengjiBg.gameObject.SetActive(false);
            ui_TimeText.gameObject.SetActive(false);
            Singleton<TimeInfoMgr>.instance.StopTimer(timeId);
        }
        else
        {
            // The remaining time shown is total minus elapsed, so the text and the fill shrink
            // together on each tick.
            ui_TimeText.text = (totalTime - throughTime).CoverttoCountdown();
            ui_BuildingShengjiBg.gameObject.GetComponent<Image>().fillAmount = 1.0f - (float)throughTime / (float)totalTime;
        }
    }

    /// <summary>
    /// Called by the view when this cell's build ends and when the view is destroyed.
    /// </summary>
    public void stopTimer()
    {
        Singleton<TimeInfoMgr>.instance.StopTimer(timeId);
    }

    /// <summary>
    /// Draws lines only to the prerequisites that share the lowest y coordinate. The first pass
    /// finds that y among ids of at least 60100, and the second pass collects every listed id at
    /// exactly that y.
    /// </summary>
    private void displayLine(bool islock,string[] conditionBuildingIds, float goHeight, int buildingId, float gapNum)
    {
        //计算y轴坐标最低的解锁建筑（锁住）
        double limitBeforeBuilding = 0;
        Dictionary<int, Vector3> beforeBuildingDictionary = new Dictionary<int, Vector3>();


        for (int i = 0; i < conditionBuildingIds.Length; ++i)
        {
            int needBuildingId = Convert.ToInt32(conditionBuildingIds[i]);
            t_buildingBean buildingBean = BeanFactory.getBuildingInfoBean(needBuildingId);
            if (needBuildingId >= 60100)
            {
                string coords = buildingBean.coordinate;
                string[] locatex = coords.Split(',');

                // limitBeforeBuilding starts at 0, so only coordinates at or below 0 can lower it;
                // for example, prerequisites at y -300 and -500 give -500.
                if ((float)Convert.ToDouble(locatex[1]) <= limitBeforeBuilding)
                {
                    limitBeforeBuilding = Convert.ToDouble(locatex[1]);
                }
            }
        }

        // If no qualifying prerequisite lies below 0, no line is drawn.
        if (limitBeforeBuilding < 0)
        {
            //计算所有解锁的建筑并且显示连线
            for (int i = 0; i < conditionBuildingIds.Length; ++i)
            {
                int needBuildingId = Convert.ToInt32(conditionBuildingIds[i]);
                t_buildingBean buildingBean = BeanFactory.getBuildingInfoBean(needBuildingId);
                string coords = buildingBean.coordinate;
                string[] locatex = coords.Split(',');
                if (limitBeforeBuilding == Convert.ToDouble(locatex[1]))
                {
                    Vector3 buildingLocation = new Vector3((float)Convert.ToDouble(locatex[0]), (float)Convert.ToDouble(locatex[1]), 0);
                    // Keyed by id, so an id listed twice still yields one line.
                    beforeBuildingDictionary[needBuildingId] = buildingLocation;
                }
            }

            List<int> keys = new List<int>(beforeBuildingDictionary.Keys);

            for (int i = 0; i < keys.Count; ++i)
            {
                t_buildingBean buildingBean = BeanFactory.getBuildingInfoBean(keys[i]);
                // The required level shown on the line comes from the prerequisite's own config
                // row.
                int needLv = buildingBean.level;

                GameObject curLineGo = UnityEngine.Object.Instantiate(SingletonEx<BuildingTreeCtr>.instance.view.ui_LineItem.gameObject);
                curLineGo.transform.SetParent(SingletonEx<BuildingTreeCtr>.instance.view.ui_TreeContent);
                curLineGo.transform.localScale = Vector3.one;
                lineItemComp curLineComp = new lineItemComp();
                curLineComp.DoStart(curLineGo, needLv, curbuildingLocation, beforeBuildingDictionary[keys[i]], goHeight,islock,buildingId,gapNum);
                // Registering the line in the view lets refreshBuildingCell find it later by
                // lBuildingId.
                SingletonEx<BuildingTreeCtr>.instance.view.buildingLineList.Add(curLineComp);
            }

        }
    }

    /// <summary>
    /// Fills the info controller's model with this cell's building, id, lock flag, city and event
    /// before the scene is pushed.
    /// </summary>
    private void onClickBuilding()
    {
        SingletonEx<BuildingInfoCtr>.instance.Model.buildingInfo = buildingData;
        SingletonEx<BuildingInfoCtr>.instance.Model.buildingId = buildingData.cId;
        SingletonEx<BuildingInfoCtr>.instance.Model.isLock = isLock;
        SingletonEx<BuildingInfoCtr>.instance.Model.cityId = SingletonEx<BuildingTreeCtr>.instance.Model.city.uId;
        SingletonEx<BuildingInfoCtr>.instance.Model.curBuildingEvent = curBuildEvent;
        Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_BuildingInfo, typeof(SceneNormal));
    }

    public void selectCurBuilding()
    {
        // Alpha is reset to 0 first so the first fade starts from invisible. The chained tweens
        // then fade in and out twice, one second each, and hide the highlight after about four
        // seconds.
        ui_SelectImage.gameObject.GetComponent<CanvasGroup>().alpha = 0.0f;
        ui_SelectImage.gameObject.SetActive(true);
        ui_SelectImage.gameObject.GetComponent<CanvasGroup>().DOFade(1.0f, 1.0f).OnComplete(()=>{
            ui_SelectImage.gameObject.GetComponent<CanvasGroup>().DOFade(0.0f, 1.0f).OnComplete(()=>{
                ui_SelectImage.gameObject.GetComponent<CanvasGroup>().DOFade(1.0f, 1.0f).OnComplete(()=>{
                    ui_SelectImage.gameObject.GetComponent<CanvasGroup>().DOFade(0.0f, 1.0f).OnComplete(()=>{
                        ui_SelectImage.gameObject.SetActive(false);
                    });
                });
            });
        });
    }
}
