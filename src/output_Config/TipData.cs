/*
 * Finds a tip by id with an ordered linear scan of the static tipDatalist and returns the first
 * exact, case-sensitive match. A miss logs an error and returns null.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;

public class TipDataList
{
    public static List<TipData> tipDatalist;

    public static TipData GetGatebyID(string id)
    {
        for (int i = 0; i < tipDatalist.Count; i++)
        {
            if (tipDatalist[i].id.Equals(id))
            {
                return tipDatalist[i];
            }
        }
        Debug.LogError("Can not find TipData by ID:" + id);
        return null;
    }
}

public class TipData
{
    public string text;
    public string id;
    public int weight;

}
