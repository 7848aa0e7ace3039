/*
 * Builds marching troop data in layers. TroopItem wraps one troop: it loads the Troop record from
 * DataMgr and one c_HeroData per hero keyed by position, then sums soldiers, siege, slowest speed
 * and cost over those heroes. CityTroopItem holds one TroopItem per army entry of a city and
 * counts the troops that exist and those that can be dispatched. CityTroopGroup builds
 * CityTroopItems for every city, or for one star's cities, and can sort them by distance to a
 * target; StarTroop keeps one group per star. Troops and heroes are resolved at build time, while
 * statuses are queried from DataMgr on each call.
 */
using System;
using System.Collections.Generic;
using Message;
using Data.Beans;
using StringEx;
using UnityEngine;

public class TroopItem : DataModel
{
    /// <summary>
    /// -1 marks an item whose Troop record was not found, and getValidTroops filters on it.
    /// </summary>
    public int troopId = -1;
    public Army army;
    public int cityId;
    public EnumMapElementType type;

    MarchEvtModel evt;
    public MarchEvtModel Evt
    {
        get { return evt; }
        set { evt = value; }
    }
    public Troop troop;
    public Dictionary<int, c_HeroData> heros;

    public bool isExistTroop
    {
        // Requires a positive id, whereas getValidTroops accepts any id above -1, so an id of 0
        // counts as valid there but not here.
        get { return troopId > 0; }
    }


    public void init(MarchEvtModel evt)
    {
        // The event is stored before loading so that getStatus can fall back to it when no Troop
        // record is found.
        this.evt = evt;
        init(evt.evtSD.troopId);
    }

    public void init(Army item, City city)
    {
        this.army = item;
        // cityId is the given city's uId, which need not be the troop's own cityId.
        this.cityId = city.uId;
        this.type = RegionMapManager.instance.GetMapElementTypeById(city.elementType);
        init(item.troopid);
    }

    public void init(int troopId)
    {
        // Also runs DataModel's start-up with the troop id as its argument. heros is replaced by a
        // new dictionary on every call, so it is empty when the troop is missing, and troopId is
        // assigned only when the Troop record is found.
        base.init(troopId);
        Troop tInfo = SingletonEx<DataMgr>.instance.getTroop(troopId);
        this.heros = new Dictionary<int, c_HeroData>();
        this.troop = tInfo;
        if (tInfo != null)
        {
            this.troopId = troopId;
            this.heros.Clear();
            // Heroes whose record cannot be found are skipped; two heroes at the same position
            // leave only the later one.
            foreach (long temp in tInfo.HeroIdList)
            {
                c_HeroData tempHero = new c_HeroData();
                tempHero.initUId(temp);
                if (tempHero.heroSD != null)
                    this.heros[tempHero.heroSD.position] = tempHero;
            }
        }
    }
    public c_HeroData showHeroData{
        get {
            // Returns the hero at the lowest filled position from 1 to 3, or null if none; heros
            // must already exist, so init has to have run.
            for (int i = 0; i < 3;i++){
                if (heros.ContainsKey(i + 1))
                    return heros[i + 1];
            }
            return null;
        }
    }

    public c_HeroData getHero(int index)
    {
        if (heros.ContainsKey(index))
        {
            return heros[index];
        }
        return null;
    }

