/*
 * Central UI registry and layer manager. Windows are registered by name and opened onto one of
 * several panel transforms found under an instantiated UIRoot prefab. They are closed singly, per
 * layer or all at once, and ticked each frame while open. openRoot also tracks one root window per
 * HUD, Popup and Notice layer, closing the previous root before opening a new one. Static helpers
 * convert world and screen positions into canvas units centred on the screen, using the
 * CanvasScaler reference resolution and match setting. initAllWindows must run first, since the
 * panels, global canvas and scaler are assigned only there.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
/// <summary>
/// Window name keys used to register and look up windows. The first six are static fields, the rest
/// compile-time constants.
/// </summary>
public class WinNames
{
	public static string MainCityMain = "MainCityMain";
	public static string UIWindowChat = "UIWindowChatNew";
	public static string UIWindowSystem = "UIWindowSystem";
	public static string NotEnoughItem = "NotEnoughItem";
	public static string ExchangConfirm = "ExchangConfirm";
	public static string PanelErrorMask = "PanelErrorMask";

	public const string NewFameMainPrefab = "NewFameMain";
	public const string XtraMark = "XtraMark";
	public const string ScreenMask = "ScreenMask";
    public const string LoginMainAni = "LoginMainBGAni";
    public const string LoginServerList = "LoginServerList";
    public const string LoginRoleSelectMain = "LoginRoleSelectMain";
    public const string LoadingScreen = "LoadingScreen";
    public const string SplashWindow       = "SplashWindow";
    public const string PreCGSplashWindow = "PreCGSplashWindow";
    public const string ResUpdatePopUp = "ResUpdatePopUp";
    public const string ConnectingService = "ConnectingService";
    public const string LoginMain = "LoginMain";
    public const string AnnounceMent = "AnnounceMent";
    public const string MainCityPlayerDetail = "MainCityPlayerDetail";
    public const string MainCityOtherPlayerMain = "MainCityOtherPlayerMain";
    public const string ChooseBatch = "ChooseBatch";
    public const string NotifyTip = "NotifyTip";
    public const string AssignmentMain = "AssignmentMain";
    public const string PanelMail = "MailMain";
    public const string PanelMailTips = "MailTips";
    public const string PanelActivity = "PanelActivity";
    public const string PanelChooseShare = "PanelChooseShare";
    public const string UIPanelChatSetting = "UIPanelChatSetting";
    public const string UIPanelChatInfo = "UIPanelChatInfo";
    public const string UIPanelChatBiaoqing = "UIPanelChatBiaoqing";
    public const string RollNotifier = "RollNotifier";
    public const string GameStore = "GameStore";
    public const string UpdateLoading = "LoadingUpdate";
    public const string UIWindowCDKInput = "UIWindowCDKInput";
    public const string UIWindowCdkAward = "UIWindowCdkAward";
    public const string ActivationCodeWindow = "ActivationCodeWindow";
    public const string FirstPayWindow = "FirstPayWindow";
    public const string PanelFashionDetail = "PanelFashionDetail";
}

public class WindowManager : SingletonTemplate<WindowManager>
{
    /// <summary>
    /// Current root window per layer, as recorded by openRoot; CloseLastRoot closes and clears it.
    /// </summary>
    BaseWindow lastRootHUDWind = null;
    BaseWindow lastRootPopupWind = null;
    BaseWindow lastRootNoticeWind = null;
    public static bool IsNoticeShown = false;
	private Map<string, BaseWindow> mWindowMap = new Map<string, BaseWindow>();

	private Canvas mGloabCanvas;
	private static CanvasScaler mCanvasScaler;
    /// <summary>
    /// Cached result of ScaleFactor; -1 means it has not been computed yet.
    /// </summary>
    private static float mScaleFactor = -1f;
    /// <summary>
    /// These defaults stay in use until ScaleFactor copies the CanvasScaler reference resolution
    /// into them.
    /// </summary>
    public static float ReferenceScreenWidth = 960f;
    public static float ReferenceScreenHeight = 640f;
    /// <summary>
    /// Reference-to-screen size ratios, recomputed by calculateScaleFactor on every coordinate
    /// conversion.
    /// </summary>
    public static float mScaleFactorW = -1f;
    public static float mScaleFactorH = -1f;

	private Transform mPanelHUD;
	private Transform mPanelPopup;
	private Transform mPanelNotice;
	private Transform mPanelLoading;
	private Transform mPanelEffect;
    private Transform mPanelGuide;
	private Transform mPanelHold;
	public Camera UICamera;

	private GameObject mJoyStick;
	private EventSystem mEvtSystem;

	private GameObject mScreenHit;
	private long delayCallId;

	public Map<string, BaseWindow> getWindowMap()
	{
		return mWindowMap;
	}

	/// <summary>
	/// A window must be registered here before open, openRoot, close or refreshWindow can find it
	/// by name.
	/// </summary>
	public void registerWindows(BaseWindow window)
	{
        mWindowMap.add(window.Name, window);
	}

    /// <summary>
    /// Loading has no tracked root and is left untouched. The stored reference is cleared even when
    /// it was already null.
    /// </summary>
    public void CloseLastRoot(UILayer layer) {
        switch (layer) { 
            case UILayer.HUD:
                if (null != lastRootHUDWind)
                {
                    this.close(lastRootHUDWind.Name);
                }
                lastRootHUDWind = null;
                break;
            case UILayer.Popup:
                if (null != lastRootPopupWind)
                {
                    this.close(lastRootPopupWind.Name);
                }
                lastRootPopupWind = null;
                break;
            case UILayer.Notice:
                if (null != lastRootNoticeWind)
                {
                    this.close(lastRootNoticeWind.Name);
                }
                lastRootNoticeWind = null;
                break;
            case UILayer.Loading:
                break;
            default:
                Debug.LogError(" fetal error undeal  layer:" + layer);
                break;
        }
            
    }

    /// <summary>
    /// The previous root on the layer is closed before the empty-name check, so calling this with
    /// an empty name just closes the current root. If the requested window is itself the current
    /// root, it is closed and then reopened with the new parameters. Loading and Guide windows open
    /// on every call, even when already open, and are not recorded as roots.
    /// </summary>
    public void openRoot(
        string name, 
        object winParam = null, 
        UILayout layout = UILayout.Center,
        UILayer layer = UILayer.Popup)
    {

        CloseLastRoot(layer);

		if (name == string.Empty)
		{
			return;
		}
		BaseWindow win = mWindowMap.get(name);
		if (win == null)
		{
			Debug.LogError("unregister window: " + name);
			return;
		}
        switch (layer)
        { 
            case UILayer.HUD:
                if (!win.IsOpen)
                {
                    win.onOpen(mPanelHUD, winParam, layout);
                }
                lastRootHUDWind = win;
                break;
            case UILayer.Popup:
                if (!win.IsOpen)
                {
                    win.onOpen(mPanelPopup, winParam, layout);
                }
                lastRootPopupWind = win;
                break;
            case UILayer.Notice:
                if (!win.IsOpen)
                {
                    win.onOpen(mPanelNotice, winParam, layout);
                }
                lastRootNoticeWind = win;
                break;
            case UILayer.Loading:
                win.onOpen(mPanelLoading, winParam, layout);
                break;
            case UILayer.Guide:
                win.onOpen(mPanelGuide, winParam, layout);
                break;
            default:
                Debug.LogError(" fetal error undeal  layer:" + layer);
                break;
        }
    }

    /// <summary>
    /// Tests for any child transform on the layer's panel, so objects placed by addToLayer count
    /// too, not only registered windows. Guide instead uses HasActiveChild. Missing panels and
    /// unhandled layers give false.
    /// </summary>
    public bool hasWindowOnLayer(UILayer layer = UILayer.Popup)
    {
        switch (layer) { 
            case UILayer.Effect:
                if (mPanelEffect == null) {
                    return false;
                }
                return mPanelEffect.transform.childCount > 0;
            case UILayer.HUD:
                if (mPanelHUD == null)
                {
                    return false;
                }
                return mPanelHUD.transform.childCount > 0;
            case UILayer.Popup:
                if (mPanelPopup == null)
                {
                    return false;
                }
                return mPanelPopup.transform.childCount > 0;
            case UILayer.Notice:
                if (mPanelNotice == null)
                {
                    return false;
                }
                return mPanelNotice.transform.childCount > 0;
            case UILayer.Loading:
                if (mPanelLoading == null)
                {
                    return false;
                }
                return mPanelLoading.transform.childCount > 0;
            case UILayer.Guide:
                if (mPanelGuide == null)
                {
                    return false;
                }
                return mPanelGuide.HasActiveChild();
            default:
                Debug.LogError(" fetal error undeal  layer:" + layer);
                break;
        }
        return false;

    }

	/// <summary>
	/// Does nothing if the window is already open, so the parameters of a repeat call are ignored;
	/// refreshWindow passes new data to an open window. Effect, Hold and other layers leave panel
	/// null, and nothing opens.
	/// </summary>
	public void open(
        string name, 
        object winParam = null, 
        UILayout layout = UILayout.Center,
        UILayer layer = UILayer.Popup)
    {
		BaseWindow win = mWindowMap.get(name);
		if (win == null)
		{
			Debug.LogError("unregister window: " + name);
			return;
		}
		if (!win.IsOpen)
		{
            Transform panel = null;
            switch (layer)
            { 
                case UILayer.HUD:
                    panel = this.mPanelHUD;
                    break;
                case UILayer.Popup:
                    panel = this.mPanelPopup;
                    break;
                case UILayer.Notice:
                    panel = this.mPanelNotice;
                    break;
                case UILayer.Loading:
                    panel = this.mPanelLoading;
                    break;
                case UILayer.Guide:
                    panel = this.mPanelGuide;
                    break;
                default:
                    Debug.LogError(" fetal error undeal  layer:" + layer);
                    break;

            }
            if (panel != null) {
                win.onOpen(panel, winParam, layout);
            }
		}
	}

	/// <summary>
	/// Unknown names give false. A null map entry is logged and treated as closed.
	/// </summary>
	public bool isWindowOpen(string windowName)
	{
		if (mWindowMap.ContainsKey(windowName))
		{
			BaseWindow win = mWindowMap.get(windowName);
			if (win != null)
			{
				return win.IsOpen;
			}
			Debug.LogError("WindowMap中存在空的Window：" + windowName);
			return false;
		}
		return false;
	}

	/// <summary>
	/// LoadingScreen is skipped, so a loading view survives the close-all.
	/// </summary>
	public void closeAllWindow()
	{
		BaseWindow win = null;
		foreach (KeyValuePair<string, BaseWindow> item in mWindowMap.Container)
		{
			win = item.Value;
            if (win.Name == WinNames.LoadingScreen) continue;
			if (win != null && win.IsOpen)
			{
				win.onClose();
			}
		}
	}

	/// <summary>
	/// Closes only windows whose transform is a direct child of the layer panel, and skips
	/// NotifyTip. Hold and unknown layers close nothing.
	/// </summary>
	public void closeLayer(UILayer layer)
	{
		Transform panel = null;
		switch (layer)
		{
			case UILayer.Effect:
				panel = mPanelEffect;
				break;
			case UILayer.HUD:
				panel = mPanelHUD;
				break;
			case UILayer.Popup:
				panel = mPanelPopup;
				break;
			case UILayer.Notice:
				panel = mPanelNotice;
				break;
			case UILayer.Loading:
				panel = mPanelLoading;
				break;
            case UILayer.Guide:
                panel = mPanelGuide;
                break;
			default:
				Debug.LogError(" fetal error undeal  layer:"+layer);
				break;
		}
		if (panel == null)
		{
			return;
		}

		BaseWindow win = null;
		foreach (KeyValuePair<string, BaseWindow> item in mWindowMap.Container)
		{
			win = item.Value;
			if (win.Name == WinNames.NotifyTip)
			{
				continue;
			}

			if (win != null && win.IsOpen && win.TransformExt != null && win.TransformExt.parent == panel)
			{
				win.onClose();
			}
		}

	}

	public BaseWindow getWindow(string windowName)
	{
		if (!mWindowMap.ContainsKey(windowName))
		{
			return null;
		}
		return mWindowMap.get(windowName);
	}

	/// <summary>
	/// Unlike the other layer switches here, this one also maps Hold.
	/// </summary>
	public Transform getPanel(UILayer layer)
	{
		switch (layer)
		{
			case UILayer.Effect:
				return mPanelEffect;
			case UILayer.HUD:
				return mPanelHUD;
			case UILayer.Popup:
				return mPanelPopup;
			case UILayer.Notice:
				return mPanelNotice;
			case UILayer.Loading:
				return mPanelLoading;
            case UILayer.Guide:
                return mPanelGuide;
			case UILayer.Hold:
				return mPanelHold;
			default:
				Debug.LogError("undeal layer:" + layer);
				return null;
		}
	}

	/// <summary>
	/// Calls refresh only on open windows; closed or unknown names are ignored.
	/// </summary>
	public void refreshWindow(string windowName, object obj = null)
	{
		if (mWindowMap.ContainsKey(windowName) && mWindowMap.get(windowName).IsOpen)
		{
			mWindowMap.get(windowName).refresh(obj);
		}
	}

	/// <summary>
	/// Forwards the frame delta to every open window; closed windows get no updates.
	/// </summary>
	public void onUpdate(float deltaTime)
	{
		BaseWindow win = null;
		foreach (BaseWindow item in mWindowMap.Container.Values)
		{
			win = item;
			if (win.IsOpen)
			{
				win.onUpdate(deltaTime);
			}
		}
	}

	/// <summary>
	/// Closing an already closed window does nothing. Unknown names are logged.
	/// </summary>
	public void close(string name)
	{
		BaseWindow win = mWindowMap.get(name);
		if (win != null)
		{
			if (win.IsOpen)
			{
				win.onClose();
			}
		}
		else
		{
			Logger.err("UnRegister window : " + name);
		}
	}

	public Canvas GloabCanvas
	{
		get
		{
			return mGloabCanvas;
		}
	}

	/// <summary>
	/// The root is kept across scene loads and a new one is instantiated on each call, so this runs
	/// once. A panel field is null if the prefab has no child of that name; hasWindowOnLayer, open
	/// and closeLayer check for that.
	/// </summary>
	public void initAllWindows()
	{
		GameObject root = (GameObject)Object.Instantiate(Resources.Load("UIRoot"));
		Object.DontDestroyOnLoad(root);
		mGloabCanvas = root.GetComponent<Canvas>();
		mCanvasScaler = root.GetComponent<CanvasScaler>();
		mPanelHUD = root.transform.Find("PanelHUD");
		mPanelPopup = root.transform.Find("PanelPopup");
		mPanelNotice = root.transform.Find("PanelNotice");
		mPanelLoading = root.transform.Find("PanelLoading");
		mPanelEffect = root.transform.Find("PanelEffect");
		mPanelGuide = root.transform.Find("PanelGuide");
		mPanelHold = root.transform.Find("PanelHold");
		registerWindows(new BaseWindow(WinNames.GameStore));
	}

	/// <summary>
	/// Computed once, then cached: the larger of the screen-to-reference width and height ratios.
	/// With a 960x640 reference on a 1920x1080 screen, the ratios 2.0 and 1.6875 give 2.0. Reads
	/// mCanvasScaler, so initAllWindows must have run.
	/// </summary>
	public static float ScaleFactor
	{
        get
        {

            if (mScaleFactor != -1f)
            {
                return mScaleFactor;
            }

            float widthScaler = 0;
            float heightScaler = 0;

            ReferenceScreenWidth = mCanvasScaler.referenceResolution.x;
            ReferenceScreenHeight = mCanvasScaler.referenceResolution.y;

            widthScaler = (float)Screen.width / ReferenceScreenWidth;
            heightScaler = (float)Screen.height / ReferenceScreenHeight;
            mScaleFactor = Mathf.Max(widthScaler,heightScaler);
            return mScaleFactor;
        }
	}

    /// <summary>
    /// These ratios are reference over screen, the inverse of ScaleFactor's, so they turn screen
    /// pixels into reference units.
    /// </summary>
    private static void calculateScaleFactor() {
        mScaleFactorW = ReferenceScreenWidth / Screen.width;
        mScaleFactorH = ReferenceScreenHeight / Screen.height;
    }

    /// <summary>
    /// Returns zero without a main camera, and raw screen pixels without a scaler. Otherwise the
    /// point is moved to a screen-centre origin and scaled by the width and height ratios, weighted
    /// by matchWidthOrHeight. Example: match 0, reference width 960 and screen width 1920 give a
    /// ratio of 0.5, so screen x 1460 becomes (1460 - 960) * 0.5 = 250.
    /// </summary>
    public static Vector2 worldToScreenPoint(Vector3 wPos)
	{
        if (Camera.main == null) return Vector2.zero;

        calculateScaleFactor();
        
        Vector2 pos =(Vector2) Camera.main.WorldToScreenPoint(wPos);
        if (mCanvasScaler==null) return pos;
        pos.x = (pos.x - Screen.width * 0.5f) * ((1 - mCanvasScaler.matchWidthOrHeight) * mScaleFactorW + mCanvasScaler.matchWidthOrHeight * mScaleFactorH);
        pos.y = (pos.y - Screen.height * 0.5f) * ((1 - mCanvasScaler.matchWidthOrHeight) * mScaleFactorW + mCanvasScaler.matchWidthOrHeight * mScaleFactorH);
        return pos;
	}

    /// <summary>
    /// Applies the same transform as worldToScreenPoint to a point already in screen pixels.
    /// mCanvasScaler is read unchecked, so initAllWindows must have run; z is dropped by the
    /// Vector2 conversion.
    /// </summary>
    public static Vector2 screenToUIPoint(Vector3 pos)
    {
        calculateScaleFactor();
        
        pos.x = (pos.x - Screen.width * 0.5f) * ((1 - mCanvasScaler.matchWidthOrHeight) * mScaleFactorW + mCanvasScaler.matchWidthOrHeight * mScaleFactorH);
        pos.y = (pos.y - Screen.height * 0.5f) * ((1 - mCanvasScaler.matchWidthOrHeight) * mScaleFactorW + mCanvasScaler.matchWidthOrHeight * mScaleFactorH);
        return pos;
    }

	/// <summary>
	/// Hides the whole UI and blocks its input through a CanvasGroup on the global canvas. Every
	/// window's GameObject stays active and its open state is unchanged.
	/// </summary>
	public void SetGlobalUIActive(bool flag)
	{
		CanvasGroup gruop = mGloabCanvas.gameObject.getOrAddComponent<CanvasGroup>();
		gruop.alpha = flag ? 1 : 0;
		gruop.interactable = flag;
		gruop.blocksRaycasts = flag;
	}

    /// <summary>
    /// Parents with worldPositionStays false so the object keeps its local layout. It is then moved
    /// to the last sibling index so it draws above earlier children on that panel. Hold and
    /// unlisted layers leave the object where it is.
    /// </summary>
    public void addToLayer(GameObject obj, UILayer layer = UILayer.HUD)
    {
        switch (layer)
        {
            case UILayer.HUD:
                obj.transform.SetParent(mPanelHUD, false);
                obj.transform.SetSiblingIndex(mPanelHUD.childCount - 1);
                break;
            case UILayer.Effect:
                obj.transform.SetParent(mPanelEffect, false);
                obj.transform.SetSiblingIndex(mPanelEffect.childCount - 1);
                break;
            case UILayer.Loading:
                obj.transform.SetParent(mPanelLoading, false);
                obj.transform.SetSiblingIndex(mPanelLoading.childCount - 1);
                break;
            case UILayer.Notice:
                obj.transform.SetParent(mPanelNotice, false);
                obj.transform.SetSiblingIndex(mPanelNotice.childCount - 1);
                break;
            case UILayer.Popup:
                obj.transform.SetParent(mPanelPopup, false);
                obj.transform.SetSiblingIndex(mPanelPopup.childCount - 1);
                break;
            case UILayer.Guide:
                obj.transform.SetParent(mPanelGuide, false);
                obj.transform.SetSiblingIndex(mPanelGuide.childCount - 1);
                break;
        }
    }

	void dispearHitEffect()
	{
		if (mScreenHit != null && mScreenHit.activeSelf)
		{
			mScreenHit.SetActive(false);
		}
	}
}
