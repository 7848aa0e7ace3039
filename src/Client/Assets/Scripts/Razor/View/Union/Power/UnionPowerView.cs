/*
 * Runs the union power screen, which has two tabs: the union's cities, filtered by city type, and
 * its occupied users. On load it fills localized labels, builds one toggle row per configured city
 * type in cityTypeComDic keyed by t_id, and turns all toggles on. Switching tabs asks
 * UnionPowerCtr for data only when the model has none. When territories arrive,
 * refreshCityListData adds per-type counts, and each counted row's toggle feeds its selection back
 * through the controller into displayCityList. Closing resets the controller's model and pops the
 * scene.
 */
using UnityEngine;
using Data.Beans;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;
using Data;
using Message;

public class UnionPowerView : UIView<UnionPowerView>
{
	public Transform ui_UnionPowerView;

	public Text ui_TitleText;
	public Button ui_BackButton;

	public ZUITable ui_TopTogPanel;
    public Text ui_UnionCityTogTxt;
	public Text ui_UnionUnderTogTxt;

	public Text ui_NOUniontCityText;
	public Transform ui_ListPanel;
	public Text ui_titleTxt1;
	public Text ui_titleTxt2;
	public Text ui_titleTxt3;
	public Text ui_titleTxt4;
	public Transform ui_CityCell;
	public Transform ui_CityListContent;

    public Text ui_titleTxt11;
    public Button ui_OneKeyBtn;
    public Text ui_OneKeyBtnTxt;
    public Transform ui_TypeCell;
    public Transform ui_TypeListContent;

	public Text ui_NOUnionUnderText;
	public Transform ui_UnderListPanel;
	public Text ui_titleTxt21;
	public Text ui_titleTxt22;
	public Text ui_titleTxt23;
	public Transform ui_UnderCell;
	public Transform ui_UnderListContent;

    /// <summary>
    /// Rebuilt by displayCityTypeList. refreshCityListData uses it to find the row for a
    /// territory's type.
    /// </summary>
    private Dictionary<int, UnionCityTypeCellComponent> cityTypeComDic = null;

    /// <summary>
    /// Tracks what the select-all button does next. It is flipped on every press.
    /// </summary>
    private bool isAllSelected = false;


	protected override void OnLoadCompleted ()
	{
		base.OnLoadCompleted ();

		AutoSetGoProperty(this);

		// Registers this view with the controller, whose replies check view and RootObject before
		// redrawing.
		SingletonEx<UnionPowerCtr>.instance.view = this;

		RootObject.SetActive(true);

		// Renders this canvas with the main UI camera from CommonCtr.
		ui_UnionPowerView.gameObject.getComponent<Canvas>().worldCamera= SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;

        cityTypeComDic = null;

        isAllSelected = false;

		//-----UI初始化-----
		ui_TitleText.text = BeanFactory.getLanguageContent(20108);
		ui_BackButton.onClick.AddListener(onCloseClick);

		ui_TopTogPanel.AddChangeIndexCallback(indexchangedCallBack);
		ui_UnionCityTogTxt.text = BeanFactory.getLanguageContent(20109);
		ui_UnionUnderTogTxt.text = BeanFactory.getLanguageContent(20110);

		ui_NOUniontCityText.text = BeanFactory.getLanguageContent(20111);
		ui_titleTxt1.text = BeanFactory.getLanguageContent(20112);
		ui_titleTxt2.text = BeanFactory.getLanguageContent(20113);
		ui_titleTxt3.text = BeanFactory.getLanguageContent(20048);
		ui_titleTxt4.text = BeanFactory.getLanguageContent(20091);
		ui_CityCell.gameObject.SetActive(false);

		ui_titleTxt11.text = BeanFactory.getLanguageContent(20114);
        ui_OneKeyBtnTxt.text = BeanFactory.getLanguageContent(20115);
		ui_TypeCell.gameObject.SetActive(false);
        ui_OneKeyBtn.onClick.AddListener(oneKeyTogStatus);
        // The type rows must exist before oneKeyTogStatus runs below, or that call would have no
        // toggles to switch on.
        displayCityTypeList();

        ui_NOUnionUnderText.text = BeanFactory.getLanguageContent(20116);
		ui_titleTxt21.text = BeanFactory.getLanguageContent(20083);
		ui_titleTxt22.text = BeanFactory.getLanguageContent(20048);
		ui_titleTxt23.text = BeanFactory.getLanguageContent(20091);
		ui_UnderCell.gameObject.SetActive(false);

        ui_NOUnionUnderText.gameObject.SetActive(true);
		ui_UnderListPanel.gameObject.SetActive(false);
        // Starts with everything selected: isAllSelected is false here, so the button text becomes
        // 20117, every toggle turns on, and isAllSelected becomes true. The rows ignore these
        // changes until their counts arrive.
        oneKeyTogStatus();
	}

