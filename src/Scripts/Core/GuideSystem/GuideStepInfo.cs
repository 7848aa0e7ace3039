/*
 * Runs one step of a newbie guide overlay. initWithParam loads the step row by id, then shows the
 * step at once or after a delay, or waits on the global event dispatcher for Trigger. showGuide
 * fills the dialog, disables open popup scroll views, builds four dim strips around a cutout
 * rectangle and sets Content to full opacity. While Content is opaque, Update samples touch or
 * mouse, raycasts the UI and calls Guide.stepForwad when the gesture matches Type; CodingEvent
 * steps advance from an event listener instead. finishStep re-enables the scroll views, sends
 * completion events and nulls Content, which stops all further input handling.
 */
using DG.Tweening;
using Data.Beans;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using System;
using System.Collections.Generic;

/// <summary>
/// Child objects are found by fixed paths under "PanelContent", so the prefab hierarchy must match
/// those paths for the cutout, arrow and dialog code to apply.
/// </summary>
public class GuideStepInfo : MonoBehaviour
{
    /// <summary>
    /// 遮罩layer
    /// </summary>
    protected const string maskLayer = "GuideUI";
    /// <summary>
    /// 允许交互对象的layer
    /// </summary>
    protected const string targetLayer = "GuideProtected";

    /// <summary>
    /// 触发引导的时机
    /// </summary>
    [Header("触发事件")]
    public GuideEventId Trigger;

    /// <summary>
    /// Only used for event-triggered steps: Content is set active or inactive while waiting, but it
    /// stays at alpha 0 from initComponents until showGuide runs.
    /// </summary>
    [Header("引导出现前是否锁屏")]
    public bool LockScreenBeforeGuide = true;

    /// <summary>
    /// 引导完成方式
    /// </summary>
    [Header("引导完成方式")]
    public OperateType Type;

    /// <summary>
    /// 引导结束的时机
    /// </summary>
    [Header("引导结束事件(Type=CodingEvent 生效)")]
    public GuideEventId CodeEvent = GuideEventId.doGuideStep_EVDATO;

    [Header("窗口名字(codingevent = windowClose/windowOpen)")]
    public string WindowName = "PlayerBagMain";

    [Header("是否有操作提示")]
    public bool WithHelp = true;
    /// <summary>
    /// 是否为全屏响应
    /// </summary>
    [Header("是否为全屏响应")]
    public bool IsFullScreen = false;
    /// <summary>
    /// 引者出现的组件
    /// </summary>
    [Header("引导者")]
    public Transform Guider;
    /// <summary>
    /// 引者说话的文本框
    /// </summary>
    [Header("引导者说话的文本框")]
    public Text GuiderTxt;
    /// <summary>
    /// 引导内容
    /// </summary>
    [Header("引导显示内容")]
    public Transform Content;
    /// <summary>
    /// 遮罩
    /// </summary>
    [Header("是否有遮罩")]
    public Transform mask;

    /// <summary>
    /// 是否已经被触发
    /// </summary>
    [HideInInspector]
    public bool Triggered = false;
    /// <summary>
    /// True for every step except StepId 4.
    /// </summary>
    public bool pauseBattle { get; set; }

    /// <summary>
    /// 识别操作冷却
    /// </summary>
    protected CoolDownManager coolMrg = new CoolDownManager();
    /// <summary>
    /// 鼠标点击间隔
    /// </summary>
    protected long mouseSpace = 100;
    /// <summary>
    /// 极端情况鼠标次数
    /// </summary>
    protected int exceptionMouseTime = 5;
    /// <summary>
    /// 当前触发鼠标点击次数
    /// </summary>
    protected int currentMouseTime = 0;

    /// <summary>
    /// 步骤ID
    /// </summary>
    public int StepId { get; private set; }

    /// <summary>
    /// Reset at the start of each Update and set true only while Content is active with alpha
    /// exactly 1.
    /// </summary>
    public bool Doing { get; private set; }

    private Vector3 tempPos = Vector3.zero;

    /// <summary>
    /// 所属引导
    /// </summary>
    public GuideNewbie Guide;
    /// <summary>
    /// Step data row; null means the id had no data, and most branches check it before reading
    /// fields.
    /// </summary>
    private t_newbie_stepBean bean;
    /// <summary>
    /// After showGuide, holds only the scroll views this step disabled; entries that were already
    /// disabled are nulled so finishStep does not enable them.
    /// </summary>
    private ScrollRect[] scrolls;
    /// <summary>
    /// Static, so the first instance to find a parent Canvas caches it for every later step.
    /// </summary>
    private static Canvas canvas;
    /// <summary>
    /// Handle returned by AudioManager.play, used to remove the step's sound in finishStep.
    /// </summary>
    private long sndId;
    /// <summary>
    /// Set by each initWithParam call, so it refers to the most recently initialised step.
    /// </summary>
    public static GuideStepInfo _inatance;
    /// <summary>
    /// Previous pointer sample; checkTrigger pairs it with the current one to recognise press,
    /// slide and click.
    /// </summary>
    protected MouseData lastMouse = new MouseData();

