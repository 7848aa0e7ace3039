/*
 * Controls the army-configuration screen. It holds the view and a lazily created model, filters
 * and sorts troops and heroes for display, checks squad cost limits and sends hero placement
 * requests. Placement goes through heroConfig or buduiHuhuan into reqHeroShangzhen. The
 * ResHeroShangzhen reply handler, registered in initService, updates DataMgr and then raises a
 * global event and a guide event. heroConfig reads Model.curCityTroops at Model.CurIndex, so both
 * must be set before a drop reaches it.
 */
using System.Collections.Generic;
using UnityEngine;
using Message;

public class ArmyConfigCtr : Controller<ArmyConfigCtr>
{
	public ArmyConfigView view;
	
	private ArmyConfigModel _model;
	/// <summary>
	/// Created on first read, so callers never see null unless null is assigned through the setter.
	/// </summary>
	public ArmyConfigModel Model
	{
		get
		{
		    if (_model == null)
			    _model = new ArmyConfigModel();
		    return _model;
		}
		set { _model = value; }
	}

	public void refreshView()
	{
		if(view != null && view.RootObject != null)
        {
            view.display();
        }
	}

	/// <summary>
	/// 把满足所在城、军团id小于限制数(城等级)、属于军团或者(基地、分基地且处于城内)的所有队伍过滤出来;
	/// </summary>
	/// <returns>The city army.</returns>
	/// <param name="troops">Troops.</param>
	public List<TroopItem> filterCityArmy(List<TroopItem> troops)
	{
		// The army limit is worked out once, from the first troop, and applied to every troop. An
		// empty input returns an empty list.
		var ts = new List<TroopItem>();
		Message.City city = null;
		int troopNam = 0;
		foreach (var troop in troops)
		{
			//1、根据队伍所在城市获取城市数据和可带军团队伍数量
			if(city == null)
			{
				city = DataMgr.instance.getCityById(troop.cityId);
				switch(troop.type)
				{
					case EnumMapElementType.ZhuJiDi:
					case EnumMapElementType.FenJiDi:
						CityBuff cBuff = DataMgr.instance.getCityBuff(troop.cityId);
						troopNam = cBuff.troopsCount;
						break;
					case EnumMapElementType.BingZhan:
						// Example: a BingZhan in a level 3 city keeps army uids 0, 1 and 2.
						troopNam = city.level;
						break; 
					default:
						troopNam = 5;
						break;
				}
			}
			
			//2.过滤
			if(troop.army != null && troop.army.uid < troopNam)
			{
				if(troop.troop != null)
				{
                    
                    // A troop assigned to a formation is kept only while that formation is in the
                    // troop's own city.
                    if (troop.troop.curCityId == troop.cityId)
					{
						ts.Add(troop);
					}
				}
				else//不是属于军团
				{
					if(troop.type == EnumMapElementType.ZhuJiDi || troop.type == EnumMapElementType.FenJiDi)
					{
						ts.Add(troop);	
					}
				}
			}
		}
		return ts;
	}




	/// <summary>
	/// Comparator for List.Sort. Nulls go last and in-troop heroes first, then higher rank, exp,
	/// cost, cId and uId come earlier. It returns 0 only for two nulls or identical keys.
	/// </summary>
	public int SortHeroInfoByStatusAndStar(c_HeroData  obj1, c_HeroData  obj2)
	{
		int result = 0;
		if(obj1 == null && obj2 == null)
		{
			return 0;
		}
		if(obj1 != null && obj2 == null)
		{
			return -1;
		}
		if(obj1 == null && obj2 != null)
		{
			return 1;
		}
		if(obj1.IsInTroop && !obj2.IsInTroop)
		{
			return -1;
		}
		if(!obj1.IsInTroop && obj2.IsInTroop)
		{
			return 1;
		}

		//-1 obj1 元0 素obj2 后1
		int rank1 = obj1.heroConfig.rank;
		int rank2 = obj2.heroConfig.rank;
		if(rank1 > rank2)
		{
			result = -1;
		}
		else if(rank1 < rank2)
		{
			result = 1;
		}
		else
		{
			if(obj1.heroSD.exp > obj2.heroSD.exp)
			{
				return -1;
			}
			else if(obj1.heroSD.exp < obj2.heroSD.exp)
			{
				return 1;
			}
			if(obj1.heroConfig.cost > obj2.heroConfig.cost)
			{
				return -1;
			}
			else if(obj1.heroConfig.cost < obj2.heroConfig.cost)
			{
				return 1;
			}
			if(obj1.heroSD.cId > obj2.heroSD.cId)
			{
				return -1;
			}
			else if(obj1.heroSD.cId < obj2.heroSD.cId)
			{
				return 1;
			}
			if(obj1.heroSD.uId > obj2.heroSD.uId)
			{
				return -1;
			}
			else if(obj1.heroSD.uId < obj2.heroSD.uId)
			{
				return 1;
			}
			return  0;
		}
		return result;
	}