    public HeroStatusType getStatus(TroopStatusDisplayType disType = TroopStatusDisplayType.birthplace)
    {
        // Prefers the loaded Troop record; without one, the status comes from the attached march
        // event.
        if (troop != null)
        {
            return SingletonEx<DataMgr>.instance.getTroopStatus(troop, disType);
        }
        return SingletonEx<DataMgr>.instance.getTroopStatus(evt, disType);
    }
    /// <summary>
    /// 总兵力
    /// </summary>
    public int totalSoldier
    {
        get
        {
            return getTotalSoldier();
        }
    }
    private int getTotalSoldier()
    {
        int outNum = 0;
        // Sums military over all heroes; an empty troop gives 0.
        foreach (var tempHero in heros.Values)
        {
            outNum += tempHero.heroSD.military;
        }
        return outNum;
    }
    /// <summary>
    /// 总攻
    /// </summary>
    public int totalSiege
    {
        get
        {
            return getTotalSiege();
        }
    }
    private int getTotalSiege()
    {
        // Each hero adds (siegeGrow × (Level − 1) + siegeRatio) × the soldier config's siege
        // string parsed as float, truncated to int, and the sum is then integer-divided by 10000.
        // Example: siegeGrow 100 at level 3 with siegeRatio 5000 gives 5200, times siege 2 gives
        // 10400, so the result is 1; any total under 10000 yields 0.
        int outNum = 0;
        foreach (var tempHero in heros.Values)
        {
            var soldierBean = BeanFactory.getSoldierBean(tempHero.SoldierSD.soldierCid);
            outNum += (int)((tempHero.heroConfig.siegeGrow * (tempHero.Level - 1) + tempHero.heroConfig.siegeRatio) * float.Parse(soldierBean.siege));
        }
        outNum /=  10000;
        return outNum;
    }
    /// <summary>
    /// 移动速度（以最慢的武将为标准）
    /// </summary>
    public int minSpeed
    {
        get
        {
            return getMinSpeed();
        }
    }
    private int getMinSpeed()
    {
        // Each hero's speed is its base speed plus speedGrow per level above 1, and the slowest
        // hero sets the result; with no heroes the result is 0. The minimum is then
        // integer-divided by Const.NumRadio cast to int.
        int minSpeedNum = 99999999;
        if (heros.Count > 0)
        {
            foreach (var tempHero in heros.Values)
            {
                int tempSpeedNum = tempHero.heroConfig.speed + tempHero.heroConfig.speedGrow * (tempHero.Level - 1);
                minSpeedNum = minSpeedNum >= tempSpeedNum ? tempSpeedNum : minSpeedNum;
            }
        }
        else
        {
            minSpeedNum = 0;
        }
        return minSpeedNum / (int)Const.NumRadio;
    }

    /// <summary>
    /// 行军部队状态提示信息
    /// </summary>
    public string statusTipText
    {
        get
        {
            return getStatusTipText(1);
        }
    }

    public string getStatusTipText(int status)
    {
        string outStr = string.Empty;
        // Cases 0 to 4 all read language entry 1, and any other value gives an empty string;
        // statusTipText always passes 1.
        switch (status)
        {
            case 0:
                outStr = BeanFactory.getLanguageContent(1);
                break;
            case 1:
                outStr = BeanFactory.getLanguageContent(1);
                break;
            case 2:
                outStr = BeanFactory.getLanguageContent(1);
                break;
            case 3:
                outStr = BeanFactory.getLanguageContent(1);
                break;
            case 4:
                outStr = BeanFactory.getLanguageContent(1);
                break;
        }
        return outStr;
    }

    public string statusText(TroopStatusDisplayType disType = TroopStatusDisplayType.birthplace)
    {
        // Unlike getStatus, this never falls back to the march event.
        HeroStatusType statusCount = SingletonEx<DataMgr>.instance.getTroopStatus(this.troop, disType);
        return getStatusText(statusCount);
    }

    public bool isCanPaiBing(TroopStatusDisplayType disType = TroopStatusDisplayType.birthplace)
    {
        // Only the wait status counts as dispatchable.
        return SingletonEx<DataMgr>.instance.getTroopStatus(this.troop, disType) == HeroStatusType.wait ? true : false;
    }



    private string getStatusText(HeroStatusType status)
    {
        return getStatusText((int)status);
    }

    private string getStatusText(int status)
    {
        // Every status maps to language entry 30040 plus its numeric value, with no filtering.
        string outStr = BeanFactory.getLanguageContent(30040 + status);
        return outStr;
    }

    /// <summary>
    /// 补兵花费洪重
    /// </summary>
    public int costNum
    {
        get
        {
            return getCostNum();
        }
    }



    private int getCostNum()
    {
        int outNum = 0;
        // Sums each hero's config cost.
        foreach (var tempHero in heros.Values)
        {
            outNum += tempHero.heroConfig.cost;
        }
        return outNum;
    }
}


public class CityTroopItem
{
    public City city;
    public List<TroopItem> troops;

    public int TroopLimit
    {
        get
        {
            // The limit is the number of army entries in the city, including those whose Troop
            // record was not found.
            return this.city.armyList.Count;
        }
    }

    public int CurTroopCount
    {
        get
        {
            // Counts only items whose troopId is above -1, rebuilding the list on every read.
            return getValidTroops().Count;
        }
    }

    public bool isHaveFreeTroopPlace
    {
        get { return CurTroopCount < this.TroopLimit; }
    }