	public void onCloseClick()
	{
        // A new model discards cached lists and selected types, so reopening the screen fetches
        // fresh data.
        SingletonEx<UnionPowerCtr>.instance.Model = new UnionPowerModel();
        
        Singleton<SceneManagerEx>.instance.PopScene();
	}

    public void oneKeyTogStatus()
    {
        if (isAllSelected)
        {
            ui_OneKeyBtnTxt.text = BeanFactory.getLanguageContent(20115);
        }
        else 
        {
            ui_OneKeyBtnTxt.text = BeanFactory.getLanguageContent(20117);
        }
         
        if (cityTypeComDic != null && cityTypeComDic.Count > 0)
        {
            foreach (var item in cityTypeComDic)
            {
                // Sets each toggle to the opposite of the current flag, so false turns all rows on
                // and true turns them off. Each row's own listener then reports the change.
                item.Value.setTogStatus(!isAllSelected);
            }
        }

        // Flipped after the loop, so the loop above used the old value.
        isAllSelected = !isAllSelected;
    }

	public void indexchangedCallBack(int index)
	{
		// Tab 0 shows cities and tab 1 shows occupied users. Each requests data only when the
		// model has none cached.
		if (index == 0) 
		{
            if (SingletonEx<UnionPowerCtr>.instance.Model.unionCityList == null || SingletonEx<UnionPowerCtr>.instance.Model.unionCityList.Count == 0)
            {
                SingletonEx<UnionPowerCtr>.instance.reqTerritory();
            }
		} 
		else if (index == 1) 
		{
            if (SingletonEx<UnionPowerCtr>.instance.Model.unionUnderList == null || SingletonEx<UnionPowerCtr>.instance.Model.unionUnderList.Count == 0)
            {
                SingletonEx<UnionPowerCtr>.instance.reqOccupiedUser();
            }
		}
	}

    public void refreshCityListData()
    {
        if (SingletonEx<UnionPowerCtr>.instance.Model.unionCityList == null || SingletonEx<UnionPowerCtr>.instance.Model.unionCityList.Count == 0)
        {
            Debug.LogError("没有联盟城池列表数据");
            return;
        }

        // Counts are added one territory at a time, and a territory whose type has no row is
        // skipped. For example, three type-7 territories call SetTypeNum with 1, 2 and 3 on row 7.
        // If that toggle is on, each call re-adds the type and rebuilds the city list.
        if (cityTypeComDic != null && cityTypeComDic.Count > 0)
        {
            //---按类型分类---
            foreach (TerritoryInfo item in SingletonEx<UnionPowerCtr>.instance.Model.unionCityList)
            {
                UnionCityTypeCellComponent cellComp = null;  
                if(cityTypeComDic.TryGetValue(item.type, out cellComp))
                {
                  cellComp.SetTypeNum(cellComp._typeNum + 1);
                }
            }
        }
    }