	#region service
	public override void initService()
	{
		base.initService ();

		addMsgReceiver<Message.ResHeroShangzhen>(resHeroShangzhen);
	}
    /// <summary>
    /// Delegates to the view's check; with no view open it always reports within limit.
    /// </summary>
    public bool isMorethanCostLimit(long heroId,int pos)
    {
        if(view!=null)
        {
            if (view.costIsOverflow(heroId, pos))
            {
                return true;
            }else
            {
                return false;
            }
        }
        return false;
    }
    /// <summary>
    /// Finds the swap-list row for this troop. It starts from the troop's cost, subtracts the hero
    /// at the target slot and the dragged hero if it is already in the troop, adds the dragged
    /// hero, and compares the result with the city cap. Example: cost 10, occupant 3, new hero 5
    /// and cap 12 gives 12, which is not over the cap. It returns false when no row matches.
    /// </summary>
    public bool isMorethanCost(long heroId, TroopItem curTroopItem,int pos)
    {
        c_HeroData heroData = DataMgr.instance.getHeroData(heroId);
        for(int i=0;i< SingletonEx<ArmyConfigCtr>.instance.view.buduiHuhuanCellList.Count;i++)
        {
            BuduiHuahuanCellComp buduiHuahuanCellComp = SingletonEx<ArmyConfigCtr>.instance.view.buduiHuhuanCellList[i];
            if(buduiHuahuanCellComp.curTroopInfo.troopId==curTroopItem.troopId)
            {
                int costnum = buduiHuahuanCellComp.curTroopInfo.costNum;
                for (int j=0;j< buduiHuahuanCellComp.heroList.Count;j++)
                {
                    if(buduiHuahuanCellComp.heroList[j].pos==pos)
                    {
                        if(buduiHuahuanCellComp.heroList[j].curData!=null)
                        {
                            costnum =costnum- buduiHuahuanCellComp.heroList[j].curData.heroConfig.cost;
                        }
                    }
                }
                foreach(c_HeroData hero in buduiHuahuanCellComp.curTroopInfo.heros.Values)
                {
                    if(hero.heroSD.uId==heroData.heroSD.uId)
                    {
                        costnum = costnum - hero.heroConfig.cost;
                    }
                }
                costnum = costnum + heroData.heroConfig.cost;
                if(costnum> DataMgr.instance.getCityBuff(buduiHuahuanCellComp.curTroopInfo.cityId).cost)
                {
                    return true;
                }else
                {
                    return false;
                }
            }
        }
        return false;
    }
	/// <summary>
	/// 上阵,8_40001 up 8_-1 on
	/// </summary>
	/// <param name="posWithId">Position and with identifier. 8_40001 up 8_-1 on</param>
	public void heroConfig(string posWithId, bool flag)
	{
		// Expects "position_heroUid"; a bad string is logged and dropped.
		var p = posWithId.split('_');
		if(p == null || p.Length != 2)
		{
			Debug.LogError("configArmy error posWithId=" + posWithId);
			return;
		}
		// Placement is only allowed for troops at a main or branch base, and a troop that has one
		// must be waiting, tired, hurt or drafted.
		var t = Model.curCityTroops [Model.CurIndex];
		if (t.type == EnumMapElementType.ZhuJiDi || t.type == EnumMapElementType.FenJiDi) {
			if (t.troop != null) {
				var s = t.getStatus (TroopStatusDisplayType.birthplace);
				switch (s) {
				case HeroStatusType.wait:
				case HeroStatusType.tired:
				case HeroStatusType.hurt:
				case HeroStatusType.draft:
					break;	//继续执行
				default:
					SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(20147), 2.0f);
					return;	//部队非待命状态，返回
				}
			}
		} else {
			SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(20148), 2.0f);
			return;
		}
		// The position part becomes squadId, so slot 3 is sent as squad 3.
		reqHeroShangzhen(t.cityId, t.army.uid, int.Parse(p[0]), flag, long.Parse(p[1]));
	}
    /// <summary>
    /// Same request as heroConfig but with no status or base checks, using the army and city the
    /// caller supplies.
    /// </summary>
    public void buduiHuhuan(string posWithId, bool flag, int armyId, int cityId)
	{
		var p = posWithId.split('_');
		if(p == null || p.Length != 2)
		{
			Debug.LogError("configArmy error posWithId=" + posWithId);
			return;
		}
		reqHeroShangzhen(cityId, armyId, int.Parse(p[0]), flag, long.Parse(p[1]));
	}

	public void reqHeroShangzhen(int cityId, int armyId, int squadId, bool flag, long heroId = 0)
	{
		Message.ReqHeroShangzhen req = new Message.ReqHeroShangzhen ();
		req.cityId = cityId;
		req.armyId = armyId;
		req.squadId = squadId;
		req.flag = flag;
		req.heroId = heroId;

		sendMessage<Message.ReqHeroShangzhen> (req);
	}

	/// <summary>
	/// A non-zero result changes nothing. Stale troops are removed before the armies are updated,
	/// because delNotexistTroop reads the city's armyList before updataArmy replaces it.
	/// </summary>
	void resHeroShangzhen(RMessage msg)
	{
		var m = msg.deserialize<Message.ResHeroShangzhen>();

        if (m.res == 0) {
			if(m.troopList != null)
				DataMgr.instance.updateTroop(m.troopList);
			if(m.heroList != null)
				DataMgr.instance.updateHero(m.heroList);
			if(m.cityArmyList != null && m.cityArmyList.Count > 0)
			{
				delNotexistTroop(m.cityArmyList);
				
				foreach(var ca in m.cityArmyList)
				{
					DataMgr.instance.updataArmy(ca.cityId, ca.armyList);
				}
			}
            SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(101335, null);
            SingletonEx<NewbieCtr>.instance.dispatchWithGuideEventId(GuideEventId.OnPetShangZhen);
            
		}
	}


	/// <summary>
	/// For an army the server now reports with troopid -1, the troop it still holds locally is
	/// removed. The method returns after the first removal, so at most one troop is removed per
	/// reply.
	/// </summary>
	void delNotexistTroop(List<CityArmy> cityArmyList)
	{
		if(cityArmyList != null && cityArmyList.Count > 0)
		{
			foreach(var ca in cityArmyList)
			{
				if(ca.armyList != null && ca.armyList.Count>0)
				{
					var city = DataMgr.instance.getCityById(ca.cityId);
					foreach(var army in ca.armyList)
					{
						if(army.troopid == -1)
						{
							foreach(var cityArmy in city.armyList)
							{
								if(cityArmy.uid == army.uid && cityArmy.troopid != -1)
								{
									DataMgr.instance.removeTroop(cityArmy.troopid);
									return;
								}
							}
						}
					}
				}
			}
		}
	}
	#endregion


	/// <summary>
	/// Forwards to the view only while its root object exists.
	/// </summary>
	public void onNullArmyClick()
	{
        if(view!=null&&view.RootObject != null)
        {
            view.UseClickPeizhi();
        }
    }
}
