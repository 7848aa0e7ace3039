/*
 * List entry for an alliance map mark. It shows the mark's name, a fixed alliance icon and its
 * coordinates, and a click makes the mark the tag point on the satellite map. The details button
 * is wired to open the mark's detail view but starts hidden.
 */
using Data;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using Data.Beans;
using Data.Containers;
using Message;


public class UnionMarkPosComp : ComponentEx
{
	public Button ui_LocInfoBtn;
    public Button ui_LocaBtn;
    public Image ui_LocaIcon;
	public Text ui_LocText, ui_LocPosText;
    public Image ui_SelectBg;

    Message.UnionMarkInfo _data;

    public UnionMarkPosComp()
    {

    }

    public void DoStart(GameObject go, Message.UnionMarkInfo data){
        AutoSetGoProperty(this, go);
        _data = data;
		ui_LocText.text = _data.markName;

		SingletonTemplate<Res>.Singleton.SetImageSprite(ui_LocaIcon, "ditu_lianmengtubiao");
		// Resizes the icon to the sprite's own pixel size.
		ui_LocaIcon.SetNativeSize();
       
        ui_LocPosText.text = "(" + _data.point.x + "," + _data.point.y + ")";

        ui_LocaBtn.onClick.AddListener(btnClick);
        ui_LocInfoBtn.onClick.AddListener(ViewMarkData);
        ui_LocInfoBtn.gameObject.SetActive(false);
        ui_SelectBg.gameObject.SetActive(false);
    }

	void btnClick(){
		if (_data != null) {
			Message.Point p = _data.point;
			// The star id is copied onto the point so the controller knows which planet the mark
			// is on.
			p.starId = _data.starId;
			SingletonEx<SatelliteMapsCtr>.instance.setCurTagPoint(p);
		}

	}

	void ViewMarkData(){
		SingletonEx<CommonCtr>.instance.showUnionMarkDetailView(_data, true); 
	}



	public void setSelectBg(Point point){
		if (_data != null && ui_SelectBg != null) {
			// The highlight depends on x and y only, not on the star.
			ui_SelectBg.gameObject.SetActive(_data.point.x == point.x && _data.point.y == point.y);
		}
	}

}