	/// <summary>
	/// In the destroy loop, i--, i++ leaves i at 0, so every pass destroys the first child.
	/// DestroyImmediate lowers childCount at once, and the loop ends when the content is empty.
	/// </summary>
	public void displayCityList()
	{
		//--destory--
		for (int i = 0; i < ui_CityListContent.childCount; i--, i++)
			DestroyImmediate(ui_CityListContent.GetChild(i).gameObject);

        // Only territories whose type is currently selected are shown. An empty result leaves the
        // content cleared.
        List<TerritoryInfo> list = SingletonEx<UnionPowerCtr>.instance.Model.getSelectedCityList();

        if (list == null || list.Count == 0)
		{
			Debug.LogError ("没有联盟城池列表数据");
			return;
		}
			
		foreach(TerritoryInfo info in list)
		{
			GameObject go = GameObject.Instantiate(ui_CityCell.gameObject) as GameObject;
			go.SetActive (true);
			go.transform.SetParent (ui_CityListContent);
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = Vector3.zero;

			// The component is created with new rather than added to the clone; DoStart receives
			// the clone and fills it.
			UnionCityCellComponent comp = new UnionCityCellComponent ();
			comp.DoStart (go, info);
		}
	}

    //城池类型
    public void displayCityTypeList()
    {
        //--destory--
        for (int i = 0; i < ui_TypeListContent.childCount; i--, i++)
            DestroyImmediate(ui_TypeListContent.GetChild(i).gameObject);

        // A fresh dictionary replaces the old one. The destroy loop above has already cleared the
        // old rows.
        cityTypeComDic = new Dictionary<int, UnionCityTypeCellComponent>();
        List<t_guardBean> list = SingletonEx<UnionPowerCtr>.instance.Model.unionCityTypeList;
        list.Sort(UnionPowerModel.sortCityType);

        if (list == null || list.Count == 0)
        {
            Debug.LogError("没有联盟城池类型数据");
         

            ui_ListPanel.gameObject.SetActive(false);
            ui_NOUniontCityText.gameObject.SetActive(true);
            return;
        }

        ui_ListPanel.gameObject.SetActive(true);
        ui_NOUniontCityText.gameObject.SetActive(false);

        foreach (t_guardBean info in list)
        {
            GameObject go = GameObject.Instantiate(ui_TypeCell.gameObject) as GameObject;
            go.SetActive(true);
            go.transform.SetParent(ui_TypeListContent);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;

            UnionCityTypeCellComponent comp = new UnionCityTypeCellComponent();
            comp.DoStart(go, info);
           
            // Keyed by t_id, the id that territory types are matched against when counting and
            // filtering. Dictionary.Add throws if two beans share a t_id.
            cityTypeComDic.Add(info.t_id, comp);
        }
    }

	//附属
	public void displayUnderList()
	{
		//--destory--
		for (int i = 0; i < ui_UnderListContent.childCount; i--, i++)
			DestroyImmediate(ui_UnderListContent.GetChild(i).gameObject);

        // An empty or missing list hides the list panel and shows the no-data text instead.
        if (SingletonEx<UnionPowerCtr>.instance.Model.unionUnderList == null || SingletonEx<UnionPowerCtr>.instance.Model.unionUnderList.Count == 0)
		{
			Debug.LogError ("没有附属势力列表数据");
           

			ui_UnderListPanel.gameObject.SetActive (false);
			ui_NOUnionUnderText.gameObject.SetActive (true);
			return;
		}

		ui_UnderListPanel.gameObject.SetActive (true);
		ui_NOUnionUnderText.gameObject.SetActive (false);
        foreach (OccupiedUser info in SingletonEx<UnionPowerCtr>.instance.Model.unionUnderList)
        {
			GameObject go = GameObject.Instantiate(ui_UnderCell.gameObject) as GameObject;
			go.SetActive (true);
			go.transform.SetParent (ui_UnderListContent);
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = Vector3.zero;
            
			UnionUnderCellComponent comp = new UnionUnderCellComponent ();
			comp.DoStart (go, info);
		}
	}
}
