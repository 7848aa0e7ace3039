/*
 * Builds the building-tree screen. On load it registers itself with BuildingTreeCtr, sorts the
 * controller's building list, and creates one BuildingCellComp per shown building from one of
 * three cell templates, attaching any pending build event for that city. Cells draw their
 * connector lines into buildingLineList through the controller's view field, so the view must be
 * registered and both lists created before displayBuilding runs. A global common_refreshBuilding
 * listener keeps cells, lock tints and countdowns in step with build events, and OnDestroy removes
 * it and stops every cell's timer.
 */
using System.Collections.Generic;
using System;
using Message;
using Data.Beans;
using UnityEngine.Events;
using DG.Tweening;
using UnityEngine.EventSystems;
using Data.Enums;
using SharpBufferLib;
using UnityEngine.UI;
using UnityEngine;

public class BuildingTreeView : UIView<BuildingTreeView>
{
    public Transform ui_BuildingTreeView;
    public Button ui_BackButton;
    public Text ui_TitleText;
    public Transform ui_BuildingCell;
    public Transform ui_BuildingRCell;
    public Transform ui_MainBuildingCell;
    public ScrollRect ui_TreeView;
    public Transform ui_TreeContent;
    public Transform ui_LineItem;

    /// <summary>
    /// One entry per created cell, in the sorted order of the building list; cells are looked up
    /// here by id prefix.
    /// </summary>
    private List<BuildingCellComp> buildingCellList;
    /// <summary>
    /// Filled by the cells themselves while they draw prerequisite lines.
    /// </summary>
    public List<lineItemComp> buildingLineList;

    protected override void OnLoadCompleted()
    {
        base.OnLoadCompleted();
        AutoSetGoProperty(this);

        // Must come before displayBuilding, because cells reach this view through the controller
        // to add their lines.
        SingletonEx<BuildingTreeCtr>.instance.view = this;
        RootObject.SetActive(true);
        ui_BuildingTreeView.gameObject.getComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;

        ui_TitleText.text = BeanFactory.getLanguageContent(10026);

        // Removed again in OnDestroy, so the global dispatcher stops calling into this view once
        // it is destroyed.
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(GlobalEvtType.common_refreshBuilding, refreshBuildingCell);
        buildingCellList = new List<BuildingCellComp>();
        buildingLineList =new List<lineItemComp>();
        displayBuilding();
    }

    protected override void AddListener()
    {
        base.AddListener();
        ui_BackButton.onClick.AddListener(OnBack);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(GlobalEvtType.common_refreshBuilding, refreshBuildingCell);
        stopAllTimer();
    }

    public void stopAllTimer()
    {
         for (int i = 0; i < buildingCellList.Count; i++)
         {
            buildingCellList[i].stopTimer();
         }
    }

    public void OnBack()
    {
        Singleton<SceneManagerEx>.instance.PopScene();
    }

