/*
 * Announcement popup view. When loaded it registers itself with AnnouncementCtr and uses the main
 * UI camera. It builds one title cell per notice in the current language, selects the first, and
 * shows that notice's content. The list is rebuilt whenever a notice download succeeds. Closing
 * plays the popup's close and then pops the scene and tells the login screen to show its announce
 * state.
 */
using UnityEngine;

using UnityEngine.UI;

using System.Collections.Generic;


public class AnnouncementView : UIView<AnnouncementView>
{
    #region ui
    public Transform ui_AnnouncementView;
    public Transform ui_AnnouncementPanel;
    public Button ui_FrameCloseBtn;

    public Text ui_TitleText;
    public Transform ui_TtleCell;

    public Transform ui_TitleScrollContent;
    public ScrollRect ui_TitleScrollView;
    public Text ui_ContentText;

	public PopUpViewComp comp;

    private List<AnnouncementTitleComp> announceList;
    #endregion

    protected override void OnLoadCompleted()
    {
        base.OnLoadCompleted();
        AutoSetGoProperty(this);
        announceList = new List<AnnouncementTitleComp>();
        ui_TitleScrollView.enabled = true;
        SingletonEx<AnnouncementCtr>.instance.view = this;

        this.ui_AnnouncementView.GetComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;
    }

    public override void origin_Start()
    {
        Debug.LogError("dddd");
        this.RootObject.SetActive(true);
        announceList = new List<AnnouncementTitleComp>();
        this.ui_TitleText.text = BeanFactory.getLanguageContent(10306);

        // Clearing the selection lets displayView pick the first notice, and it makes an empty
        // list leave nothing shown.
        SingletonEx<AnnouncementCtr>.instance.Model.curdata = null;
        this.displayView();

        this.comp = new PopUpViewComp();
        this.comp.DoStart(this.ui_AnnouncementPanel.gameObject);
    }

    protected override void AddListener()
    {
        base.AddListener();
        this.ui_FrameCloseBtn.onClick.AddListener(this.onCloseView);
        // The same handler refreshes the list after a download. OnDestroy removes it again.
        GlobalED.addListener(EventId.announceDownSuc, this.displayView);


    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        this.ui_FrameCloseBtn.onClick.RemoveAllListeners();
        GlobalED.removeListener(EventId.announceDownSuc, this.displayView);
    }

    private void onCloseView()
    {
        this.comp.onCloseCurScene(this.popUpViewClose);
    }

    private void popUpViewClose()
    {
        Singleton<SceneManagerEx>.instance.PopScene(StrFixedScene.Scene_Announcement);
        // The login screen is updated only after the announcement scene has been popped.
        SingletonEx<LoginMainCtr>.instance.displayAnnounce();
    }

    public void displayView(BaseEvent evt = null)
    {
        this.announceList.Clear();
        // DestroyImmediate is needed because Destroy only takes effect at the end of the frame, so
        // childCount would never drop and this loop would never end.
        while (this.ui_TitleScrollContent.childCount > 0)
        {
            GameObject.DestroyImmediate(this.ui_TitleScrollContent.GetChild(0).gameObject);
        }

        List<NoticeJsonData> noticeList = Main.Singleton.getNoticeWihtCurLanguage();

        for (int i = 0; i < noticeList.Count; i++)
        {
            // Each rebuild, including the one after a download, resets the selection to the first
            // notice.
            if(i == 0)
            {
                SingletonEx<AnnouncementCtr>.instance.Model.curdata = noticeList[i];
            }
            GameObject temObj = GameObject.Instantiate(this.ui_TtleCell.gameObject);
            temObj.SetActive(true);
            temObj.transform.SetParent(this.ui_TitleScrollContent);
            temObj.transform.localScale = Vector3.one;
            temObj.transform.localPosition = Vector3.zero;
            AnnouncementTitleComp com = new AnnouncementTitleComp();
            com.DoStart(temObj, noticeList[i]);
            this.announceList.Add(com);
        }

		// An empty notice list leaves the selection null, and the content text is not touched.
		if (SingletonEx<AnnouncementCtr>.instance.Model.curdata == null)
        {
            return;
        }
        this.displayCurAnnounce(SingletonEx<AnnouncementCtr>.instance.Model.curdata);
        this.displayAnnounInfo(SingletonEx<AnnouncementCtr>.instance.Model.curdata);

    }

    public void displayCurAnnounce(NoticeJsonData curSelectAnnounce)
    {
        for (int i = 0; i < this.announceList.Count; i++)
        {
            this.announceList[i].refreshAnnounceSelectStatus(curSelectAnnounce);
        }
    }

    public void displayAnnounInfo(NoticeJsonData curSelectAnnounce)
    {
        this.ui_ContentText.text = curSelectAnnounce.content;
    }



}
