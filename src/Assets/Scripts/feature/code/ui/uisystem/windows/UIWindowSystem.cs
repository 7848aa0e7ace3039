/*
 * Runs the settings window. onWinOpen binds the ui_ fields, listens for event 101255, wires the
 * setting buttons and draws each setting's current state. It then picks the GM text and the
 * account-switch button by channel type and shows the code-redeem button only when the CommonCtr
 * model is passed. The music and sound buttons flip AudioManager flags and redraw their ZUIOnlyOne
 * state. Event 101255 starts a wait for event 101199, which closes every window and loads the
 * login scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIWindowSystem : BaseWindowBehavior
{
    public ZUIOnlyOne ui_btnHZ;

    public ZUIOnlyOne ui_btnYY;

    public ZUIOnlyOne ui_btnYX;

    public ZUIOnlyOne ui_btnYG;

    public ZUIOnlyOne ui_btnCB;

    public Transform ui_btnGHJS;

    public Transform ui_btnGHZH;

    public Button ui_btnYHZX;

    public Button ui_btnClose;

    public Button ui_btnCDK;

    public Text ui_TextGM;

    public Text ui_Btn_YY_Text;

    public Text ui_Btn_YY_Open_Text;

    public Text ui_Btn_YY_Close_Text;

    public Text ui_Btn_YX_Text;

    public Text ui_Btn_YX_Open_Text;

    public Text ui_Btn_YX_Close_Text;

    public Text ui_Btn_HZ_Text;

    public Text ui_Btn_HZ_Open_Text;

    public Text ui_Btn_HZ_Close_Text;

    public override void onWinOpen()
    {
        AutoSetUIProperty(this);
        // Registered on open and removed in onWinClose.
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101255, confirmQuite);
        addListener();
        displayHuazhi();
        displayYinyue();
        displayYinxiao();
        displayYaogan();
        displayChibang();
        // Any channel type other than 32 gets the lang_5231 text and a hidden account-switch
        // button; type 32 keeps that button and gets lang_5230.
        if (SingletonTemplate<QuickSDKMgr>.Singleton.getChannelType() != 32)
        {
            ui_TextGM.text = BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_5231));
            ui_btnGHZH.gameObject.SetActive(false);
        }
        else
        {
            ui_TextGM.text = BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_5230));
        }

        ui_btnClose.gameObject.addListener(WinEventType.OnClick, closeWindow);
        ui_btnCDK.onClick.AddListener(onLibaoduihuan);
        setText();
        // The redeem-code button is visible only while IsPassd is true.
        if (SingletonEx<CommonCtr>.instance.Model.IsPassd)
        {
            ui_btnCDK.gameObject.SetActive(true);
        }
        else
        {
            ui_btnCDK.gameObject.SetActive(false);
        }
    }

    private void setText()
    {
        // These labels are StrFixedLanguage fields used directly, while the GM text is looked up
        // by id through getLanguageContent.
        ui_Btn_YY_Text.text = StrFixedLanguage.lang_xt_yinyue;
        ui_Btn_YY_Open_Text.text = StrFixedLanguage.lang_xt_kaiqi;
        ui_Btn_YY_Close_Text.text = StrFixedLanguage.lang_xt_guanbi;
        ui_Btn_YX_Text.text = StrFixedLanguage.lang_xt_yinxiao;
        ui_Btn_YX_Open_Text.text = StrFixedLanguage.lang_xt_kaiqi;
        ui_Btn_YX_Close_Text.text = StrFixedLanguage.lang_xt_guanbi;
        ui_Btn_HZ_Text.text = StrFixedLanguage.lang_xt_huazhi;
        ui_Btn_HZ_Open_Text.text = StrFixedLanguage.lang_xt_gao;
        ui_Btn_HZ_Close_Text.text = StrFixedLanguage.lang_xt_di;
    }

    public override void onWinClose()
    {
        base.onWinClose();
        removeListener();
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101255, confirmQuite);
    }

    /// <summary>
    /// Each handler attached here has a matching removal in removeListener, so the two lists must
    /// be changed together.
    /// </summary>
    public void addListener()
    {
        ui_btnHZ.gameObject.addListener(WinEventType.OnClick, onHuazhi);
        ui_btnYY.gameObject.addListener(WinEventType.OnClick, onYinyue);
        ui_btnYX.gameObject.addListener(WinEventType.OnClick, onYinxiao);
        ui_btnYG.gameObject.addListener(WinEventType.OnClick, onYaogan);
        ui_btnCB.gameObject.addListener(WinEventType.OnClick, onChibang);
        ui_btnYHZX.onClick.AddListener(onZhanghaoxinxi);
    }

    public void removeListener()
    {
        ui_btnHZ.gameObject.removeListener(WinEventType.OnClick, onHuazhi);
        ui_btnYY.gameObject.removeListener(WinEventType.OnClick, onYinyue);
        ui_btnYX.gameObject.removeListener(WinEventType.OnClick, onYinxiao);
        ui_btnYG.gameObject.removeListener(WinEventType.OnClick, onYaogan);
        ui_btnCB.gameObject.removeListener(WinEventType.OnClick, onChibang);
        ui_btnYHZX.onClick.RemoveListener(onZhanghaoxinxi);
    }

    public void onHuazhi()
    {
        displayHuazhi();
    }

    private void displayHuazhi() { }

    public void onYinyue()
    {
        // The flag is flipped on AudioManager and then read back by displayYinyue, so the button
        // shows the value AudioManager actually holds.
        SingletonBehaviour<AudioManager>.Singleton.MusicFlag = !SingletonBehaviour<AudioManager>.Singleton.MusicFlag;
        displayYinyue();
    }

    private void displayYinyue()
    {
        // State 0 is drawn when the flag is false and state 1 when it is true; the same mapping is
        // used for the sound button.
        if (!SingletonBehaviour<AudioManager>.Singleton.MusicFlag)
            ui_btnYY.show(0);
        else
            ui_btnYY.show(1);
    }

    public void onYinxiao()
    {
        SingletonBehaviour<AudioManager>.Singleton.YinxiaoFlag = !SingletonBehaviour<AudioManager>.Singleton.YinxiaoFlag;
        displayYinxiao();
    }

    private void displayYinxiao()
    {
        if (!SingletonBehaviour<AudioManager>.Singleton.YinxiaoFlag)
            ui_btnYX.show(0);
        else
            ui_btnYX.show(1);
    }

    public void onYaogan()
    {
    }

    private void displayYaogan() { }

    public void onChibang()
    {
    }

    private void displayChibang() { }

    public void onLibaoduihuan()
    {
        // The code input window opens as a child of mOwner with no parameter.
        mOwner.openChildWindow("UIWindowCDKInput", null, UILayout.Center);
    }

    public void onLianxiGM()
    {
        // Only channel type 32 opens the BBS; every other channel gets the lang_4915 notice.
        if (SingletonTemplate<QuickSDKMgr>.Singleton.getChannelType() == 32)
        {
            SingletonTemplate<QuickSDKMgr>.Singleton.enterBBS();
        }
        else
        {
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_4915)));
        }
    }

    public void onZhanghaoxinxi()
    {
        CallFunRes ret = SingletonTemplate<QuickSDKMgr>.Singleton.enterUserCenter();
        // On success a message is only logged; any other result shows the lang_4915 notice.
        if (ret == CallFunRes.SUCCESS)
        {
            Logger.err("进入用户中心成功");
        }
        else
        {
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_4915)));
        }
    }

    private void confirmQuite(BaseEvent e)
    {
        ConnectingService.show(true);
        // addListenerOnce makes onMsgBack run a single time per 101199 event, after which the
        // connecting indicator is hidden there.
        SingletonTemplate<GlobalED>.Singleton.ED.addListenerOnce(101199, onMsgBack);
    }

    public void onChangeCount()
    {
        // Channel types other than 32 do nothing here.
        if (SingletonTemplate<QuickSDKMgr>.Singleton.getChannelType() == 32)
        {
            SingletonTemplate<QuickSDKMgr>.Singleton.doLogout(LogoutPurpose.Normal);
        }
    }

    private void onMsgBack(BaseEvent evt)
    {
        // This window closes first, then the indicator is hidden and all remaining windows are
        // closed before the login scene loads with the two loading flags as given.
        closeWindow();
        ConnectingService.hide();
        SingletonTemplate<WindowManager>.Singleton.closeAllWindow();
        bool[] loadingParams = new bool[2] { true, false };
        SingletonBehaviour<Main>.Singleton.loadSceneWithLoadingParam(StrFixedScene.Scene_Login, Main.EnumGameState.Character, loadingParams);
    }
}
