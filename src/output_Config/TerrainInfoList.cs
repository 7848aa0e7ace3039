/*
 * Finds a terrain entry by integer id with a linear scan of the static list, which
 * RockMapConfigList.LoadConfigSync assigns. The first match wins, and a miss returns null without
 * logging.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;

public class TerrainInfoList
{
    public static List<TerrainInfoConfig> list;

    public static TerrainInfoConfig getById(int id)
    {
        for(int i=0; i<list.Count; i++)
        {
            if(list[i].id.Equals(id))
            {
                return list[i];
            }
        }
        return null;
    }
}

[Serializable]
public class TerrainList {
    public List<TerrainInfoConfig> list;
}

[Serializable]
public class TerrainInfoConfig
{
    public int id;

    public int type;

	public int terrainType;
}
