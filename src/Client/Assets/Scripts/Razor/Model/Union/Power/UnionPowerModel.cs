/*
 * Holds the union power screen's state: the territories and occupied users received from the
 * server, and the city type ids chosen in the filter. getSelectedCityList joins these by keeping
 * territories whose type is among the selected ids. sortCityType orders the configured city-type
 * beans for the filter rows.
 */
using UnityEngine;
using System.Collections.Generic;
using Data.Beans;
using Message;

public class UnionPowerModel
{
    public List<TerritoryInfo> unionCityList = null;
    public List<OccupiedUser> unionUnderList = null;
    /// <summary>
    /// Stays null until the first add. A null list means no type is selected.
    /// </summary>
    public List<int> selectedTypes = null;
    //---------------------------------

    public List<t_guardBean> unionCityTypeList
    {
        get {
            // Read from config on each access, so every caller gets the result of a new lookup.
            return BeanFactory.getGuardBeanListByOccupyType(1);
        }
    }

    public void addSelectedType(int typeId)
    {
        if (selectedTypes == null)
        {
            selectedTypes = new List<int>();
        }

        // Duplicates are skipped, so the same type can be added repeatedly and the list holds each
        // id at most once.
        if (selectedTypes.Contains(typeId))
            return;
        selectedTypes.Add(typeId);
    }

    public bool delSelectedType(int typeId)
    {
        if (selectedTypes == null)
        {
            return false;
        }

        return selectedTypes.Remove(typeId);
    }

    public static int sortCityType(t_guardBean obj1, t_guardBean obj2)
    {
        if (obj1 == null && obj2 == null)
        {
            return 0;
        }
        if (obj1 != null && obj2 == null)
        {
            return -1;
        }
        if (obj1 == null && obj2 != null)
        {
            return 1;
        }

        // The sort key is t_id minus landLv, in ascending order, and ties put the higher landLv
        // first. For example, t_id 105 at level 5 and t_id 103 at level 3 both give key 100, so
        // 105 sorts first. Null beans sort after all others.
        int id1 = obj1.t_id - obj1.landLv;
        int id2 = obj2.t_id - obj2.landLv;

        if (id1 < id2)
        {
            return -1;
        }
        else if (id1 > id2)
        {
            return 1;
        }
        else
        {
            if (obj1.landLv > obj2.landLv)
            {
                return -1;
            }
            else if (obj1.landLv < obj2.landLv)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
    }

    public List<TerritoryInfo> getSelectedCityList()
    {
        List<TerritoryInfo> resList = new List<TerritoryInfo>();

        // Always returns a list, never null. It is empty when no cities are loaded or no type is
        // selected, and it keeps the order of unionCityList.
        if (unionCityList != null && unionCityList.Count > 0 && selectedTypes != null && selectedTypes.Count > 0)
        {
            foreach (TerritoryInfo info in unionCityList)
            {
                if (selectedTypes.IndexOf(info.type) >= 0)
                {
                    resList.Add(info);
                }
            }
        }

        return resList;
    }
}