    /// <summary>
    /// param is turned into a step id through ToString and int.Parse, so a non-numeric value throws
    /// FormatException. A null param leaves bean null, which logs an error and finishes the step
    /// immediately.
    /// </summary>
    public void initWithParam(object param)
    {
        if (param != null)
        {
            StepId = int.Parse(param.ToString());
            bean = BeanFactory.getNewbieStepBean(StepId);
        }

        pauseBattle = true;
        if (StepId == 4)
        {
            pauseBattle = false;
        }
        // initComponents must run before any show path, because it resolves Content and sets its
        // alpha to 0.
        _inatance = this;
        initComponents();
        if (bean == null)
        {
            Logger.err("找不到新手引导数据 -> id: " + StepId);
            finishStep();
            return;
        }
        // The delayed path goes through the Action<object> overload, so showGuide receives a null
        // argument through its optional parameter.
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
            // Content's active state here only controls whether the hidden panel is present while
            // waiting; input is still ignored because its alpha is 0.
            SingletonTemplate<GlobalED>.Singleton.ED.addListener((int)(Trigger), checkShowGuide);
            if (Content != null)
            {
                Content.gameObject.SetActive(LockScreenBeforeGuide);
            }
        }
        if(bean == null)
        {
            return;
        }
        // bean is known to be non-null here. The same completion event and reqFinishGuide call as
        // in finishStep are sent at init, with data such as "12+1" for GuideId 12.
        if (bean != null && Guide != null)
        {
            SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(5000002, Guide.GuideId + "+" + 1);
            SingletonEx<NewbieCtr>.instance.reqFinishGuide(Guide.GuideId);
            t_newbieBean newbie = BeanFactory.getNewbieBean(Guide.GuideId);
        }
    }

    void Start()
    {
    }


    /// <summary>
    /// Touch is checked first, and the mouse is polled only when no touch phase was handled that
    /// frame; nothing is polled until showGuide sets the alpha to 1.
    /// </summary>
    private void Update()
    {
        Doing = false;
        if (Content != null && Content.gameObject.activeSelf && Content.gameObject.getOrAddComponent<CanvasGroup>().alpha == 1)
        {
            //不是自动触发，并且不是mousedown时, 才响应触发器检测流程
            if (Type != OperateType.CodingEvent && !updateTouch())
            {
                updateMouse();
            }

            Doing = true;
        }

        if (StepId == 2)
        {
        }
        // For row 217 the cutout follows the jiazu transform. When it moves, the dim strips and
        // dialog layout are rebuilt so the hole stays over the moving target.
        if (bean != null && bean.t_id == 217)
        {
            if (jiazu != null&&ImageRect!=null)
            {
                if (ImageRect.position != jiazu.position)
                {
                    ImageRect.position = jiazu.position;
                    showRect();
                    adjustImgName();
                }
            }
        }
    }

    /// <summary>
    /// For event 5000017 the data lists step ids joined by '+'; data "3+7" shows step 7 but not
    /// step 5. Any other event id shows the step unconditionally.
    /// </summary>
    private void checkShowGuide(BaseEvent evt)
    {
        if (evt.EventId == (int)5000017)
        {
            int[] targets = evt.Data.ToString().splitToIntArray('+');
            foreach (var item in targets)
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
            showGuide();
        }
    }

    /// <summary>
    /// 延时触发
    /// </summary>
    /// <param name="delayedTime"></param>
    /// <param name="callback"></param>
    /// <returns></returns>
    public long delayCall(float delayedTime, System.Action callback)
    {
        long id = CoroutineManager.Singleton.delayedCall(delayedTime, callback);
        return id;
    }

    /// <summary>
    /// 带参数的延时触发
    /// </summary>
    /// <param name="delayedTime"></param>
    /// <param name="callback"></param>
    /// <param name="param"></param>
    /// <returns></returns>
    public long delayCall(float delayedTime, System.Action<object> callback, object param)
    {
        long id = CoroutineManager.Singleton.delayedCall(delayedTime, callback, param);
        return id;
    }

    /// <summary>
    /// 触发显示
    /// </summary>
    protected void showGuide(object evt = null)
    {
        Triggered = true;
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener((int)Trigger, checkShowGuide);
        if (bean != null && !string.IsNullOrEmpty(bean.sound))
        {
            sndId = SingletonBehaviour<AudioManager>.Singleton.play(bean.sound);
            SingletonBehaviour<AudioManager>.Singleton.setVolumeFlag(-2, sndId);
        }

        // For step 204 at character level 1, event 101173 is dispatched 0.2 seconds after the step
        // shows.
        if (StepId == 204 && SingletonTemplate<CharacterService>.Singleton.Level == 1)
        {
            delayCall(0.2f, () =>
            {
                SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(101173, null);
            });
        }

        // Row 217 looks up ImageRect and the main city HUD under two possible paths each, then
        // places the cutout on the object returned by GetJiaZuZhan; Update keeps it there
        // afterwards.
        if (bean != null && bean.t_id == 217)
        {
             ImageRect = transform.FindChild("PanelContent/PanelBG/ImageRect");
            if (ImageRect == null)
            {
                ImageRect = transform.FindChild("PanelContent/PanelBG/arrowGroup/ImageRect");
            }

            var rect = ImageRect.GetComponent<RectTransform>();
            Transform citymain = transform.parent.parent.FindChild("PanelHUD/MainCityMain(Clone)");
            if (citymain == null)
            {
                citymain = transform.parent.parent.FindChild("PanelHUD/MainCityMain_IOS(Clone)");
            }
            if (citymain != null)
            {
                jiazu = citymain.GetComponent<MainCityLevelRelatedMrg>().GetJiaZuZhan();
                ImageRect.position = jiazu.position;
            }

        }
        // A fresh sample prevents a press made before the step appeared from pairing with the
        // first release.
        lastMouse = new MouseData();
        if (bean != null)
        {
            // If the row has no text or GuiderTxt is missing, the guide figure is hidden instead
            // of showing an empty dialog.
            if (GuiderTxt != null && !string.IsNullOrEmpty(bean.describe))
            {
                GuiderTxt.text = bean.describe;
            }
            else if (Guider != null)
            {
                Guider.gameObject.SetActive(false);
            }
        }
        // The listener is added only now, so a CodeEvent dispatched before the step is shown is
        // not seen.
        if (Type == OperateType.CodingEvent)
        {
            SingletonTemplate<GlobalED>.Singleton.ED.addListener((int)(CodeEvent), triggerCodeingEvent);
        }
        // Announces the shown step id; finishStep sends 5000012 with the same id.
        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(5000011, StepId);


        // Only the PanelPopup under the first CanvasScaler found is searched, and only when it has
        // children.
        CanvasScaler scaler = FindObjectOfType<CanvasScaler>();
        if (scaler != null)
        {
            var panelPopTrans = scaler.transform.FindChild("PanelPopup");
            if (panelPopTrans != null && panelPopTrans.childCount > 0)
            {
                scrolls = panelPopTrans.GetComponentsInChildren<ScrollRect>();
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

        //红色镂空
        showRect();
        adjustImgName();
        // Apart from full-screen Click steps, the clear Image on Content is turned off so that
        // only the dim strips catch input.
        if (IsFullScreen == true && Type == OperateType.Click)
        {
        }
        else
        {
            Content.gameObject.getOrAddComponent<Image>().enabled = false;
        }

        // Full opacity is the signal Update waits for before it starts handling input.
        Content.gameObject.getOrAddComponent<CanvasGroup>().alpha = 1;
        stepExcetion();
    }
    void stepExcetion()
    {
        if (bean != null && bean.t_id == 101)
        {
        }
    }

    /// <summary>
    /// Returns early unless both PanelContent and PanelContent/ImageMeizi exist. The figure's
    /// CanvasGroup ignores parent groups and does not block raycasts, so it never becomes a hit
    /// target.
    /// </summary>
    void adjustImgName()
    {
        if (transform.FindChild("PanelContent") == null)
        {
            return;
        }
        if (transform.FindChild("PanelContent/ImageMeizi") == null)
        {
            return;
        }
        Image imgMZ = (Image)(transform.FindChild("PanelContent/ImageMeizi").GetComponent<Image>());
        if (imgMZ != null)
        {
            SingletonTemplate<Res>.Singleton.SetImageSprite(imgMZ, bean.guider);
            imgMZ.SetNativeSize();
            imgMZ.gameObject.getOrAddComponent<CanvasGroup>().ignoreParentGroups = true;
            imgMZ.gameObject.getOrAddComponent<CanvasGroup>().blocksRaycasts = false;
            imgMZ.gameObject.getOrAddComponent<CanvasGroup>().interactable = false;
        }
        Transform imgTxt = (Transform)transform.FindChild("PanelContent/ImageMeizi/Image");
        Transform txt = null;
        if (imgTxt != null)
        {
            txt = (Transform)transform.FindChild("PanelContent/ImageMeizi/Image/Text");
        }
        Transform imgMeizi = (Transform)transform.FindChild("PanelContent/ImageMeizi");
        Transform imgDialog = (Transform)transform.FindChild("PanelContent/ImageMeizi/ImageDialog");
        Transform txtDialog = null;
		if (imgDialog != null)
		{
			txtDialog = (Transform)transform.FindChild("PanelContent/ImageMeizi/ImageDialog/Text");
		}
		if (imgTxt != null && imgMeizi != null)
		{
			imgTxt.GetComponent<Image> ().type = Image.Type.Simple;
			imgTxt.GetComponent<Image> ().SetNativeSize ();
			imgTxt.GetComponent<RectTransform> ().anchorMin = new Vector2 (0.0f, 1.0f);
			imgTxt.GetComponent<RectTransform> ().anchorMax = new Vector2 (0.0f, 1.0f);
			imgTxt.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (213, -58);
			// The dialog and text image copy the figure's mirroring in reverse. A figure with
			// scale.x -1 gives its children -1, so the net scale is +1 and the text reads
			// normally. At exactly 0.5 neither branch runs and the old scale stays.
			if (imgDialog != null) {
				imgDialog.rectTransform().sizeDelta = new Vector2 (350, 145);
				if (imgMeizi.localScale.x > 0.5f)
				{
					imgDialog.localScale = new Vector3 (1, 1, 1);
					imgTxt.localScale = new Vector3 (1, 1, 1);
				} else if (imgMeizi.localScale.x < 0.5f)
				{
					imgDialog.localScale = new Vector3 (-1, 1, 1);
					imgTxt.localScale = new Vector3 (-1, 1, 1);
				}
			}
			// The text is stretched to fill its parent with zero size delta, and given a dark
			// outline colour of RGB 67, 41, 39.
			if (txt != null && txtDialog != null)
			{
				RectTransform dialogTxt = txt.GetComponent<RectTransform> ();
				txt.localScale = new Vector3 (1, 1, 1);
				txtDialog.localScale = new Vector3 (1, 1, 1);
				dialogTxt.anchorMin = Vector2.zero;
				dialogTxt.anchorMax = Vector2.one;
				dialogTxt.sizeDelta = Vector2.zero;
				dialogTxt.anchoredPosition = Vector2.zero;
				txt.gameObject.getOrAddComponent<Outline> ().effectColor = new Color (67.0f / 255.0f, 41f / 255.0f, 39f / 255.0f);
				txt.GetComponent<Text> ().horizontalOverflow = HorizontalWrapMode.Wrap;
			}
			if (txtDialog != null)
			{
				txtDialog.rectTransform ().localPosition = Vector2.zero;
				txtDialog.rectTransform ().sizeDelta = new Vector2 (320, 115);
			}
		}
        // The arrow, like the cutout, may sit directly under PanelBG or under arrowGroup.
        Transform imgArrow = (Transform)transform.FindChild("PanelContent/PanelBG/ImageArrow");
        if(imgArrow==null)
        {
            imgArrow = (Transform)transform.FindChild("PanelContent/PanelBG/arrowGroup/ImageArrow");
        }
        if (imgArrow != null)
        {
            Image imgA = imgArrow.GetComponent<Image>();
            imgA.SetNativeSize();
        }
    }

    /// <summary>
    /// Covers the screen with four nearly transparent strips around ImageRect, leaving a hole over
    /// it. Without an ImageRect, a clear full-content Image is enabled instead, and the method
    /// returns before the strips are touched.
    /// </summary>
    void showRect()
    {
        Transform ImgRect = (Transform)transform.FindChild("PanelContent/PanelBG/ImageRect");
        if (ImgRect == null)
        {
            ImgRect = transform.FindChild("PanelContent/PanelBG/arrowGroup/ImageRect");
        }
        Transform pBG = (Transform)transform.FindChild("PanelContent/PanelBG");
        if (pBG != null)
        {
            pBG.SetAsFirstSibling();
        }
        if (ImgRect == null)
        {
            Content.gameObject.getOrAddComponent<Image>().enabled = true;
            Content.gameObject.getOrAddComponent<Image>().color = Color.clear;
            return;
        }
        if (canvas == null)
        {
            canvas = GetComponentInParent<Canvas>();
        }
        //获取屏幕大小
        float w = canvas.GetComponent<RectTransform>().rect.width;
        float h = canvas.GetComponent<RectTransform>().rect.height;
        Image imgRect = ImgRect.GetComponent<Image>();
        Vector2 pivot = imgRect.rectTransform.pivot;
        Rect iRect = new Rect();
        iRect.position = imgRect.rectTransform.anchoredPosition;
        iRect.width = imgRect.rectTransform.rect.width;
        iRect.height = imgRect.rectTransform.rect.height;
        Image img1 = ((Transform)transform.FindChild("PanelContent/PanelBG/Image1")).GetComponent<Image>();
        Image img2 = ((Transform)transform.FindChild("PanelContent/PanelBG/Image2")).GetComponent<Image>();
        Image img3 = ((Transform)transform.FindChild("PanelContent/PanelBG/Image3")).GetComponent<Image>();
        Image img4 = ((Transform)transform.FindChild("PanelContent/PanelBG/Image4")).GetComponent<Image>();
        Image parent;
        Color curColor;
        parent = img1;
        // All four strips get black at alpha 0.01, enough to take raycasts while staying
        // invisible.
        img4.color = curColor = new Color((float)(0 / 255.0), (float)(0 / 255.0), (float)(0 / 255.0), (float)0.01);
        img3.color = curColor = curColor;
        img2.color = curColor = curColor;
        parent.color = curColor;
        // Each strip extends 5 units past the edge it covers, so no gap is left at the border.
        int margin = 5;
        //上
        img1.rectTransform.anchorMin = new Vector2(0.5f, imgRect.rectTransform.anchorMin.y);
        img1.rectTransform.anchorMax = new Vector2(0.5f, imgRect.rectTransform.anchorMax.y);
        img1.rectTransform.pivot = imgRect.rectTransform.pivot;
		if (imgRect.rectTransform.anchorMin.y == 0.5f )
		{
			img1.rectTransform.sizeDelta = new Vector2 (w + margin * 2, h * 0.5f - iRect.position.y - iRect.height * 0.5f + margin);
		} else if(imgRect.rectTransform.anchorMin.y == 0f)
		{
			img1.rectTransform.sizeDelta = new Vector2 (w + margin * 2, h - iRect.position.y - iRect.height * 0.5f + margin);
		} else if(imgRect.rectTransform.anchorMin.y == 1f)
		{
			img1.rectTransform.sizeDelta = new Vector2 (w + margin * 2, Mathf.Abs(iRect.position.y) - iRect.height * 0.5f + margin);
		}
        // Adding half of each height places the strip edge to edge with the cutout when the pivot
        // copied from ImageRect is centred.
        img1.rectTransform.anchoredPosition = new Vector2(0, iRect.position.y + img1.rectTransform.sizeDelta.y * 0.5f + iRect.height * 0.5f);
		img1.gameObject.tag = maskLayer;
        //下
        img2.rectTransform.anchorMin = new Vector2(0.5f, imgRect.rectTransform.anchorMin.y);
        img2.rectTransform.anchorMax = new Vector2(0.5f, imgRect.rectTransform.anchorMax.y);
        img2.rectTransform.pivot = imgRect.rectTransform.pivot;

		if (imgRect.rectTransform.anchorMin.y == 0.5f )
		{
			img2.rectTransform.sizeDelta = new Vector2 (w + margin * 2, h * 0.5f + iRect.position.y - iRect.height * 0.5f  + margin);
		} else if(imgRect.rectTransform.anchorMin.y == 0f)
		{
			img2.rectTransform.sizeDelta = new Vector2 (w + margin * 2, iRect.position.y - iRect.height * 0.5f + margin);
		}else if(imgRect.rectTransform.anchorMin.y == 1f )
		{
			img2.rectTransform.sizeDelta = new Vector2 (w + margin * 2, h + iRect.position.y - iRect.height * 0.5f + margin);
		}
        img2.rectTransform.anchoredPosition = new Vector2(0, iRect.position.y - img2.rectTransform.sizeDelta.y * 0.5f - iRect.height * 0.5f);
		//下
		img2.gameObject.tag = maskLayer;
        //左
        img3.rectTransform.anchorMin = imgRect.rectTransform.anchorMin;
        img3.rectTransform.anchorMax = imgRect.rectTransform.anchorMax;
        img3.rectTransform.pivot = imgRect.rectTransform.pivot;

		if (imgRect.rectTransform.anchorMin.x == 0.5f)
		{
			img3.rectTransform.sizeDelta = new Vector2 (w * 0.5f + iRect.position.x - iRect.width * 0.5f + margin, iRect.height);
		} else if(imgRect.rectTransform.anchorMin.x == 0f)
		{
			img3.rectTransform.sizeDelta = new Vector2 (iRect.position.x - iRect.width * 0.5f + margin, iRect.height);
		}else if(imgRect.rectTransform.anchorMin.x == 1f)
		{
			img3.rectTransform.sizeDelta = new Vector2 (w + iRect.position.x - iRect.width * 0.5f + margin, iRect.height);
		}
        img3.rectTransform.anchoredPosition = new Vector2(iRect.position.x - img3.rectTransform.sizeDelta.x * 0.5f - iRect.width * 0.5f, iRect.position.y);
		img3.gameObject.tag = maskLayer;
        //左
        //右
        img4.rectTransform.anchorMin = imgRect.rectTransform.anchorMin;
        img4.rectTransform.anchorMax = imgRect.rectTransform.anchorMax;
        img4.rectTransform.pivot = imgRect.rectTransform.pivot;

		if (imgRect.rectTransform.anchorMin.x == 0.5f)
		{
			img4.rectTransform.sizeDelta = new Vector2 (w * 0.5f - iRect.position.x - iRect.width * 0.5f + margin, iRect.height);
		} else if(imgRect.rectTransform.anchorMin.x == 0f)
		{
			img4.rectTransform.sizeDelta = new Vector2 (w - iRect.position.x - iRect.width * 0.5f + margin, iRect.height);
		}else if(imgRect.rectTransform.anchorMin.x == 1f)
		{
			img4.rectTransform.sizeDelta = new Vector2 (Mathf.Abs(iRect.position.x) - iRect.width * 0.5f + margin, iRect.height);
		}
        img4.rectTransform.anchoredPosition = new Vector2(iRect.position.x + img4.rectTransform.sizeDelta.x * 0.5f + iRect.width * 0.5f, iRect.position.y);
	 	img4.gameObject.tag = maskLayer;
        //右
		imgRect.gameObject.tag = maskLayer;
		imgRect.color = Color.white;
		imgRect.gameObject.getOrAddComponent<CanvasGroup> ().blocksRaycasts = false;
		imgRect.gameObject.getOrAddComponent<CanvasGroup> ().interactable = false;
    }

    /// <summary>
    /// Without an assigned Content, the first child is used. Alpha 0 with a clear, enabled Image
    /// keeps the panel invisible until showGuide.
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
            Transform txt = transform.Find("PanelContent/ImageMeizi/ImageDialog/Text");
            if (txt != null)
            {
                GuiderTxt = txt.GetComponent<Text>();
            }
        }
        Content.gameObject.getOrAddComponent<CanvasGroup>().alpha = 0;
        Content.gameObject.getOrAddComponent<Image>().enabled = true;
        Content.gameObject.getOrAddComponent<Image>().color = Color.clear;
    }

    /// <summary>
    /// Scroll views are re-enabled before dispose nulls the array, and the completion event is sent
    /// before references are cleared because it reads Guide.GuideId.
    /// </summary>
    public virtual void finishStep()
    {
        if (sndId != -1)
        {
            SingletonBehaviour<AudioManager>.Singleton.removeSound(sndId);
        }
        if (scrolls != null)
        {
            foreach (var v in scrolls)
            {
                if (v != null)
                {
                    v.enabled = true;
                }
            }
        }
        if (bean != null && Guide != null)
        {
            SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(5000002, Guide.GuideId + "+" + 1);
            SingletonEx<NewbieCtr>.instance.reqFinishGuide(Guide.GuideId);
        }
        dispose();
        closeWindow();
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener((int)Trigger, showGuide);
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener((int)CodeEvent, triggerCodeingEvent);
        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(5000012, StepId);
        SingletonBehaviour<AudioManager>.Singleton.setVolumeFlag(-1, -1);
    }

    /// <summary>
    /// Clearing Content is what stops Update from handling input after the step ends.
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
    /// Press and release are always sampled. Holds are sampled only for non-Click types, so for
    /// Click steps a press pairs directly with its release. In full-screen mode a release advances
    /// without any raycast.
    /// </summary>
    protected bool updateMouse()
    {
        if (Input.GetMouseButtonDown(0))
        {
            var current = refreshPointer(Input.mousePosition);
            current.MouseType = (int)MouseState.Down;
            checkTrigger(lastMouse, current);
            lastMouse = current;
            return true;
        }
        else if (Input.GetMouseButtonUp(0))
        {
			if (IsFullScreen)
			{
				triggerClick ();
				return true;
			}
			var current = refreshPointer(Input.mousePosition);
			current.MouseType = (int)MouseState.Up;
			checkTrigger(lastMouse, current);
			lastMouse = current;
            return true;
        }
        else if (Input.GetMouseButton(0) && Type != OperateType.Click)
        {
            var current = refreshPointer(Input.mousePosition);
			current.MouseType = (int)MouseState.Hold;
			checkTrigger(lastMouse, current);
			lastMouse = current;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Only the first touch is read, and the Stationary phase is not handled. The Moved branch
    /// samples Input.mousePosition.
    /// </summary>
    protected bool updateTouch()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                var current = refreshPointer(Input.GetTouch(0).position);
                current.MouseType = (int)MouseState.Down;
                checkTrigger(lastMouse, current);
                lastMouse = current;
                return true;
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
				if (IsFullScreen)
				{
					triggerClick ();
					return true;
				}
                var current = refreshPointer(Input.GetTouch(0).position);
                current.MouseType = (int)MouseState.Up;
                checkTrigger(lastMouse, current);
                lastMouse = current;
                return true;
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Moved && Type != OperateType.Click)
            {
                var current = refreshPointer(Input.mousePosition);
                current.MouseType = (int)MouseState.Hold;
                checkTrigger(lastMouse, current);
                lastMouse = current;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Counts a release through addMouse only when coolMrg exists, WithHelp is set, and isCoolDown
    /// reports the "Mouse" key.
    /// </summary>
    protected void updateException()
    {
        if (coolMrg == null || WithHelp == false)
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
    /// Each call restarts the "Mouse" cooldown and counts one release. When the count passes
    /// exceptionMouseTime it resets to 0, and a two-button popup with doHelp as its callback opens
    /// unless one is already showing.
    /// </summary>
    private void addMouse()
    {
        if (coolMrg == null)
        {
            return;
        }
        coolMrg.addCoolDown("Mouse", mouseSpace, false);
        currentMouseTime++;
        if (currentMouseTime > exceptionMouseTime)
        {
            currentMouseTime = 0;
            coolMrg.removeCoolDown("Mouse");
            if (!SingletonEx<CommonCtr>.instance.view.IsShowing())
            {
                SingletonEx<CommonCtr>.instance.ShowThirdView<string>(
                    BeanFactory.getLanguageContent(20001),
                    BeanFactory.getLanguageContent(10164),
                    PopupType.DoubleBtn,
                    null, doHelp);
            }
        }
    }

    /// <summary>
    /// Runs the per-row fallback from GuideException and then advances the guide.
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
    /// A press on a non-overlay object fires triggerDown. A Down followed by a Hold fires
    /// triggerSlide if both samples hit something and the first hit is not overlay. A Down followed
    /// directly by an Up fires triggerClick only if both samples hit non-overlay objects, so
    /// presses on the dim strips never count.
    /// </summary>
    protected void checkTrigger(MouseData last, MouseData current)
    {
		if (current != null)
        {
			if (current.MouseType == (int)MouseState.Down)
            {
				if (current.Obj != null && current.Obj.tag != maskLayer && current.Obj.layer != LayerMask.NameToLayer (maskLayer)) 
				{
					triggerDown ();
				}
            }
        }

        if (last == null || current == null)
        {
            return;
        }

		if (last.MouseType == (int)MouseState.Down&& current.MouseType == (int)MouseState.Hold)
        {
			if (last.RealObj != null && current.RealObj != null && last.RealObj.tag != maskLayer && last.RealObj.layer != LayerMask.NameToLayer (maskLayer)) 
			{			
            triggerSlide();
        }
        }

        if (last.Obj == null || current.Obj == null)
        {
            return;
        }

        if (last.MouseType == (int)MouseState.Down && current.MouseType == (int)MouseState.Up)
        {
            triggerClick();
        }
    }

    /// <summary>
    /// RealObj is always the topmost hit. Obj and Position are set only when that hit is not
    /// overlay, and with no EventSystem an empty sample is returned.
    /// </summary>
    protected MouseData refreshPointer(Vector2 pos)
    {
        MouseData mouseData = new MouseData();

        if (EventSystem.current == null)
        {
            return mouseData;
        }

        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        // 设置当前鼠标位置 
        eventDataCurrentPosition.position = pos;
        List<RaycastResult> results = new List<RaycastResult>();
        // 射线投射 
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);

        if (results.Count > 0)
        {
            mouseData.RealObj = results[0].gameObject;
            //过滤掉自己
            if (results[0].gameObject.tag != maskLayer && results[0].gameObject.layer != LayerMask.NameToLayer(maskLayer))
            {
                mouseData.Obj = results[0].gameObject;
                mouseData.Position = pos;
            }
        }
        return mouseData;
    }

    private void triggerDown()
    {
		if (Type == OperateType.MouseDown && Guide != null)
        {
		    Guide.stepForwad();
	    }
    }

	/// <summary>
	/// The NewbieCtr.curIndex branches run whatever the Type. Index 1 removes and then re-adds the
	/// CodeEvent listener so it is registered once, opens the satellite view and returns without
	/// advancing. Steps 83 and 84 push or pop a scene after the guide has advanced.
	/// </summary>
	protected void triggerClick()
	{
	    if (SingletonEx<NewbieCtr>.instance.curIndex == 1)
	    {
	        SingletonTemplate<GlobalED>.Singleton.ED.removeListener((int) (CodeEvent), triggerCodeingEvent);
	        SingletonTemplate<GlobalED>.Singleton.ED.addListener((int) (CodeEvent), triggerCodeingEvent);
	        SingletonEx<SatelliteMapsCtr>.instance.openSatelliteView();
	        return;
	    }
		if(SingletonEx<NewbieCtr>.instance.curIndex == 2)
	    {
		    Message.Point pos = new Message.Point();
		    pos = SingletonEx<DataMgr>.instance.getMainCity().coord;
		    SingletonEx<SatelliteMapsCtr>.instance.setCurPoint(pos);
	    }
	    if (SingletonEx<NewbieCtr>.instance.curIndex == 3)
	    {
	        Message.Point pos = new Message.Point();
	        pos = SingletonEx<DataMgr>.instance.getMainCity().coord;
	        Singleton<SceneManagerEx>.instance.PopScene();
	        // Moves the region map to the main city coordinate and shows the main view when that
	        // move completes.
	        RegionMapManager.instance.toPositionToCoordinate(pos.pointToVec2(), () =>
	        {
	            SingletonEx<RegionMapviewCtr>.instance.isdisplayMainView(true);
	        });
	    }
	    if (SingletonEx<NewbieCtr>.instance.curIndex == 27)
	    {
	        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(5000023, SceneEx.Current.SceneName);
	    }
	    if (Type == OperateType.Click && Guide != null)
	    {
	        Guide.stepForwad();
	    }
	    if (StepId == 83)
	    {
	        Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_PlaceSelect, typeof(SceneNormal));
	    }
	    if (StepId == 84)
	    {
	        Singleton<SceneManagerEx>.instance.PopScene();
	    }
	}

	/// <summary>
	/// Advances only Slide steps; checkTrigger calls this on a Down followed by a Hold.
	/// </summary>
	protected void triggerSlide()
	{
		if (Type == OperateType.Slide && Guide != null)
		{
			Guide.stepForwad();
		}
	}

	/// <summary>
	/// Advances only Drag steps.
	/// </summary>
	protected void triggerDrag()
	{
		if (Type == OperateType.Drag && Guide != null)
		{
			Guide.stepForwad();
		}
	}

    /// <summary>
    /// Only matching dispatches advance. For doGuideStep_EVDATO, data "5+9" advances step 9; for
    /// window events the data must equal one WindowName entry. Any other CodeEvent logs a
    /// configuration error but still advances.
    /// </summary>
    protected void triggerCodeingEvent(BaseEvent evt)
    {
        if (evt.EventId == (int)CodeEvent)
        {
            bool canClose = false;
            if (CodeEvent == GuideEventId.doGuideStep_EVDATO)
            {
                string[] param = evt.Data.ToString().split('+');
                foreach (var item in param)
                {
                    if (item == StepId.ToString())
                    {
                        canClose = true;
                    }
                }
            }
            else if (CodeEvent == GuideEventId.onWindowOpen
                || CodeEvent == GuideEventId.onWindowClose)
            {
                string[] strArr = WindowName.Split('+');
                foreach (var item in strArr)
                {
                    if (item == evt.Data.ToString())
                    {
                        canClose = true;
                        break;
                    }
                }
            }
            else
            {
                canClose = true;
                Debug.LogError("新手配置错误");
            }

            if (canClose)
            {
                if (Guide != null)
                {
                    Guide.stepForwad();

                }
            }


        }
    }

    /// <summary>
    /// Swaps the dim strip panel with PanelContent/ImageMask; it does nothing when mask is
    /// unassigned.
    /// </summary>
    public void displayMask(bool isDisplay)
    {
        if (mask == null)
        {
            return;
        }
        transform.FindChild("PanelContent/PanelBG").gameObject.SetActive(!isDisplay);
        transform.FindChild("PanelContent/ImageMask").gameObject.SetActive(isDisplay);
    }

    public enum OperateType
    {
        Click,
        Slide,
        Drag,
        CodingEvent,
        MouseDown,
    }

    /// <summary>
    /// One pointer sample; MouseType stores a MouseState value cast to int.
    /// </summary>
    public class MouseData
    {
		public int MouseType;
        public UnityEngine.GameObject Obj;
        public UnityEngine.GameObject RealObj;
        public Vector2 Position;
    }

    public static GuideStepInfo instance
    {
        get
        {
            return _inatance;
        }
    }

    /// <summary>
    /// Set in showGuide for row 217 and followed by Update.
    /// </summary>
    private Transform jiazu;
    private Transform ImageRect;
    /// <summary>
    /// 关闭当前窗体
    /// </summary>
    public void closeWindow()
    {
        CoolDownManager.removeCDManager(coolMrg);
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener((int)Trigger, checkShowGuide);
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener((int)CodeEvent, triggerCodeingEvent);
    }

}
