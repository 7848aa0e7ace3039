/*
 * Shows a countdown row in the queue list for one city-building event. updateData takes the
 * event's title and times and starts a TimeInfoMgr timer, and each updateCell call moves the text
 * and the slider. The speed-up button opens a cost confirmation that sends a build-complete
 * request through BuildingInterfaceCtr.
 */
using UnityEngine;
using UnityEngine.UI;
using Message;
using System;
using Data.Beans;

public class DuilieCellComponent : ComponentEx
{
    public enum CellType { 
        March,
        build
    }
    public Button ui_JiasuButton;
	public Text ui_DuilieTitle;
    
	public MarchEvent marchEvent = null;
    public CityBuildEvent cityBuildEvent = null;

    public Text ui_TimeText;

    public Slider ui_TimeSlider;
    
    /// <summary>
    /// Handle of the running timer; zero means none is running.
    /// </summary>
    private long timeId;
    
    private int runTime;

    private long totaltime;

    private long remainTime;
	
	private string id;
	
	//表示这个cell代表的是行军事件or队列事件
	private CellType type;
	
	public string Id
	{
		get { return id; }
	}
	public CellType Type
	{
		get { return type; }
	}
    public void DoStart<T>(Transform listViewPart,T evt)
    {
        this.AutoSetGoProperty(this, listViewPart.gameObject);
        
        ui_JiasuButton.onClick.RemoveListener(toJiasu);
        ui_JiasuButton.onClick.AddListener(toJiasu);
        updateData<T>(evt);
    }

    public void toJiasu()
    {
        // The cost shown comes from ToolsEx.getUpgradeNeedMoney, given the whole seconds still
        // left.
        string des = string.Format(BeanFactory.getLanguageContent(10080),ToolsEx.getUpgradeNeedMoney(runTime).ToString());
        SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(10066), des, PopupType.DoubleBtn,null, querenShengji);
    }

    void querenShengji()
    {
        // Needs cityBuildEvent to be set, which happens only when updateData receives a
        // CityBuildEvent.
        SingletonEx<BuildingInterfaceCtr>.instance.reqUpgradeCityBuild(cityBuildEvent.cityId,cityBuildEvent.curCityBuildCId,CityBuildHandleType.cityBuildComplete);
    }

    public void updateData<T>(T evt)
    {
        // Stopping the old timer first keeps a reused cell from running two countdowns.
        if (timeId != 0)
        {
            Singleton<TimeInfoMgr>.instance.StopTimer(timeId);
            timeId = 0;
        }
        cityBuildEvent = null;
        marchEvent = null;
        this.id = string.Empty;
		string pic = string.Empty;
		string name = string.Empty;
		int level = 0;
        if (evt is MarchEvent)
        {
			
        }
        else if(evt is CityBuildEvent)
        {
			type = CellType.build;
            cityBuildEvent = evt as CityBuildEvent;
            // Uses the same "build"+uId key that DuilieListComponent.getQueneCellKey builds, so
            // the list dictionary can find this cell by Id.
            this.id = "build" + cityBuildEvent.uId;
			var iconName = BeanFactory.getIconNameBeanById(18);
			if(iconName != null)
			{
				pic = iconName.pic;
			}
			var building_bean = BeanFactory.getBuildingInfoBean(cityBuildEvent.curCityBuildCId); 
			if(building_bean != null)
			{
				name = building_bean.name;
				level = building_bean.level;
			}
            totaltime = cityBuildEvent.endTime - cityBuildEvent.startTime;
            remainTime = cityBuildEvent.endTime - TimeUtils.currentMilliseconds(false);
        }
		ui_DuilieTitle.text = "Lv." + level + "  " + name;
        // Milliseconds become whole seconds: a remainTime of 30500 gives a runTime of 30.
        runTime = (int)remainTime /1000;
        if (remainTime > 0)
        {
            timeId = Singleton<TimeInfoMgr>.instance.AddTimer(1, updateCell, (int)remainTime / 1000, string.Empty);
        }
    }

    void updateCell()
    {
        if (gameObject == null)
        {
            Singleton<TimeInfoMgr>.instance.StopTimer(timeId);
            return;
        }
        // Each call takes one second off runTime; the timer is stopped and the slider filled once
        // it reaches zero.
        runTime--;
        if (runTime <= 0)
        {
            Singleton<TimeInfoMgr>.instance.StopTimer(timeId);
            ui_TimeSlider.value = 1;
        }
        else
        {
            if (ui_TimeText != null)
            {
                ui_TimeText.text = ToolsEx.CoverttoCountdown(runTime);
            }
            // Fraction of time elapsed: with a totaltime of 60000 ms and a runTime of 29, the
            // slider is 1 - 29/60, about 0.52.
            ui_TimeSlider.value = 1 - (float)runTime/(float)(totaltime / 1000);
        }
    }
}
