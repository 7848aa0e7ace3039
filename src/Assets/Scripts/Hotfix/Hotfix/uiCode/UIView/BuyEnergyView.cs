/*
 * Shows the decree purchase popup: help text built from configuration, two price amounts, a
 * recovery countdown and the remaining purchase count. On load it registers itself with
 * BuyEnergyCtr. origin_Start then fills the texts, builds the help entries and starts the
 * countdown. Each timer tick runs showCountDownTip. At zero it refreshes through showDownData and
 * raises onRoleDataUpdate, which showDownData also listens to. The OK button checks remaining
 * purchases and affordability before the controller sends the request. OnDestroy removes the
 * listeners and stops the timer.
 */
using Message;
using UnityEngine;
using UnityEngine.UI;

public class BuyEnergyView : UIView<BuyEnergyView>
{
    public Transform ui_BuyEnergyView;

    public Transform ui_bgImage;
    public Button ui_FrameClose;
    public Text ui_titleText;
    public UIScrollRectEx ui_contentView;
    public Transform ui_ContentPanel;
    public Transform ui_TitleCellBg;
    public Transform ui_contentText;
    public Text ui_TipText1;
    public Text ui_TipText2;
    public Button ui_okButton;
    public Image ui_MoneyIcon1;
    public Text ui_MoneyTxt1;
    public Image ui_MoneyIcon2;
    public Text ui_MoneyTxt2;

    /// <summary>
    /// Id of the running countdown timer, kept so it can be stopped before a restart and on
    /// destroy.
    /// </summary>
    private long timerId = 0;
    /// <summary>
    /// Remaining countdown value, decremented once per timer tick.
    /// </summary>
    private int lastTimeSpan;

    PopUpViewComp comp;
    protected override void OnLoadCompleted()
    {
        base.OnLoadCompleted();
        this.AutoSetGoProperty(this);
        BuyEnergyCtr.instance.view = this;


        RootObject.SetActive(true);
        // The canvas renders with the shared main UI camera taken from CommonCtr's view.
        ui_BuyEnergyView.gameObject.getComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;

    }

    public override void origin_Start()
    {
        ui_titleText.text = BeanFactory.getLanguageContent(19815028);
        // If a config entry is missing or the price text has fewer than two '+' parts, the
        // exception hides the OK button, so no purchase can start without a price.
        try
        {
            SingletonTemplate<Res>.Singleton.SetImageSprite(ui_MoneyIcon1, BeanFactory.getIconNameBeanById(7).pic);
            SingletonTemplate<Res>.Singleton.SetImageSprite(ui_MoneyIcon2, BeanFactory.getIconNameBeanById(44).pic);

            var temp_sums = BeanFactory.getAnythingBean(205).text.split('+');
            ui_MoneyTxt1.text = temp_sums[0];
            ui_MoneyTxt2.text = temp_sums[1];
        }
        catch (System.Exception)
        {
            ui_okButton.gameObject.SetActive(false);
        }

        showContentText();
        showDownData();
        comp = new PopUpViewComp();
        comp.DoStart(ui_bgImage.gameObject);
    }

    public void onCloseClick()
    {
        comp.onCloseCurScene(popUpViewClose);
    }
    void popUpViewClose()
    {
        Singleton<SceneManagerEx>.instance.PopScene(StrFixedScene.Scene_BuyEnergy);
    }

