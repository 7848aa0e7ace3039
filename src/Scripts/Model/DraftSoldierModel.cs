/*
 * Holds the state of one draft panel: the troop and city, two dictionaries keyed by slot 0–2 with
 * each slot's chosen count and its total cost, and the isInCity and isUseMore flags. Cells write
 * into the dictionaries and getAllUsedResourse sums them. getRemainResourse subtracts that sum
 * from the player's stock and the city's recruit number, and getMaxSoliderNum turns the remainder
 * into the most soldiers still affordable. SoldierNumDataStructure and DraftResourseDataStructure
 * are the per-slot entries.
 */
using UnityEngine;
using System.Collections.Generic;
using Data.Beans;
using Message;

public class DraftSoldierModel
{
    public TroopItem troopItem;
    public City city;
    public Dictionary<int, SoldierNumDataStructure> selectNumList;
    public Dictionary<int, DraftResourseDataStructure> selectDataList;
    public bool isInCity;
    public bool isUseMore; //是否使用更多征兵量

    /// <summary>
    /// Leaves both dictionaries empty, so the cells' selectNumList[index] lookups need the
    /// two-argument constructor or resetSelectData to run first.
    /// </summary>
    public DraftSoldierModel()
    {
        troopItem = new TroopItem();
        city = new City();
        selectNumList = new Dictionary<int, SoldierNumDataStructure>();
        selectDataList = new Dictionary<int, DraftResourseDataStructure>();
        isInCity = true;
        isUseMore = false;
    }

    public DraftSoldierModel(TroopItem CurItem, City curCity)
    {
        troopItem = CurItem;
        city = curCity;
        selectNumList = new Dictionary<int, SoldierNumDataStructure>();
        selectDataList = new Dictionary<int, DraftResourseDataStructure>();
        for (int i = 0; i < 3; i++)
        {
            selectNumList[i] = new SoldierNumDataStructure();
            selectDataList[i] = new DraftResourseDataStructure();
        }
        isUseMore = false;
        // Only the ZhuJiDi and FenJiDi element types count as in a city; everywhere else
        // getMaxSoliderNum also limits by cash.
        var mapType = RegionMapManager.instance.GetMapElementTypeById(curCity.elementType);
        if (mapType == EnumMapElementType.ZhuJiDi || mapType == EnumMapElementType.FenJiDi)
        {
            isInCity = true;
        }
        else
        {
            isInCity = false;
        }
    }

    /// <summary>
    /// Keeps the current selections; only resetSelectData clears them.
    /// </summary>
    public void resetTroopData(TroopItem CurItem, City curCity)
    {
        troopItem = CurItem;
        city = curCity;
    }

    public void resetSelectData()
    {
        // New dictionaries replace the old ones; cells look entries up on every use, so they see
        // the fresh ones.
        selectNumList = new Dictionary<int, SoldierNumDataStructure>();
        selectDataList = new Dictionary<int, DraftResourseDataStructure>();
        for (int i = 0; i < 3; i++)
        {
            selectNumList[i] = new SoldierNumDataStructure();
            selectDataList[i] = new DraftResourseDataStructure();
        }
    }

    public DraftResourseDataStructure getAllUsedResourse()
    {
        var recruitData = new DraftResourseDataStructure();
        if (selectDataList != null)
        {
            var it = selectDataList.Values.GetEnumerator();
            while (it.MoveNext())
            {
                var item = it.Current;
                recruitData.titanium += item.titanium;
                recruitData.H2 += item.H2;
                recruitData.water += item.water;
                recruitData.waterCost += item.waterCost;
                recruitData.time += item.time;
                recruitData.cash += item.cash;
                recruitData.num += item.num;
            }
        }
        return recruitData;
    }

    public DraftResourseDataStructure getRemainResourse()
    {
        var recruitData = new DraftResourseDataStructure();
        var usedData = getAllUsedResourse();
        recruitData.titanium = SingletonEx<DataMgr>.instance.user.steel - usedData.titanium;
        recruitData.H2 = SingletonEx<DataMgr>.instance.user.H - usedData.H2;
        recruitData.water = SingletonEx<DataMgr>.instance.user.water - usedData.water;
        recruitData.cash = SingletonEx<DataMgr>.instance.user.Coin - usedData.cash;
        recruitData.num = SingletonEx<DataMgr>.instance.getCityRecruitNum(SingletonEx<DraftSoldierCtr>.instance.Model.city) - usedData.num;
        // waterCost and time are passed through as totals and are not subtracted from anything.
        recruitData.waterCost = usedData.waterCost;
        recruitData.time = usedData.time;
        return recruitData;
    }

    //根据当前资源获取士兵最大数量(跟数据表无关的数据)
    public int getMaxSoliderNum(t_soldierBean bean)
    {
        // The result is the smallest whole quotient of remaining stock over per-soldier cost. E.g.
        // titanium 1000/20 = 50, H2 300/10 = 30 and water 500/5 = 100 give 30.
        var resourse = getRemainResourse();

        int num = 0;
        int curNum = 0;

        curNum = resourse.titanium / bean.titanium;
        num = curNum;
        curNum = resourse.H2 / bean.H2;
        num = curNum >= num ? num : curNum;
        curNum = resourse.water / bean.water;
        num = curNum >= num ? num : curNum;

        // Both flags are read from the controller's Model, not from this instance.
        if (!SingletonEx<DraftSoldierCtr>.instance.Model.isInCity)
        {
            curNum = resourse.cash / bean.cash;
            num = curNum >= num ? num : curNum;
        }

        if (SingletonEx<DraftSoldierCtr>.instance.Model.isUseMore)
        {
            curNum = resourse.num;
            num = curNum >= num ? num : curNum;
        }

        return num;
    }
}

public class SoldierNumDataStructure
{
    /// <summary>
    /// 0 until the slot's slider is moved; onChuZheng skips such entries.
    /// </summary>
    public long heroId;
    public int curNum = 0;

    public SoldierNumDataStructure()
    {

    }

    public void updateData(long id, int num)
    {
        curNum = num;
        heroId = id;
    }
}

public class DraftResourseDataStructure
{
    /// <summary>
    /// Totals for one slot (per-soldier cost × count), or for all slots when built by
    /// getAllUsedResourse.
    /// </summary>
    public int titanium = 0;
    public int H2 = 0;
    public int water = 0;
    public int waterCost = 0;
    public int time = 0;
    public int cash = 0;
    public int num = 0;
    public DraftResourseDataStructure()
    {

    }

    /// <summary>
    /// Overwrites every field, so each slider change replaces the slot's totals instead of adding
    /// to them.
    /// </summary>
    public void updateData(int titaniumNum, int H2Num, int waterNum, int waterCostNum, int timeNum, int cash, int num)
    {
        titanium = titaniumNum;
        H2 = H2Num;
        water = waterNum;
        waterCost = waterCostNum;
        time = timeNum;
        this.cash = cash;
        this.num = num;
    }
}
