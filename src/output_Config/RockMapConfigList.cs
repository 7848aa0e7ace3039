/*
 * Loads the map layout and terrain tables through ConfigLoader.LoadJsonFile. LoadConfigSync
 * replaces list with a one-entry list that holds the parsed map, then copies the parsed terrain
 * entries into TerrainInfoList.list. getById returns that first entry, or null when the list is
 * empty.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

using UnityEngine;

[Serializable]
public class RockMapConfigList
{
    public static List<RockMapConfig> list;

    
   public static void LoadConfigSync()
   {
       RockMapConfig tileconfig = ConfigLoader.LoadJsonFile<RockMapConfig>("map.bytes");
       list = new List<RockMapConfig>();
       list.Add(tileconfig);

       TerrainList terrainlist = ConfigLoader.LoadJsonFile<TerrainList>("terraininfoconfig.bytes");
       TerrainInfoList.list = terrainlist.list;
   }


   /// <summary>
   /// Call LoadConfigSync first: before it runs, list is null and the Count check throws.
   /// </summary>
   public static RockMapConfig getById(int starId)
    {
        RockMapConfig getObject = null;
        if (list.Count > 0)
        {
            getObject = list[0];
        }
        return getObject;
    }
}

[Serializable]
public class MapList {
    public List<RockMapConfig> list;
}

[Serializable]
public class RockMapConfig
{
    public int firstId;

    public int[] tileId;

    public int regionSizeX;
    public int regionSizeY;
}
