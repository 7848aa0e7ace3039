/*
 * Picks the map button configuration whose seven match fields equal those of a query object.
 * BtnList is a static list that must be filled before use; GetBtnConfig scans it and returns the
 * first entry that matches on every field, or null.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

public class RegionalmapButtonConfigList {

    /// <summary>
    /// Must be assigned before GetBtnConfig runs; while it is null, the Count check throws.
    /// </summary>
    public static List<RegionalmapButtonConfig> BtnList;

    public static RegionalmapButtonConfig GetBtnConfig(BtnConfigEx config) {
        if (BtnList.Count == 0) {
            return null;
        }
        // Only the list entry's strings are trimmed, not the query's. An entry land of "plain "
        // matches a query of "plain", but a query of " plain" matches nothing. A null string in an
        // entry throws on Trim.
        List<RegionalmapButtonConfig> result = BtnList.Where(item => item.land.Trim() == config.land &&
                                                                    item.invite == config.invite &&
                                                                    item.belong.Trim() == config.belong &&
                                                                    item.troopState.Trim() == config.troopState &&
                                                                    item.troopBelong.Trim() == config.troopBelong &&
                                                                    item.towerTroop == config.towerTroop &&
                                                                    item.towerState.Trim() == config.towerState).ToList();
        if (result.Count == 0) {
            return null;
        }
        // When several entries match, the earliest in list order is returned.
        return result[0];
    }
}

public class RegionalmapButtonConfig {

    public string id;

    public string[] button;
    public string land;

    public bool invite;

    public string belong;

    public string troopState;

    public string troopBelong;

    public bool towerTroop;

    public string towerState;
}

public class BtnConfigEx {
    public string land;

    public bool invite;

    public string belong;

    public string troopState;

    public string troopBelong;

    public bool towerTroop;

    public string towerState;


    public BtnConfigEx(MapTile maptile)
    {
    }


    public BtnConfigEx(ScrollRawTexture marchpath)
    {
    }
}
