/*
 * Builds the troop-swap list for the selected city. It looks up that city's troops in a new
 * CityTroopGroup, destroys the previous rows, then clones the template row once per troop. Each
 * new BuduiHuahuanCellComp is registered in the controller view's buduiHuhuanCellList. Rows past
 * the city's troop allowance get a null troop, so they show the locked layout.
 */
using System.Collections.Generic;
using Message;
using UnityEngine;

public class BuduiHuHuanComponent : ComponentEx
{
    [AutoAssign]	public Transform ui_ConfigurateTroopsContent;//配置布队父物体
    [AutoAssign]	public Transform ui_TroopCell;//队伍cell
    public void DoStart(GameObject go)
    {
        AutoSetGoProperty(this, go);
        CityTroopGroup ctGroup = new CityTroopGroup(-1);
        List < TroopItem > troopItemlist= new List<TroopItem>();
        for (int i=0;i<ctGroup.cityTroop.Count;i++)
        {
            CityTroopItem cityTroopItem = ctGroup.cityTroop[i];
            // Cities are compared by reference and a later match overwrites an earlier one. With
            // no match the list stays empty and no rows are built.
            if (SingletonEx<ArmyConfigCtr>.instance.Model.curCity == cityTroopItem.city)
            {
                troopItemlist = cityTroopItem.troops;
            }
        }
        //清除自身的节点
        for (int i = 0; i < ui_ConfigurateTroopsContent.childCount; i++)
        {
            GameObject.DestroyImmediate(ui_ConfigurateTroopsContent.GetChild(i).gameObject);
            // DestroyImmediate detaches the child at once, so stepping back keeps the index at 0
            // until childCount reaches zero.
            i--;
        }
        // Cleared before rebuilding so the list matches the new rows; ArmyConfigCtr.isMorethanCost
        // walks it to find a troop's cell.
        SingletonEx<ArmyConfigCtr>.instance.view.buduiHuhuanCellList.Clear();
        for (int i=0;i< troopItemlist.Count;i++)//小于布队数目生成行队cell
        {
            GameObject troopCell = GameObject.Instantiate(ui_TroopCell.gameObject);
            troopCell.SetActive(true);
            troopCell.transform.SetParent(ui_ConfigurateTroopsContent);
            troopCell.transform.localScale = Vector3.one;
            troopCell.transform.localPosition = Vector3.zero;
            var buduiHuahuanCell = new BuduiHuahuanCellComp();
            // Example: troopsCount 3 and five troops give filled rows for indices 0 to 2, while
            // rows 4 and 5 get null and show as locked.
            if(i<= DataMgr.instance.getCityBuff(SingletonEx<ArmyConfigCtr>.instance.Model.curCity.uId).troopsCount-1)
            {
                buduiHuahuanCell.DoStart(troopCell, i+1, troopItemlist[i]);
            }else
            {
                buduiHuahuanCell.DoStart(troopCell, i + 1, null);
            }
            SingletonEx<ArmyConfigCtr>.instance.view.buduiHuhuanCellList.Add(buduiHuahuanCell);
        }
    }
}
