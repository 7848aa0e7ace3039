/*
 * Fills one row of the occupied-user list from an OccupiedUser. The row shows the user name, and a
 * star name looked up by starId that falls back to empty when no bean exists. The coordinates
 * become a clickable link. After the player confirms the popup, the row closes the union views and
 * pans the region map to the user's tile, the same as the city rows do.
 */
using UnityEngine;
using UnityEngine.UI;
using Message;
using Data;
using Data.Beans;

public class UnionUnderCellComponent : ComponentEx
{
    public Text ui_UserName;
    public Text ui_StarName;
    public Text ui_CoordTxt;
    public Text ui_UnderLine;
    //------------

    private OccupiedUser _data;

    public void DoStart(GameObject go,OccupiedUser data)
    {
        this.AutoSetGoProperty(this, go); 

        _data = data;
        ui_UserName.text = data.userName;

        t_starDesBean starBean = BeanFactory.getStarDesBean(data.starId);
        if (starBean != null)
        {
            ui_StarName.text = starBean.name;
        }
        else
        {
            ui_StarName.text = string.Empty;
        }

        // Shown as "x,y"; for example, point (7, 3) displays "7,3".
        ui_CoordTxt.text = data.point.x + "," + data.point.y;
        ToolsEx.CreateTxtLink(ui_CoordTxt, ui_UnderLine, onPointClick);
    }

    public void onPointClick()
    {
        UnityEngine.Events.UnityAction action = moveToPos;
        SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), string.Format(BeanFactory.getLanguageContent(10085), _data.point.x + "", _data.point.y + ""), PopupType.SingleBtn, null, action);
    }

    /// <summary>
    /// Runs only as the popup's confirm callback. It closes the power and union main views, then
    /// centres the map on the stored point and opens its tile menu.
    /// </summary>
    private void moveToPos()
    {
        SingletonEx<UnionPowerCtr>.instance.closeView();
        SingletonEx<UnionMainCtr>.instance.closeView();

        Vector2 coord = new Vector2((float)_data.point.x, (float)_data.point.y);
        RegionMapManager.instance.toPositionToCoordinateAndShowTileMenu(coord);
    }
}
