/*
 * Keeps inactive list-item instances in one stack per key (the prefab instance ID from SampleCell)
 * so cells scrolled out of view can be reused. pop takes the most recently pushed instance, or
 * instantiates the prefab when none is stored.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class SamplePool {

    Dictionary<int,Stack<GameObject>> mMap;

    public SamplePool()
    {
        mMap = new Dictionary<int,Stack<GameObject>>();
    }

    public GameObject pop(int type,GameObject prefab)
    {
        if (mMap.ContainsKey(type) && mMap[type].Count > 0)
        {
            return mMap[type].Pop();
        }

        return Object.Instantiate(prefab);
    }

    public void push(int type,GameObject instance)
    {
        if (!mMap.ContainsKey(type))
        {
            mMap.Add(type,new Stack<GameObject>());
        }
        mMap[type].Push(instance);
    }
}
