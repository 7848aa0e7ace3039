/*
 * Shows one source city row in the dispatch list. DoStart binds to a cloned object, hides the
 * selection frame, and sets icons, city name, distance to the target tile and troop count. A click
 * or SelectfortressCell swaps the highlight recorded in the view's goTemp and fills the troop row
 * only when this cell was not already highlighted. It always redraws the march path from the city
 * to the target tile.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;
using Data.Beans;

public class FortressCellComponent :ComponentEx
{    
    public Image ui_FortressesTypeIcon;
    public Transform ui_FrameImage;
    public Image ui_DistanceIcon;
    public Text ui_DistanceText;
    public Image ui_TroopIcon;
    public Text ui_TroopNum;
    public MapTile TargetTile;
    public Text ui_FortressTitle;
    public CityTroopItem cityTroopItem;
    public MapTile tile;

    public FortressCellComponent()
    {
        
    }

    public void DoStart(Transform listViewPart, CityTroopItem cityTroopItem, MapTile tile)
    {
        AutoSetGoProperty<FortressCellComponent>(this, listViewPart.gameObject);

        // Clearing first leaves a single click handler on a reused cell object.
        listViewPart.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
        listViewPart.gameObject.GetComponent<Button>().onClick.AddListener(onClickFortress);
        // Hiding the frame makes setSelected treat a new cell as unselected.
        ui_FrameImage.gameObject.SetActive(false);

        this.cityTroopItem = cityTroopItem;
        this.tile = tile;

        t_icon_buildingBean buildbean = BeanFactory.getIconBuildingBean(this.cityTroopItem.city.elementType);
        if (buildbean != null)
        {
            Res.Singleton.SetImageSprite(ui_FortressesTypeIcon, buildbean.iconSmall);
        }

        Res.Singleton.SetImageSprite(ui_DistanceIcon, BeanFactory.getIconNameBeanById(65).pic);

        Res.Singleton.SetImageSprite(ui_TroopIcon, BeanFactory.getIconNameBeanById(66).pic);
        ui_FortressTitle.text = ToolsEx.getCityName(this.cityTroopItem.city);

		float dist = cityTroopItem.getDistance(this.tile.MCoord2);
		// The distance is shown with one decimal, e.g. 12.345 shows as "12.3".
		ui_DistanceText.text = dist.ToString("F1");

        ui_TroopNum.text = this.cityTroopItem.cityTroopVLimit.value + "/" + this.cityTroopItem.cityTroopVLimit.limit;
    }
    public void setSelected()
    {        
        //判断是否上一个被选择的item
        Transform goTemp = PaibingCtr.instance.view.goTemp;
        // The previous highlight is hidden unless it is this cell's own frame.
        if (goTemp != null && !(goTemp.Equals(ui_FrameImage)))
        {
             goTemp.gameObject.SetActive(false);                            
        }

        //判断如果上一个被选择的item是否当前这个
        if (!(ui_FrameImage.gameObject.activeSelf))
        {
            ui_FrameImage.gameObject.SetActive(true);
            PaibingCtr.instance.view.goTemp = ui_FrameImage;
            PaibingCtr.instance.view.displayTroopView(this.cityTroopItem);
        }
        // The march preview is refreshed on every selection, including repeats.
        RegionMapviewCtr.instance.SetPreMarchPath(ToolsEx.pointToVec2(cityTroopItem.city.coord), this.tile.MCoord2);
    }


    #region 分页选择
    public void onClickFortress()
    {
        setSelected();
    }


    #endregion
}
