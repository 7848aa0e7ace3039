/*
 * Drives the settings popup: on load it binds itself to SettingCtr, syncs the music and sound
 * toggles with AudioManager, hides the template cells and sub-panels, fills label text and wires
 * button handlers. Each sub-panel is filled by cloning a hidden template cell under a content
 * transform and handing each clone to a cell component. The language list is built once and kept
 * in languageCellComponetList so chooseLanguageType can refresh every cell, while the push and tag
 * lists are rebuilt on every open. Closing goes through PopUpViewComp, which calls back to pop the
 * settings scene.
 */
using UnityEngine;
using Data.Containers;
using System.Collections.Generic;
using Data.Beans;

public class SettingView : UIView<SettingView> {
#region UI Variables
    //音乐音效
    public Transform ui_SettingView;
    public UnityEngine.UI.Button ui_CloseForPlane;
    public UnityEngine.UI.Text ui_TitleTxt;
    public Transform ui_SettingScreen;
    public UnityEngine.UI.Toggle ui_YYTog;
    public UnityEngine.UI.Text ui_YXTogTxt;
    public UnityEngine.UI.Toggle ui_YXTog;
    public UnityEngine.UI.Text ui_YYTogTxt;
    public UnityEngine.UI.Button ui_btnYHZX;
    public UnityEngine.UI.Text ui_btnYHZXText;
    public UnityEngine.UI.Button ui_btnTSXX;
    public UnityEngine.UI.Text ui_btnTSXXText;
    //语言
    public UnityEngine.UI.Button ui_btnLanguage;
    public UnityEngine.UI.Text ui_btnLanguageText;

    public UnityEngine.UI.Button ui_btnTag;
    public UnityEngine.UI.Text ui_btnTagText;

    public Transform ui_LanguagePanel;
    public UnityEngine.UI.Button ui_CloseForPlane1;
    public UnityEngine.UI.Text ui_Title1Txt;
    public Transform ui_LanguageCell;//item
    public Transform ui_LanguageListContent;
    //推送
    public Transform ui_PushPanel;
    public UnityEngine.UI.Button ui_CloseForPlane2;
    public UnityEngine.UI.Text ui_Title2Txt;
    public Transform ui_PushCell;//item
    public Transform ui_PushListContent;

    public Transform ui_TagPanel;
    public UnityEngine.UI.Button ui_CloseForPlane3;
    public UnityEngine.UI.Text ui_Title3Txt;
    public Transform ui_TagCell;//item
    public Transform ui_TagListContent;
    #endregion

    public SettingView() : base() { }

    protected override void OnLoadCompleted() {
        base.OnLoadCompleted();
        AutoSetGoProperty(this);
        // SettingCtr.chooseLanguageType forwards to this view only while this reference is set, so
        // language cells reach chooseLanguageType below through it.
        SingletonEx<SettingCtr>.instance.view = this;
        RootObject.SetActive(true);
        ui_SettingView.gameObject.getComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;
        // The toggles are set from AudioManager before addListener runs, so these initial
        // assignments do not call onYinyue or onYinxiao.
        ui_YYTog.isOn = SingletonBehaviour<AudioManager>.Singleton.MusicFlag;
        ui_YXTog.isOn = SingletonBehaviour<AudioManager>.Singleton.YinxiaoFlag;
        // The cell templates stay inactive; each show method clones them and activates only the
        // clones.
        ui_LanguageCell.gameObject.SetActive(false);
        ui_LanguagePanel.gameObject.SetActive(false);
        ui_PushCell.gameObject.SetActive(false);
        ui_PushPanel.gameObject.SetActive(false);
        ui_TagCell.gameObject.SetActive(false);

        setTxt();
        addListener();
        // showLanguagePanel reads this list's Count to decide whether the language cells already
        // exist.
        languageCellComponetList = new List<LanguageCellComponet>();
        comp = new PopUpViewComp();
        // closeCurrentScene relies on comp having been started here on the ImageBG child of the
        // settings screen.
        comp.DoStart(ui_SettingScreen.FindChild("ImageBG").gameObject);
    }

