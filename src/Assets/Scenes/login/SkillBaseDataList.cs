/*
 * Keeps a one-entry static list of SkillBaseData, id 1, and serves lookups by id.
 */
using System.Collections.Generic;

public class SkillBaseDataList
{
    public static List<SkillBaseData> baselist = new List<SkillBaseData>() { new SkillBaseData(){ id =1, animState =201, costType =0, damgeType =1, desc ="shooter", flyEftid =2012, funtype =0, funtypeval ="1", hitEftid =2013, icon ="0", invincible=0, isDefault=0,
                    name ="shoot", preSkillID =0, quality=1, releaseEftid =2011, releaseType =0, showtype =0, type =0, }
    };

    /// <summary>
    /// The first match wins; a miss logs an error and returns null.
    /// </summary>
    public static SkillBaseData GetSkillBaseDataByID(int cid) {
        for (int i = 0; i < baselist.Count; i++) {
            if (baselist[i].id == cid)
            {
                return baselist[i];
            }
        }
        UnityEngine.Debug.LogError("can  not  find data by ID:" + cid);
        return null;
    }

    /// <summary>
    /// Returns the shared baselist itself, not a copy, so any change a caller makes alters the
    /// table for every later lookup.
    /// </summary>
    public static List<SkillBaseData> GetCurrentJobSkillDataByID() {
        List<SkillBaseData> currentJobSkillData = new List<SkillBaseData>();
        return baselist;
    }

}
