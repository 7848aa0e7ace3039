/*
 * Fills one row of the union city list from a TerritoryInfo. City name, land type and star name
 * are looked up in config beans by the info's ids, and each falls back to an empty string when no
 * bean is found. The coordinate text becomes a clickable link. Clicking opens a single-button
 * popup, and the popup's confirm callback closes the union views and pans the region map to that
 * tile.
 */
using UnityEngine;
using UnityEngine.UI;
using Data;
using Data.Beans;
using Message;

public class UnionCityCellComponent : ComponentEx
{
    public Text ui_UnionName;
    public Text ui_CityType;
    public Text ui_StarName;
    public Text ui_CoordTxt;
    public Text ui_UnderLine;
    //------------

    private TerritoryInfo _info;

    public void DoStart(GameObject go, TerritoryInfo info)
    {
        this.AutoSetGoProperty(this, go);

        // A null info returns before _info is stored or the link is created, so that row keeps its
        // template texts and cannot be clicked.
        if (info == null)
        {
            return;
        }

        _info = info;

        t_npcCityInfoBean _cityBean = BeanFactory.getNPCCityInfoBeanById(info.tileId);

        if (_cityBean != null)
        {
            ui_UnionName.text = _cityBean.name;
        }
        else
        {
            ui_UnionName.text = string.Empty;
        }

        t_landNameBean typeBean = BeanFactory.getLandNameBeanById(info.type);
        if (typeBean != null)
        {
            ui_CityType.text = typeBean.name;
        }
        else
        {
            ui_CityType.text = string.Empty;
        }

        t_starDesBean starBean = BeanFactory.getStarDesBean(info.starId);
        if (starBean != null)
        {
            ui_StarName.text = starBean.name;
        }
        else
        {
            ui_StarName.text = string.Empty;
        }

        // The text is shown as "x,y"; for example, point (12, 40) displays "12,40".
        ui_CoordTxt.text = info.point.x + "," + info.point.y;
        ToolsEx.CreateTxtLink(ui_CoordTxt, ui_UnderLine, onPointClick);
    }

    public void onPointClick()
    {
        // moveToPos is passed as the popup's button callback, so the map moves only after the
        // player confirms.
        UnityEngine.Events.UnityAction action = moveToPos;
        SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), string.Format(BeanFactory.getLanguageContent(10085), _info.point.x + "", _info.point.y + ""), PopupType.SingleBtn, null, action);
    }

    private void moveToPos()
    {
        // The power view and the union main view are closed first so the map is visible.
        // UnionPowerCtr.closeView does nothing when its view is not open.
        SingletonEx<UnionPowerCtr>.instance.closeView();
        SingletonEx<UnionMainCtr>.instance.closeView();

        Vector2 coord = new Vector2((float)_info.point.x, (float)_info.point.y);
        RegionMapManager.instance.toPositionToCoordinateAndShowTileMenu(coord);
    }
}
