/*
 * Static building configuration tables with linear lookups. They cover building definitions by
 * exact id or by id hundreds group, build slots by id, and per-building menu button lists. Each
 * static list must be assigned before any lookup, because the loops read Count with no null check.
 * Each lookup scans in list order and returns the first match, or null when nothing matches.
 */
using System;
using System.Collections.Generic;
public class BuildBaseList
{
    public static List<BuildBase> buildlist;

    /// <summary>
    /// Matches with string Equals, so the comparison is exact and case-sensitive.
    /// </summary>
    public static BuildBase GetGatebyID(string id)
    {
        for (int i = 0; i < buildlist.Count; i++)
        {
            if (buildlist[i].id.Equals(id))
            {
                return buildlist[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Both ids are truncated by integer division, so a levelId of 1203 gives 12 and matches the
    /// first building whose id falls in 1200 to 1299, such as 1205. Convert.ToInt32 throws
    /// FormatException on a non-numeric id.
    /// </summary>
    public static BuildBase GetByLevelId(string levelId)
    {
        int baseLevelId = Convert.ToInt32(levelId) / 100;
        for (int i = 0; i < buildlist.Count; i++)
        {
            int toCompareId = Convert.ToInt32(buildlist[i].id) / 100;
            if (toCompareId == baseLevelId)
            {
                return buildlist[i];
            }
        }
        return null;
         
    }
}

public class BuildBase
{
    public string name;
    public string id;
    public int position;
    public int count; // the actual count for building
    public int limit; // total number that can be added on main city;
    public int upgrade;  // when upgrade we add in list
    public int unlockLevel;
    public int button;  // type of button. normal progress, collect, upgrade
    public string[] picId; // id for picture, either stages or static building
    public string soundId;
    public string desc;
    public string spaceId;
    public string[] colPoints;
}



public class BuildLocationList
{
    public static List<BuildLocation> buildLocationlist;

    /// <summary>
    /// Uses the same first-match scan as the building lookup, over build slots keyed by id.
    /// </summary>
    public static BuildLocation GetSpaceDataByID(string id)
    {
        for (int i = 0; i < buildLocationlist.Count; i++)
        {
            if (buildLocationlist[i].id.Equals(id))
            {
                return buildLocationlist[i];
            }
        }
        return null;
    }
}

public class BuildLocation
{
    public string id;
    public int position;
    public double coordX;
    public double coordY;
    public int baseFloor;
}

public class BuildingMenuConfigList
{
    public static List<BuildingMenuConfig> list;

    /// <summary>
    /// Returns the button lists for one building id, or null when no entry has that id.
    /// </summary>
    public static BuildingMenuConfig GetMenuConfigById(string buildingId)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id.Equals(buildingId))
            {
                return list[i];
            }
        }

        return null;
    }
}
public class BuildingMenuConfig  // all building id same as gate config
{
    public string id;
    public string name; 
    public string[] normalButton;
    public string[] upgradeButton;
    public string[] busyButton;
    public string[] frozenButton;
    public string[] recoverButton;
}
