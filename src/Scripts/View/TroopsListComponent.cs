/*
 * Fills a city's troop panel with one TroopInfoCellComponent per troop, each cloned from the given
 * template cell. The cells are kept in kengweiList so that refreshTroopList can redraw each slot's
 * hero and lock state without rebuilding the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Message;

public class TroopsListComponent : ComponentEx
{
    public Transform ui_TroopsContent;

    public List<TroopInfoCellComponent> kengweiList;



    public void DoStart(Transform TroopListPart,Transform listCell,CityTroopItem cityTroopItem)
    {
        this.AutoSetGoProperty(this,TroopListPart.gameObject);
        kengweiList = new List<TroopInfoCellComponent>();
       
        // i stays 0, so each pass destroys the first remaining child until the content is empty.
        for (int i = 0; i < ui_TroopsContent.childCount; i--, i++)
        {
            GameObject.DestroyImmediate(ui_TroopsContent.GetChild(i).gameObject);

        }

        int count = cityTroopItem.troops.Count;
        for (int i = 0; i < count; i++)
        {
            GameObject go = GameObject.Instantiate(listCell.gameObject) as GameObject;
            go.SetActive(true);
            go.transform.SetParent(ui_TroopsContent);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
           
            TroopInfoCellComponent cellCom = new TroopInfoCellComponent();
            // Each cell gets its own index, which it uses to pick its troop and decide its lock
            // state.
            cellCom.DoStart(go,cityTroopItem,i);
            kengweiList.Add(cellCom);
        }
		
    }
    public void refreshTroopList()
    {
        for (int i = 0; i < kengweiList.Count; i++)
        {
            kengweiList[i].refreshView();
        }
    }
}
