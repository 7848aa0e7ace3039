/*
 * Shared selection state for the army-configuration screen, read by the cells, the hero cards and
 * the controller.
 */
using UnityEngine;
using System.Collections.Generic;
using Message;

public class ArmyConfigModel {
    public int CurIndex ;                      // 用于获取选中的队伍
    public List<TroopItem> curCityTroops;      // 选中城市的----队伍列表

    public City curCity  ;              // 当前城数据 
    public bool isShowHeroList;      // 当前是否显示英雄列表，用于详情界面显示

	/// <summary>
	/// Returns the position of the first troop whose army uid matches, or -1 when the list is null,
	/// empty or has no match.
	/// </summary>
	public int getIndexByArmy(Army army)
	{
		var idx = -1;
		if (curCityTroops != null && curCityTroops.Count > 0) {
			for (int i=0; i<curCityTroops.Count; ++i) {
				var t = curCityTroops [i];
				if (t.army.uid == army.uid) {
					idx = i;
					break;
				}
			}
		}
	    return idx;
	}
}
