/*
 * Drives the soldier screen, which has three soldier-type tabs. Each tab shows the current bean
 * and the next bean held by SoldierMianModel. Changing tabs or receiving a matching update event
 * reloads the model and redraws both 3D previews, the stat comparison, the stars, and either the
 * upgrade cost or the running upgrade countdown. The bottom button sends an upgrade request after
 * a resource check, or asks for confirmation and then cancels the running event. Tapping a name
 * opens a pop-up detail panel for that bean, and closing the screen releases the preview render
 * textures.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;
using UnityEngine.Events;
using Data.Beans;
using Message;

public class SoldierMianView : UIView<SoldierMianView>
{
    /// <summary>
    /// 兵种界面
    /// </summary>
    public Transform ui_SoldierMianView;
    public Text ui_TitleText;
    public Button ui_BackButton;
    public Button ui_HelpBtn;

    public Transform ui_ContentPanel;
    public Transform ui_ContentBg;
    public ZUITable ui_BtnPanel;
    public Text ui_Type1TagText;
    public Text ui_Type2TagText;
    public Text ui_Type3TagText;

    /// <summary>
    /// "兵种上面的那个显示面板"
    /// </summary>
    public Text ui_LastName;
    public Transform ui_ModelBg1;
    public ZUISmoothWithMouse ui_modeObj1;
    public RawImage ui_RawImage1;
    public Camera ui_Camera1;
    public Transform ui_Module1;

    public Text ui_SXTitle;
    public Text ui_SXTitle1;
    public Transform ui_LastDataPanel;
    public Text ui_GJTitle;
    public Text ui_FYTitle;
    public Text ui_GCTitle;
    public Text ui_GJNum;
    public Text ui_FYNum;
    public Text ui_GCNum;
    public Text ui_MaxLevTip;

    public Transform ui_NextDataPanel;
    public Text ui_GJTitle1;
    public Text ui_FYTitle1;
    public Text ui_GCTitle1;
    public Text ui_GJNum1;
    public Text ui_FYNum1;
    public Text ui_GCNum1;

    /// <summary>
    /// "兵种下面的那个显示面板"
    /// </summary>
    public Text ui_NextName;
    public Text ui_MaxLevTip2;
    public Transform ui_ModelBg2;
    public ZUISmoothWithMouse ui_modeObj2;
    public RawImage ui_RawImage2;
    public Camera ui_Camera2;
    public Transform ui_Module2;

    public Transform ui_StarPanel;
    public Text ui_StarTitle;
    public Image ui_StarImage1;
    public Image ui_StarImage2;
    public Image ui_StarImage3;
    public Image ui_StarImage4;
    public Image ui_StarImage5;
    public Image ui_StarImage6;
    public Image ui_StarImage7;
    public Image ui_StarImage8;
    public Image ui_StarImage9;
    public Image ui_StarImage10;

    public Transform ui_UpgradeInfoPanel;
    public Text ui_MaxLevTip1;
    public Transform ui_EventPanel;
    public Text ui_eventTitle;
    public Image ui_TimePercent;
    public Text ui_TimePercentTxt;
    public Transform ui_NeedPanel;
    public Image ui_Icon;
    public Image ui_Icon1;
    public Text ui_ResValue;
    public Text ui_ResLimit;
    public Text ui_ResValue1;
    public Text ui_ResLimit1;
    public Button ui_Btn;
    public Text ui_BtnTxt;

    public Transform ui_DetailPanel;
    public Button ui_hideBtnPanel;
    public Text ui_TiptitleText;
    public Text ui_TitleTxt1;
    public Text ui_TitleTxt2;
    public Text ui_TitleTxt3;
    public Text ui_ContentTxt1;
    public Image ui_ResIcon1;
    public Text ui_ResTxt1;
    public Image ui_ResIcon2;
    public Text ui_ResTxt2;
    public Image ui_ResIcon3;
    public Text ui_ResTxt3;
    public Image ui_ResIcon4;
    public Text ui_ResTxt4;
    public Image ui_UseResIcon;
    public Text ui_UseResTxt;

    /*Data Set*/
    private SoldierMianModel model;
    // 渲染纹理  
    private RenderTexture renderTextureHou1 = null;
    /// <summary>
    /// These are temporary render textures that the two preview cameras draw into. showModel1 and
    /// showModel2 create them on first use, and onCloseClick returns them to the pool and clears
    /// them.
    /// </summary>
    private RenderTexture renderTextureHou2 = null;

    //信息弹窗的动效
    private PopUpViewComp comp;

    //倒计时
    private long timerId;
    /// <summary>
    /// remainTime holds the seconds left in the current event, and a timerId of 0 means no
    /// countdown timer is running. Both are shared by showEventPanel and EventCountdownCB.
    /// </summary>
    private int remainTime;
    /// <summary>
    /// totalTime is the full event length in seconds, used as the denominator of the progress fill.
    /// </summary>
    private int totalTime;

    protected override void OnLoadCompleted()
    {
        base.OnLoadCompleted();
        AutoSetGoProperty(this);

        // Registering here lets SoldierMianCtr.updateSoldierCb call EventChangeCb on this view.
        SingletonEx<SoldierMianCtr>.instance.view = this;

        RootObject.SetActive(true);
        ui_SoldierMianView.gameObject.getComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;

        // A fresh model is created on every load, so no tab or bean state is carried over from an
        // earlier visit.
        model = new SoldierMianModel();

        ui_TitleText.text = BeanFactory.getLanguageContent(10113);
        ui_BackButton.onClick.AddListener(onCloseClick);
        ui_HelpBtn.onClick.AddListener(onhelp);

        ui_Type1TagText.text = BeanFactory.getLanguageContent(20219);
        ui_Type2TagText.text = BeanFactory.getLanguageContent(20220);
        ui_Type3TagText.text = BeanFactory.getLanguageContent(20221);

        // All data drawing is driven by the tab callback; nothing else in OnLoadCompleted calls
        // displayAllData.
        ui_BtnPanel.AddChangeIndexCallback(togIndexChangeCb);


        // A Button is added to each name label so that tapping it opens the detail panel for the
        // bean it names.
        ui_LastName.gameObject.getOrAddComponent<Button>().onClick.AddListener(onlastNameClick);

        ui_SXTitle.text = BeanFactory.getLanguageContent(20222);
        ui_SXTitle1.text = BeanFactory.getLanguageContent(20223);
        ui_MaxLevTip.text = BeanFactory.getLanguageContent(20224);

        ui_GJTitle.text = BeanFactory.getLanguageContent(20225);
        ui_FYTitle.text = BeanFactory.getLanguageContent(20226);
        ui_GCTitle.text = BeanFactory.getLanguageContent(10013);

        ui_GJTitle1.text = BeanFactory.getLanguageContent(20225);
        ui_FYTitle1.text = BeanFactory.getLanguageContent(20226);
        ui_GCTitle1.text = BeanFactory.getLanguageContent(10013);

        ui_MaxLevTip2.text = BeanFactory.getLanguageContent(20231);
        ui_NextName.gameObject.getOrAddComponent<Button>().onClick.AddListener(onNextNameClick);


        ui_StarTitle.text = BeanFactory.getLanguageContent(20232);
        ui_MaxLevTip1.text = BeanFactory.getLanguageContent(20224);
        ui_eventTitle.text = BeanFactory.getLanguageContent(20233);

        ui_Btn.onClick.AddListener(onBtnClicked);
        ui_hideBtnPanel.onClick.AddListener(hideDetailPanel);

        ui_TiptitleText.text = BeanFactory.getLanguageContent(20297);
        ui_TitleTxt1.text = BeanFactory.getLanguageContent(20235);
        ui_TitleTxt2.text = BeanFactory.getLanguageContent(20237);
        ui_TitleTxt3.text = BeanFactory.getLanguageContent(20238);

        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_ResIcon1, BeanFactory.getIconNameBeanById(1).pic);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_ResIcon2, BeanFactory.getIconNameBeanById(3).pic);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_ResIcon3, BeanFactory.getIconNameBeanById(4).pic);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_ResIcon4, BeanFactory.getIconNameBeanById(6).pic);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_UseResIcon, BeanFactory.getIconNameBeanById(4).pic);

        comp = new PopUpViewComp();
        // The pop-up component is started on the content background and the panel is hidden at
        // once, so the screen opens with the detail panel closed. showDetailPanel restarts the
        // component on each open.
        comp.DoStart(ui_ContentBg.gameObject);
        popUpViewClose();

        
    }

    public void onhelp()
    {
        SingletonEx<CommonCtr>.instance.showTextTipWithNOBtn(19815009, 19815003);
    }

    public void onCloseClick()
    {
        //clear rendertexture from mem.
        RenderTexture.ReleaseTemporary(renderTextureHou1);
        // Both textures are cleared after release so that a later showModel call creates new ones
        // instead of reusing released textures.
        RenderTexture.ReleaseTemporary(renderTextureHou2);
        renderTextureHou1 = null;
        renderTextureHou2 = null;
        Singleton<SceneManagerEx>.instance.PopScene();

    }

    public void togIndexChangeCb(int index)
    {
        // The tab index maps to a soldier type: 0 gives 1, 1 gives 2, and any other index gives 3.
        int soldierType = 1;
        if (index == 0)//训练兵
        {
            soldierType = 1;
        }
        else if (index == 1)//僵尸兵
        {
            soldierType = 2;
        }
        else//灾变兵
        {
            soldierType = 3;
        }

        changeSoldierTypeOrData(soldierType);
    }

    private void changeSoldierTypeOrData(int soldierType)
    {
        // The screen redraws only when the model reports that the update succeeded; otherwise the
        // previous display stays.
        bool ret = model.updateModelData(soldierType);
        if(ret)
        {
            displayAllData();
        }
    }

    public void onlastNameClick()
    {
        if(model.curBean != null)
        {
            showDetailPanel(model.curBean);
        }
    }

    public void onNextNameClick()
    {
        if(model.nextBean != null)
        {
            showDetailPanel(model.nextBean);
        }
    }

    private void displayAllData()
    {
        // Every panel below reads model.curBean without a null check, so it must be set whenever
        // updateModelData returns true.
        showLastModelPanel();

        showLastDownPanel();

        showNextModelPanel();

        showNextDownPanel();
    }

    /// <summary>
    /// 当前兵种面板
    /// </summary>
    private void showLastModelPanel()
    {
        ui_LastName.text = model.curBean.name;

        showModel1();

       
    }


    /// <summary>
    /// 当前兵种信息面板里的Data
    /// </summary>
    private void showLastDownPanel()
    {
        ui_GJNum.text = model.curBean.attack + "";
        ui_FYNum.text = model.curBean.armor + "";
        ui_GCNum.text = model.curBean.siege + "";

        if (model.nextBean != null)
        {
            ui_NextDataPanel.gameObject.SetActive(true);
            ui_MaxLevTip.gameObject.SetActive(false);

          
            // Each next-level value goes through language template 20295 with the new value and
            // the rise cut to an int. For example, a current attack of "12.5" and a next attack of
            // "20" give "↑7". The stat fields are strings and must parse as floats.
            ui_GJNum1.text = string.Format(BeanFactory.getLanguageContent(20295), model.nextBean.attack, "↑" + (int)(float.Parse(model.nextBean.attack) - float.Parse(model.curBean.attack)));
            ui_FYNum1.text = string.Format(BeanFactory.getLanguageContent(20295), model.nextBean.armor, "↑" + (int)(float.Parse(model.nextBean.armor) - float.Parse(model.curBean.armor)));
            ui_GCNum1.text = string.Format(BeanFactory.getLanguageContent(20295), model.nextBean.siege, "↑" + (int)(float.Parse(model.nextBean.siege) - float.Parse(model.curBean.siege)));
        }
        else
        {
            // With no next bean the current soldier is at its top level, so the comparison is
            // replaced by the max-level tip.
            ui_NextDataPanel.gameObject.SetActive(false);
            ui_MaxLevTip.gameObject.SetActive(true);
        }

    }

    /// <summary>
    /// 下一兵种显示面板
    /// </summary>
    private void showNextModelPanel()
    {
        // With no next bean, the second preview is hidden and its name label shows language entry
        // 20234. showModel2 still runs so that any old model is cleared.
        if (model.nextBean != null)
        {
            ui_modeObj2.gameObject.SetActive(true);
            ui_MaxLevTip2.gameObject.SetActive(false);
            ui_NextName.text = model.nextBean.name;
        }
        else
        {
            ui_modeObj2.gameObject.SetActive(false);
            ui_MaxLevTip2.gameObject.SetActive(true);
            ui_NextName.text = BeanFactory.getLanguageContent(20234);
        }

        showModel2();
    }

    /// <summary>
    /// 下一兵种信息面板
    /// </summary>
    private void showNextDownPanel()
    {
        showStarPanel();

        showUpgradeInfoPanel();
    }

    /// <summary>
    /// 下一兵种信息面板显示星星
    /// </summary>
    private void showStarPanel()
    {
        // The number of stars shown equals the current level. Level 3 shows stars 1 to 3 and hides
        // 4 to 10, a level above 10 shows all ten, and a level of 0 shows none.
        int startCount = model.curBean.level;
        ui_StarImage1.gameObject.SetActive(startCount >= 1);
        ui_StarImage2.gameObject.SetActive(startCount >= 2);
        ui_StarImage3.gameObject.SetActive(startCount >= 3);
        ui_StarImage4.gameObject.SetActive(startCount >= 4);
        ui_StarImage5.gameObject.SetActive(startCount >= 5);
        ui_StarImage6.gameObject.SetActive(startCount >= 6);
        ui_StarImage7.gameObject.SetActive(startCount >= 7);
        ui_StarImage8.gameObject.SetActive(startCount >= 8);
        ui_StarImage9.gameObject.SetActive(startCount >= 9);
        ui_StarImage10.gameObject.SetActive(startCount >= 10);
    }

    /// <summary>
    /// 下一兵种面板的升级信息面板里的数据
    /// </summary>
    private void showUpgradeInfoPanel()
    {
        if (model.nextBean == null)
        {
            ui_UpgradeInfoPanel.gameObject.SetActive(false);
            ui_MaxLevTip1.gameObject.SetActive(true);
        }
        else
        {
            ui_UpgradeInfoPanel.gameObject.SetActive(true);
            ui_MaxLevTip1.gameObject.SetActive(false);

            showEventAndNeedPanel();
        }


    }


    private void showEventAndNeedPanel()
    {
        // With no running event the cost panel is shown. While an event runs, the countdown
        // replaces it and the button switches to the cancel text.
        if (model.curevent == null)
        {
            ui_EventPanel.gameObject.SetActive(false);
            ui_NeedPanel.gameObject.SetActive(true);
            // The button text depends on whether the next bean keeps the same grade as the current
            // one or moves to a new grade.
            if (model.nextBean.grade == model.curBean.grade)
            {
                ui_BtnTxt.text = BeanFactory.getLanguageContent(10058);
            }
            else
            {
                ui_BtnTxt.text = BeanFactory.getLanguageContent(30083);
            }
            showNeedPanel();
        }
        else
        {
            ui_EventPanel.gameObject.SetActive(true);
            ui_NeedPanel.gameObject.SetActive(false);
            ui_BtnTxt.text = BeanFactory.getLanguageContent(10060);
            showEventPanel();
        }
    }

    private void showNeedPanel()
    {
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_Icon, BeanFactory.getIconNameBeanById(6).pic);
        ui_ResValue.text = SingletonEx<DataMgr>.instance.user.Coin + "";
        // The cost comes from the current bean, and the label shows the requirement followed by
        // "/" next to the amount owned. The owned amount turns red when it is below the
        // requirement, for example 300 coins against an upgradeCash of 500.
        ui_ResLimit.text = model.curBean.upgradeCash + "/";
        ui_ResValue.color = SingletonEx<DataMgr>.instance.user.Coin >= model.curBean.upgradeCash ? Color.white : Color.red;

        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_Icon1, BeanFactory.getIconNameBeanById(19).pic);
        ui_ResValue1.text = SingletonEx<DataMgr>.instance.user.blue + "";
        ui_ResLimit1.text = model.curBean.upgradeBlueprint + "/";
        ui_ResValue1.color = SingletonEx<DataMgr>.instance.user.blue >= model.curBean.upgradeBlueprint ? Color.white : Color.red;
    }


    private void showEventPanel()
    {
        // Any earlier countdown is stopped first, so repeated redraws never leave two timers
        // decrementing remainTime.
        if (timerId > 0)
        {
            Singleton<TimeInfoMgr>.instance.StopTimer(timerId);
            timerId = 0;
        }

        if (model.curevent != null)
        {
            // 百分比进度
            remainTime = (int)ToolsEx.getRemainTime(model.curevent.endTime);
            // The event start and end times are in milliseconds and are converted to seconds. For
            // example, a start of 0 and an end of 600000 give 600.
            totalTime = (int)((model.curevent.endTime - model.curevent.startTime) * 0.001f);
            // Once the end time has passed, the remaining time is clamped to zero so the display
            // shows a finished countdown.
            remainTime = remainTime >= 0 ? remainTime : 0;
            ui_TimePercentTxt.text = ToolsEx.CoverttoCountdown(remainTime);
            // The fill shows the elapsed fraction of the event. For example, 150 seconds left of
            // 600 gives 1 - 0.25 = 0.75.
            ui_TimePercent.fillAmount = 1 - (float)remainTime / (float)totalTime;

            if (remainTime > 0)
            {
                // A timer is registered only while time remains. Its id is kept so that the next
                // redraw or the final tick can stop it.
                timerId = Singleton<TimeInfoMgr>.instance.AddTimer(1f, EventCountdownCB, remainTime, string.Empty);
            }
        }
    }


    private void EventCountdownCB()
    {
        // Each tick removes one second and recomputes the same text and fill that showEventPanel
        // sets.
        remainTime--;
        // The check on the text widget skips the UI update once the view's widgets are destroyed,
        // while the counter still runs down.
        if (ui_TimePercentTxt != null)
        {
            ui_TimePercentTxt.text = ToolsEx.CoverttoCountdown(remainTime);
            ui_TimePercent.fillAmount = 1 - (float)remainTime / (float)totalTime;
        }

        // The timer stops itself when the countdown reaches zero and resets timerId to 0.
        if (remainTime <= 0 && timerId > 0)
        {
            Singleton<TimeInfoMgr>.instance.StopTimer(timerId);
            timerId = 0;
        }
    }

    /// <summary>
    /// 升级or取消
    /// </summary>
    private void onBtnClicked()
    {
        if(model.curevent != null)//如果有事件显然是取消事件，否则则是升级事件
        {
            // The confirmation uses a two-button pop-up, and only its OK button calls
            // cancelUpgrade.
            SingletonEx<CommonCtr>.instance.ShowThirdView<string>
            (
                BeanFactory.getLanguageContent(20001),
                BeanFactory.getLanguageContent(19801063),
                PopupType.DoubleBtn, null, null, null, null, null
            ).setOk(null, cancelUpgrade);
        }
        else if (model.nextBean != null && model.curBean != null)//升级该兵种
        {
            //1.首先判断资源是否足够
            
            if (checkRes(model.curBean))
            {
                // The mask from NewbieCtr is shown before the request is sent. The upgrade targets
                // the current tab's soldier type, not a specific bean.
                SingletonEx<NewbieCtr>.instance.displayMask(true);
                SingletonEx<SoldierMianCtr>.instance.reqUpgradeSoldier(model.soldierType,SoldierEventHandleType.soldierUpgra);

            }
        }
        else
        {
            Debug.LogError("非法操作");
        }
    }


    /// <summary>
    /// 取消升级
    /// </summary>
    private void cancelUpgrade()
    {
        SingletonEx<SoldierMianCtr>.instance.reqUpgradeSoldier(model.soldierType, SoldierEventHandleType.soldierCancel);
    }

    /// <summary>
    /// Coins are checked before blueprints, and the first shortfall shows its notice and stops the
    /// check. For example, with 500 coins against an upgradeCash of 800, notice 20056 appears and
    /// blueprints are not checked. A null bean fails silently.
    /// </summary>
    private bool checkRes(t_soldierBean bean)
    {
        if(bean == null)
        {
            return false;
        }

        //判断金币是否足够
        if (SingletonEx<DataMgr>.instance.user.Coin >= bean.upgradeCash)
        {

        }
        else
        {
            SingletonEx<CommonCtr>.instance.view.AddNotify(20056, 2, true);
            return false;
        }

        //判断图纸是否足够
        if (SingletonEx<DataMgr>.instance.user.blue >= bean.upgradeBlueprint)
        {

        }
        else
        {
            SingletonEx<CommonCtr>.instance.view.AddNotify(20282, 2, true);
            return false;
        }



        return true;
    }

    private void showModel1()
    {
        destoryModelObj(ui_modeObj1, ui_Module1);

        if (model.curBean != null)
        {
            // The render texture is created once and bound to both the camera and the RawImage.
            // Later calls only swap the model under ui_Module1.
            if (renderTextureHou1 == null)
            {
                renderTextureHou1 = createTexture("testBag1");
                ui_Camera1.targetTexture = renderTextureHou1;
                ui_RawImage1.texture = ui_Camera1.targetTexture;
            }

            displayMod(ui_modeObj1, ui_Module1, model.curBean);

        }
    }


    private void showModel2()
    {
        destoryModelObj(ui_modeObj2, ui_Module2);

        if (model.nextBean != null)
        {
            if (renderTextureHou2 == null)
            {
                renderTextureHou2 = createTexture("testBag2");
                ui_Camera2.targetTexture = renderTextureHou2;
                ui_RawImage2.texture = ui_Camera2.targetTexture;
            }

            displayMod(ui_modeObj2, ui_Module2, model.nextBean);
        }
    }

    private RenderTexture createTexture(string name)
    {
        // The preview texture is 536 by 330 pixels with sRGB colour. The same size is used for
        // both previews.
        RenderTexture renTex = RenderTexture.GetTemporary((int)536, (int)330, 1, RenderTextureFormat.ARGB32, RenderTextureReadWrite.sRGB);
        renTex.name = name;
        return renTex;
    }

    private void destoryModelObj(ZUISmoothWithMouse mouseCom, Transform Module)
    {
        // DestroyImmediate removes the child at once, so the j-- keeps the index at 0 and the loop
        // deletes the first child until none remain.
        for (int j = 0; j < Module.childCount; j++)
        {
            DestroyImmediate(Module.GetChild(j).gameObject);
            j--;
        }
        // Clearing the target lets displayMod apply the bean's UI transform to the next model it
        // loads.
        mouseCom.Target = null;
    }

    private void displayMod(ZUISmoothWithMouse mouseCom, Transform Module, Data.Beans.t_soldierBean soliderBean)
    {

        Transform t = SingletonEx<SoldierMianCtr>.instance.LoadModle(soliderBean);
        if (t == null)
        {
            return;
        }
        // Passing false keeps the prefab's local values, which are then replaced by the bean's UI
        // scale, offset and rotation.
        t.SetParent(Module, false);
        Animation ani = t.GetComponent<Animation>();
        AnimationClip ac = ani.GetClipExt(AnimationExtension.getClipName(AnimStateEnum.idle));
        ani.wrapMode = WrapMode.Loop;
        ani.PlayExt(AnimStateEnum.idle);

        // The bean transform is applied only when no target is set, which destoryModelObj ensures
        // before each load.
        if (mouseCom.Target == null && t != null && SingletonEx<SoldierMianView>.instance != null)
        {
            // The scale and offset values are stored as strings and must parse as floats, while
            // the roll angles are already numeric.
            float ScaleX_UI = float.Parse(soliderBean.scaleX_UI);
            float ScaleY_UI = float.Parse(soliderBean.scaleY_UI);
            float ScaleZ_UI = float.Parse(soliderBean.scaleZ_UI);
            float offsetX_UI = float.Parse(soliderBean.offsetX_UI);
            float offsetY_UI = float.Parse(soliderBean.offsetY_UI);
            float offsetZ_UI = float.Parse(soliderBean.offsetZ_UI);
            float rollX_UI = soliderBean.rollX_UI;
            float rollY_UI = soliderBean.rollY_UI;
            float rollZ_UI = soliderBean.rollZ_UI;

            t.localScale = new Vector3(ScaleX_UI, ScaleY_UI, ScaleZ_UI);
            t.localPosition = new Vector3(offsetX_UI, offsetY_UI, offsetZ_UI);
            t.localRotation = Quaternion.Euler(new Vector3(rollX_UI, rollY_UI, rollZ_UI));
            
        }

        // Assigning the target hands the new model to the ZUISmoothWithMouse component on that
        // preview.
        mouseCom.Target = t;
        
    }

    public void EventChangeCb(int soldierType)
    {
        // Updates for other soldier types are ignored, so an event for another tab does not redraw
        // the open one.
        if(soldierType == model.soldierType)
        {
            SingletonEx<NewbieCtr>.instance.dispatchNextGuide("91+92");//防止序列帧不返回的情况

            changeSoldierTypeOrData(soldierType);
        }
    }

    private void showDetailPanel(Data.Beans.t_soldierBean bean)
    {
        // The panel is filled before it is shown, so it never appears with the previous bean's
        // values.
        displayDetailData(bean);

        ui_DetailPanel.gameObject.SetActive(true);
        comp.DoStart(ui_ContentBg.gameObject);
    }

    private void hideDetailPanel()
    {
        // The panel is hidden only through popUpViewClose, which runs when the close animation
        // completes.
        comp.onCloseCurScene(popUpViewClose);
    }

    private void popUpViewClose()
    {
        ui_DetailPanel.gameObject.SetActive(false);
    }


    private void displayDetailData(Data.Beans.t_soldierBean bean)
    {
        // Only the control text and the resource values are refreshed; the titles and icons were
        // set once in OnLoadCompleted.
        ui_ContentTxt1.text = bean.control;

        ui_ResTxt1.text = bean.titanium + "";
        ui_ResTxt2.text = bean.H2 + "";
        ui_ResTxt3.text = bean.water + "";
        ui_ResTxt4.text = bean.cash + "";
        ui_UseResTxt.text = bean.waterCost + "/h";
    }

}