    /// <summary>
    /// 初始化城池军队
    /// </summary>
    public void initCityTroop(City city, List<Troop> troops)
    {
        // Creates one TroopItem per army entry and rebuilds cityTroopVLimit: limit counts items
        // whose Troop record was found, and value counts those of them that can be dispatched. A
        // troop counts as outstation when its own cityId differs from this city's uId, and as
        // birthplace otherwise. Items without a Troop record stay in troops, but getValidTroops
        // skips them.
        this.city = city;
        this.cityTroopVLimit = new VLimit();
        List<TroopItem> tempTroopItems = new List<TroopItem>();
        foreach (var tempArmy in city.armyList)
        {
            TroopItem tempItem = new TroopItem();
            tempItem.init(tempArmy, city);
            if (tempItem.troop != null)
            {
                this.cityTroopVLimit.limit += 1;
                TroopStatusDisplayType troopStatus = TroopStatusDisplayType.birthplace;
                if (city.uId != tempItem.troop.cityId)
                {
                    troopStatus = TroopStatusDisplayType.outstation;
                }
                else
                {
                    troopStatus = TroopStatusDisplayType.birthplace;
                }

                if (tempItem.isCanPaiBing(troopStatus))
                {
                    this.cityTroopVLimit.value += 1;
                }
            }
            tempTroopItems.Add(tempItem);
        }
        this.troops = tempTroopItems;
    }

    /// <summary>
    /// 按行军事件初始化城池军队，并把事件关联到对应的军队
    /// </summary>
    public void initCityMarchTroop(City city, List<MarchEvtModel> marchEvents)
    {
        // Gathers each event's Troop, logging ids that DataMgr cannot find.
        List<Troop> tempTroops = new List<Troop>();
        for (int i = 0; i < marchEvents.Count; i++)
        {
            Troop tempTroop = SingletonEx<DataMgr>.instance.getTroop(marchEvents[i].evtSD.troopId);
            if (tempTroop != null)
            {
                tempTroops.Add(tempTroop);
            }
            else
            {
                UnityEngine.Debug.LogError("[fatal error]:can not find the Troop by evntId:" + marchEvents[i].evtSD.troopId);
            }
        }

        initCityTroop(city, tempTroops);
        // Runs after initCityTroop because attaching needs the items built from the city's army
        // list. An event whose troop is not among those items is only logged. When two events
        // share a troop id, the later one stays attached.
        for (int i = 0; i < marchEvents.Count; i++)
        {
            MarchEvtModel tempEvt = marchEvents[i];
            TroopItem tempTroop = getTroopItem(tempEvt.evtSD.troopId);
            if (tempTroop != null)
            {
                tempTroop.Evt = tempEvt;
            }
            else
            {
                UnityEngine.Debug.LogError("[fatal error]:can not find the TroopItem by evntId:" + tempEvt.evtSD.uId);
            }

        }
    }

    /// <summary>
    /// 计算与城池的距离
    /// </summary>
    /// <param name="endCoord">目标坐标</param>
    /// <returns></returns>
    public float getDistance(Vector2 endCoord)
    {
        // Measured from the city's own coordinate.
        float distance = ToolsEx.getMarchDistance(ToolsEx.pointToVec2(city.coord), endCoord);
        return distance;
    }

    public List<TroopItem> getValidTroops()
    {
        // Returns a new list on each call; it is empty when troops has not been built.
        List<TroopItem> outTroops = new List<TroopItem>();
        if (this.troops != null)
        {
            foreach (var item in troops)
            {
                if (item.troopId > -1)
                {
                    outTroops.Add(item);
                }
            }
        }
        return outTroops;
    }

    public TroopItem getTroopItem(int troopId)
    {
        // Linear search that returns the first match or null; unlike getValidTroops it expects
        // troops to be built already.
        for (int i = 0; i < troops.Count; i++)
        {
            if (troopId.Equals(troops[i].troopId))
            {
                return troops[i];
            }
        }
        return null;
    }

    //可派兵和总对数
    public VLimit cityTroopVLimit;

    private VLimit getCityTroopVLimit()
    {
        // Recounts from the valid items: limit is their count, and value counts those with wait
        // status. Here outstation is decided by the item's cityId rather than the Troop's cityId
        // used in initCityTroop; for items built by initCityTroop, that cityId is this city's uId.
        // Without a city, birthplace is used.
        List<TroopItem> items = getValidTroops();
        int value = 0;
        VLimit outVLimit = new VLimit();
        foreach (TroopItem temp in items)
        {
            var troopStatus = TroopStatusDisplayType.birthplace;
            if (city == null)
            {
                troopStatus = TroopStatusDisplayType.birthplace;
            }
            else
            {
                if (city.uId != temp.cityId)
                {
                    troopStatus = TroopStatusDisplayType.outstation;
                }
                else
                {
                    troopStatus = TroopStatusDisplayType.birthplace;
                }
            }

            if (temp.isCanPaiBing(troopStatus))
            {
                value++;
            }
        }
        outVLimit.limit = items.Count;
        outVLimit.value = value;
        return outVLimit;
    }
}



