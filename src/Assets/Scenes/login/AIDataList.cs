/*
 * Holds a static in-memory list of AIData records and looks one up by cid; AIData is a plain field
 * bag. The list starts with one entry, cid 1000.
 */
using System.Collections.Generic;
using Data.Beans;
using Message;


// 建立AI，不添加之前相关的 ArrayIterator Buff skill(需AI主动使用的)

public class AIDataList
{
    public static List<AIData> ailist = new List<AIData> { new AIData(){ cid = 1000, isMove = 0, patrol = 0,patrolValue = 0,alert = 0,alertValue = 0,backrange = -1,targetposX = 0,targetposY = 0,targetposZ = 0
        ,bloodRatio = 0,number = -1,
    } };

    /// <summary>
    /// Linear scan that returns the first match. A miss logs an error and returns null, so callers
    /// must handle null.
    /// </summary>
    public static AIData GetAIDataByID(int cid) {
        for (int i = 0; i < ailist.Count; i++) {
            if (ailist[i].cid == cid)
            {
                return ailist[i];
            }
        }
        UnityEngine.Debug.LogError("Can not find AIData by ID:" + cid);
        return null;
    }
}

public class AIData {
    public int cid;
    public int isMove;
    public int patrol;
    public int patrolValue;
    public int alert;
    public int alertValue;
    public int backrange;
    public double targetposX;
    public double targetposY;
    public double targetposZ;
    public int bloodRatio;
    public int number;
}
