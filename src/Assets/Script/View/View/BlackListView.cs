/*
 * Pop-up listing blocked users. On load it registers itself with BlackListCtr so list-change
 * events can refresh it, fills its texts from the language table and builds the rows. Closing
 * plays the PopUpViewComp close and then pops the scene.
 */
using detail;
using Message;
using System;
using UnityEngine;
using UnityEngine.UI;

public class BlackListView : UIView<BlackListView>
{
    public Transform ui_BlackListView;
    public Transform ui_ContentPanel;
    public Text ui_TitleTxt;
    public Button ui_BlackListPanel;
    public Text ui_TipTxt;
    public Text ui_NoBlackTip;
    public Transform ui_ListPanel;
    public Transform ui_BlackCell;
    public Text ui_RemoveBtnTxt;
    public Transform ui_ListContent;

    PopUpViewComp comp;

    /// <summary>
    /// The template row is hidden before showBlackList clones it, so only clones are visible.
    /// </summary>
    protected override void OnLoadCompleted()
    {
        base.OnLoadCompleted();
        this.AutoSetGoProperty(this);
        SingletonEx<BlackListCtr>.instance.view = this;
        RootObject.SetActive(true);
        ui_BlackListView.gameObject.getComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;
        ui_TitleTxt.text = BeanFactory.getLanguageContent(20212);
        ui_BlackListPanel.onClick.AddListener(onCloseClick);
        ui_NoBlackTip.text = BeanFactory.getLanguageContent(20213);
        ui_TipTxt.text = BeanFactory.getLanguageContent(19806001);
        ui_RemoveBtnTxt.text = BeanFactory.getLanguageContent(20214);
        ui_BlackCell.gameObject.SetActive(false);
        showBlackList();
        comp = new PopUpViewComp();
        comp.DoStart(this.ui_ContentPanel.gameObject);
    }

    public void onCloseClick()
    {
        // The scene is popped only in the callback, after the pop-up's close step has run.
        comp.onCloseCurScene(popUpViewClose);
    }
    void popUpViewClose()
    {
        Singleton<SceneManagerEx>.instance.PopScene(StrFixedScene.Scene_BlackList);
    }
    

    /// <summary>
    /// Rebuilds from scratch on each call, so it can run again on every change. An empty list hides
    /// the list panel and shows the no-entry tip instead. Otherwise each entry gets a fresh copy of
    /// the template with its own BlackCellComponent.
    /// </summary>
    public void showBlackList()
    {
        for (int i = 0; i < ui_ListContent.childCount; i++)
        {
            UnityEngine.Object.DestroyImmediate(ui_ListContent.GetChild(i).gameObject);
            i--;
        }
        var list = SingletonEx<DataMgr>.instance.getAllBlackList();
        if (list.Count == 0)
        {
            ui_ListPanel.gameObject.SetActive(false);
            ui_NoBlackTip.gameObject.SetActive(true);
        }
        else
        {
            ui_ListPanel.gameObject.SetActive(true);
            ui_NoBlackTip.gameObject.SetActive(false);
            foreach (var item in list)
            {
                GameObject go = UnityEngine.Object.Instantiate<GameObject>(ui_BlackCell.gameObject);
                go.SetActive(true);
                go.transform.SetParent(ui_ListContent);
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = Vector3.zero;
                BlackCellComponent blackCell = new BlackCellComponent();
                blackCell.DoStart(go, item);
            }
        }
    }

}