    public void setTxt() {
        // Some text ids are shared: 20288 labels both the language panel title and its opening
        // button, 20289 the push title and button, 30129 the tag title and button.
        ui_TitleTxt.text = BeanFactory.getLanguageContent(20129);
        ui_Title1Txt.text = BeanFactory.getLanguageContent(20288);
        ui_Title2Txt.text = BeanFactory.getLanguageContent(20289);
        ui_Title3Txt.text = BeanFactory.getLanguageContent(30129);
        ui_YXTogTxt.text = BeanFactory.getLanguageContent(20290);
        ui_YYTogTxt.text = BeanFactory.getLanguageContent(20291);
        ui_btnYHZXText.text = BeanFactory.getLanguageContent(20292);
        ui_btnTSXXText.text = BeanFactory.getLanguageContent(20289);
        ui_btnLanguageText.text = BeanFactory.getLanguageContent(20288);
        ui_btnTagText.text = BeanFactory.getLanguageContent(30129);

    }

    public void addListener() {
        ui_CloseForPlane.onClick.AddListener(closeCurrentScene);
        ui_YXTog.onValueChanged.AddListener(onYinxiao);
        ui_YYTog.onValueChanged.AddListener(onYinyue);

        ui_btnYHZX.onClick.AddListener(onZhanghaoxinxi);
        ui_btnLanguage.onClick.AddListener(showLanguagePanel);
        ui_CloseForPlane1.onClick.AddListener(hidelanguagePanel);
        ui_btnTSXX.onClick.AddListener(showPushPanel);
        ui_CloseForPlane2.onClick.AddListener(hidePushPanel);
        ui_btnTag.onClick.AddListener(showTagPanel);
        ui_CloseForPlane3.onClick.AddListener(hideTagPanel);
    }

    protected override void OnDestroy() {
        base.OnDestroy();
        // Only the component list is cleared here; the cloned cells themselves are children of the
        // content transforms.
        languageCellComponetList.Clear();
    } 

    #region 背景关闭按钮

    private PopUpViewComp comp;

    private void closeCurrentScene() {
        // Closing is handed to PopUpViewComp, which receives popUpViewClose as the callback that
        // pops the scene.
        comp.onCloseCurScene(popUpViewClose);
    }

    void popUpViewClose() {
        Singleton<SceneManagerEx>.instance.PopScene(StrFixedScene.Scene_Setting);
    } 
    #endregion

    #region 音乐音效 账户

    public void onYinyue(bool ison) {
        // Flips MusicFlag only when it differs from the toggle, so afterwards flag and toggle
        // agree: turning the toggle off while MusicFlag is true sets it to false, and a repeated
        // call with false changes nothing.
        if (ison != SingletonBehaviour<AudioManager>.Singleton.MusicFlag) {
            SingletonBehaviour<AudioManager>.Singleton.MusicFlag = !SingletonBehaviour<AudioManager>.Singleton.MusicFlag;
        }
    }

    public void onYinxiao(bool ison) {
        // Same rule as onYinyue, applied to YinxiaoFlag.
        if (ison != SingletonBehaviour<AudioManager>.Singleton.YinxiaoFlag) {
            SingletonBehaviour<AudioManager>.Singleton.YinxiaoFlag = !SingletonBehaviour<AudioManager>.Singleton.YinxiaoFlag;
        }
    }

    public void onZhanghaoxinxi() {
        // Only a CALLFUN_RES_SUCCESS result counts as success; every other result shows the
        // notification text 20244.
        CallFunRes result = SingletonTemplate<QuickSDKMgr>.Singleton.enterUserCenter();
        if (result == CallFunRes.CALLFUN_RES_SUCCESS) {
            Logger.err("进入用户中心成功");
        } else {
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(20244), 2.0f, true);
        }
    }

    #endregion

