/*
 * Builds one expandable category block: a header CityCellComp followed by one CityInfoComp panel
 * per city, all under ui_CityListViewPanel. Layout is done by hand: displayChild stacks the active
 * children from top to bottom and resizes both the inner panel and the block's root so the
 * surrounding scroll view gets the right height.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;
public class CityListComp : ComponentEx
{
    public Transform ui_CityCellPanel;
    public Transform ui_CityInfoPanel;
    public Transform ui_CityListViewPanel;

    private GameObject curGo;
    private List<CityTroopItem> curCityList;
    private EnumMapElementType curCityType;

    public void DoStart(GameObject go, List<CityTroopItem> cityList, EnumMapElementType cityType)
    {
        this.AutoSetGoProperty(this,go);
        curGo = go;

        curCityList = new List<CityTroopItem>();
        curCityList = cityList;

        curCityType = cityType;
              
        displayView();
        displayChild();
    }

    void displayView()
    {
        // The header must be the first child, because displayCities skips index 0 when showing or
        // hiding city panels.
        GameObject obj = GameObject.Instantiate(ui_CityCellPanel.gameObject);
        obj.SetActive(true);
        obj.transform.SetParent(ui_CityListViewPanel);
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.zero;
        CityCellComp cellComp = new CityCellComp();
        cellComp.DoStart(obj,curCityType);
        cellComp.handle = onDisplayCities;
        cellComp.handle2 = onCloseCities;

        for (int i = 0; i < curCityList.Count; ++i)
        {
            GameObject obj2 = GameObject.Instantiate(ui_CityInfoPanel.gameObject);
            // City panels start inactive, so a fresh block shows only the header.
            obj2.SetActive(false);
            obj2.transform.SetParent(ui_CityListViewPanel);
            obj2.transform.localScale = Vector3.one;
            obj2.transform.localPosition = Vector3.zero;
            CityInfoComp comp = new CityInfoComp();
            comp.DoStart(obj2, curCityList[i]);
        }
    }

    void displayChild()
    {
        // x accumulates the heights of active children. With an 80-high header and two open
        // 300-high panels, the children sit at y 0, -80 and -380, and the block becomes 680 high.
        float x = 0;
        for (int i = 0; i < ui_CityListViewPanel.childCount; ++i)
        {
            Transform b = ui_CityListViewPanel.GetChild(i);
            if (ui_CityListViewPanel.GetChild(i).gameObject.activeSelf)
            {
                Vector3 pos = b.gameObject.GetComponent<RectTransform>().localPosition;
                ui_CityListViewPanel.GetChild(i).localPosition = new Vector3(pos.x, -x, pos.z);

                x += ui_CityListViewPanel.GetChild(i).gameObject.GetComponent<RectTransform>().sizeDelta.y;
            }
        }

        // Sets the inner panel to the stacked height, then copies that size to the block's root so
        // the parent scroll list sees the new height.
        ui_CityListViewPanel.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(ui_CityListViewPanel.gameObject.GetComponent<RectTransform>().sizeDelta.x, x);

        //设置外部panel的size
        curGo.GetComponent<RectTransform>().sizeDelta = ui_CityListViewPanel.gameObject.GetComponent<RectTransform>().sizeDelta;
    }

    void onDisplayCities()
    {
        displayCities(true);
    }

    void onCloseCities()
    {
        displayCities(false);
    }

    void displayCities(bool isDisplay)
    {
        for (int i = 0; i < ui_CityListViewPanel.childCount; ++i)
        {
            if (i > 0)
            {
                ui_CityListViewPanel.GetChild(i).gameObject.SetActive(isDisplay);
            }
        }

        displayChild();

        // After this block's height changes, the controller re-lays out the whole scroll list
        // while keeping the current scroll offset.
        SingletonEx<CityViewCtr>.instance.reDisplayView();
    }

}