    public void moveToRelateBuilding(int buildingId)
    {
        
        for (int i = 0; i < buildingCellList.Count; i++)
        {
            BuildingCellComp curBuildingComp = buildingCellList[i];
            // Matching is by the id/100 prefix, so an id of any level of the building type selects
            // its cell.
            if (buildingId/100 == curBuildingComp.buildingData.cId / 100)
            {
                Rect viewRect = ui_TreeView.gameObject.GetComponent<RectTransform>().rect;
                Vector2 viewSize = new Vector2(viewRect.width, ui_TreeView.gameObject.GetComponent<RectTransform>().rect.height);
                Vector2 curContentSize = ui_TreeContent.gameObject.GetComponent<RectTransform>().sizeDelta;
                Vector2 curBuildingSize = curBuildingComp.curGo.GetComponent<RectTransform>().sizeDelta;
                t_buildingBean buildingBean = BeanFactory.getBuildingInfoBean(curBuildingComp.buildingData.cId);
                string coords = buildingBean.coordinate;
                string[] locatex = coords.Split(',');
                // The absolute value of the configured y is used as the distance into the content.
                float curBuildingPosY = (float)Math.Abs((Convert.ToDouble(locatex[1])));
                float maxContentPos = curContentSize.y - viewSize.y;
                // Example: content 2000 high, view 800 high, and a cell at y -1500 that is 100
                // high give anchoY = 1500 - 800 + 50 + 3.25 = 753.25 and maxContentPos = 1200; a
                // negative result is clamped to 0.
                float anchoY = curBuildingPosY - viewSize.y + curBuildingSize.y * 0.5f + 3.25f;
                anchoY = (anchoY) >= 0.0f ? anchoY : 0.0f;

                // With the content at the top and no scroll needed, only the highlight blinks.
                if (ui_TreeContent.localPosition.y <= 0.0f && anchoY == 0.0f)
                {
                    curBuildingComp.selectCurBuilding();
                }
                else
                {
                    ui_TreeView.doMoveY(anchoY, 0.5f);
                    // A vertical normalized position of 1 is the top, so the offset is converted
                    // as (max - anchoY) / max; with the numbers above that is (1200 - 753.25) /
                    // 1200 ≈ 0.37. The blink starts when this one-second tween completes.
                    DOTween.To(() => ui_TreeView.verticalNormalizedPosition, x => ui_TreeView.verticalNormalizedPosition = x, (maxContentPos - anchoY) / maxContentPos, 1.0f).SetTarget(ui_TreeView).OnComplete(() =>
                    {
                        curBuildingComp.selectCurBuilding();
                    });
                }
            }
        }
    }

