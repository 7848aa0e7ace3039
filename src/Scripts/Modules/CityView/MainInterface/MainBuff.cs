/*
 * Shows the newbie buff popup: a list of title and text rows built from a configuration bean, and
 * a countdown to the user's newbie buff deadline. OnLoadCompleted registers the view on
 * NewbieBuffCtr, builds the rows and the timer through showNewbieBuff, then creates the
 * PopUpViewComp that onclose uses to play the closing and pop the scene. The countdown timer is
 * stopped when it runs out or when the popup closes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Message;
using DG.Tweening;
using Data.Containers;
using Data.Beans;

public class NewbieBuffView : UIView<NewbieBuffView>
{
    public Transform ui_NewbiwBuffView;
    public Button ui_FrameClose;
    public Button ui_okButton;
    public Text ui_titleText;
    public Text ui_TimeText;
    public UIScrollRectEx ui_contentView;

    public Transform ui_ContentPanel;
    public Transform ui_TitleCellBg;
    public Transform ui_contentText;
    public Transform ui_bgImage;

    private PopUpViewComp comp;
    private long newbiebuffTimeId;
    private long newbieBudffRemaintime;

    protected override void OnLoadCompleted()
    {
        base.OnLoadCompleted();
        AutoSetGoProperty(this);
        SingletonEx<NewbieBuffCtr>.instance.view = this;
        this.RootObject.SetActive(true);
        // The popup's canvas renders through the main UI camera held by CommonCtr's view.
        ui_NewbiwBuffView.gameObject.getComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;

        ui_titleText.text = BeanFactory.getLanguageContent(19815007);

        showNewbieBuff();

        comp = new PopUpViewComp();
        comp.DoStart(ui_bgImage.gameObject);
    }

    public void showNewbieBuff()
    {
        var beanMessage = BeanFactory.getAnythingBean(201);
        // The bean text is a ';'-separated list of "titleId+textId" pairs, both language ids
        // parsed with Convert.ToInt32. For example, "100+200;101+201" gives two title rows, each
        // followed by its text row. A part without '+' or with a non-number throws.
        string[] contents = beanMessage.text.split(';');
        foreach(string content in contents)
        {
            string[] titleAndText = content.split('+');

            GameObject titleNameBg = GameObject.Instantiate(ui_TitleCellBg.gameObject) as GameObject;
            titleNameBg.transform.SetParent(ui_ContentPanel);
            titleNameBg.transform.localPosition = Vector3.zero;
            titleNameBg.transform.localScale = Vector3.one;
            titleNameBg.SetActive(true);
            titleNameBg.transform.FindChild("TitleDesText").GetComponent<Text>().text = BeanFactory.getLanguageContent(Convert.ToInt32(titleAndText[0]));

            GameObject contentTextBg = GameObject.Instantiate(ui_contentText.gameObject) as GameObject;
            contentTextBg.transform.SetParent(ui_ContentPanel);
            contentTextBg.transform.localPosition = Vector3.zero;
            contentTextBg.transform.localScale = Vector3.one;
            contentTextBg.SetActive(true);
            contentTextBg.GetComponent<Text>().text = BeanFactory.getLanguageContent(Convert.ToInt32(titleAndText[1]));
            ZUITools.FixTextBoundsToItsContent(contentTextBg.GetComponent<Text>(), false, true, 0f);
        }
        // The scroll offset is saved and restored around re-listing, so adding rows does not move
        // the view.
        float  oldOffset=ui_contentView.GetOffset();
        ui_contentView.ReListChildern();
        ui_contentView.Reposition(true, true);
        ui_contentView.GotoOffset(oldOffset);

        // A deadline of zero or less shows the language 10372 text and starts no timer.
        if(SingletonEx<DataMgr>.instance.user.newbieBuffDeadline>0)
        {
            // Any earlier countdown is stopped before a new one starts, so calling showNewbieBuff
            // again does not run two timers.
            Singleton<TimeInfoMgr>.instance.StopTimer(newbiebuffTimeId);
            newbieBudffRemaintime = ToolsEx.getRemainTime(SingletonEx<DataMgr>.instance.user.newbieBuffDeadline);
            ui_TimeText.text = BeanFactory.getLanguageContent(19815008) + ToolsEx.CoverttoCountdown((int)newbieBudffRemaintime);
            newbiebuffTimeId = Singleton<TimeInfoMgr>.instance.AddTimer(1, showNewbieBuffTime, -1, string.Empty);
        }
        else
        {
            ui_TimeText.text=BeanFactory.getLanguageContent(10372);
        }
    }

    private void showNewbieBuffTime()
    {
        // Each call takes one off the remaining time. With 2 left, the text shows 1, then 0; on
        // the next call it falls to -1, the timer stops and the 10372 text replaces the countdown.
        newbieBudffRemaintime -= 1;
        if(newbieBudffRemaintime < 0)
        {
            Singleton<TimeInfoMgr>.instance.StopTimer(newbiebuffTimeId);
            ui_TimeText.text = BeanFactory.getLanguageContent(10372);
        }
        else
        {
            ui_TimeText.text = BeanFactory.getLanguageContent(19815008) + ToolsEx.CoverttoCountdown((int)newbieBudffRemaintime);
        }
    }

    protected override void AddListener()
    {
        base.AddListener();

        // Both the close button and the OK button close the popup; OnDestroy removes the same
        // listeners.
        ui_FrameClose.onClick.AddListener(onclose);
        ui_okButton.onClick.AddListener(onclose);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        ui_FrameClose.onClick.RemoveListener(onclose);
        ui_okButton.onClick.RemoveListener(onclose);
    }

    private void onclose()
    {
        // The countdown stops before the closing starts, so it no longer writes to ui_TimeText.
        // popUpViewClose then pops Scene_NewbieBuff once PopUpViewComp calls back.
        Singleton<TimeInfoMgr>.instance.StopTimer(newbiebuffTimeId);
        comp.onCloseCurScene(popUpViewClose);
    }

    private void popUpViewClose()
    {
        Singleton<SceneManagerEx>.instance.PopScene(StrFixedScene.Scene_NewbieBuff);
    }
}

/// <summary>
/// Holds the NewbieBuffView, which the view assigns to itself when it finishes loading.
/// </summary>
public class NewbieBuffCtr : Controller<NewbieBuffCtr>
{
    public NewbieBuffView view;
}
