/*
 * Holds the building-interface state and routes events to its view. Init subscribes updateCityList
 * and refreshView to global events, and each refresh rebuilds the city troop list from a new
 * CityTroopGroup into the lazily created model. Most calls forward to the view only when both the
 * view and its RootObject exist, so they do nothing while the screen is closed. refreshView also
 * pushes a city's filtered troops into ArmyConfigCtr, using that controller's own current city
 * when this screen is closed.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuildingInterfaceModel
{
	public List<CityTroopItem> curStarCities;		//当前的主将营地列表

	/// <summary>
	/// Index into curStarCities that refreshView reads, so it must stay below that list's count.
	/// </summary>
	public int curIndex = 0;						//当前显示驻军部队的，主将营地的序列
	
	public EnumMapElementType type;
}

public class BuildingInterfaceCtr : Controller<BuildingInterfaceCtr>
{		
	public BuildingInterfaceView view;			//视图
	
	//取数据
	private BuildingInterfaceModel _model = null;
	
	//取数据
	public BuildingInterfaceModel Model{
		get{
			// Created on first read, so the getter returns null only after a null is assigned
			// through the setter.
			if(_model == null){
				_model = new BuildingInterfaceModel();
			}
			return _model;
		}
		set{
			_model = value;
		}
	}
	
	public void addQueneEvent<T>(params T[] evts)
	{
		if(view != null && view.queneListCom!= null && view.RootObject != null)
		{
			view.disPlayQuene();
		}
		
	}
	
	public void removeQueneEvent<T>(params T[] evts)
	{
		if(view != null && view.queneListCom!= null && view.RootObject != null)
		{
			view.disPlayQuene();
		}
	}
	
	//升级建筑
	public void reqUpgradeCityBuild(int cityId,int buildTechId, Message.CityBuildHandleType type)
	{
		// The request carries the city, the building tech id and the handle type, and sendMessage
		// sends it; DuilieCellComponent calls this with cityBuildComplete.
		Message.ReqUpgradeCityBuild req = new Message.ReqUpgradeCityBuild();
		req.cityId = cityId;
		req.buildTechId = buildTechId;
		req.type = type;
		this.sendMessage(req);
	}
	
	//初始化
	public override void Init()
	{
		base.Init();
		
		// Removing before adding keeps a repeated Init from registering the same handler twice.
		SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101329, updateCityList);
		SingletonTemplate<GlobalED>.Singleton.ED.addListener(101329, updateCityList);
		
		GlobalED.removeListener(EventId.onUpdateHeroList , refreshView);
        GlobalED.addListener(EventId.onUpdateHeroList , refreshView);
	}
	
	public void updateCityList(BaseEvent evt)
	{
		if(view != null && view.RootObject != null)
		{
			CityTroopGroup cityTroopGroup = new CityTroopGroup(-1);
        	SingletonEx<BuildingInterfaceCtr>.instance.Model.curStarCities = cityTroopGroup.cityTroop;
		}
	}
	public void refreshShuhui()
	{
		if(view != null && view.RootObject != null)
		{
			view.refreshShuhui();
		}
	}
	
	public void refreshView(BaseEvent evt = null)
	{
		CityTroopGroup cityTroopGroup = new CityTroopGroup(-1);
		// The list is rebuilt even when neither screen is open, so the model stays current.
		SingletonEx<BuildingInterfaceCtr>.instance.Model.curStarCities = cityTroopGroup.cityTroop;
		if(view != null && view.RootObject != null)
		{
			view.displayTroopView();
			view.displayDownView();
			
			SingletonEx<ArmyConfigCtr>.instance.Model.curCityTroops = SingletonEx<ArmyConfigCtr>.instance.filterCityArmy(cityTroopGroup.cityTroop[SingletonEx<BuildingInterfaceCtr>.instance.Model.curIndex].troops);
			SingletonEx<ArmyConfigCtr>.instance.refreshView();
		}
		else if(SingletonEx<ArmyConfigCtr>.instance.view != null && SingletonEx<ArmyConfigCtr>.instance.view.RootObject != null && SingletonEx<ArmyConfigCtr>.instance.Model.curCity != null)
		{
			// Looks up the army screen's current city by uId in the fresh list; if the city is no
			// longer there, nothing is refreshed.
			int curIndex = -1;
			for(int i=0;i< cityTroopGroup.cityTroop.Count;i++)
			{
				if(cityTroopGroup.cityTroop[i].city.uId == SingletonEx<ArmyConfigCtr>.instance.Model.curCity.uId)
				{
					curIndex = i;
					break;	
				}
			}
			if(curIndex < 0)
			{
				return;
			}
			SingletonEx<ArmyConfigCtr>.instance.Model.curCityTroops = SingletonEx<ArmyConfigCtr>.instance.filterCityArmy(cityTroopGroup.cityTroop[curIndex].troops);
			
			SingletonEx<ArmyConfigCtr>.instance.refreshView();
		}
	}
	
	public void refreshShuhui(Message.EnumResourceType type)
	{
		if(view != null && view.RootObject != null)
		{
			view.refreshShuhui(type);
		}
	}
	
	//取消当前界面
	public void onBack()
	{
		if(view != null && view.RootObject != null)
		{
			view.onBack();
		}
	}
	
	//关闭界面
	public void onClose()
	{
		if(view != null && view.RootObject != null)
		{
			view.closeView();
		}
	}
	
	public void toCityCurTroopIn(int troopCityId)
	{
		if(view != null && view.RootObject != null)
		{
			view.getCurCityIdx(troopCityId);
		}
	}
}
