/*
 * Fills one cloned row of the mark list from a MapMarkModel and wires its buttons. Share, modify
 * and delete go to the controllers. A click on the coordinate text closes the screen and then
 * moves the map to that point.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class MapMarkCellComp : ComponentEx
{
    public Text ui_StarName;
    public Text ui_PointTxt;
    public Text ui_UnderLine;
    public Image ui_IconImage;
    public Text ui_MarkName;
    public Button ui_ShareBtn;
    public Button ui_ModifyBtn;
    public Button ui_DelBtn;

    private MapMarkModel _info;

    public void DoStart(GameObject go,MapMarkModel info)
    {
        this.AutoSetGoProperty(this, go);

        // A row built by the default constructor keeps only its bound widgets: it gets no text, no
        // icon and no click handlers.
        if (info.uId == -1)
        {
            return;
        }

        _info = info;
        Data.Beans.t_starDesBean starInfo = BeanFactory.getStarDesBean(_info.starId);
        ui_StarName.text = starInfo == null ? string.Empty : starInfo.name;
        ui_MarkName.text = _info.name;

        // The point shows as x,y, so a mark at (12, 34) reads 12,34.
        ui_PointTxt.text = _info.pos.x + "," + _info.pos.y;
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_IconImage, _info.icon);
        ui_IconImage.SetNativeSize();

        ToolsEx.CreateTxtLink(ui_PointTxt, ui_UnderLine, onPointClick);

        ui_ShareBtn.onClick.AddListener(shareClick);
        ui_ModifyBtn.onClick.AddListener(modifyClick);
        ui_DelBtn.onClick.AddListener(delClick);

        // Only server marks have a uId above 0. City rows (uId 0) keep sharing and the coordinate
        // jump but cannot be modified or deleted.
        ui_ModifyBtn.gameObject.SetActive(_info.uId > 0);
        ui_DelBtn.gameObject.SetActive(_info.uId > 0);
    }

    /// <summary>
    /// 分享点击
    /// </summary>
    void shareClick()
    {
        SingletonEx<MapMarkCtr>.instance.showSharePanel(_info.name, _info.pos);
    }

    /// <summary>
    /// 修改点击
    /// </summary>
    void modifyClick()
    {
        SingletonEx<CommonCtr>.instance.showMapMarkModifyPanel(_info.ParseToMark());
    }

    /// <summary>
    /// 删除点击
    /// </summary>
    void delClick()
    {
        SingletonEx<MapMarkCtr>.instance.reqMapMark(_info.ParseToMark(),Message.DataHandleType.remove);
    }

    /// <summary>
    /// 坐标点击
    /// </summary>
    public void onPointClick()
    {
        moveToPos();
    }

    void moveToPos()
    {
        // The scene pop and the map jump run inside the close callback. They happen only after the
        // view closes, and not at all if no view is registered.
        SingletonEx<MapMarkCtr>.instance.closeView(delegate()
        {
            Singleton<SceneManagerEx>.instance.PopScene(StrFixedScene.Scene_MapMark);
            Vector2 p = new Vector2((float)_info.pos.x, (float)_info.pos.y);
            RegionMapManager.instance.toPositionToCoordinateAndShowTileMenu(p, null);
        });
    }
}
