/*
 * Shows the info screen for one map building, either as a new FenCheng or YaoSai to build or as an
 * existing city with its level, upgrade needs and any running upgrade or dismantle event. Its data
 * comes from MapBuildInfoCtr's model and from DataMgr's event for the star and coordinate.
 * OnLoadCompleted prepares the shared collections and calls refreshView, which runs displayView:
 * updateData chooses the current and next beans and the status, then each display step fills one
 * section. Button handlers pass actions to MapBuildInfoCtr.buildHandle. A one-second TimeInfoMgr
 * timer drives the countdown, and reset or OnDestroy stops it.
 */
using System.Collections.Generic;
using DG.Tweening;
using Data.Beans;
using Message;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;


/// <summary>
/// Registers itself with MapBuildInfoCtr on load, so the controller can reach this view and call
/// refreshView when an event changes.
/// </summary>
public class MapBuildInfoView : UIView<MapBuildInfoView> {
    /// <summary>
    /// Backing field that onShengji switches on. It is invalid in create mode, and in detail mode
    /// it follows the running event or is normal when there is none.
    /// </summary>
    public BuildStatusType statusType;

    public Transform ui_buildSureView;
    public InputField ui_nameInputField;
    public InputfieldComp nameInputComp;
    public Text ui_hintText;
    public Text ui_coordText;
    public List<TimeCellComponent> timeCells;
    // ------------buildInforView-----------
    public BuildStatusType StatusType {
        get {
            return statusType;
        }
        set {
            statusType = value;
            switch (statusType) {
                case BuildStatusType.invalid:
                    break;
                case BuildStatusType.normal:
                    break;
                case BuildStatusType.create:
                    break;
                case BuildStatusType.upgrade:
                    break;
                case BuildStatusType.dismantle:
                    break;
                case BuildStatusType.giveUp:
                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// False while no bean is loaded. For example, level 5 with levelCap 5 gives true, which hides
    /// the requirements and the upgrade button.
    /// </summary>
    private bool isMaxLv { get { return curBuildBean != null && curBuildBean.level >= curBuildBean.levelCap; } }
    // save timeId, remainTime
    private long timeId;
    /// <summary>
    /// Seconds already spent on the current event. updateTime adds one on each tick.
    /// </summary>
    private int throughTime;
    /// <summary>
    /// Milliseconds until the event ends, measured when showRemainTime ran.
    /// </summary>
    private long remainTime;
    /// <summary>
    /// Full event length in milliseconds (endTime minus startTime).
    /// </summary>
    private long totalTime;
    /// <summary>
    /// Token cost to finish now, as last computed by displayMoney.
    /// </summary>
    private int num;
    /// <summary>
    /// Single dictionary that getResInfos clears and refills on each pass.
    /// </summary>
    private Dictionary<resType, int> limitRes;
    private t_buildBean curBuildBean;
    /// <summary>
    /// Stays null in create mode. In detail mode it is the bean whose id is the city's elementType
    /// + 1.
    /// </summary>
    private t_buildBean nextBuildBean;
    private MapBuildEvent curEvt;
    /// <summary>
    /// Set by displayResCondition and read by displayShengjiInfo, setTimeText and onShengji. At max
    /// level that method returns early, so both flags keep their values from the previous pass.
    /// </summary>
    private bool resIsSatisfy = true;
    private bool zhenglingSatify = true;

    /// <summary>
    /// top view
    /// </summary>
    public Text ui_TitleText;
    public Transform ui_MapBuildInfoView;
    public Transform ui_TopPanel;
    public Transform ui_BuildingNumBg;
    public Text ui_BuildingNumText;
    public Button ui_BackButton;
    public ZUISmoothWithMouse ui_BuildModelImage;
    public RawImage ui_modelRawImage;
    public Camera ui_modelCamera;
    public Transform ui_modelPos;
    public Transform ui_BuildingInfoListView;
    public Transform ui_BuildingInfoPanel;
    public Transform ui_BuildingDesTitleBg;
    public Text ui_BuildingDestTitle;
    public Transform ui_BuildingDesBg;
    public Text ui_BuildingDes;
    public Transform ui_BuildingEffect1Panel;
    public Transform ui_BuildingEffect2Panel;
    public Transform ui_ShengjixuqiuTitleBg;
    public Text ui_ShengjixuqiuTitle;
    public Transform ui_ShengjitiaojianBg;
    public Transform ui_TiaojianCell;
    public Transform ui_tiaojianListView;
    public Transform ui_tiaojianPanel;
    public Transform ui_buildTipTitleBg;
    public Text ui_buildTipTitleBgText;
    public Transform ui_buildTipContentBg;
    public Text ui_buildTipCellText;
    public Transform ui_ShengjiInfo;
    public Transform ui_TimeCell;
    public Transform ui_RemainTimeListView;
    public Transform ui_RemainTimePanel;
    public Text ui_TimeText;
    public Transform ui_lockTip;
    public Text ui_lockCondition;
    public Transform ui_MoneyIcon;
    public Text ui_MoneyNum;
    public Button ui_ShengjiButton;
    public Text ui_ShengjiText;
    public Transform ui_UpgradingPanel;
    public Button ui_CancelButton;
    public Text ui_CancelText;
    public Image ui_ImageNext;
    public Text ui_CurLvText;
    public Text ui_NextLvText;
    public Button ui_dismantleButton;
    public Text ui_dismantleButtonText;

    /// <summary>
    /// Order matters here: AutoSetGoProperty binds the ui_ fields before anything touches them.
    /// limitRes and timeCells must exist before refreshView, and the event is looked up for the
    /// model's star and coordinate.
    /// </summary>
    protected override void OnLoadCompleted() {
        base.OnLoadCompleted();
        AutoSetGoProperty(this);
        SingletonEx<MapBuildInfoCtr>.instance.view = this;
        // Renders this canvas with the main UI camera from CommonCtr.
        ui_MapBuildInfoView.gameObject.getComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;

        RootObject.SetActive(true);

        limitRes = new Dictionary<resType, int>();
        timeCells = new List<TimeCellComponent>();
        model = SingletonEx<MapBuildInfoCtr>.instance.Model;
        curEvt = SingletonEx<DataMgr>.instance.getMapBuildEvt(model.starId, model.coord);

        // Anything-bean 177, when it exists, replaces the default name length of 12.
        t_anythingBean bean = BeanFactory.getAnythingBean(177);
		if (bean != null) {
			inputLimitLength = bean.value;
		}

        refreshView(curEvt);
    }

    /// <summary>
    /// Replaces curEvt; a null argument means no running event. It hides the build confirm view,
    /// re-reads the model and static texts, sets up the name input, then redraws everything.
    /// </summary>
    public void refreshView(MapBuildEvent evt = null) {
        curEvt = evt;
        ui_buildSureView.gameObject.SetActive(false);
        model = SingletonEx<MapBuildInfoCtr>.instance.Model;
        ui_CancelText.text = BeanFactory.getLanguageContent(10060);
        ui_BuildingDestTitle.text = BeanFactory.getLanguageContent(30016);
        ui_dismantleButtonText.text = BeanFactory.getLanguageContent(30020);
        ui_dismantleTipText.text = BeanFactory.getLanguageContent(30128);

        ui_hintText.text = BeanFactory.getLanguageContent(30126);
        // Types other than FenCheng and YaoSai leave langId at 0.
        int langId = 0;
        if (model.buildType == MapBuildType.FenCheng) {
            langId = 30125;
        } else if (model.buildType == MapBuildType.YaoSai) {
            langId = 30124;
        }
        ui_coordText.text = string.Format(BeanFactory.getLanguageContent(langId), model.coord.ToString());
        // The input component is created once and kept. DoStart and the length limit are applied
        // again on every refresh.
        if (nameInputComp == null) {
            nameInputComp = new InputfieldComp();
        }
        nameInputComp.DoStart(ui_nameInputField.gameObject, ui_nameInputField.transform.FindChild("Placeholder").GetComponent<Text>());
        nameInputComp.limitLength = inputLimitLength;

        displayView();
    }

    /// <summary>
    /// The render texture is released only if displayModel created one. The camera and raw image
    /// are detached from it first, so neither keeps pointing at a released texture.
    /// </summary>
    protected override void OnDestroy() {
        base.OnDestroy();
        reset();
        if (buildRenderTexture != null) {
            if (ui_modelCamera != null) {
                ui_modelCamera.targetTexture = null;
            }
            if (ui_modelRawImage != null) {
                ui_modelRawImage.texture = null;
            }
            RenderTexture.ReleaseTemporary(buildRenderTexture);
            buildRenderTexture = null;
        }
    }

    /// <summary>
    /// setBuildInfo must run first, because setStatusType and every display step read curBuildBean
    /// and nextBuildBean.
    /// </summary>
    private void updateData() {
        setBuildInfo();
        setStatusType();
    }

    /// <summary>
    /// display everthing
    /// </summary>
    private void displayView() {
        // displayResCondition must run before displayShengjiInfo, which greys the button and
        // colours the time from resIsSatisfy and zhenglingSatify. The list is laid out last, once
        // all sections have their sizes.
        updateData();
        displayBuildModel();
        displayLvAndImage();
        displayBuildDetails();
        displayUpgradeEffect();
        displayHintTipView();
        displayResCondition();
        displayShengjiInfo();

        reDisplayBuildInfoListView();
    }
    /// <summary>
    /// Saves the scroll offset, rebuilds the child layout, then restores the offset, so a refresh
    /// does not jump the list. Vertical dragging is turned off afterward.
    /// </summary>
    void reDisplayBuildInfoListView() {
        UIScrollRectEx sysList = ui_BuildingInfoListView.gameObject.GetComponent<UIScrollRectEx>();
        float offset = sysList.GetOffset();
        sysList.ReListChildern();
        sysList.Reposition(false, true);
        sysList.GotoOffset(offset);
        ui_BuildingInfoListView.gameObject.getComponent<ScrollRect>().vertical = false;
    }
    /// <summary>
    /// In create mode the title is text 30015 followed by the bean name in brackets. In detail mode
    /// it shows level over cap, for example "3/10".
    /// </summary>
    private void displayLvAndImage() {
        MapBuildInfoHandleType type = model.handleType;
        switch (type) {
            case MapBuildInfoHandleType.create:
                ui_BuildingNumBg.gameObject.SetActive(false);
                ui_TitleText.text = string.Format(BeanFactory.getLanguageContent(30015) + "({0})", curBuildBean.name);
                break;
            case MapBuildInfoHandleType.detailInfo:
                ui_TitleText.text = curBuildBean.name;
                ui_BuildingNumBg.gameObject.SetActive(true);
                ui_BuildingNumText.text = curBuildBean.level.ToString() + "/" + curBuildBean.levelCap.ToString();
                break;
            default:
                break;

        }
    }
    /// <summary>
    /// Clears the previous models, then shows the bean's model through ui_modelCamera. The 406x504
    /// temporary texture is created only while the raw image has none, so refreshes reuse it. If
    /// InstantiateModel returns null, the stage stays empty.
    /// </summary>
    private void displayBuildModel() {
        // Goes backwards because DestroyImmediate removes each child at once and shifts the
        // indices.
        for (int i = ui_modelPos.childCount - 1; i >= 0; i--) {
            DestroyImmediate(ui_modelPos.GetChild(i).gameObject);
        }
        ui_BuildModelImage.Target = null;
        if (curBuildBean != null && !string.IsNullOrEmpty(curBuildBean.model)) {
            if (ui_modelRawImage.texture == null) {
                // Stored in buildRenderTexture so that OnDestroy can release it.
                RenderTexture rendertexture = RenderTexture.GetTemporary(406, 504, 1, RenderTextureFormat.ARGB32, RenderTextureReadWrite.sRGB);
                rendertexture.name = "buildRender";
                ui_modelRawImage.texture = rendertexture;
                ui_modelCamera.targetTexture = rendertexture;
                buildRenderTexture = rendertexture;
            }
            GameObject go = Res.Singleton.InstantiateModel(curBuildBean.model);
            if (go == null) {
                return;
            }
            go.transform.SetParent(ui_modelPos, false);
            go.transform.localScale = new Vector3(400, 400, 400);
        }

    }
    private void displayBuildDetails() {
        ui_BuildingDes.text = curBuildBean.desc;
    }
    /// <summary>
    /// Only create mode shows the attention text. The text box is resized to fit its content before
    /// its scroll list is laid out again.
    /// </summary>
    public void displayHintTipView() {
        if (model.handleType == MapBuildInfoHandleType.create) {
            isShowHintTipView(true);
            ui_buildTipTitleBgText.text = BeanFactory.getLanguageContent(30017);
            if (curBuildBean != null) {
                ui_buildTipCellText.text = curBuildBean.attention;
            }
            ZUITools.FixTextBoundsToItsContent(ui_buildTipCellText, false, true, 0f);
            UIScrollRectEx tipsList = ui_buildTipContentBg.gameObject.GetComponent<UIScrollRectEx>();
            reDisplayList(tipsList);
        } else {
            isShowHintTipView(false);
        }
    }

    /// <summary>
    /// Same offset-preserving relayout as reDisplayBuildInfoListView, without locking vertical
    /// scroll.
    /// </summary>
    public void reDisplayList(UIScrollRectEx sysList) {
        float offset = sysList.GetOffset();
        sysList.ReListChildern();
        sysList.Reposition(false, true);
        sysList.GotoOffset(offset);
    }
    public void isShowHintTipView(bool isShow) {
        ui_buildTipTitleBg.gameObject.SetActive(isShow);
        ui_buildTipContentBg.gameObject.SetActive(isShow);
    }
    /// <summary>
    /// fucntionEffect
    /// </summary>
    private void displayUpgradeEffect() {
        if (model.handleType == MapBuildInfoHandleType.create) {
            isShowUpgradeEffectView(false);
        } else {
            isShowUpgradeEffectView(true);
            if (curBuildBean.functionDesc1.isNullOrEmpty()) {
                ui_BuildingEffect1Panel.gameObject.SetActive(false);
            } else {
                ui_BuildingEffect1Panel.gameObject.SetActive(true);
                BuildingEffectComp buildingEffectComp1 = new BuildingEffectComp();
                buildingEffectComp1.DoStart(ui_BuildingEffect1Panel.gameObject, curBuildBean.functionDesc1, curBuildBean.numberDesc11, curBuildBean.numberDesc12);
            }

            if (curBuildBean.functionDesc2.isNullOrEmpty()) {
                ui_BuildingEffect2Panel.gameObject.SetActive(false);
            } else {
                ui_BuildingEffect2Panel.gameObject.SetActive(true);
                BuildingEffectComp buildingEffectComp2 = new BuildingEffectComp();
                buildingEffectComp2.DoStart(ui_BuildingEffect2Panel.gameObject, curBuildBean.functionDesc2, curBuildBean.numberDesc21, curBuildBean.numberDesc22);
            }
        }
    }
    private void isShowUpgradeEffectView(bool isShow) {
        ui_BuildingEffect1Panel.gameObject.SetActive(isShow);
        ui_BuildingEffect2Panel.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// resCondition
    /// </summary>
    private void displayResCondition() {
        if (isMaxLv) {
            isShowResCondition(false);
            return;
        }
        isShowResCondition(true);
        MapBuildInfoHandleType type = model.handleType;
        // Other handle types pass -1 to getLanguageContent.
        int langId = -1;
        switch (type) {
            case MapBuildInfoHandleType.create:
                langId = 10034;
                break;
            case MapBuildInfoHandleType.detailInfo:
                langId = 30018;
                break;
            default:
                break;
        }
        ui_ShengjixuqiuTitle.text = BeanFactory.getLanguageContent(langId);
        t_buildBean curBean = null;
        // Detail mode shows what the next level needs. Create mode has no next bean, so it falls
        // back to the current bean's costs.
        if (nextBuildBean != null) {
            curBean = nextBuildBean;
        } else {
            curBean = curBuildBean;
        }
        getResInfos(curBean);
        List<resType> resTypeList = new List<resType>(limitRes.Keys);
        for (int i = ui_tiaojianPanel.childCount - 1; i >= 0; i--) {
            DestroyImmediate(ui_tiaojianPanel.GetChild(i).gameObject);
        }
        // Both flags reset to true, so only the cells built in this pass can clear them.
        resIsSatisfy = true;
        zhenglingSatify = true;
        foreach (var type1 in limitRes.Keys) {
            // Negative amounts get no cell, while zero still shows. For example, titanium 500 and
            // crystal -1 gives a titanium cell only.
            if (limitRes[type1] >= 0) {
                GameObject cell = GameObject.Instantiate<GameObject>(ui_TiaojianCell.gameObject);
                cell.SetActive(true);
                cell.transform.SetParent(ui_tiaojianPanel);
                cell.transform.localScale = Vector3.one;
                cell.transform.localPosition = Vector3.zero;
                UpgradeNeedrResCellComp upgradeNeedrResCellComp = new UpgradeNeedrResCellComp();
                upgradeNeedrResCellComp.DoStart(cell);
                upgradeNeedrResCellComp.updateData(type1, limitRes[type1]);
                // An energy shortage is kept apart from the other resources so that onShengji can
                // show its own message, 20055.
                if (!upgradeNeedrResCellComp.isEnough && type1 != resType.energy) {
                    resIsSatisfy = false;
                }
                if (!upgradeNeedrResCellComp.isEnough && type1 == resType.energy) {
                    zhenglingSatify = false;
                }
            }
        }
        UIScrollRectEx sysConditionList = ui_tiaojianListView.gameObject.GetComponent<UIScrollRectEx>();
        reDisplayList(sysConditionList);
        // Turns off horizontal dragging and the mask on the condition list after layout.
        ui_tiaojianListView.gameObject.GetComponent<ScrollRect>().horizontal = false;
        ui_tiaojianListView.gameObject.GetComponent<Mask>().enabled = false;
    }
    /// <summary>
    /// Clears and refills the shared limitRes with the bean's five costs and returns that same
    /// dictionary. A null bean leaves it empty.
    /// </summary>
    public Dictionary<resType, int> getResInfos(t_buildBean bean) {
        limitRes.Clear();
        if (bean != null) {
            limitRes[resType.titanium] = bean.titanium;
            limitRes[resType.crystal] = bean.crystal;
            limitRes[resType.H2] = bean.H2;
            limitRes[resType.water] = bean.water;
            limitRes[resType.energy] = bean.energy;
        }
        return limitRes;
    }
    private void isShowResCondition(bool isShow) {
        ui_ShengjixuqiuTitleBg.gameObject.SetActive(isShow);
        ui_ShengjitiaojianBg.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// shengjiInfo
    /// </summary>
    private void displayShengjiInfo() {
        Singleton<TimeInfoMgr>.instance.StopTimer(timeId);
        isShowShengjiContent(false);
        if (resIsSatisfy && zhenglingSatify) {
            ui_ShengjiButton.gameObject.setToGray(false);
        } else {
            ui_ShengjiButton.gameObject.setToGray(true);
        }
        switch (model.handleType) {

            case MapBuildInfoHandleType.create:
                setShengJiButtonText(30019);
                setTimeText(curBuildBean.time);
                break;
            case MapBuildInfoHandleType.detailInfo:
                // A running event shows its countdown. With no event it shows either the max-level
                // text or the next level's build time, with the dismantle button visible.
                if (curEvt != null) {
                    showRemainTime();
                } else {
                    if (isMaxLv) {
                        ui_ShengjiButton.gameObject.SetActive(false);
                        setTimeText(BeanFactory.getLanguageContent(10035));
                    } else {
                        setShengJiButtonText(10058);
                        setTimeText(nextBuildBean.time);
                    }
                    ui_dismantleButton.gameObject.SetActive(true);
                    ui_UpgradingPanel.gameObject.SetActive(false);
                    ui_CancelButton.gameObject.SetActive(false);
                    ui_tiaojianListView.gameObject.SetActive(true);
                }
                break;
            default:
                break;
        }

    }
    private void setShengJiButtonText(int id) {
        ui_ShengjiButton.gameObject.SetActive(true);
        ui_ShengjiText.text = BeanFactory.getLanguageContent(id);
    }
    /// <summary>
    /// The prefix is deep blue in create mode or when every need is met, and red otherwise. The
    /// countdown for time follows it.
    /// </summary>
    private void setTimeText(int time) {
        string color = string.Empty;
        if (model.handleType == MapBuildInfoHandleType.create) {
            color = ColorUtility.ToHtmlStringRGBA(ColorEx.blueDeep);
        } else if (resIsSatisfy && zhenglingSatify) {
            color = ColorUtility.ToHtmlStringRGBA(ColorEx.blueDeep);
        } else {
            color = ColorUtility.ToHtmlStringRGBA(Color.red);
        }
        // The rich-text colour tag covers only the prefix. setTimeText then sets the Text's base
        // colour, which the countdown part uses.
        string timeStr = string.Format("<color=#{0}>" + BeanFactory.getLanguageContent(10033) + " </color>", color) + ToolsEx.CoverttoCountdown(time);
        setTimeText(timeStr);
    }
    /// <summary>
    /// An empty string hides the time line instead of showing a blank one.
    /// </summary>
    private void setTimeText(string txt) {
        if (StringExtension.isNullOrEmpty(txt)) {
            ui_TimeText.gameObject.SetActive(false);
        } else {
            ui_TimeText.gameObject.SetActive(true);
            ui_TimeText.text = txt;
            ui_TimeText.color = ColorEx.blueNormal;
        }
    }
    /// <summary>
    /// Switches only the direct children of ui_ShengjiInfo. Their own children keep whatever state
    /// they had.
    /// </summary>
    private void isShowShengjiContent(bool isShow) {
        int childCount = ui_ShengjiInfo.childCount;
        Transform child = null;
        for (int i = 0; i < childCount; i++) {
            child = ui_ShengjiInfo.GetChild(i);
            child.gameObject.SetActive(isShow);
        }
    }
    /// <summary>
    /// Upgrades show current and next level with the cost icon, and dismantles show text 30064
    /// instead. Times are in milliseconds; for example start 0, end 600000 and now 240000 give
    /// remainTime 360000, throughTime 240 and interval 60000.
    /// </summary>
    private void showRemainTime() {
        if (curEvt == null) {
            return;
        }
        ui_MoneyIcon.gameObject.SetActive(false);
        if (curEvt.type == MapBuildEvtType.upgrade) {
            ui_CurLvText.gameObject.SetActive(true);
            ui_ImageNext.gameObject.SetActive(true);
            ui_CurLvText.text = "Lv. " + curBuildBean.level;
            if (nextBuildBean != null) {
                ui_NextLvText.text = "Lv. " + nextBuildBean.level;
            }
            setShengJiButtonText(10059);
            ui_MoneyIcon.gameObject.SetActive(true);
        } else if (curEvt.type == MapBuildEvtType.dismantle) {
            ui_CurLvText.gameObject.SetActive(false);
            ui_ImageNext.gameObject.SetActive(false);
            ui_NextLvText.text = BeanFactory.getLanguageContent(30064);
        }
        ui_UpgradingPanel.gameObject.SetActive(true);
        ui_CancelButton.gameObject.SetActive(true);
        ui_tiaojianListView.gameObject.SetActive(false);
        ui_RemainTimeListView.gameObject.SetActive(true);
        ui_MoneyNum.text = string.Empty;
        long interval = 0L;
        totalTime = curEvt.endTime - curEvt.startTime;
        remainTime = curEvt.endTime - TimeUtils.currentMilliseconds(false);
        // The cast happens before the division, so the elapsed seconds are truncated integer
        // seconds.
        throughTime = (int)(totalTime - remainTime) / 1000;
        interval = totalTime / (10);
        for (int i = ui_RemainTimePanel.childCount - 1; i >= 0; i--) {
            DestroyImmediate(ui_RemainTimePanel.GetChild(i).gameObject);
        }
        // Builds ten bar cells. Cell i starts at interval*i and spans one interval, and each also
        // gets the elapsed seconds so it can show its own progress.
        for (int i = 0; i < 10; i++) {
            GameObject cell = GameObject.Instantiate<GameObject>(ui_TimeCell.gameObject);
            cell.SetActive(true);
            cell.transform.SetParent(ui_RemainTimePanel);
            cell.transform.localScale = Vector3.one;
            cell.transform.localPosition = Vector3.zero;
            TimeCellComponent timeCellComponent = new TimeCellComponent();
            timeCellComponent.DoStart(cell.transform, interval * i, interval, throughTime);
            timeCells.Add(timeCellComponent);
        }
        Singleton<TimeInfoMgr>.instance.StopTimer(timeId);
        // Shows ui_TimeText and sets its colour. The next line replaces the text with a white
        // label and the remaining seconds, totalTime/1000 - throughTime.
        setTimeText((int)remainTime);
        ui_TimeText.text = "<color=white>" + BeanFactory.getLanguageContent(10033) + "</color>  " + (ToolsEx.CoverttoCountdown((int)(totalTime / 1000 - throughTime)));

        // Ticks once a second, remainTime/1000 times (360 in the example above), and calls
        // updateTime on each tick.
        timeId = Singleton<TimeInfoMgr>.instance.AddTimer(1f, new TimeInfoMgr.Action(updateTime), ((int)remainTime / 1000), string.Empty);

        displayMoney();

        UIScrollRectEx sysConditionList = ui_RemainTimeListView.gameObject.GetComponent<UIScrollRectEx>();
        reDisplayList(sysConditionList);
    }
    /// <summary>
    /// After the tick that pushes throughTime past the total seconds, the text shows 00:00:00 and
    /// the timer stops. The cost is recomputed on every tick.
    /// </summary>
    private void updateTime() {
        throughTime++;
        if (throughTime > totalTime / 1000) {
            ui_TimeText.text = "<color=white>" + BeanFactory.getLanguageContent(10033) + "</color>  " + "00:00:00";
            Singleton<TimeInfoMgr>.instance.StopTimer(timeId);
        } else {
            ui_TimeText.text = ("<color=white>" + BeanFactory.getLanguageContent(10033) + "</color>  ") + (ToolsEx.CoverttoCountdown((int)(totalTime / 1000 - throughTime)));
        }
        displayMoney();
    }

    /// <summary>
    /// Cost depends on the seconds left. With 360 left, getUpgradeNeedMoney(360) is shown in red,
    /// and the button image is greyed, when it exceeds the user's tokens.
    /// </summary>
    private void displayMoney() {
        int throughTime1 = 0;
        throughTime1 = (int)(totalTime / 1000 - throughTime);
        num = ToolsEx.getUpgradeNeedMoney(throughTime1);
        if (num > SingletonEx<DataMgr>.instance.user.token) {
            ui_MoneyNum.text = "<color=red>" + num.ToString() + "</color>";
            ToolsExEVDATO.ImageGreyToggle(ui_ShengjiButton.gameObject.GetComponent<Image>(), true);
        } else {
            ui_MoneyNum.text = num.ToString();
            ToolsExEVDATO.ImageGreyToggle(ui_ShengjiButton.gameObject.GetComponent<Image>(), false);
        }
    }
    /// <summary>
    /// FenCheng maps to bean 130000 and YaoSai to 140000. Any other type asks for id -1.
    /// </summary>
    private t_buildBean getBuildBean(MapBuildType type) {

        int buildId = -1;
        switch (type) {
            case MapBuildType.FenCheng:
                buildId = 130000;
                break;
            case MapBuildType.YaoSai:
                buildId = 140000;
                break;
            default:
                break;
        }
        return BeanFactory.getBuildBean(buildId);
    }
    /// <summary>
    /// ///setBuidlInfo
    /// </summary>

    public void setBuildInfo() {
        MapBuildInfoModel model = SingletonEx<MapBuildInfoCtr>.instance.Model;
        MapBuildInfoHandleType type = model.handleType;
        switch (type) {
            case MapBuildInfoHandleType.create:
                curBuildBean = getBuildBean(model.buildType);
                nextBuildBean = null;
                break;
            case MapBuildInfoHandleType.detailInfo:
                int starId = model.starId;
                Vector2 coord = model.coord;
                City city1 = model.city;
                if (city1 != null) {
                    curBuildBean = BeanFactory.getBuildBean(city1.elementType);
                    nextBuildBean = BeanFactory.getBuildBean(city1.elementType + 1);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Create mode is invalid, and detail mode with no event is normal. An end event reloads the
    /// view with no event, so that inner pass sets normal before this call returns.
    /// </summary>
    public void setStatusType() {
        MapBuildInfoHandleType type = SingletonEx<MapBuildInfoCtr>.instance.Model.handleType;
        switch (type) {
            case MapBuildInfoHandleType.create:
                StatusType = BuildStatusType.invalid;
                break;
            case MapBuildInfoHandleType.detailInfo:
                if (curEvt == null) {
                    StatusType = BuildStatusType.normal;
                } else if (curEvt.type == MapBuildEvtType.end) {
                    refreshView(null);
                } else {
                    StatusType = (BuildStatusType)curEvt.type;
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// button事件
    /// </summary>
    protected override void AddListener() {
        base.AddListener();
        removeListeners();
        ui_BackButton.onClick.AddListener(onBack);
        ui_ShengjiButton.onClick.AddListener(onShengji);
        ui_CancelButton.onClick.AddListener(cancelUpgrade);
        ui_dismantleButton.onClick.AddListener(onDismantle);
    }
    private void removeListeners() {
        ui_BackButton.onClick.RemoveListener(onBack);
        ui_ShengjiButton.onClick.RemoveListener(onShengji);
        ui_CancelButton.onClick.RemoveListener(cancelUpgrade);
        ui_dismantleButton.onClick.RemoveListener(onDismantle);
    }
    /// <summary>
    /// Invalid (create mode) checks resources, then energy, then asks for confirmation. Normal
    /// upgrades only while the city level is 5 or less. During a running event the same button
    /// finishes an upgrade with tokens, or cancels a dismantle or give-up.
    /// </summary>
    private void onShengji() {
        switch (statusType) {
            case BuildStatusType.invalid:
                if (!resIsSatisfy) {
                    SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10355), 2f, true);
                    return;
                }
                if (!zhenglingSatify) {
                    SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(20055), 2f, true);
                    return;
                }
                showBuildSureView();
                break;
            case BuildStatusType.normal:
                if (SingletonEx<MapBuildInfoCtr>.instance.Model.city.level <= 5) {
                    if (!resIsSatisfy) {
                        SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10356), 2f, true);
                        return;
                    }
                    if (!zhenglingSatify) {
                        SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(20055), 2f, true);
                        return;
                    }
                    upgradeBuild();
                }
                break;
            case BuildStatusType.create:

                break;
            case BuildStatusType.upgrade:
                onCompleteUpgradeBuild();
                break;
            case BuildStatusType.dismantle:
                cancelDismantle();
                break;
            case BuildStatusType.giveUp:
                cancelGiveUp();
                break;
            default:
                break;
        }

    }
    /// <summary>
    /// Cancel button handler; it sends handlecancel whatever the event type is.
    /// </summary>
    public void cancelUpgrade() {
        SingletonEx<MapBuildInfoCtr>.instance.buildHandle(MapBuildHandleType.handlecancel, string.Empty);
    }

    /// <summary>
    /// 放弃 提醒是否放弃
    /// </summary>
    public void cancelGiveUp() {
        SingletonEx<MapBuildInfoCtr>.instance.buildHandle(MapBuildHandleType.handlecancel, string.Empty);
    }
    /// <summary>
    /// 完成建造
    /// </summary>
    public void onCompleteUpgradeBuild() {
        // The cost comes from the event's remaining time. ShowIsCanBuyView decides whether
        // handleComplete is sent.
        if (curEvt != null) {
            int num1 = ToolsEx.getUpgradeNeedMoney((int)ToolsEx.getRemainTime(curEvt.endTime));
            if (ToolsEx.ShowIsCanBuyView(num1)) {
                SingletonEx<MapBuildInfoCtr>.instance.buildHandle(MapBuildHandleType.handleComplete, string.Empty);
            }

        }
    }
    /// <summary>
    /// 建造升级
    /// </summary>
    public void upgradeBuild() {
        SingletonEx<MapBuildInfoCtr>.instance.buildHandle(MapBuildHandleType.handleupgrade, string.Empty);
    }

    /// <summary>
    /// 界面返回
    /// </summary>
    public void onBack() {
        // reset removes the listeners and stops the timer before the popups close and the scene is
        // popped.
        fadeView(true);
        reset();
        SingletonEx<CommonCtr>.instance.hideAllPopUpView();
        Singleton<SceneManagerEx>.instance.PopScene();

        //退出该界面,清除数据
    }

    /// <summary>
    /// 点击此处返回到Root界面
    /// </summary>
    private void onBackToRootView() {
        // Leaves this view first, then asks BuildingInterfaceCtr to go back as well.
        onBack();
        SingletonEx<BuildingInterfaceCtr>.instance.onBack();
    }

    /// <summary>
    /// reset时要做的事情
    /// </summary>
    private void reset() {
        removeListeners();
        Singleton<TimeInfoMgr>.instance.StopTimer(timeId);
    }

    /// <summary>
    /// ifDismantle
    /// </summary>
    public void onDismantle() {
        showDismantleSureView();
        //需要弹框确认
    }
    /// <summary>
    /// OK
    /// </summary>
    private void showBuildSureView() {
        // Shows ui_buildSureView as a two-button popup: OK calls okBuild and cancel calls
        // cancelBuildCallBack.
        string content = BeanFactory.getLanguageContent(30012);
        SingletonEx<CommonCtr>.instance.ShowThirdView<Transform>(content, ui_buildSureView.transform, PopupType.DoubleBtn, null,
        new UnityAction(okBuild), null, new UnityAction(cancelBuildCallBack), null);
    }

    public void cancelBuildCallBack() {
    }

    /// <summary>
    /// The default name is the bean name plus one more than the cities of that element type; with
    /// two FenJiDi cities it is name + "3". A typed name replaces it. Then the build request is
    /// sent, a sound plays, and the view closes.
    /// </summary>
    public void okBuild() {
        EnumMapElementType type = EnumMapElementType.invalid;
        if (model.buildType == MapBuildType.FenCheng) {
            type = EnumMapElementType.FenJiDi;
        } else if (model.buildType == MapBuildType.YaoSai) {
            type = EnumMapElementType.BingZhan;
        }
        int num = SingletonEx<DataMgr>.instance.getCityByType(type).Count + 1;
        string name = curBuildBean.name + num.ToString();
        if (!string.IsNullOrEmpty(ui_nameInputField.text)) {
            name = ui_nameInputField.text;
        }

        SingletonEx<MapBuildInfoCtr>.instance.buildHandle(MapBuildHandleType.handlebuild, name);

        SingletonBehaviour<AudioManager>.Singleton.PlayUIMusicById(2, 2f, false);
        SingletonEx<CommonCtr>.instance.hidePopUpView();
        Singleton<SceneManagerEx>.instance.PopScene();
    }

    private void showDismantleSureView() {
        // Only OK has a callback. Cancel passes null and sends nothing.
        string content = BeanFactory.getLanguageContent(10066);
        SingletonEx<CommonCtr>.instance.ShowThirdView<Transform>(content, ui_dismantleSureView.transform, PopupType.DoubleBtn, null,
        new UnityAction(okDismantle), null, null, null);
    }

    public void cancelDismantle() {
        SingletonEx<MapBuildInfoCtr>.instance.buildHandle(MapBuildHandleType.handlecancel, string.Empty);
    }
    /// <summary>
    /// Sends the dismantle request and closes the popup. Unlike okBuild, it leaves this view on
    /// screen.
    /// </summary>
    public void okDismantle() {
        SingletonEx<MapBuildInfoCtr>.instance.buildHandle(MapBuildHandleType.handledismantle, string.Empty);
        SingletonEx<CommonCtr>.instance.hidePopUpView();
    }

    /// <summary>
    /// Content root handed to the dismantle confirmation popup.
    /// </summary>
    public Transform ui_dismantleSureView;

    public Text ui_dismantleSureText;

    /// <summary>
    /// Filled from text 30128 on each refreshView.
    /// </summary>
    public Text ui_dismantleTipText;
    /// <summary>
    /// 淡入淡出设置
    /// </summary>
    /// <param name="isFade">true:淡入；false:淡出</param>
    private void fadeView(bool isFade) {
        if (isFade) {
        }
    }
    /// <summary>
    /// Re-read from MapBuildInfoCtr in OnLoadCompleted and refreshView. setBuildInfo and
    /// setStatusType read the controller's model directly.
    /// </summary>
    public MapBuildInfoModel model;
    /// <summary>
    /// Maximum name length; anything-bean 177 replaces it when present.
    /// </summary>
    private int inputLimitLength = 12;
    /// <summary>
    /// Owned by this view: created once in displayBuildModel and released in OnDestroy.
    /// </summary>
    private RenderTexture buildRenderTexture;
}
