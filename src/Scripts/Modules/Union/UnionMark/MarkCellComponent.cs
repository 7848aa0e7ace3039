/*
 * Shows one union mark as a list row: who placed it, its name, coordinates and time. The
 * coordinate text becomes a link that asks for confirmation and then closes the union views and
 * moves the region map to the point. The row button opens the mark detail view, and its label
 * shows whether the player holds the mark right.
 */
using Message;
using ProtoBuf;
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.UI;

public class MarkCellComponent : ComponentEx 
{
    [AutoAssign] public Text ui_UserName;
    [AutoAssign] public Text ui_MarkName;
    [AutoAssign] public Text ui_coordTxt;
    [AutoAssign] public Text ui_Underline;
    [AutoAssign] public Text ui_MarkTime;
    [AutoAssign] public Button ui_MangeBtn;
    [AutoAssign] public Text ui_MangeBtnTxt;

    /// <summary>
    /// Kept so that the button and link callbacks can use the mark shown in the row.
    /// </summary>
    private UnionMarkInfo _info;

    #region //初始化

    public void DoStart(GameObject go)
    {
        this.AutoSetGoProperty(this, go, new object[0]);
        ui_MangeBtn.onClick.AddListener(showMarkDetailPanel);
    }
    //初始化数据
    public void initData(UnionMarkInfo info)
    {
        _info = info;
        ui_UserName.text = info.userName;
        ui_MarkName.text = info.markName;
        ui_coordTxt.text = info.point.x + "," + info.point.y;
        // Draws an underline under the coordinate text and makes it call onPointClick when
        // clicked.
        ToolsEx.CreateTxtLink(ui_coordTxt, ui_Underline, onPointClick);
        // The numeric markTime is turned into a string first, because the converter takes a
        // string.
        ui_MarkTime.text = ToolsEx.coverttoDatetimeStr(info.markTime + "");
        // Only the label changes with the right; the click always opens the detail view in
        // non-guest mode.
        if (ToolsEx.hasUnionRight(ToolsEx.UnionRightType.mark))
        {
            ui_MangeBtnTxt.text = BeanFactory.getLanguageContent(20094);//管理
        }
        else
        {
            ui_MangeBtnTxt.text = BeanFactory.getLanguageContent(20095);//查看
        }
    }

    #endregion

    //显示标记详情界面
    public void showMarkDetailPanel()
    {
        SingletonEx<CommonCtr>.instance.showUnionMarkDetailView(_info,false);
    }

    //点击坐标
    public void onPointClick()
    {
       // Shows a single-button popup with the coordinates put into a language template; moveToPos
       // runs only when the player confirms.
       SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), string.Format(BeanFactory.getLanguageContent(10085), (_info.point.x + string.Empty), (_info.point.y + string.Empty)), PopupType.SingleBtn, null, moveToPos);
    }
    //移动到目的地
    private void moveToPos()
    {
        // Both the mark list and the union main view are closed before the map moves, so the map
        // is not left under them.
        SingletonEx<UnionMarkCtr>.instance.closeView();
        SingletonEx<UnionMainCtr>.instance.closeView();

        Vector2 pointVec = new Vector2(_info.point.x, _info.point.y);
        RegionMapManager.instance.toPositionToCoordinateAndShowTileMenu(pointVec, null);
    }
}
