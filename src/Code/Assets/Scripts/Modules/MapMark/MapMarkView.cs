/*
 * Builds the map-mark screen: a tab bar, the mark table, an empty-list tip and a share overlay. On
 * load it binds its widgets, hands itself to the controller, fills in texts, hides the template
 * cell and the list, and wires the close and tab handlers. Each tab change or refresh destroys the
 * old rows and clones the hidden template cell once for every model the controller returns,
 * attaching a cell component to each clone. Closing goes through the popup component, which
 * receives the action to run.
 */
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


public class MapMarkView : UIView<MapMarkView>
{
    public Transform ui_MapMarkView;
    public Text ui_MarkTitle;
    public Button ui_CloseBtn;
    public Transform ui_MidPanel;
    public Transform ui_MapMarkPanel;
    public ZUITable ui_TopTogPanel;
    public Text ui_AllMarkTogTxt;
    public Text ui_NormalMarkTogTxt;
    public Text ui_GoodMarkTogTxt;
    public Text ui_BadMarkTogTxt;
    public Text ui_NOMarkTipText;
    public Transform ui_MarkListPanel;
    public Text ui_titleTxt1;
    public Text ui_titleTxt2;
    public Text ui_titleTxt3;
    public Text ui_titleTxt4;
    public Transform ui_MarkCell;
    public Transform ui_MarkListContent;
    public Button ui_SharePanel;

    private PopUpViewComp comp;
    private PopUpViewComp compShare;

    private MapMarkShareComp shareCom;

    protected override void OnLoadCompleted()
    {
        base.OnLoadCompleted();
        AutoSetGoProperty(this);
        // The controller reads this field to decide whether the screen is open before it closes,
        // shares or refreshes.
        SingletonEx<MapMarkCtr>.instance.view = this;

        RootObject.SetActive(true);

        ui_MapMarkView.gameObject.getComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;
        //标记标题
        ui_MarkTitle.text = BeanFactory.getLanguageContent(20196);
        ui_CloseBtn.onClick.AddListener(onCloseClick);
        // A click on the backdrop panel closes the screen the same way as the close button.
        ui_MapMarkPanel.gameObject.getOrAddComponent<Button>().onClick.AddListener(onCloseClick);

        //togfield
        ui_TopTogPanel.AddChangeIndexCallback(togIndexChanged);

        //标签展示
        ui_AllMarkTogTxt.text = BeanFactory.getLanguageContent(20197);
        ui_NormalMarkTogTxt.text = BeanFactory.getLanguageContent(20198);
        ui_GoodMarkTogTxt.text = BeanFactory.getLanguageContent(20199);
        ui_BadMarkTogTxt.text = BeanFactory.getLanguageContent(20200);
        ui_NOMarkTipText.text = BeanFactory.getLanguageContent(20201);
        //依次为：明星 坐标 标注 操作
        ui_titleTxt1.text = BeanFactory.getLanguageContent(20048);
        ui_titleTxt2.text = BeanFactory.getLanguageContent(20091);
        ui_titleTxt3.text = BeanFactory.getLanguageContent(20113);
        ui_titleTxt4.text = BeanFactory.getLanguageContent(10123);

        //model初始化
        ui_MarkCell.gameObject.SetActive(false);
        // The list stays hidden until displayList finds at least one row.
        ui_MarkListPanel.gameObject.SetActive(false);

        compShare = new PopUpViewComp();
        ui_SharePanel.onClick.AddListener(hideSharePanel);

        shareCom = new MapMarkShareComp();
        // shareCom.DoStart deactivates the share panel, so the overlay starts hidden.
        shareCom.DoStart(ui_SharePanel.gameObject);

        // Starts on tab 0, which lists cities and all marks.
        ui_TopTogPanel.CurrentIndex = 0;

        comp = new PopUpViewComp();
        // comp must exist before any close request, because oncloseWithAction uses it without a
        // check.
        comp.DoStart(ui_MidPanel.gameObject);
    }

    public void onCloseClick()
    {
        oncloseWithAction(popUpViewClose);
    }

    public void popUpViewClose()
    {
        Singleton<SceneManagerEx>.instance.PopScene(StrFixedScene.Scene_MapMark);
    }

    public void oncloseWithAction(UnityEngine.Events.UnityAction action)
    {
        comp.onCloseCurScene(action);
    }

    /// <summary>
    /// 切换tag页的回调
    /// </summary>
    private void togIndexChanged(int index)
    {
        displayList(index);
    }

    public void displayList(int type)
    {
        for (int i = 0; i < ui_MarkListContent.childCount; i++)
        {
            // DestroyImmediate detaches the child at once, so childCount drops and the decrement
            // keeps i at 0. With three children, the loop destroys index 0 three times and then
            // ends.
            GameObject.DestroyImmediate(ui_MarkListContent.GetChild(i).gameObject);
            i--;
        }

        //生成管理列表
        List<MapMarkModel> list = SingletonEx<MapMarkCtr>.instance.getMapMarkDataByType(type);
        // An empty result hides the table and shows the no-mark tip instead.
        if(list.Count == 0)
        {
            ui_MarkListPanel.gameObject.SetActive(false);
            ui_NOMarkTipText.gameObject.SetActive(true);
            return;
        }
        ui_MarkListPanel.gameObject.SetActive(true);
        ui_NOMarkTipText.gameObject.SetActive(false);

        foreach (MapMarkModel item in list)
        {
            GameObject markGo = GameObject.Instantiate(ui_MarkCell.gameObject);
            markGo.SetActive(true);
            markGo.transform.SetParent(ui_MarkListContent);
            // Scale and position are reset after parenting, so each clone sits at the layout
            // origin with unit scale.
            markGo.transform.localScale = Vector3.one;
            markGo.transform.localPosition = Vector3.zero;

            MapMarkCellComp com = new MapMarkCellComp();
            com.DoStart(markGo,item);
        }
    }

    /// <summary>
    /// 隐藏分享浮层
    /// </summary>
    void hideSharePanel()
    {
        compShare.onCloseCurScene(popUpViewShareClose);
    }

    private void popUpViewShareClose()
    {
        ui_SharePanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// 显示分享面板
    /// </summary>
    public void showSharePanel(string name, Message.Point point)
    {
        if (shareCom != null)
        {
            shareCom.display(name, point);
            // The popup component is started on the panel's first child after display has
            // activated the panel.
            compShare.DoStart(ui_SharePanel.transform.GetChild(0).gameObject);
        }
    }

    public void refreshList()
    {
        // Re-runs the tab handler with the current index, so the same tab is rebuilt with fresh
        // data.
        togIndexChanged(ui_TopTogPanel.CurrentIndex);
    }
}
