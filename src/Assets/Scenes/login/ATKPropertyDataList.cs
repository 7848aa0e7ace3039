/*
 * Holds a static list of ATKPropertyData records and looks records up by id; it starts with one
 * entry, id 11010100 with buff 500026. ATKPropertyData is a plain bag of attack timing and buff
 * fields.
 */
using System.Collections.Generic;


public class ATKPropertyDataList
{
    public static List<ATKPropertyData> atklist = new List<ATKPropertyData>() { new ATKPropertyData(){  AtkCount = -1, AtkPreTime = 0.1f, Attktype = 0, buffeffectiveTime = 0, buffid = 500026,
                    bufftime = 3, bufftype = 2, buffValue1 = 3, buffValue2 = 0 ,correction =0,id = 11010100,LiveTime=3}
        };

    private static List<int> YunXuanSkillList = new List<int>();

    /// <summary>
    /// The first record with a matching id wins. An unknown id logs an error and returns null
    /// rather than throwing, so callers must check the result.
    /// </summary>
    public static ATKPropertyData GetATKpropertiesDataByID(int id)
    {
        for (int i = 0; i < atklist.Count;i++ )
        {
            if (atklist[i].id == id)
                return atklist[i];
        }
        UnityEngine.Debug.LogError("can not get ATKpropertiesData by ID:" + id);
        return null;
    }
}


public class ATKPropertyData
{
        public int id;
        public int correction;
        public int AtkCount;
        public double LiveTime;
        public double AtkPreTime;
        public int buffid;
        public int bufftype;
        public double buffValue1;
        public double buffValue2;
        public double bufftime;
        public double buffeffectiveTime;
        public int Attktype;//除去技能与buff（buff贴士）其他的施法类型
}
