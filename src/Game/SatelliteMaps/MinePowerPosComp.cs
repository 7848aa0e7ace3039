/*
 * List entry for one of the player's own cities. It shows the city's building icon, name and
 * coordinates, and a click makes that city the tag point on the satellite map. setSelectBg lights
 * the entry whose coordinates match a given point.
 */
using Data;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using Data.Beans;
using Data.Containers;
using Message;


public class MinePowerPosComp : ComponentEx
{
    public Button ui_LocaBtn;
    public Image ui_LocaIcon;
	public Text ui_LocText, ui_LocPosText;
    public Image ui_SelectBg;

    Message.City _data;

    public MinePowerPosComp()
    {

    }

    public void DoStart(GameObject go, Message.City data){
        AutoSetGoProperty(this, go);
        _data = data;
        t_icon_buildingBean iconData = BeanFactory.getIconBuildingBean(_data.elementType);
        // When there is no icon entry for the element type, the prefab's default sprite stays.
        if (iconData != null)
        {
            SingletonTemplate<Res>.Singleton.SetImageSprite(ui_LocaIcon, iconData.iconSmall);

        }
        ui_LocText.text = ToolsEx.getCityName(_data);
        ui_LocPosText.text = "(" + _data.coord.x + "," + _data.coord.y + ")";

        ui_LocaBtn.onClick.AddListener(btnClick);
        ui_SelectBg.gameObject.SetActive(false);
    }

    void btnClick(){
        if (_data != null) {
			Point p = _data.coord;
			// The star id is copied onto the point so the controller knows which planet the
			// coordinates belong to.
			p.starId = _data.starId;
			SingletonEx<SatelliteMapsCtr>.instance.setCurTagPoint(p);
        }

    }

	public void setSelectBg(Point point){
		if (_data != null && ui_SelectBg != null) {
			// Only x and y are compared, so a city at the same coordinates on another star also
			// highlights.
			ui_SelectBg.gameObject.SetActive(_data.coord.x == point.x && _data.coord.y == point.y);
		}
	}
}
