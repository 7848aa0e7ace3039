/*
 * Activity popup with four tabs. Only the CDK tab is live: the other three tab objects are hidden
 * and the table starts on index 1. The CDK panel is bound each time the table switches to that
 * index. The close button plays the popup's close and then pops the activity scene.
 */
using UnityEngine;

using UnityEngine.UI;



public class ActivityView : UIView<ActivityView>
{
    #region ui
    public Transform ui_ActivityView;
    public Transform ui_ActivityPanel;
    public ZUITable ui_TitleScrollContent;
    public Button ui_FrameCloseBtn;

    public Text ui_TitleText;
    public Text ui_ChaojiLibaoText;
    public Text ui_CDKText;
    public Text ui_QiandaoText;
    public Text ui_XinshouRenwuText;

    public Transform ui_ChaojiLibao;
    public Transform ui_CDK;
    public Transform ui_Qiandao;
    public Transform ui_XinshouRenwu;

    public Transform ui_ChaojiLibaoPanel;
    public Transform ui_CDKPanel;
    public Transform ui_QiandaoPanel;
    public Transform ui_XinshourenwuPanel;

    private CDKComp cdkComp;
    private PopUpViewComp comp;
    #endregion

    protected override void OnLoadCompleted()
    {
        base.OnLoadCompleted();
        AutoSetGoProperty(this);
        SingletonEx<ActivityCtr>.instance.view = this;

        this.ui_ActivityView.GetComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;
    }

    public override void origin_Start()
    {
        Debug.LogError("dddd");
        this.RootObject.SetActive(true);

        this.ui_TitleText.text = BeanFactory.getLanguageContent(10375);
        this.ui_ChaojiLibaoText.text = BeanFactory.getLanguageContent(10376);
        this.ui_CDKText.text = BeanFactory.getLanguageContent(10377);
        this.ui_QiandaoText.text = BeanFactory.getLanguageContent(10378);
        this.ui_XinshouRenwuText.text = BeanFactory.getLanguageContent(10379);

        this.ui_TitleScrollContent.AddChangeIndexCallback(this.onTableChanged);

        // Index 1 is the one onTableChanged maps to the CDK panel.
        this.ui_TitleScrollContent.CurrentIndex = 1;
        this.ui_ChaojiLibao.gameObject.SetActive(false);
        this.ui_Qiandao.gameObject.SetActive(false);
        this.ui_XinshouRenwu.gameObject.SetActive(false);
        // onTableChanged relies on cdkComp, which exists only after this point.
        cdkComp = new CDKComp();
        comp = new PopUpViewComp();
        this.comp.DoStart(this.ui_ActivityPanel.gameObject);
    }

    protected override void AddListener()
    {
        base.AddListener();
        this.ui_FrameCloseBtn.onClick.AddListener(this.onCloseView);

    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Only the listener added in AddListener is removed, and any other listeners on the button
        // stay.
        this.ui_FrameCloseBtn.onClick.RemoveListener(this.onCloseView);

    }

    private void onCloseView()
    {
        this.comp.onCloseCurScene(this.popUpViewClose);
    }

    private void popUpViewClose()
    {
        Singleton<SceneManagerEx>.instance.PopScene(StrFixedScene.Scene_Activity);
    }

    private void onTableChanged(int curIndex)
    {
		// Any other index does nothing, because the other tabs have no panel logic.
		if (curIndex == 1)
		{
			this.cdkComp.DoStart(this.ui_CDKPanel.gameObject);
		}
    }
}
