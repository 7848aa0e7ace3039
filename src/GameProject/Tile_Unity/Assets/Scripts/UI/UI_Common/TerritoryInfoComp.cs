/*
 * Builds the territory panel from the tiles in DataMgr.instance.ownMapTileList. diaplayView
 * creates one row per owned tile and sorts the tiles into groups keyed by mapTileType. It also
 * creates one TongjiComp statistics cell for each group that has tiles. refreshView then shows
 * only the rows whose group is in the selection saved in PlayerPrefs under the user id; on first
 * open it saves the current groups as that selection. onHandle, bound to ui_HandleButton, selects
 * all groups or none, saves the choice and runs refreshView again; TongjiComp cells read and write
 * the same PlayerPrefs entry. DoStart must run first, because it creates the lists the other
 * methods clear and fill.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Data;
using Data.Beans;
using Message;
using System;

/// <summary>
/// 我的领地界面数据
/// </summary>
[Serializable]
public class selectTileTypeList
{
    /// <summary>
    /// Public so JsonUtility serializes it. It holds mapTileType values as ints, which is the form
    /// saved in PlayerPrefs.
    /// </summary>
    public List<int> list;
    public selectTileTypeList()
    {
        // Created here so Add and Clear work on a new instance without a null check.
        list = new List<int>();
    }
}
/// <summary>
/// 我的领地界面数据
/// </summary>
public class TerritoryInfoComp : ComponentEx
{
    //（领地名称LingdiNameTitle）
    public Text ui_LingdiNameTitle;
    //（领地类型LingdiTypeTitle）
    public Text ui_LingdiTypeTitle;
    //（领地类型LingdiResTypeTitle）
    public Text ui_LingdiResTypeTitle;
    //（领地坐标LingdiLocationTitle）
    public Text ui_LingdiLocationTitle;
    //（领地耐久LingdiNaijiuTitle）
    public Text ui_LingdiNaijiuTitle;
    //统计(TongjiTitle)
    public Text ui_TongjiTitle;
    //领地列表 Item
    public Transform ui_LingdiCell;
    //领地列表 Content
    public Transform ui_LingdiListContent;
    //统计列表 Item
    public Transform ui_TongjiCell;
    //统计列表 Content
    public Transform ui_TongjiListContent;
    //controllButton
    public Button ui_HandleButton;
    //controllText
    public Text ui_HandleText;
    //是否全选
    bool isAllSelect;
    //1级领地列表
    List<MapTileInfo> lingdi1;
    //2级领地列表
    List<MapTileInfo> lingdi2;
    //3级领地列表
    List<MapTileInfo> lingdi3;
    //4级领地列表
    List<MapTileInfo> lingdi4;
    //5级领地列表
    List<MapTileInfo> lingdi5;
    //6级领地列表
    List<MapTileInfo> lingdi6;
    //7级领地列表
    List<MapTileInfo> lingdi7;
    //8级领地列表
    List<MapTileInfo> lingdi8;
    //9级领地列表
    List<MapTileInfo> lingdi9;
    //10级领地列表
    List<MapTileInfo> lingdi10;
    //封城
    List<MapTileInfo> fencheng;
    //城区
    List<MapTileInfo> chengqu;
    //兵站
    List<MapTileInfo> bingzhan;
    //堡垒
    List<MapTileInfo> baolei;
    //哨所
    List<MapTileInfo> shaosuo;
    /// <summary>
    /// The group types that rows are filtered by. diaplayView fills it from mapInfo; refreshView
    /// then replaces it with the saved list whenever one exists.
    /// </summary>
    selectTileTypeList displayList;
    /// <summary>
    /// Row and statistics components from the latest diaplayView; refreshView and onHandle walk
    /// these lists.
    /// </summary>
    List<LingdiComp> allLingdiList;
    List<TongjiComp> allTongjiList;

    /// <summary>
    /// Maps each group type to its tile list and is rebuilt in each diaplayView. A key is added
    /// only when a tile lands in that group, so every value holds at least one tile.
    /// </summary>
    Dictionary<mapTileType, List<MapTileInfo>> mapInfo;


    /// <summary>
    /// go supplies the panel objects. The click listener is removed before it is added, so calling
    /// DoStart again still leaves a single onHandle handler.
    /// </summary>
    public void DoStart(GameObject go)
    {
        AutoSetGoProperty(this, go);
        this.ui_LingdiNameTitle.text = BeanFactory.getLanguageContent(10273);
        this.ui_LingdiTypeTitle.text = BeanFactory.getLanguageContent(20113);
        this.ui_LingdiResTypeTitle.text = BeanFactory.getLanguageContent(10288);
        this.ui_LingdiLocationTitle.text = BeanFactory.getLanguageContent(20091);
         this.ui_LingdiNaijiuTitle.text = BeanFactory.getLanguageContent(10028);
        this.ui_TongjiTitle.text = BeanFactory.getLanguageContent(20114);

        // Starts unselected; refreshView sets it from the saved list before the button can be
        // used.
        isAllSelect = false;
        ui_HandleButton.onClick.RemoveAllListeners();
        ui_HandleButton.onClick.AddListener(onHandle);

        lingdi1 = new List<MapTileInfo>();
        lingdi2 = new List<MapTileInfo>();
        lingdi3 = new List<MapTileInfo>();
        lingdi4 = new List<MapTileInfo>();
        lingdi5 = new List<MapTileInfo>();
        lingdi6 = new List<MapTileInfo>();
        lingdi7 = new List<MapTileInfo>();
        lingdi8 = new List<MapTileInfo>();
        lingdi9 = new List<MapTileInfo>();
        lingdi10 = new List<MapTileInfo>();
        fencheng= new List<MapTileInfo>();
        chengqu= new List<MapTileInfo>();
        bingzhan= new List<MapTileInfo>();
        baolei= new List<MapTileInfo>();
        shaosuo = new List<MapTileInfo>();
        displayList = new selectTileTypeList();
        allLingdiList = new List<LingdiComp>();
        allTongjiList = new List<TongjiComp>();
        diaplayView();
    }

    /// <summary>
    /// Rebuilds everything from DataMgr.instance.ownMapTileList. Old rows and cells are destroyed
    /// first, so calling it again does not leave stale or doubled entries.
    /// </summary>
    void diaplayView()
    {
        //移除Map中存储的领地信息
        lingdi1.Clear();
        lingdi2.Clear();
        lingdi3.Clear();
        lingdi4.Clear();
        lingdi5.Clear();
        lingdi6.Clear();
        lingdi7.Clear();
        lingdi8.Clear();
        lingdi9.Clear();
        lingdi10.Clear(); 
        fencheng.Clear() ;
        chengqu.Clear() ;
        bingzhan.Clear() ;
        baolei.Clear() ;
        shaosuo.Clear() ;
        allLingdiList.Clear();
        allTongjiList.Clear();
        //清除所有冗余领地
        for (int i = 0; i < ui_LingdiListContent.childCount; i++, i--)
        {
            UnityEngine.Object.DestroyImmediate(ui_LingdiListContent.GetChild(i).gameObject);
        }
        //清除所有冗余统计信息
        for (int i = 0; i < ui_TongjiListContent.childCount; i++, i--)
        {
            UnityEngine.Object.DestroyImmediate(ui_TongjiListContent.GetChild(i).gameObject);
        }

        // A new dictionary each time; the lists cleared above are reused as its values.
        mapInfo = new Dictionary<mapTileType, List<MapTileInfo>>();
        //循环生成领地信息并进行统计
        for (int i = 0; i < DataMgr.instance.ownMapTileList.Count; i++)
        {
            // Every owned tile gets a row, whether it falls into a group or into none.
            GameObject go = UnityEngine.Object.Instantiate(ui_LingdiCell.gameObject);
            go.transform.SetParent(ui_LingdiListContent);
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            LingdiComp lingdi = new LingdiComp();
            lingdi.DoStart(go, DataMgr.instance.ownMapTileList[i]);
            allLingdiList.Add(lingdi);
            // The tile's elementType selects its land-name bean, and that bean's t_id and level
            // decide the group. The tests below are separate ifs, but their ranges never overlap,
            // so a tile joins at most one group.
            t_landNameBean curBean = BeanFactory.getLandNameBeanById(DataMgr.instance.ownMapTileList[i].elementType);
            
            if (curBean.t_id == 130000)
            {
                fencheng.Add(DataMgr.instance.ownMapTileList[i]);
                // Setting the key on every add changes nothing after the first time; the first
                // time, it registers the group.
                mapInfo[mapTileType.fencheng] = fencheng;
            }
            // 130000 is excluded here so that tile stays only in fencheng.
            if (curBean.t_id >= 120001 && curBean.t_id <= 130008&& curBean.t_id != 130000)
            {
                chengqu.Add(DataMgr.instance.ownMapTileList[i]);
                mapInfo[mapTileType.chengqu] = chengqu;
            }
            if (curBean.t_id >= 140000 && curBean.t_id < 150000)
            {
                bingzhan.Add(DataMgr.instance.ownMapTileList[i]);
                mapInfo[mapTileType.bingzhan] = bingzhan;
            }
            if (curBean.t_id == 150000)
            {
                shaosuo.Add(DataMgr.instance.ownMapTileList[i]);
                mapInfo[mapTileType.shaosuo] = shaosuo;
            }
            if (curBean.t_id == 160000)
            {
                baolei.Add(DataMgr.instance.ownMapTileList[i]);
                mapInfo[mapTileType.baolei] = baolei;
            }

            // Ids below 120000 or above 160000 are grouped by bean level. A level outside 1 to 10
            // leaves the tile in no group. So does a t_id of 120000, or one in a gap such as
            // 130009 to 139999, because no test above matches it.
            if (curBean.t_id < 120000 || curBean.t_id > 160000)
            {
                if (curBean.level == 1)
                {
                    lingdi1.Add(DataMgr.instance.ownMapTileList[i]);
                    mapInfo[mapTileType.res1] = lingdi1;
                }
                else if (curBean.level == 2)
                {
                    lingdi2.Add(DataMgr.instance.ownMapTileList[i]);
                    mapInfo[mapTileType.res2] = lingdi2;
                }
                else if (curBean.level == 3)
                {
                    lingdi3.Add(DataMgr.instance.ownMapTileList[i]);
                    mapInfo[mapTileType.res3] = lingdi3;
                }
                else if (curBean.level == 4)
                {
                    lingdi4.Add(DataMgr.instance.ownMapTileList[i]);
                    mapInfo[mapTileType.res4] = lingdi4;
                }
                else if (curBean.level == 5)
                {
                    lingdi5.Add(DataMgr.instance.ownMapTileList[i]);
                    mapInfo[mapTileType.res5] = lingdi5;
                }
                else if (curBean.level == 6)
                {
                    lingdi6.Add(DataMgr.instance.ownMapTileList[i]);
                    mapInfo[mapTileType.res6] = lingdi6;
                }
                else if (curBean.level == 7)
                {
                    lingdi7.Add(DataMgr.instance.ownMapTileList[i]);
                    mapInfo[mapTileType.res7] = lingdi7;
                }
                else if (curBean.level == 8)
                {
                    lingdi8.Add(DataMgr.instance.ownMapTileList[i]);
                    mapInfo[mapTileType.res8] = lingdi8;
                }
                else if (curBean.level == 9)
                {
                    lingdi9.Add(DataMgr.instance.ownMapTileList[i]);
                    mapInfo[mapTileType.res9] = lingdi9;
                }
                else if (curBean.level == 10)
                {
                    lingdi10.Add(DataMgr.instance.ownMapTileList[i]);
                    mapInfo[mapTileType.res10] = lingdi10;
                }
            }
           

        }

        // Cleared and refilled so that it lists exactly the groups that get a statistics cell in
        // this build.
        displayList.list.Clear();
        foreach(var type in mapInfo.Keys)//mapInfo中含有几种类型就生成几条统计信息
        {
            GameObject go = UnityEngine.Object.Instantiate(ui_TongjiCell.gameObject);
            // The cell is activated here, while the rows above are left for refreshView to show or
            // hide.
            go.SetActive(true);
            go.transform.SetParent(ui_TongjiListContent);
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            TongjiComp tongji = new TongjiComp();
            // TongjiComp.DoStart reads the first tile of mapInfo[type]. That tile is always there,
            // because a key exists only after a tile was added.
            tongji.DoStart(go,type,mapInfo[type]);
            allTongjiList.Add(tongji);
            displayList.list.Add((int)type);//将生成了统计信息的类型进行缓存
        }

    
        // Runs only after displayList and allLingdiList have been filled.
        refreshView();

    }

    /// <summary>
    /// Hides every row, then shows it again if any saved group matches it. It also sets the handle
    /// button from how many groups are saved. It is public and may run repeatedly.
    /// </summary>
    public void refreshView()
    {
        //本地缓存判断
        if (!PlayerPrefs.HasKey(DataMgr.instance.user.userId.ToString()))//不包含视为第一次打开，保存当前列表
        {
            string str = JsonUtility.ToJson(displayList);
            PlayerPrefs.SetString(DataMgr.instance.user.userId.ToString(), str);
        }
        else
        {
            string str = PlayerPrefs.GetString(DataMgr.instance.user.userId.ToString());
            displayList = JsonUtility.FromJson<selectTileTypeList>(str);
        }

        for (int i= 0; i < allLingdiList.Count; i++)
        {
            LingdiComp curLingdi = allLingdiList[i];
            // Each row is hidden first, and any match below turns it back on, so a row is visible
            // when at least one saved type matches it.
            curLingdi.curGo.gameObject.SetActive(false);
            t_landNameBean curBean = BeanFactory.getLandNameBeanById(curLingdi.curMapTileInfo.elementType);
            // Tiles with t_id 120000 belong to no group in diaplayView and have no statistics
            // cell, so their rows are shown whatever the selection.
            if (curBean.t_id == 120000)
            {
                curLingdi.curGo.gameObject.SetActive(true);
            }
            
            for (int j = 0; j < displayList.list.Count; j++)
            {
                mapTileType curType = (mapTileType)displayList.list[j];
                // These tests repeat the grouping rules of diaplayView. Change both together, or
                // rows and statistics cells will disagree.
                switch (curType)
                {
                    case mapTileType.fencheng:
                        if (curBean.t_id == 130000)
                        {
                            curLingdi.curGo.gameObject.SetActive(true);
                        }
                        break;
                    case mapTileType.chengqu:
                        if (curBean.t_id >= 120001 && curBean.t_id <= 130008 && curBean.t_id != 130000)
                        {
                            curLingdi.curGo.gameObject.SetActive(true);
                        }
                        break;
                    case mapTileType.bingzhan:
                        if (curBean.t_id >= 140000 && curBean.t_id < 150000)
                        {
                            curLingdi.curGo.gameObject.SetActive(true);
                        }
                        break;
                    case mapTileType.baolei:
                        if (curBean.t_id == 160000)
                        {
                            curLingdi.curGo.gameObject.SetActive(true);
                        }
                        break;
                    case mapTileType.shaosuo:
                        if (curBean.t_id == 150000)
                        {
                            curLingdi.curGo.gameObject.SetActive(true);
                        }
                        break;
                    case mapTileType.res1:
                        if (curBean.t_id < 120000 || curBean.t_id > 160000)
                        {
                            if (curBean.level == 1)
                            {
                                curLingdi.curGo.gameObject.SetActive(true);
                            }
                        }
                        break;
                    case mapTileType.res2:
                        if (curBean.t_id < 120000 || curBean.t_id > 160000)
                        {
                            if (curBean.level == 2)
                            {
                                curLingdi.curGo.gameObject.SetActive(true);
                            }
                        }
                        break;
                    case mapTileType.res3:
                        if (curBean.t_id < 120000 || curBean.t_id > 160000)
                        {
                            if (curBean.level == 3)
                            {
                                curLingdi.curGo.gameObject.SetActive(true);
                            }
                        }                       
                        break;
                    case mapTileType.res4:
                        if (curBean.t_id < 120000 || curBean.t_id > 160000)
                        {
                            if (curBean.level == 4)
                            {
                                curLingdi.curGo.gameObject.SetActive(true);
                            }
                        }
                        break;
                    case mapTileType.res5:
                        if (curBean.t_id < 120000 || curBean.t_id > 160000)
                        {
                            if (curBean.level == 5)
                            {
                                curLingdi.curGo.gameObject.SetActive(true);
                            }
                        }
                        break;
                    case mapTileType.res6:
                        if (curBean.t_id < 120000 || curBean.t_id > 160000)
                        {
                            if (curBean.level == 6)
                            {
                                curLingdi.curGo.gameObject.SetActive(true);
                            }
                        }
                        break;
                    case mapTileType.res7:
                        if (curBean.t_id < 120000 || curBean.t_id > 160000)
                        {
                            if (curBean.level == 7)
                            {
                                curLingdi.curGo.gameObject.SetActive(true);
                            }
                        }
                        break;
                    case mapTileType.res8:
                        if (curBean.t_id < 120000 || curBean.t_id > 160000)
                        {
                            if (curBean.level == 8)
                            {
                                curLingdi.curGo.gameObject.SetActive(true);
                            }
                        }
                        break;
                    case mapTileType.res9:
                        if (curBean.t_id < 120000 || curBean.t_id > 160000)
                        {
                            if (curBean.level == 9)
                            {
                                curLingdi.curGo.gameObject.SetActive(true);
                            }
                        }
                        break;
                    case mapTileType.res10:
                        if (curBean.t_id < 120000 || curBean.t_id > 160000)
                        {
                            if (curBean.level == 10)
                            {
                                curLingdi.curGo.gameObject.SetActive(true);
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
           
        }

        // Compares counts only. With 3 groups present and 3 saved entries, isAllSelect becomes
        // true and the button shows text 20117; with 2 saved entries it shows 20115. Saved types
        // that are no longer present still count.
        if (displayList.list.Count < mapInfo.Keys.Count)
        {
            isAllSelect = false;
            ui_HandleText.text = BeanFactory.getLanguageContent(20115);
        }
        else
        {
            isAllSelect = true;
            ui_HandleText.text = BeanFactory.getLanguageContent(20117);
        }

    }

    /// <summary>
    /// Toggles between all groups and none. The saved entry exists by now, because DoStart's
    /// refreshView wrote it. Its contents are read only to be discarded by Clear.
    /// </summary>
    void onHandle()
    {
        selectTileTypeList temp = new selectTileTypeList();
        string str = PlayerPrefs.GetString(DataMgr.instance.user.userId.ToString());
        temp = JsonUtility.FromJson<selectTileTypeList>(str);
        temp.list.Clear();
        // Selecting all saves every type in mapInfo and marks each matching statistics cell as
        // selected.
        if (!isAllSelect)//全选操作
        {
            foreach(var type in mapInfo.Keys)
            {
                temp.list.Add((int)type);
            }
            for (int i = 0; i < temp.list.Count; i++)
            {
                for (int j = 0; j< allTongjiList.Count; j++)
                {
                    if ((int)(allTongjiList[j].curType )== temp.list[i])
                    {
                        allTongjiList[j].refreshCell(true);
                    }
                }
            }
        }
        else//反选操作
        {
            // Clearing marks every cell unselected and saves an empty list. After that,
            // refreshView shows only the rows with t_id 120000.
            for (int i = 0; i < allTongjiList.Count; i++)
            {
                allTongjiList[i].refreshCell(false);
            }
        }

        // Saved before refreshView, which reloads displayList and recomputes isAllSelect from this
        // entry, so the button text flips.
        string str2 = JsonUtility.ToJson(temp);
        PlayerPrefs.SetString(DataMgr.instance.user.userId.ToString(), str2);
        refreshView();

    }
}