public class CityTroopGroup
{
    /// <summary>
    /// Holds one item per city, in the order DataMgr returned the cities, until sortWithEndCoord
    /// reorders them.
    /// </summary>
    public List<CityTroopItem> cityTroop = new List<CityTroopItem>();
    /// <summary>
    /// 初始化CityTroopGroup
    /// </summary>
    /// <param name="starId">小于0时初始化所有city的troop，否则初始化该星球所有城池的troop</param>
    public CityTroopGroup(int starId = -1)
    {
        // A negative starId loads every city. Otherwise the star's cities are taken from its
        // dictionary, and a null dictionary leaves cityTroop empty. Each city gets a CityTroopItem
        // built from its own troops.
        List<City> cityList = null;
        if (starId < 0)
        {
            cityList = SingletonEx<DataMgr>.instance.getAllCity();
        }
        else
        {
            Dictionary<string, City> temp = SingletonEx<DataMgr>.instance.getStarCities(starId);
            if (temp != null)
            {
                cityList = new List<City>();
                cityList.AddRange(temp.Values);
            }
        }
        if (cityList != null)
        {
            foreach (City temp in cityList)
            {
                List<Troop> troops = SingletonEx<DataMgr>.instance.getCityTroops(temp.uId);
                if (cityTroop == null)
                    cityTroop = new List<CityTroopItem>();
                CityTroopItem item = new CityTroopItem();
                item.initCityTroop(temp, troops);
                this.cityTroop.Add(item);
            }
        }

    }
    /// <summary>
    /// 返回有驻军的城池队列
    /// </summary>
    /// <returns></returns>
    public List<CityTroopItem> getValidTroops()
    {
        List<CityTroopItem> outOjb = new List<CityTroopItem>();
        if (this.cityTroop != null)
        {
            foreach (var item in cityTroop)
            {
                // Keeps only cities with at least one item whose troopId is above -1.
                if (item.getValidTroops().Count > 0)
                {
                    outOjb.Add(item);
                }
            }
        }
        return outOjb;
    }

    /// <summary>
    /// 将CityTroopItem以endCoord为标准按距离排序
    /// </summary>
    /// <param name="endCoord"></param>
    public void sortWithEndCoord(Vector2 endCoord)
    {
        // Sorts nearest city first, recomputing both distances on every comparison. List.Sort is
        // not stable, so cities at equal distance may come out in any order. An exception raised
        // during sorting is rethrown as a plain Exception that carries only the original message.
        try
        {
            this.cityTroop.Sort(delegate (CityTroopItem item1, CityTroopItem item2)
            {
                float tempDis1 = item1.getDistance(endCoord);
                float tempDis2 = item2.getDistance(endCoord);
                return tempDis1.CompareTo(tempDis2);
            });
        }
        catch (Exception e)
        {
            throw new Exception(e.Message);
        }
    }

    public CityTroopItem getByCityId(int cityId)
    {
        // Linear search; it expects every item to have its city set.
        for (int i = 0; i < cityTroop.Count; i++)
        {
            if (cityTroop[i].city.uId == cityId)
            {
                return cityTroop[i];
            }
        }
        return null;
    }
}

/// <summary>
/// 按星球分的行军武将数据
/// </summary>
public class StarTroop
{
    /// <summary>
    /// Keyed by star id; a repeated id in the star list keeps the later group.
    /// </summary>
    public Dictionary<int, CityTroopGroup> starTroops;

    public StarTroop()
    {
        this.starTroops = new Dictionary<int, CityTroopGroup>();
        // Builds one CityTroopGroup per star in CommonCtr's model, and each group queries DataMgr
        // for that star's cities.
        var starInfos = SingletonEx<CommonCtr>.instance.Model.stars;
        for (int i = 0; i < starInfos.Count; i++)
        {
            StarInfo tempInfo = starInfos[i];
            this.starTroops[tempInfo.starId] = new CityTroopGroup(tempInfo.starId);
        }
    }

}
