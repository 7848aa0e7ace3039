/*
 * Keeps CityBuildEvent objects in an int-keyed dictionary, created empty in the constructor, and
 * looks them up by id.
 */
using UnityEngine;
using CrossThreadQueue;
using System.Collections.Generic;
using Message;

public class CityBuildEvtMgr : Controller<CityBuildEvtMgr>
{
    public Dictionary<int, CityBuildEvent> evts;
    public CityBuildEvtMgr()
    {
        evts = new Dictionary<int, CityBuildEvent>();
    }

    public void addById(int id)
    {
        CityBuildEvent evt = getEvent(id);
    }

    public void updateData(int id)
    {
        CityBuildEvent evt = getEvent(id);
        if (evt == null)
        {
            return;
        }
    }

    /// <summary>
    /// An unknown id yields null instead of the KeyNotFoundException a plain index would throw, so
    /// callers must null-check.
    /// </summary>
    public CityBuildEvent getEvent(int id)
    {
        if (evts.ContainsKey(id))
            return evts[id];
        return null;
    }

    public void remove(int id)
    {
        
    }
}
