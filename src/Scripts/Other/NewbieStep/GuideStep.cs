/*
 * Runs one tutorial step as a window. It loads the step's table row from the id passed in, then
 * waits for its trigger event, or shows at once or after a delay. Once shown, it dims everything
 * around a highlighted rectangle and polls pointer input until the configured finishing action
 * happens, then calls Guide.stepForwad. Calls flow setParameter → onWinOpen → showGuide → Update →
 * updateTouch/updateMouse → checkTrigger → trigger methods. finishStep restores the sound and the
 * scroll views, reports the guide finished, clears references and closes the window. Content's
 * CanvasGroup alpha goes from 0 (initComponents) to 1 (showGuide), and Update only handles input
 * at 1.
 */
using Data.Beans;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class GuideStep : BaseWindowBehavior
{
    /// <summary>
    /// The action that completes the step. Click, Slide and MouseDown are detected in checkTrigger
    /// from pointer samples. CodingEvent is completed by the triggerCodeingEvent listener instead,
    /// and Update skips pointer handling for it.
    /// </summary>
    public enum OperateType
    {
        Click,
        Slide,
        Drag,
        CodingEvent,
        MouseDown
    }

    /// <summary>
    /// 触发事件
    /// </summary>
    [Header("触发事件")]
    public GuideEventId Trigger;

    /// <summary>
    /// Used only when Trigger is not AutoTrigger: onWinOpen sets Content active to this value while
    /// waiting. Content then carries an enabled clear Image, so true blocks taps to the UI beneath
    /// before the guide appears.
    /// </summary>
    [Header("引导出现前是否锁屏")]
    public bool LockScreenBeforeGuide = true;

    /// <summary>
    /// 引导完成的方式
    /// </summary>
    [Header("引导完成方式")]
    public OperateType Type;

    /// <summary>
    /// Listened to only when Type is CodingEvent. For doGuideStep_EVDATO the event data is a
    /// '+'-separated list of step ids. For onWindowOpen/onWindowClose the data is compared with
    /// WindowName.
    /// </summary>
    [Header("引导结束事件(Type=CodingEvent 生效)")]
    public GuideEventId CodeEvent = GuideEventId.doGuideStep_EVDATO;

    /// <summary>
    /// May hold several window names joined by '+'; an exact match with any one of them completes
    /// the step.
    /// </summary>
    [Header("窗口名字(codingevent = windowClose/windowOpen)")]
    public string WindowName = "PlayerBagMain";

    /// <summary>
    /// When false, updateException returns at once, so the repeated-tap help popup never appears.
    /// </summary>
    [Header("是否有操作提示")]
    public bool WithHelp = true;

    /// <summary>
    /// 是否为全屏响应
    /// </summary>
    [Header("是否为全屏响应")]
    public bool IsFullScreen;

    /// <summary>
    /// 是否触发过
    /// </summary>
    [HideInInspector]
    public bool Triggered;


    [Header("引导者")]
    public Transform Guider;
    [Header("引导者说话的文本框")]
    public Text GuiderTxt;
    [Header("引导显示内容")]
    public Transform Content;

    /// <summary>
    /// 是否暂停
    /// </summary>
    public bool pauseBattle { get; set; }

    /// <summary>
    /// Holds the "Mouse" cooldown used by updateException and addMouse; dispose sets it to null,
    /// which makes both return early.
    /// </summary>
    protected CoolDownManager coolMrg = new CoolDownManager();
    /// <summary>
    /// Cooldown length handed to addCoolDown each time addMouse counts a release.
    /// </summary>
    protected long mouseSpace = 100;
    protected int currentMouseTime = 0;
    /// <summary>
    /// addMouse shows the help popup when the count exceeds this. With 5, the sixth counted release
    /// shows it and resets the count to 0.
    /// </summary>
    protected int exceptionMouseTime = 5;
    /// <summary>
    /// Used both as a tag and as a layer name. Raycast hits carrying either are treated as the
    /// dimming mask rather than a real target.
    /// </summary>
    protected const string maskLayer = "GuideUI";
    protected const string targetLayer = "GuideProtected";

    /// <summary>
    /// Parsed from the window parameter; stays 0 when no parameter is given.
    /// </summary>
    public int StepId { get; private set; }
    public GuideNewbie Guide;
    /// <summary>
    /// Null when no row exists for StepId, and after dispose; most steps below check it before
    /// reading step data.
    /// </summary>
    private t_newbie_stepBean bean;
    /// <summary>
    /// ScrollRects under PanelPopup that showGuide disabled. Entries that were already disabled are
    /// replaced with null so finishStep re-enables only the ones this step turned off.
    /// </summary>
    private ScrollRect[] scrolls;

    /// <summary>
    /// Static, so the first showRect call caches the parent Canvas and later steps reuse it without
    /// searching.
    /// </summary>
    private static Canvas canvas;
    private Vector3 tempPos = Vector3.zero;
    /// <summary>
    /// -1 means no step sound is playing; finishStep removes the sound only otherwise.
    /// </summary>
    private long sndId = -1;

    /// <summary>
    /// 是否在做操作
    /// </summary>
    public bool Doing { get; private set; }

    /// <summary>
    /// The previous pointer sample. checkTrigger pairs it with the current one to recognise
    /// down-then-up (click) and down-then-held (slide).
    /// </summary>
    protected MouseData lastMouse = new MouseData();

    /// <summary>
    /// One pointer sample. MouseType is 1 for press, 2 for release and 3 for held or moved. RealObj
    /// is the topmost raycast hit; Obj and Position are filled only when that hit is not part of
    /// the mask.
    /// </summary>
    public class MouseData
    {
        public int MouseType;
        public GameObject Obj;
        public GameObject RealObj;
        public Vector2 Position;
    }

    private Transform jiazu;//引导家族站

    private Transform ImageRect;//mask矩形(甜甜有鱼新手12步)

    /// <summary>
    /// Assigned in onWinOpen, so it refers to the step window opened most recently.
    /// </summary>
    public static GuideStep _inatance;

    public static GuideStep instance
    {
        get
        {
            return _inatance;
        }
    }


    /// <summary>
    /// The parameter's string form is parsed with int.Parse, which throws on non-numeric text.
    /// Battle pause defaults to true and is switched off only for step 4.
    /// </summary>
    public override void setParameter(object param)
    {
        base.setParameter(param);
        if (param != null)
        {
            StepId = int.Parse(param.ToString());
            bean = BeanFactory.getNewbieStepBean(StepId);
        }
        //默认暂停战斗
        this.pauseBattle = true;
        //新手流程第4步不暂停战斗
        if (StepId == 4)
        {
            this.pauseBattle = false;
        }
    }

    /// <summary>
    /// Falls back to child lookups for unset fields and hides Content at alpha 0 before deciding
    /// when to show.
    /// </summary>
    public override void onWinOpen()
    {
        base.onWinOpen();

        _inatance = this;

        initComponents();

        if (bean == null)
        {
            Logger.err("找不到新手引导数据 -> id: " + StepId);
            finishStep();
        }

        // AutoTrigger steps show at once, or after GuideException.getStepDelay seconds when that
        // is positive. Any other Trigger registers checkShowGuide on that event id and waits.
        if (Trigger == GuideEventId.AutoTrigger)
        {
            float delay = GuideException.getStepDelay(StepId);
            if (delay > 0)
            {
                delayCall(delay, showGuide, null);
            }
            else
            {
                showGuide();
            }
        }
        else
        {
            SingletonTemplate<GlobalED>.Singleton.ED.addListener((int)Trigger, checkShowGuide);
            if (Content != null)
            {
                Content.gameObject.SetActive(LockScreenBeforeGuide);
            }
        }
    }

    static System.Action ob;

    /// <summary>
    /// When both the step row and Guide are set, the guide is reported finished as soon as the
    /// window opens. This uses the same event 5000002 and request as finishStep.
    /// </summary>
    public override void onLateWinOpen()
    {
        base.onLateWinOpen();

        if (bean == null)//甜甜有鱼_终极新手引导
        {
            return;
        }

        if (bean != null && Guide != null )
        {
            SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(5000002, Guide.GuideId+"+1");
            SingletonEx<NewbieCtr>.instance.reqFinishGuide(Guide.GuideId, -1);

            t_newbieBean newban = BeanFactory.getNewbieBean(Guide.GuideId);
        }
    }

    /// <summary>
    /// Event 5000017 carries '+'-separated step ids and shows the guide only if StepId is among
    /// them; with data "3+7", step 7 shows and step 5 keeps waiting. Any other event shows it
    /// unconditionally.
    /// </summary>
    private void checkShowGuide(BaseEvent evt)
    {
        if (evt.EventId == 5000017)
        {
            int[] c = evt.Data.ToString().splitToIntArray('+');
            foreach (var item in c)
            {
                if (item == StepId)
                {
                    showGuide();
                    break;
                }
            }
        }
        else
        {
            //condition 条件
            showGuide();
        }
    }

    /// <summary>
    /// Order matters. Overlapping windows close, and the trigger listener is removed so later
    /// events cannot show the guide again. The mask is positioned and the text filled, then 5000011
    /// is announced with StepId. Finally showRect builds the dim panels before adjustImgName, and
    /// Content's alpha is raised to 1, which enables input handling in Update.
    /// </summary>
    protected void showGuide(object evt = null)
    {
        WindowManager.Singleton.close("MailMain");
        WindowManager.Singleton.close(WinNames.UIWindowSystem);

        Triggered = true;

        SingletonTemplate<GlobalED>.Singleton.ED.removeListener((int)Trigger, checkShowGuide);

        //共用引导音效
        if (bean != null && !string.IsNullOrEmpty(bean.sound))
        {
            sndId = AudioManager.Singleton.play(bean.sound);
            // Ties the STEP_GUIDE volume flag to this sound; finishStep sets STEP_GUIDE_UNDO
            // afterwards.
            AudioManager.Singleton.setVolumeFlag((int)AudioManager.VolumeFlag.STEP_GUIDE, sndId);
        }

        //关闭装备引导
        if (StepId == 204 && SingletonTemplate<CharacterService>.Singleton.Level == 1)
        {
            delayCall(0.2f, () =>
            {
                SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(101173, null);
            });
        }

        #region 设置遮罩

        //当满足条件时，当前新手引导界面寻找ImageRect
        if (bean != null && bean.t_id == 217)//当新手引导为甜甜有鱼_新手：12步
        {
            ImageRect = transform.FindChild("PanelContent/PanelBG/ImageRect");
            if (ImageRect == null)//当没有寻到ImageRect时，重新寻找
            {
                ImageRect = transform.FindChild("PanelContent/PanelBG/arrowGroup/ImageRect");
            }

            RectTransform IRect = ImageRect.GetComponent<RectTransform>();

            // Two levels above this window, under PanelHUD; two prefab instance names are tried in
            // turn.
            Transform mainCity = transform.parent.parent.FindChild("PanelHUD/MainCityMain(Clone)");
            if (mainCity == null)
            {
                mainCity = transform.parent.parent.FindChild("PanelHUD/MainCityMain_IOS(Clone)");
            }
            if (mainCity != null)
            {
                jiazu = mainCity.GetComponent<MainCityLevelRelatedMrg>().GetJiaZuZhan();//查找到家族站的位置
                ImageRect.position = jiazu.position;//将mask设置到家族战的位置
            }
        }

        #endregion

        // A fresh sample, so a press made before the guide appeared cannot pair with the first
        // release and count as a click.
        lastMouse = new MouseData();
        if (bean != null)
        {
            // If there is no text field or the row has no description, the guider figure is hidden
            // instead of showing empty text.
            if (GuiderTxt != null && !string.IsNullOrEmpty(bean.describe))
            {
                GuiderTxt.text = bean.describe;
            }
            else if (Guider != null)
            {
                Guider.gameObject.SetActive(false);
            }
        }

        if (Type == OperateType.CodingEvent)
        {
            SingletonTemplate<GlobalED>.Singleton.ED.addListener((int)CodeEvent, triggerCodeingEvent);
        }

        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(5000011, StepId);

        // Lists in popups are frozen so a drag during the step does not scroll content behind the
        // guide.
        CanvasScaler canvasScaler = FindObjectOfType<CanvasScaler>();
        if (canvasScaler != null)
        {
            Transform popupLayer = canvasScaler.transform.FindChild("PanelPopup");
            if (popupLayer != null && popupLayer.childCount > 0)
            {
                scrolls = popupLayer.GetComponentsInChildren<ScrollRect>();
                for (int i = 0; i < scrolls.Length; i++)
                {
                    if (scrolls[i].enabled)
                    {
                        scrolls[i].enabled = false;
                    }
                    else
                    {
                        scrolls[i] = null;
                    }
                }
            }
        }

        if (Content != null)
        {
            Content.gameObject.SetActive(true);
        }

        // showRect runs first because it may enable Content's clear Image when there is no
        // highlight rectangle.
        showRect();
        adjustImgName();

        // The full-screen clear Image stays enabled only for full-screen Click steps. In every
        // other case it is disabled so raycasts reach the real target beneath.
        if (!IsFullScreen || Type != OperateType.Click)
        {
            Content.gameObject.getOrAddComponent<Image>().enabled = false;
        }
        // Update waits for exactly this alpha of 1 before reading input.
        Content.gameObject.getOrAddComponent<CanvasGroup>().alpha = 1;

        stepExcetion();
    }

    /// <summary>
    /// 步骤异常处理
    /// </summary>
    private void stepExcetion()
    {
        if (bean != null)
        {
            switch (bean.t_id)
            {
                case 101://头像栏,引导没屏蔽
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// 调整引导人物与对话框的显示
    /// </summary>
    private void adjustImgName()
    {
        if (transform.FindChild("PanelContent")==null)
        {
            return;
        }
        if (transform.FindChild("PanelContent/ImageMeizi") == null)
        {
            return;
        }
        UnityEngine.UI.Image ImageMeizi = transform.FindChild("PanelContent/ImageMeizi").GetComponent<UnityEngine.UI.Image>();
        if (ImageMeizi != null)
        {
            ImageMeizi.SetNativeSize();
            // The 10-unit lift is relative, so it is added again on every call.
            ImageMeizi.rectTransform.anchoredPosition += new Vector2(0, 10);
            ImageMeizi.gameObject.getOrAddComponent<CanvasGroup>().ignoreParentGroups = true;
            ImageMeizi.gameObject.getOrAddComponent<CanvasGroup>().blocksRaycasts = false;
            ImageMeizi.gameObject.getOrAddComponent<CanvasGroup>().interactable = false;
        }
        Transform Image = transform.FindChild("PanelContent/ImageMeizi/Image");
        Transform Text1 = null;
        if (Image != null)
        {
            Text1 = transform.FindChild("PanelContent/ImageMeizi/Image/Text");
        }
        Transform ImageMeizi1 = transform.FindChild("PanelContent/ImageMeizi");
        Transform ImageDialog = transform.FindChild("PanelContent/ImageMeizi/ImageDialog");
        Transform Text33 = null;
        if (ImageDialog != null)
        {
            Text33 = transform.FindChild("PanelContent/ImageMeizi/ImageDialog/Text");
        }
        Text33.GetComponent<Text>().color = Color.white;
        Text1.gameObject.getOrAddComponent<Outline>().effectColor = Color.black;
        if (Image != null && ImageMeizi1 != null)
        {
            Image.GetComponent<UnityEngine.UI.Image>().type = UnityEngine.UI.Image.Type.Simple;
            Image.GetComponent<UnityEngine.UI.Image>().SetNativeSize();
            Image.GetComponent<RectTransform>().anchorMin = new Vector2(0, 1);
            Image.GetComponent<RectTransform>().anchorMax = new Vector2(0, 1);
            Image.GetComponent<RectTransform>().anchoredPosition = new Vector2(213, -58);

            if (ImageDialog != null)
            {
                ImageDialog.rectTransform().sizeDelta = new Vector2(350, 145);
                Vector3 imageScale = ImageMeizi1.localScale;
                // The figure's x scale picks the dialog direction. Above 0.5 the dialog and name
                // plate use scale 1, below 0.5 they are mirrored with -1, and at exactly 0.5 they
                // keep their current scale.
                if (imageScale.x > 0.5f)
                {
                    ImageDialog.localScale = new Vector3(1, 1, 1);
                    Image.localScale = new Vector3(1, 1, 1);
                }
                else if (ImageMeizi1.localScale.x < 0.5)
                {
                    ImageDialog.localScale = new Vector3(-1, 1, 1);
                    Image.localScale = new Vector3(-1, 1, 1);
                }
            }
            if (Text1 != null && Text33 != null)
            {
                RectTransform textRectTransform1 = Text1.GetComponent<RectTransform>();
                Text1.localScale = new Vector3(1, 1, 1);
                Text33.localScale = new Vector3(1, 1, 1);
                textRectTransform1.anchorMin = Vector2.zero;
                textRectTransform1.anchorMax = Vector2.one;
                textRectTransform1.sizeDelta = Vector2.zero;
                textRectTransform1.anchoredPosition = Vector2.zero;
                Text1.GetComponent<Text>().color = new Color(1f, 0.99215686f, 0.57254905f);
                Text1.gameObject.getOrAddComponent<Outline>().effectColor = new Color(0.2627451f, 0.16078432f, 0.15294118f);
                Text1.GetComponent<Text>().horizontalOverflow = HorizontalWrapMode.Wrap;
            }
            if (Text33 != null)
            {
                Text33.rectTransform().localPosition = Vector2.zero;
                Text33.rectTransform().sizeDelta = new Vector2(320, 115);
            }
        }

        UnityEngine.UI.Image ImageDialog3 = ImageDialog.GetComponent<UnityEngine.UI.Image>();
        Res.Singleton.SetImageSprite(ImageDialog3, "EVDATO_Xsyd", "EVDATO_Xsyd_dikuang", true);
        UnityEngine.UI.Image Image3 = transform.FindChild("PanelContent/ImageMeizi/Image").GetComponent<UnityEngine.UI.Image>();
        Res.Singleton.SetImageSprite(Image3, "EVDATO_Xsyd", "EVDATO_Xsyd_namedikuang", true);
        Transform arrow = transform.FindChild("PanelContent/PanelBG/ImageArrow");
        if (arrow == null)
        {
            arrow = transform.FindChild("PanelContent/PanelBG/arrowGroup/ImageArrow");
        }
        if (arrow != null)
        {
            UnityEngine.UI.Image imagearrow = arrow.GetComponent<UnityEngine.UI.Image>();
            Res.Singleton.SetImageSprite(imagearrow, "EVDATO_Xsyd", "UI_YD_Jiantou_sz_01", true);
            imagearrow.SetNativeSize();
        }
    }

    /// <summary>
    /// 显示外发光矩形
    /// </summary>
    private void showRect()
    {
        Transform img = transform.FindChild("PanelContent/PanelBG/ImageRect");
        Transform maskObj = transform.FindChild("PanelContent/PanelBG");
        if (maskObj != null)
        {
            // Moves PanelBG to the back so the dim panels draw beneath the guider figure and
            // dialog.
            maskObj.SetAsFirstSibling();
        }
        // With no highlight rectangle, Content itself gets an enabled clear Image instead of a
        // hole.
        if (img == null)
        {
            Content.gameObject.getOrAddComponent<Image>().enabled = true;
            Content.gameObject.getOrAddComponent<Image>().color = Color.clear;
        }
        else
        {
            if (canvas == null)
            {
                canvas = GetComponentInParent<Canvas>();
            }

            if (canvas != null)
            {
                float wPadding = canvas.GetComponent<RectTransform>().rect.width;
                float hPadding = canvas.GetComponent<RectTransform>().rect.height;

                Image maskImg = img.GetComponent<Image>();
                Vector2 pivot = maskImg.rectTransform.pivot;
                Rect maskRect = new Rect();
                maskRect.position = (Vector2)maskImg.rectTransform.localPosition - new Vector2(maskImg.rectTransform.rect.width * pivot.x, maskImg.rectTransform.rect.height * pivot.y);
                maskRect.width = maskImg.rectTransform.rect.width;
                maskRect.height = maskImg.rectTransform.rect.height;

                Image Image1 = transform.FindChild("PanelContent/PanelBG/Image1").GetComponent<Image>();
                Image Image2 = transform.FindChild("PanelContent/PanelBG/Image2").GetComponent<Image>();
                Image Image3 = transform.FindChild("PanelContent/PanelBG/Image3").GetComponent<Image>();
                Image Image4 = transform.FindChild("PanelContent/PanelBG/Image4").GetComponent<Image>();

                Image1.color = Image2.color = Image3.color = Image4.color = new Color(0, 0, 0, 0.4f);

                int offset = 5;
                Image1.rectTransform.anchorMax = Image1.rectTransform.anchorMin = new Vector2(0, 1);
                Image1.rectTransform.pivot = new Vector2(0.5f, 1);
                Image1.rectTransform.anchoredPosition = new Vector2(wPadding / 2f, offset);
                Image1.rectTransform.sizeDelta = new Vector2(wPadding + offset * 2, hPadding - maskRect.height - maskRect.y + offset);
                // Tagging the strips with maskLayer makes refreshPointer treat hits on them as
                // hitting nothing.
                Image1.gameObject.tag = maskLayer;

                Image2.rectTransform.anchorMax = Image2.rectTransform.anchorMin = new Vector2(0, 0);
                Image2.rectTransform.pivot = new Vector2(0.5f, 0);
                Image2.rectTransform.anchoredPosition = new Vector2(wPadding / 2f, -offset);
                Image2.rectTransform.sizeDelta = new Vector2(wPadding + offset * 2, maskRect.y + offset);
                Image2.gameObject.tag = maskLayer;

                Image3.rectTransform.anchorMax = Image3.rectTransform.anchorMin = new Vector2(0f, 0);
                Image3.rectTransform.pivot = new Vector2(0f, 0f);
                Image3.rectTransform.anchoredPosition = new Vector2(-offset, maskRect.y);
                Image3.rectTransform.sizeDelta = new Vector2(maskRect.x + offset, maskRect.height);
                Image3.gameObject.tag = maskLayer;

                Image4.rectTransform.anchorMax = Image4.rectTransform.anchorMin = new Vector2(1f, 0);
                Image4.rectTransform.pivot = Vector2.one;
                Image4.rectTransform.anchoredPosition = new Vector2(offset, maskRect.y + maskRect.height);
                Image4.rectTransform.sizeDelta = new Vector2(wPadding - maskRect.x - maskRect.width + offset, maskRect.height);
                Image4.gameObject.tag = maskLayer;

                Res.Singleton.SetImageSprite(maskImg, "EVDATO_Xsyd", "UI_YD_kuang_01", true);

                maskImg.gameObject.tag = maskLayer;
                maskImg.color = Color.white;
                maskImg.gameObject.getOrAddComponent<CanvasGroup>().blocksRaycasts = false;
                maskImg.gameObject.getOrAddComponent<CanvasGroup>().interactable = false;
                // The frame is enlarged by 24×20 only after the strips were sized, so it overlaps
                // the hole's edges without changing the dimmed area.
                maskImg.rectTransform.sizeDelta += new Vector2(24, 20);
                EffectLoader vfxloader = maskImg.gameObject.getOrAddComponent<EffectLoader>();
                GameObject vfxObj = vfxloader.LoadNow("Ui_ZhiYin", "UIVFX");
                if (vfxObj != null)
                {
                    vfxObj.getOrAddComponent<MirorioParticleScale>().Scale = 0.3f;
                }
            }
        }
    }

    /// <summary>
    /// Content falls back to the first child, so a window without that child fails here. Alpha 0
    /// keeps the content invisible, while the enabled clear Image still catches input until
    /// showGuide runs.
    /// </summary>
    private void initComponents()
    {
        if (Content == null)
        {
            Content = transform.GetChild(0);
        }
        if (Guider == null)
        {
            Guider = transform.Find("PanelContent/ImageMeizi");
        }
        if (GuiderTxt == null)
        {
            Transform guiderTxt = transform.Find("PanelContent/ImageMeizi/ImageDialog/Text");
            if (guiderTxt != null)
            {
                GuiderTxt = guiderTxt.GetComponent<Text>();
            }
        }
        Content.gameObject.getOrAddComponent<CanvasGroup>().alpha = 0;

        Content.gameObject.getOrAddComponent<Image>().enabled = true;
        Content.gameObject.getOrAddComponent<Image>().color = Color.clear;
    }

    /// <summary>
    /// Order: stop the step sound, re-enable the frozen lists, report the guide finished, then
    /// clear references and close the window. After that the listeners are removed, 5000012 is
    /// announced with StepId, and the volume flag is undone. The report has to come before dispose,
    /// which sets Guide and the row to null.
    /// </summary>
    public virtual void finishStep()
    {
        if (sndId != -1)
        {
            AudioManager.Singleton.removeSound(sndId);
        }

        if (scrolls != null)
        {
            foreach (var scroll in scrolls)
            {
                if (scroll != null)
                {
                    scroll.enabled = true;
                }
            }
        }

        if (bean != null && Guide != null)
        {
            SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(5000002, Guide.GuideId + "+1");
            SingletonEx<NewbieCtr>.instance.reqFinishGuide(Guide.GuideId, -1);
        }

        dispose();
        closeWindow();

        SingletonTemplate<GlobalED>.Singleton.ED.removeListener((int)Trigger, showGuide);
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener((int)CodeEvent, triggerCodeingEvent);
        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(5000012, StepId);

        AudioManager.Singleton.setVolumeFlag((int)AudioManager.VolumeFlag.STEP_GUIDE_UNDO);
            
    }

    /// <summary>
    /// Clearing Content makes Update stop reading input at once. Clearing coolMrg stops the help
    /// counting.
    /// </summary>
    protected void dispose()
    {
        GuiderTxt = null;
        Guide = null;
        bean = null;
        Content = null;
        coolMrg = null;
        scrolls = null;
    }


    /// <summary>
    /// On resume, GuideException.checkFinishWhenPause decides whether this step should end by
    /// itself.
    /// </summary>
    public override void OnApplicationPause(bool paused)
    {
        base.OnApplicationPause(paused);

        if (!paused && GuideException.checkFinishWhenPause(StepId))
        {
            finishStep();
        }
    }

    /// <summary>
    /// Doing is reset each frame and set again only while Content is active at alpha 1, which
    /// includes CodingEvent steps that skip pointer handling. Touch is read first; mouse buttons
    /// are read only when updateTouch reports no event.
    /// </summary>
    protected virtual void Update()
    {
        Doing = false;

        if (Content != null && Content.gameObject.activeSelf && Content.gameObject.getOrAddComponent<CanvasGroup>().alpha == 1)
        {
            if (Type != OperateType.CodingEvent)
            {
                if (!updateTouch())
                {
                    updateMouse();
                }
            }
            Doing = true;
        }

        #region 甜甜有鱼_新手：12步
        // The hole is rebuilt only when the target has moved since the last frame, keeping the
        // highlight on a moving element.
        if (bean != null && bean.t_id == 217)
        {
            if (jiazu != null && ImageRect != null && ImageRect.position != jiazu.position)
            {
                ImageRect.position = jiazu.position;

                showRect();
                adjustImgName();
            }
        }
        #endregion
    }

    /// <summary>
    /// Returns true when a sample was processed. A press is type 1 and a release type 2. Holding
    /// the button is type 3, recorded only for non-Click steps, so Click steps see just press and
    /// release.
    /// </summary>
    protected bool updateMouse()
    {
        if (Input.GetMouseButtonDown(0))
        {
            MouseData data = refreshPointer(Input.mousePosition);
            data.MouseType = 1;
            checkTrigger(lastMouse, data);
            lastMouse = data;
            return true;
        }
        if (Input.GetMouseButtonUp(0))
        {
            // In full-screen mode any release advances a Click step directly. No raycast or prior
            // press is needed, and lastMouse is left unchanged.
            if (IsFullScreen)
            {
                triggerClick();
                return true;
            }
            MouseData data = refreshPointer(Input.mousePosition);
            data.MouseType = 2;
            checkTrigger(lastMouse, data);
            lastMouse = data;
            return true;
        }
        if (Input.GetMouseButton(0))
        {
            if (Type != OperateType.Click)
            {
                MouseData data = refreshPointer(Input.mousePosition);
                data.MouseType = 3;
                checkTrigger(lastMouse, data);
                lastMouse = data;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Mirrors updateMouse for the first touch: Began, Ended and Moved map to types 1, 2 and 3.
    /// Stationary touches produce no sample.
    /// </summary>
    protected bool updateTouch()
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                MouseData data = refreshPointer(Input.GetTouch(0).position);
                data.MouseType = 1;
                checkTrigger(lastMouse, data);
                lastMouse = data;
                return true;
            }
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (IsFullScreen)
                {
                    triggerClick();
                    return true;
                }
                MouseData data = refreshPointer(Input.GetTouch(0).position);
                data.MouseType = 2;
                checkTrigger(lastMouse, data);
                lastMouse = data;
                return true;
            }
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                if (Type != OperateType.Click)
                {
                    MouseData data = refreshPointer(Input.mousePosition);
                    data.MouseType = 3;
                    checkTrigger(lastMouse, data);
                    lastMouse = data;
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Counts releases through addMouse while the "Mouse" cooldown check passes, feeding the
    /// repeated-tap help popup.
    /// </summary>
    protected void updateException()
    {
        if (coolMrg == null || !WithHelp)
        {
            return;
        }
        if (coolMrg.isCoolDown("Mouse"))
        {
            if (Input.GetMouseButtonUp(0))
            {
                addMouse();
            }
            else if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    addMouse();
                }
            }
        }
    }

    /// <summary>
    /// Each counted release restarts the cooldown and increments the count. Once the count passes
    /// the limit, it resets and a two-button popup built from language entries 20001 and 10164
    /// appears, unless one is already showing. The popup's confirm runs doHelp.
    /// </summary>
    private void addMouse()
    {
        if (coolMrg == null) { return; }
        coolMrg.addCoolDown("Mouse", mouseSpace);
        currentMouseTime++;
        if (currentMouseTime > exceptionMouseTime)
        {
            currentMouseTime = 0;
            coolMrg.removeCoolDown("Mouse");
            if (!SingletonEx<CommonCtr>.instance.view.IsShowing())
            {
                SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001),
                    BeanFactory.getLanguageContent(10164),
                    PopupType.DoubleBtn,
                    null, doHelp, null, null, null);
            }
        }
    }

    /// <summary>
    /// Lets GuideException handle the stuck step for this row, then advances the guide.
    /// </summary>
    protected void doHelp()
    {
        if (bean != null)
        {
            GuideException.doException(bean.t_id);
        }
        if (Guide != null)
        {
            Guide.stepForwad();
        }
    }

    /// <summary>
    /// A press on a non-mask target advances MouseDown steps. A slide needs the previous press
    /// followed by a held sample, with both hits present and the pressed hit not part of the mask.
    /// A click needs a press followed by a release with non-mask targets on both. They need not be
    /// the same object: press on one button, release on another, and it still counts.
    /// </summary>
    protected void checkTrigger(MouseData last, MouseData current)
    {
        if (current != null && current.MouseType == 1)
        {
            if (current.Obj != null && current.Obj.tag != maskLayer && current.Obj.layer != LayerMask.NameToLayer(maskLayer))
            {
                triggerDown();
            }
        }

        if (last == null || current == null)
        {
            return;
        }

        //滑动
        if (last.MouseType == 1 && current.MouseType == 3)
        {
            if (last.RealObj != null && current.RealObj != null && last.RealObj.tag != maskLayer && last.RealObj.layer != LayerMask.NameToLayer(maskLayer))
            {
                triggerSlide();
            }
        }

        if (last.Obj == null || current.Obj == null)
        {
            return;
        }
        //点击
        if (last.MouseType == 1 && current.MouseType == 2)
        {
            triggerClick();
        }
    }

    /// <summary>
    /// Only the topmost raycast result is used. Without an EventSystem the sample stays empty, so
    /// no click, slide or press can match.
    /// </summary>
    protected MouseData refreshPointer(Vector2 pos)
    {
        MouseData data = new MouseData();
        if (EventSystem.current == null)
        {
            return data;
        }
        PointerEventData ped = new PointerEventData(EventSystem.current);
        ped.position = pos;
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(ped, results);
        if (results.Count > 0)
        {
            data.RealObj = results[0].gameObject;
            if (results[0].gameObject.tag != maskLayer && results[0].gameObject.layer != LayerMask.NameToLayer(maskLayer))
            {
                data.Obj = results[0].gameObject;
                data.Position = pos;
            }
        }
        return data;
    }

    /// <summary>
    /// Each trigger method advances only when Type matches its action and Guide is set. Several can
    /// be called for one sample, but only one can act.
    /// </summary>
    private void triggerDown()
    {
        if (Type == OperateType.MouseDown && Guide != null)
        {
            Guide.stepForwad();
        }
    }

    protected void triggerClick()
    {
        if (Type == OperateType.Click&& Guide != null)
        {
            Guide.stepForwad();
        }
    }

    protected void triggerSlide()
    {
        if (Type == OperateType.Slide&& Guide != null)
        {
            Guide.stepForwad();
        }
    }

    protected void triggerDrag()
    {
        if (Type == OperateType.Drag && Guide != null)
        {
            Guide.stepForwad();
        }
    }

    /// <summary>
    /// For doGuideStep_EVDATO, each '+'-separated id is compared as a string with StepId. For
    /// window events, the event data is compared with each window name. Any other CodeEvent value
    /// counts as completed and logs a configuration error.
    /// </summary>
    protected void triggerCodeingEvent(BaseEvent evt)
    {
        if (evt.EventId == (int)CodeEvent)
        {
            bool right = false;

            if (CodeEvent == GuideEventId.doGuideStep_EVDATO)
            {
                string[] ids = evt.Data.ToString().split('+');
                foreach (string item in ids)
                {
                    if (item == StepId.ToString())
                    {
                        right = true;
                    }
                }
            }
            else if (CodeEvent == GuideEventId.onWindowOpen || CodeEvent == GuideEventId.onWindowClose)
            {
                string[] names = WindowName.Split('+');
                foreach (string item in names)
                {
                    if (item == evt.Data.ToString())
                    {
                        right = true;
                        break;
                    }
                }
            }
            else
            {
                right = true;
                Debug.LogError("新手配置错误");
            }

            if (right && Guide != null)
            {
                Guide.stepForwad();
            }
        }
    }

    /// <summary>
    /// Removes the cooldown manager and both listeners, so a step closed before finishing leaves no
    /// handlers on the global dispatcher.
    /// </summary>
    public override void onWinClose()
    {
        CoolDownManager.removeCDManager(coolMrg);

        SingletonTemplate<GlobalED>.Singleton.ED.removeListener((int)Trigger, checkShowGuide);
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener((int)CodeEvent, triggerCodeingEvent);
        base.onWinClose();
    }
}
