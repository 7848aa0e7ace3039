/*
 * Holds a static in-code table of skill upgrade rows and looks rows up linearly, by id or by bId
 * plus level. A miss logs an error and returns null.
 */
using System.Collections.Generic;
using UnityEngine;
public class SkillUpgradeDataList {

	/// <summary>
	/// Lookups return the first matching row, so a later row with a duplicate key is never found.
	/// </summary>
	public static List<SkillUpgradeData> upgradelist = new List<SkillUpgradeData>()
	{

        new SkillUpgradeData()
		{
			id=1,nextID=1,bId=1,Lv= 1, lvNeed= 1, cType= 0, cVal= 0, cd = 0, rRange = 16, eVal = 65, trigRate = 0, upVal = 1, ATKpro = 11010100, weight = 100, cCoin = 1, cLongzhu = 1
		},

    };

    public static SkillUpgradeData GetSkillUpgradeDataByID(int cid) {
		for (int i = 0; i < upgradelist.Count; i++) {
			if (cid == upgradelist[i].id) {
				return upgradelist[i];
			}
		}
		Debug.LogError("can  not  find data by ID:" + cid);
		return null;
	}

	
	/// <summary>
	/// The first argument is compared with bId, not with id.
	/// </summary>
	public static SkillUpgradeData GetSkillUpgradeDataByID_Lv(int id, int level) {
		for (int i = 0; i < upgradelist.Count; i++) {
			if (id == upgradelist[i].bId  && level == upgradelist[i].Lv) {
				return upgradelist[i];
			}
		}

		Debug.LogError("can  not  find data by ID:" + id + "and level:" + level);
		return null;
	}
}
