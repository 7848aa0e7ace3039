/*
 * One timer entry that TimeInfoMgrBattle counts down and fires.
 */
using System;
using UnityEngine;

public class TimeCountStruct
{
    public long id;
    public float leftTime;
    public int count;
    public float spanTime;
    public Action mAction;
    public string scene_name;
}