#region 语言选择
    #region data list
    /// <summary>
    /// One component per language cell; a non-empty list marks the language panel as built, and
    /// chooseLanguageType walks it to refresh every toggle.
    /// </summary>
    private List<LanguageCellComponet> languageCellComponetList;
    #endregion

    #region 开关
    public void showLanguagePanel() {
        ui_LanguagePanel.gameObject.SetActive(true);
        // The cells are built only on the first open; later opens just show the panel with the
        // existing cells.
        if (languageCellComponetList.Count > 0) return;
        //1.销毁旧的Content的所有子物体
        for (int dex = 0; dex < ui_LanguageListContent.childCount; dex--, dex++) {
            Object.DestroyImmediate(ui_LanguageListContent.GetChild(dex).gameObject);
        }

        //2.获取当前可以选择的语言
        Dictionary<string, string> languageDT = SingletonEx<SettingCtr>.instance.getLanguageTypeData();
        // An empty table leaves the panel open with no cells and the list still empty, so the next
        // open tries to build again.
        if (languageDT.Count == 0) return;

        //3.更新当前页面
        foreach (KeyValuePair<string, string> pair in languageDT) {
            GameObject go = Object.Instantiate(ui_LanguageCell.gameObject) as GameObject;
            go.SetActive(true);
            go.transform.SetParent(ui_LanguageListContent);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;

            LanguageCellComponet comp = new LanguageCellComponet();
            // DoStart binds the cell's toggle and turns it on when its key equals the current
            // language.
            comp.DoStart(go, pair);
            languageCellComponetList.Add(comp);
        }
    }
    public void hidelanguagePanel() {
        ui_LanguagePanel.gameObject.SetActive(false);
    }
    #endregion

    #region 功能
    public void chooseLanguageType(string languageType) {
        // Empty input and re-selecting the current language are ignored. CurLanguage must change
        // before the loop: setStatus turning the old cell off fires its valueChanged, which forces
        // it back on only if its key is still the current language.
        if (string.IsNullOrEmpty(languageType) || languageType == SingletonBehaviour<Main>.Singleton.CurLanguage) return;
        //1.更新语言类型
        SingletonBehaviour<Main>.Singleton.CurLanguage = languageType;
        //2.发送事件
        GlobalED.dispatchEvent(EventId.settingLanguagetType);
        //3.更新各个选项状态
        foreach (LanguageCellComponet comp in languageCellComponetList) {
            // Turns on only the cell whose key matches languageType and turns the others off.
            comp.setStatus(languageType);
        }
    }
    #endregion
    #endregion

#region 推送消息
    #region 开关
    public void showPushPanel() {
        // Unlike the language panel, the push list is cleared and rebuilt on every open.
        ui_PushPanel.gameObject.SetActive(true);
        //1.销毁旧的Content的所有子物体
        for (int dex = 0; dex < ui_PushListContent.childCount; dex--, dex++) {
            Object.DestroyImmediate(ui_PushListContent.GetChild(dex).gameObject);
        }
        //2.获取消息列表
        List<string> MSGList = new List<string> { "消息1", "消息2", "消息3", "消息4", "消息5", "消息6", "消息7", "消息8", };
        if (MSGList.Count == 0) return;
        //3.更新当前页面
        foreach (string id in MSGList) {
            GameObject go = Object.Instantiate(ui_PushCell.gameObject) as GameObject;
            go.SetActive(true);
            go.transform.SetParent(ui_PushListContent);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;

            PushCellComponet comp = new PushCellComponet();
            // The component is not kept, so nothing here refers to these cells after creation.
            comp.DoStart(go, id);
        }
    }
    public void hidePushPanel() {
        ui_PushPanel.gameObject.SetActive(false);
    }
    #endregion 

    #endregion

#region 罪恶显示
    #region 开关
    public void showTagPanel() {
        // Rebuilt on every open, with one toggle per key of SettingModel.chooseTagDic, which the
        // model fills with the small and big build groups.
        ui_TagPanel.gameObject.SetActive(true);
        //1.销毁旧的Content的所有子物体
        for (int dex = 0; dex < ui_TagListContent.childCount; dex--, dex++) {
            Object.DestroyImmediate(ui_TagListContent.GetChild(dex).gameObject);
        }

        //2.获取可以设置的标签类型
        List<string> TagShowKeyList = new List<string>(SingletonEx<SettingCtr>.instance.Model.chooseTagDic.Keys);
        if (TagShowKeyList.Count == 0) return;

        //3.更新当前页面
        foreach (string key in TagShowKeyList) {
            GameObject go = Object.Instantiate(ui_TagCell.gameObject) as GameObject;
            go.SetActive(true);
            go.transform.SetParent(ui_TagListContent);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;

            TagCellComponet comp = new TagCellComponet();
            // DoStart takes the label and toggle state from the model and saves each later change
            // through setBuildTag.
            comp.DoStart(go, key);
        }
    }
    public void hideTagPanel() {
        ui_TagPanel.gameObject.SetActive(false);
    }
    #endregion 
    #endregion
}
