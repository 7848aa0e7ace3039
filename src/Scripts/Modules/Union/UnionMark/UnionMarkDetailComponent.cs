/*
 * Pop-up that shows the details of one union mark and can delete it. DoStart wires the root button
 * to hide the panel and the inner button to delete, and starts hidden. showDetailData fills every
 * text, shows the delete button only for a non-guest with the required right, and opens the panel.
 * Deleting sends a cancel request through UnionMarkCtr and then hides the panel.
 */
using DG.Tweening;
using Message;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UnionMarkDetailComponent :  ComponentEx
{
    [AutoAssign] public Text ui_TitleTxt;
    [AutoAssign] public Text ui_UserNameTitle;
    [AutoAssign] public Text ui_UserNameTxt;
    [AutoAssign] public Text ui_JobTxt;
    [AutoAssign] public Text ui_markNameTitle;
    [AutoAssign] public Text ui_PointTitle;
    [AutoAssign] public Text ui_DesTitle;
    [AutoAssign] public Text ui_MarkTxt;
    [AutoAssign] public Text ui_Point;
    [AutoAssign] public Text ui_Des;
    [AutoAssign] public Button ui_Button;
    [AutoAssign] public Text ui_BtnText;

    /// <summary>
    /// Null until showDetailData runs for the first time.
    /// </summary>
    private UnionMarkInfo _info;          //详情数据


    #region //初始化

    public void DoStart(GameObject go)
    {
        this.AutoSetGoProperty(this, go, new object[0]);
        // Uses getComponent rather than getOrAdd, so the root object must already carry a Button.
        gameObject.getComponent<Button>().onClick.AddListener(hdieMarkDetailPanel);
        ui_Button.onClick.AddListener(deletemark);
        gameObject.SetActive(false);
        // Long descriptions wrap instead of running past the text box.
        ui_Des.horizontalOverflow = HorizontalWrapMode.Wrap;
    }

    /// <summary>
    /// The labels are reset on every call, not only once in DoStart.
    /// </summary>
    public void showDetailData(UnionMarkInfo info,bool isGuest = false)
    {
        ui_TitleTxt.text     = BeanFactory.getLanguageContent(20096);//玩家联盟
        ui_UserNameTitle.text= BeanFactory.getLanguageContent(20097);//玩家名称：
        ui_markNameTitle.text= BeanFactory.getLanguageContent(20098);//标记名称：
        ui_PointTitle.text   = BeanFactory.getLanguageContent(20091);//坐标：
        ui_DesTitle.text     = BeanFactory.getLanguageContent(20099);//标记描述
        ui_BtnText.text      = BeanFactory.getLanguageContent(20100);//删除

        _info = info;
        ui_UserNameTxt.text = _info.userName;
        ui_JobTxt.text      = ToolsEx.getUnionJobStr(_info.type);
        ui_MarkTxt.text     = _info.markName;
        ui_Point.text       = _info.point.x + "," + _info.point.y;
        ui_Des.text         = _info.markDes;
        // The delete button checks the waijiao right, not the mark right that other mark code
        // uses.
        ui_Button.gameObject.SetActive(!isGuest && ToolsEx.hasUnionRight(ToolsEx.UnionRightType.waijiao));

        gameObject.SetActive(true);
    }


    #endregion

    //删除联盟标记
    public void deletemark()
    {
        // With no mark shown yet, only the hide step runs.
        if (_info != null)
        {
            // Name and description are empty because a cancel request only needs the star and the
            // point.
            SingletonEx<UnionMarkCtr>.instance.reqHandlerUnionMark(_info.starId, _info.point,string.Empty,string.Empty,true);
        }
        hdieMarkDetailPanel();
    }



    //界面隐藏
    public void hdieMarkDetailPanel()
    {
        gameObject.SetActive(false);
    }
}
