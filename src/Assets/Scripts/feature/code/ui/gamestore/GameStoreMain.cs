/*
 * Drives the store's main window, with a tab table, the VIP level display, a currency text and two
 * arrow images. setParameter binds the ui_ fields, wires the close button, puts a ZUITable on the
 * tag panel and selects the tab passed as parameter. onWinOpen wires the VIP and currency buttons,
 * plays the open effect and sound, shows the VIP level and currency, and registers global event
 * listeners. Every tab change goes through onTableIndexChanged, which shows or hides the VIP panel
 * and moves or hides the arrows for that tab.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameStoreMain : BaseWindowBehavior
{
    public ZUITable Table;

    public Transform ui_ImageContentStore;

    public ImgFont ui_vipLevelImgFontOne;

    public ImgFont ui_vipLevelImgFontTwo;

    public Text ui_VIPExpText;

    public Slider ui_VIPExpSlider;

    public Text ui_VIPDesText;

    public Transform ui_PanelTag;

    public Transform ui_ImageVIPPanel;

    public Button ui_BtnVIPInfo;

    public Button ui_btnClose;

    public Image ui_ImageLeft;

    public Image ui_ImageRightj;

    public Transform ui_4Tag;

    public Transform ui_5Tag;

    public Transform ui_TextCountPanel;

    public Text ui_TextCount;

    public Text ui_jingshivalueText;

    public Button ui_jingshiAddBtn;

    public Transform ui_jingshiGroup;

    private float mTotalTime = 0f;

    public override void onWinOpen()
    {
        base.onWinOpen();

        // Clearing first means reopening the window does not stack a second VIP info handler;
        // onWinClose clears the button again.
        ui_BtnVIPInfo.onClick.RemoveAllListeners();
        ui_BtnVIPInfo.onClick.AddListener(onVIPInfoClicked);

        ui_jingshiAddBtn.onClick.AddListener(onJingshiBtnClicked);

        GetComponent<WindowEffect>().Show();
        SingletonBehaviour<AudioManager>.Singleton.PlayUIMusicById(19);
        // From here on every tab switch, including those from setParameter and refreshView, is
        // routed to onTableIndexChanged.
        Table.AddChangeIndexCallback(onTableIndexChanged);
        setupView();
        refreshJumbcortTag();
        ui_jingshiGroup.gameObject.SetActive(true);
        ui_4Tag.gameObject.SetActive(true);
        if (!BeanFactory.getSwitch(9))
        {
            ui_5Tag.gameObject.SetActive(false);
        }
        else
        {
            ui_5Tag.gameObject.SetActive(false);
        }
        // Event 101077 re-runs setupView so the VIP level follows later changes; this is the only
        // listener removed in onWinClose.
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101077, setupView);
        // Called once directly so the currency text is filled before any 101030 event; the
        // optional event argument lets the same method also serve as the listener.
        onMoneyChange();
        // These three listeners stay registered until OnDestroy, not onWinClose.
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101030, onMoneyChange);
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101271, onResHeishiList);
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101270, onJumbcortRes);

    }


    /// <summary>
    /// Ignores the event payload and always re-reads mJingshi from CharacterService.
    /// </summary>
    private void onMoneyChange(BaseEvent evt = null)
    {
        ui_jingshivalueText.text = SingletonTemplate<CharacterService>.Singleton.mJingshi.ToString();
    }
    public void onJingshiBtnClicked()
    {
    }
    public void onJumbcortRes(BaseEvent e)
    {
        // Only a boxed int equal to 1 triggers a refresh; any other payload type or value is
        // ignored.
        if (e.Data is int)
        {
            if ((int)e.Data == 1)
            {
                refreshJumbcortTag();
            }
        }
    }
    public void refreshJumbcortTag()
    {

    }

    public override void Update()
    {
        base.Update();
        // Frame time builds up and one second is subtracted when it passes 1, so the remainder
        // carries over, e.g. 0.98 + 0.05 = 1.03 leaves 0.03.
        mTotalTime += Time.deltaTime;
        if (mTotalTime > 1)
        {
            mTotalTime -= 1;
            
        }
    }

    private void onGouyu()
    {
        Table.SetCurrentIndex(0);
    }

    private void onCoin()
    {
        Table.SetCurrentIndex(2);
    }

    private void onTableIndexChanged(int index)
    {
        // Both arrows are re-enabled first, so leaving tab 5 makes them visible again.
        ui_ImageLeft.gameObject.SetActive(true);
        ui_ImageRightj.gameObject.SetActive(true);
        // Tabs 1 and 2 show the VIP panel but leave the arrows at whatever Y the previous tab set.
        if (index == 1)
        {
            SingletonTemplate<MallService>.Singleton.reqCheckGift();
            SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(5000016, 165);
            ui_ImageVIPPanel.gameObject.SetActive(true);
        }
        else if (index == 2)
        {
            ui_ImageVIPPanel.gameObject.SetActive(true);
            SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(5000016, 168);
            SingletonTemplate<MallService>.Singleton.clearItemLabel();
        }
        else if (index == 3 || index == 4)
        {
            ui_ImageVIPPanel.gameObject.SetActive(false);
            ui_ImageLeft.transform.setLocalY(103);
            ui_ImageRightj.transform.setLocalY(103);
        }
        else if (index == 5)
        {
            ui_ImageVIPPanel.gameObject.SetActive(false);
            ui_ImageLeft.gameObject.SetActive(false);
            ui_ImageRightj.gameObject.SetActive(false);
        }
        else
        {
            ui_ImageVIPPanel.gameObject.SetActive(true);
            ui_ImageLeft.transform.setLocalY(5);
            ui_ImageRightj.transform.setLocalY(5);
        }
    }

    public override void setParameter(object param)
    {
        base.setParameter(param);
        AutoSetUIProperty(this);
        ui_btnClose.onClick.AddListener(closeWindow);
        // getOrAddComponent makes sure the tag panel carries a ZUITable, and Table is pointed at
        // that component.
        Table = ui_PanelTag.gameObject.getOrAddComponent<ZUITable>();
        if (param != null)
        {
            // The parameter goes through ToString and int.Parse, so both an int and a numeric
            // string work; a non-numeric value throws FormatException.
            int index = int.Parse(param.ToString());
            Table.SetCurrentIndex(index);
        }
    }

    public override void refreshView(object obj)
    {
        base.refreshView(obj);
        // A null argument keeps the current tab; otherwise the value is parsed the same way as in
        // setParameter.
        if (obj != null)
        {
            int index = int.Parse(obj.ToString());
            Table.SetCurrentIndex(index);
        }
    }

    public void onResHeishiList(BaseEvent e)
    {
        if (e.Data == null)
        {

        }
    }

    public override void onWinClose()
    {
        base.onWinClose();
        ui_btnClose.onClick.RemoveListener(closeWindow);
        ui_BtnVIPInfo.onClick.RemoveAllListeners();
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101077, setupView);
    }

    private void setupView(BaseEvent evt = null)
    {
        MallService cur = SingletonTemplate<MallService>.Singleton;
        int exp = cur.VIP.Experience;
        int lvl = cur.VIP.Level;
        // Only the level is drawn, through the image font with the given sprite prefix and font
        // name.
        ui_vipLevelImgFontOne.setTxt2(lvl.ToString(), "UI_TY_vip_", "EVDATO_Font");
    }

    public void effectCloseWindow()
    {
        // closeWindow is passed as the effect's callback, so the window closes only after the hide
        // effect.
        GetComponent<WindowEffect>().Hide(closeWindow);
        SingletonBehaviour<AudioManager>.Singleton.PlayUIMusicById(20);
    }


    private void onVIPInfoClicked()
    {
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Removes the three listeners that onWinClose leaves in place.
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101030, onMoneyChange);
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101271, onResHeishiList);
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101270, onJumbcortRes);
    }
}
