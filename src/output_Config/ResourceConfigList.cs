/*
 * Looks up a resource configuration by id in the static list. It scans in order and returns the
 * first entry whose id equals the given string exactly (ordinal, case-sensitive). On a miss it
 * logs an error and returns null.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;

public class ResourceConfigList
{
    public static List<ResourceConfig> list;

    public static ResourceConfig getById(string id)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id.Equals(id))
            {
                return list[i];
            }
        }
        Debug.LogError("Can not find ResourceConfig by ID:" + id);
        return null;
    }
}

public class ResourceConfig
{
    public string id;

    public string type;

    public int level;

    public int constant;

    public int variable;

    public List<int> playerLevel;

    public int total;

    public int speed;

    public int weight;

    public string picId;
}