    public void showContentText()
    {
        // Config text is a ';' list of 'title+content' language id pairs; for example
        // '11+12;13+14' yields two title cells and two content cells, in order.
        var temp_text = BeanFactory.getAnythingBean(204).text;
        foreach (var per in temp_text.split(';'))
        {
            var temp_info = per.split('+');

            var temp_titleCell = UnityEngine.GameObject.Instantiate(ui_TitleCellBg.gameObject);
            temp_titleCell.transform.SetParent(ui_ContentPanel);
            temp_titleCell.transform.localPosition = Vector3.zero;
            temp_titleCell.transform.localScale = Vector3.one;
            temp_titleCell.SetActive(true);
            temp_titleCell.transform.FindChild("TitleDesText").GetComponent<Text>().text = BeanFactory.getLanguageContent(System.Convert.ToInt32(temp_info[0]));

            var temp_contentCell = GameObject.Instantiate(ui_contentText.gameObject);
            temp_contentCell.transform.SetParent(ui_ContentPanel);
            temp_contentCell.transform.localPosition = Vector3.zero;
            temp_contentCell.transform.localScale = Vector3.one;
            temp_contentCell.SetActive(true);
            temp_contentCell.GetComponent<Text>().text = BeanFactory.getLanguageContent(System.Convert.ToInt32(temp_info[1]));
            ZUITools.FixTextBoundsToItsContent(temp_contentCell.GetComponent<Text>(), false, true, 0);
        }
        {
            // The scroll offset is saved and restored so that rebuilding the children does not
            // move the visible position.
            var _tempOffset = ui_contentView.GetOffset();
            ui_contentView.ReListChildern();
            ui_contentView.Reposition();
            ui_contentView.GotoOffset(_tempOffset);
        }
    }
    public void showDownData(BaseEvent evt = null)
    {
        // Stopping the previous timer first keeps repeated calls, including those from
        // onRoleDataUpdate, from running two countdowns at once.
        Singleton<TimeInfoMgr>.instance.StopTimer(timerId);
        var temp_info = DataMgr.instance.user.decree_limit;
        lastTimeSpan = (int)ToolsEx.getRemainTime(DataMgr.instance.user.decreeRecoveTime + BeanFactory.getAnythingBean(21).value * 1000);
        // The countdown shows only while recovery time remains and the decree value is below its
        // limit; otherwise the tip is hidden and no timer starts.
        if (lastTimeSpan > 0 && temp_info.value < temp_info.limit)
        {
            ui_TipText1.gameObject.SetActive(true);
            ui_TipText1.text = string.Format(BeanFactory.getLanguageContent(19815026), ToolsEx.CoverttoCountdown(lastTimeSpan));
            timerId = Singleton<TimeInfoMgr>.instance.AddTimer(1, showCountDownTip, lastTimeSpan);
        }
        else
        {
            ui_TipText1.gameObject.SetActive(false);
        }
        ui_TipText2.text = string.Format(BeanFactory.getLanguageContent(19815027), DataMgr.instance.user.buyDecreeRemainCount);
    }
    void showCountDownTip()
    {
        // Once the text is gone, the timer stops itself instead of writing to it.
        if (ui_TipText1 == null)
        {
            Singleton<TimeInfoMgr>.instance.StopTimer(timerId);
            return;
        }
        // Example: starting at 3, the ticks show 2 and then 1, and the third tick reaches 0 and
        // refreshes through showDownData.
        lastTimeSpan--;
        if (lastTimeSpan > 0)
        {
            ui_TipText1.text = string.Format(BeanFactory.getLanguageContent(19815026), ToolsEx.CoverttoCountdown(lastTimeSpan));
        }
        else
        {
            showDownData();
            GlobalED.dispatchEvent(EventId.onRoleDataUpdate);
        }
    }
    protected override void AddListener()
    {
        base.AddListener();
        ui_FrameClose.onClick.AddListener(onclose);
        ui_okButton.onClick.AddListener(onOkClick);
        GlobalED.addListener(EventId.onRoleDataUpdate, showDownData);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        ui_FrameClose.onClick.RemoveListener(onclose);
        ui_okButton.onClick.RemoveListener(onOkClick);
        GlobalED.removeListener(EventId.onRoleDataUpdate, showDownData);
        Singleton<TimeInfoMgr>.instance.StopTimer(timerId);
    }
    private void onclose()
    {
        onCloseClick();
    }
    private void onOkClick()
    {
        // With no purchases left, a notice is shown and nothing is sent.
        if (DataMgr.instance.user.buyDecreeRemainCount <= 0)
        {
            SingletonEx<CommonCtr>.instance.view.AddNotify(20311, 2, true);
            return;
        }
        // The first price text is parsed as the cost for the affordability check, so it must hold
        // an integer.
        if (ToolsEx.ShowIsCanBuyView(System.Int32.Parse(ui_MoneyTxt1.text)))
        {
            BuyEnergyCtr.instance.reqBuyDecree();
        }
    }
}