    private void refreshBuildingCell(BaseEvent evt)
    {
        // Events without CityBuildEvent data are ignored.
        if(evt.Data == null || !(evt.Data is CityBuildEvent))
        {
            return;
        }
        CityBuildEvent refreshData = evt.Data as CityBuildEvent;
        for (int i = 0; i < buildingCellList.Count; i++)
        {
            // Only events for the city this screen shows, and for the building type of this cell
            // (same id/100), are applied.
            if (refreshData.cityId == SingletonEx<BuildingTreeCtr>.instance.Model.city.uId && refreshData.curCityBuildCId /100== buildingCellList[i].buildingData.cId / 100)
            {
                // This new, empty event is what gets passed on for any type other than build end
                // or upgrading.
                CityBuildEvent refreshEvent = new CityBuildEvent();
                if(refreshData.type == CityBuildEvtType.cityBuildEnd)
                {
                    // A finished build stops the countdown and clears the cell's event.
                    buildingCellList[i].stopTimer();
                    refreshEvent = null;
                }
                else if(refreshData.type == CityBuildEvtType.cityBuildupgrading)
                {
                    refreshEvent = refreshData;
                }
                List<CityBuildEvent> buildQuene = new List<CityBuildEvent>();
                buildQuene = SingletonEx<DataMgr>.instance.getCityBuildEventByCityId(SingletonEx<BuildingTreeCtr>.instance.Model.city.uId);
                
                for (int j = 0; j < SingletonEx<BuildingTreeCtr>.instance.Model.buildingsList.Count; j++)
                {
                    //相同的建筑类型才能更新
                    if (buildingCellList[i].buildingData.cId == SingletonEx<BuildingTreeCtr>.instance.Model.buildingsList[j].cId)
                    {
                        //更新建筑的id
                        SingletonEx<BuildingTreeCtr>.instance.Model.buildingsList[j].cId = refreshData.curCityBuildCId;
                        // The model entry takes the new id first, so the cell reads the new config
                        // row and lock state from it.
                        buildingCellList[i].refreshBuildingCell(SingletonEx<BuildingTreeCtr>.instance.Model.buildingsList[j],refreshEvent);

                        // Every cell of another building type is then refreshed without touching
                        // its event or timer, so lock tints that depend on the new level update as
                        // well.
                        for (int y = 0; y < buildingCellList.Count; y++)
                        {
                            for (int x = 0; x < SingletonEx<BuildingTreeCtr>.instance.Model.buildingsList.Count; x++)
                            {
                                if(buildingCellList[y].buildingData.cId/100 != refreshData.curCityBuildCId/100 && buildingCellList[y].buildingData.cId / 100 == SingletonEx<BuildingTreeCtr>.instance.Model.buildingsList[x].cId / 100)
                                {
                                    buildingCellList[y].refreshBuildingCell(SingletonEx<BuildingTreeCtr>.instance.Model.buildingsList[x], null,false);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    private void displayBuilding()
    {
        List<CityBuildEvent> buildQuene = new List<CityBuildEvent>();
        buildQuene = SingletonEx<DataMgr>.instance.getCityBuildEventByCityId(SingletonEx<BuildingTreeCtr>.instance.Model.city.uId);
        //返回的建筑列表是无序的，需要先排序
        for (int i = 0; i < SingletonEx<BuildingTreeCtr>.instance.Model.buildingsList.Count; i++)
        {
            // In-place swap sort of the controller's list by descending cId, so cells are created
            // from the highest id down.
            for (int j = i; j < SingletonEx<BuildingTreeCtr>.instance.Model.buildingsList.Count; j++)
            {
                if (SingletonEx<BuildingTreeCtr>.instance.Model.buildingsList[j].cId > SingletonEx<BuildingTreeCtr>.instance.Model.buildingsList[i].cId)
                {
                    Building temp = SingletonEx<BuildingTreeCtr>.instance.Model.buildingsList[i];
                    SingletonEx<BuildingTreeCtr>.instance.Model.buildingsList[i] = SingletonEx<BuildingTreeCtr>.instance.Model.buildingsList[j];
                    SingletonEx<BuildingTreeCtr>.instance.Model.buildingsList[j] = temp;
                }
            }
        }

        for (int j = 0; j < SingletonEx<BuildingTreeCtr>.instance.Model.buildingsList.Count; j++)
        {
            //不显示高台的建筑
            if (SingletonEx<BuildingTreeCtr>.instance.Model.buildingsList[j].cId / 100 != 629)
            {
                GameObject curGo = null;
                //主城使用单独的格子
                if(SingletonEx<BuildingTreeCtr>.instance.Model.buildingsList[j].cId /100 == 600)
                {
                    curGo = UnityEngine.Object.Instantiate(ui_MainBuildingCell.gameObject);
                }
                else
                {
                    t_buildingBean buildingbean = BeanFactory.getBuildingInfoBean(SingletonEx<BuildingTreeCtr>.instance.Model.buildingsList[j].cId);
                    string coords = buildingbean.coordinate;
                    string[] locatex = coords.Split(',');
                    // Non-main buildings use the right-hand template when x is positive, and the
                    // left-hand one when x is zero or negative.
                    if (Convert.ToDouble(locatex[0]) > 0)
                    {
                        curGo = UnityEngine.Object.Instantiate(ui_BuildingRCell.gameObject);
                    }
                    else
                    {
                        curGo = UnityEngine.Object.Instantiate(ui_BuildingCell.gameObject);
                    }
                }
                
                curGo.transform.SetParent(ui_TreeContent);
                curGo.SetActive(true);
                curGo.transform.localScale = Vector3.one;

                CityBuildEvent buildEvent = new CityBuildEvent();
                // Starts as null so buildings with no queued event get no countdown; if several
                // events carry this exact id, the last one in the queue wins.
                buildEvent = null;
                for (int i = 0; i < buildQuene.Count; i++)
                {
                    CityBuildEvent curEvent = buildQuene[i];
                    if (curEvent.curCityBuildCId == SingletonEx<BuildingTreeCtr>.instance.Model.buildingsList[j].cId)
                    {
                        buildEvent = curEvent;
                    }
                }

                // DoStart also positions the cell and draws its lines into buildingLineList.
                BuildingCellComp buildingCell = new BuildingCellComp();
                buildingCell.DoStart(curGo, SingletonEx<BuildingTreeCtr>.instance.Model.buildingsList[j], buildEvent);
                buildingCellList.Add(buildingCell);
            }
        }
    }
}
