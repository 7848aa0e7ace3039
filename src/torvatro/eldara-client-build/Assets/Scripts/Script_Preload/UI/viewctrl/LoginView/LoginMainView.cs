/*
 * Runs the login screen. On load it registers itself with LoginMainCtr, fills the static texts,
 * and decides from the SDK config and device type whether the account input is hidden and the
 * enter button waits on the SDK. It then starts async preloading of main-city models, an atlas and
 * a fight scene model. Listeners added in AddListener and removed in OnDestroy route SDK init,
 * login and logout, login queue updates and login callbacks back into the enter button's state.
 * onEnterGame picks a token, runs the trust-list or cooldown checks, calls startLogin and arms a
 * timeout timer that onLoginCallBack cancels. The announcement ticker is two coroutines, animFlow
 * and playMoveAnimation, that keep restarting each other while the cloned text exists.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine.Events;
using UnityEngine.UI;
using com.test;
using CLRSharp;
using MClient.Utility;
using MClient.Network;
using MClient.Common;
using Phy;
using Game.Common;
using Game.Pool;

//登录 主界面 View

public class LoginMainView : UIView<LoginMainView>
{
	/// <summary>
	/// Delay passed to TimeInfoMgr.AddTimer when a login starts; if no LoginCallBack event stops
	/// that timer first, canLoginText runs and restores the enter button.
	/// </summary>
	private const float LoginTimeout = 15f;
	
	#region 界面参数属性
	public UnityEngine.UI.Text ui_TextServer;
	public UnityEngine.UI.Text ui_TextServerDes;
	public UnityEngine.UI.Text ui_Placeholder;
	public UnityEngine.UI.InputField ui_InputFieldName;
	public UnityEngine.UI.Button ui_ImageServer;
	public UnityEngine.UI.Button ui_ButtonEnterGame;
	public UnityEngine.UI.Button ui_BtnGonggao;
	public UnityEngine.UI.Button ui_AnnouncementPanel;
	public UnityEngine.UI.Text ui_AnnounceText;
	public Transform ui_AnnounceTextPanel;
	public UnityEngine.UI.Text ui_TextVersion;
	public UnityEngine.UI.Text ui_TextApproveTip;
	public UnityEngine.UI.Text ui_TextGameTip;
	public Transform ui_PanelContent;
	public Transform ui_LoginMainFinalView;

    /// <summary>
    /// Holds the "Login" key that onEnterGame uses to throttle login requests; onLoginCallBack
    /// clears it so a finished attempt doesn't hold back the next click.
    /// </summary>
    private CoolDownManager mCooldownManager = new CoolDownManager();
    private string mTipStr = "连接中";

	#endregion

	public ThreadContext context;
	public CLRSharp.ICLRType wantType;
	public object typeObj;

	protected override void OnLoadCompleted()
	{
		base.OnLoadCompleted();

		//自动读取组合配置的物体到属性池里
		AutoSetGoProperty(this);
		// AutoSetGoProperty must fill the ui_ fields before anything below touches them; the
		// controller gets this view so it can call onServerExcption and onTokenCheckFail.
		SingletonEx<LoginMainCtr>.instance.view = this;

		RootObject.SetActive(true);
		Main.Singleton.CurrentState = Main.EnumGameState.Login;
		Common_SecCtr.instance.view.hideLockSreen();
		AudioManager.Singleton.PlayBGMById(2);

		// Points the final view's Canvas at the shared main UI camera so it renders with the rest
		// of the UI.
		this.ui_LoginMainFinalView.gameObject.getComponent<Canvas>().worldCamera = CommonCtr.instance.view.ui_Camera_MainUI;
        
        //初始化静态语言排版
		this.ui_TextVersion.text = string.Format(BeanFactory.getLanguageContent(20285), GameConfig.VersionConfig.AppVer);
        this.ui_TextApproveTip.text = BeanFactory.getLanguageContent(19801098);
		this.ui_TextGameTip.text = StrFixedLanguage.gameTip;
		this.ui_TextServerDes.text = BeanFactory.getLanguageContent(20309);
		this.ui_Placeholder.text = "<color=#323232B4>" + BeanFactory.getLanguageContent(20303) + "</color>";
		var inputCmp = new InputfieldComp();
		// limitLength is set after DoStart, so the 11-character cap applies from that point on.
		inputCmp.DoStart(ui_InputFieldName.gameObject,ui_Placeholder);
        inputCmp.limitLength = 11;
        //获取sdk状态
        if (AppConfigList.Current.sdk_type == 1)
        {
            // Only with sdk_type 1 on Android or IOS does the SDK own the account: the name field
            // is hidden, which also makes displayServerAndAcountText skip filling it.
            if (GameConfig.getDeviceType() == "Android" || GameConfig.getDeviceType() == "IOS")
			{
				ui_InputFieldName.gameObject.SetActive(false);
                // If IsChangeCount is set the button is simply enabled; otherwise sdkLoginDelay
                // disables it until the SDK init or login finishes.
                if (QuickSDKMgr.Singleton.IsChangeCount)
                {
                    this.ui_ButtonEnterGame.interactable = true;
                }
                else
                {
                    this.sdkLoginDelay();
                }
           }
         }
		// setupView runs after the SDK branch, so the input's active state is already decided when
		// it checks activeSelf.
		setupView();
		loadMainCityModel();
		this.loadCommonUIAtlas();
		loadCommonModel();
	}

	/// <summary>
	/// 加载主城的模型 解决卡的问题
	/// </summary>
	void loadMainCityModel()
	{
		// 需要打包的主场景规整
		t_anythingBean anything = BeanFactory.getAnythingBean(182);
		// Anything bean 182 holds a '+'-separated list of model names; without that bean nothing
		// is preloaded.
		if (anything == null)
			return;
		string[] modelNameArr = anything.text.split('+');
		foreach (string modelNameNext in modelNameArr)
		{
			string modelName = modelNameNext;
			// A name already in the tile pool is skipped before the request and checked again in
			// the callback, since another load of the same name may have been pushed while this
			// one was pending.
			if (RegionMapManager.instance.tileGameobjPool.contains(modelName))
				continue;
			Res.Singleton.InstantiateModelAsync(modelName, (asset) =>
			{
				if (asset == null)
					return;
				if (RegionMapManager.instance.tileGameobjPool.contains(modelName))
					return;
				GameObject g = GameObject.Instantiate(asset) as GameObject;
				if (g != null)
				{
					RegionMapviewCtr.instance.addTo3DLayer(g, EnumMap3DLayer.ground);
					// The object is named after its model name so later contains checks on the
					// tile pool find it.
					g.name = modelName;
					g.SetActive(true);
					RegionMapManager.instance.tileGameobjPool.pushItem(g);
				}
				else
				{
					Debug.LogError("the build model is error:" + g);
				}
			});
		}
	}

	public void loadCommonUIAtlas()
	{
		// Only this one atlas is preloaded; add names to the array to preload more.
		string[] atlaes = new string[] { "ditu"};

		foreach(string item in atlaes)
		{
			UIAtlasManager.Singleton.LoadAtlasRes(item);
		}
	}

	protected override void AddListener()
	{
		base.AddListener();

		// Each global listener added here has a matching removeListener in OnDestroy, so keep both
		// lists in step.
		GlobalED.addListener(EventId.LoginQueueUpdate, onLoginQueue);
		GlobalED.addListener(EventId.LoginCallBack, onLoginCallBack);
		GlobalED.addListener(EventId.announceDownSuc, displayAnnouncePanel);
        GlobalED.addListener(EventId.QuickSDKInitCMP, onSDKInitCMP);
        GlobalED.addListener(EventId.QuickSDKLoginCMP, onSDKLoginCMP);
        GlobalED.addListener(EventId.QuickSDKLogoutCMP, onLogoutCMP);

		// Button lists are cleared before adding so a repeated AddListener call doesn't stack
		// duplicate handlers.
		ui_ButtonEnterGame.onClick.RemoveAllListeners();
		ui_ButtonEnterGame.onClick.AddListener(onEnterGame);
		ui_ImageServer.onClick.RemoveAllListeners();
		ui_ImageServer.onClick.AddListener(onServerBtnClicked);

		ui_AnnouncementPanel.onClick.RemoveAllListeners();
		ui_AnnouncementPanel.onClick.AddListener(onAnnouncement);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		
		// The ticker coroutines were started on CoroutineManager, not on this view, so they are
		// stopped there by name.
		CoroutineManager.Singleton.StopCoroutine("playMoveAnimation");
		CoroutineManager.Singleton.StopCoroutine("animFlow");

		GlobalED.removeListener(EventId.LoginQueueUpdate, onLoginQueue);
		GlobalED.removeListener(EventId.LoginCallBack, onLoginCallBack);
		GlobalED.removeListener(EventId.announceDownSuc, displayAnnouncePanel);
        GlobalED.removeListener(EventId.QuickSDKInitCMP, onSDKInitCMP);
        GlobalED.removeListener(EventId.QuickSDKLoginCMP, onSDKLoginCMP);
        GlobalED.removeListener(EventId.QuickSDKLogoutCMP, onLogoutCMP);
	}

	public void loadCommonModel()
	{        
		string[] modelNameArr = new string[] { "FightSceneModel" };
        foreach (var item in modelNameArr)
        {
            var curName = item;
            Res.Singleton.InstantiateModelAsync(item, (asset) =>
            {
                if (asset == null)
                    return;
                if (curName != item)
                    return;
                GameObject g = GameObject.Instantiate(asset) as GameObject;
                if (g != null)
                {
                    // Each loaded fight scene model is handed to FightCtr's model under its name.
                    FightCtr.instance.Model.addSceneModel(curName, g);
                }
            });
        }
	}

    private void onSDKInitCMP(BaseEvent evt)
    {
        Logger.err("---------QuickSDK初始化成功收到事件-------------");
        // The init listener removes itself, so later init events no longer change the button text.
        GlobalED.removeListener(EventId.QuickSDKInitCMP, onSDKInitCMP);
        ui_ButtonEnterGame.GetComponentInChildren<Text>().text = BeanFactory.getLanguageContent(20216);
    }

    private void onSDKLoginCMP(BaseEvent evt)
    {
        Logger.err("---------QuickSDK登陆成功收到事件-------------");
        // SDK login completion re-enables the button that sdkLoginDelay or onEnterGame disabled.
        ui_ButtonEnterGame.interactable = true;
        ui_ButtonEnterGame.GetComponentInChildren<Text>().text = BeanFactory.getLanguageContent(10307);
    }

    private void onLogoutCMP(BaseEvent evt)
    {
        Logger.err("---------QuickSDKLogout成功收到事件-------------");
        // Purpose records why the logout was asked for: after a failed token check the button is
        // just re-enabled, after an empty token a new SDK login starts at once; both reset Purpose
        // to Normal so an ordinary logout does nothing here.
        if (QuickSDKMgr.Singleton.Purpose == LogoutPurpose.CallForCheckToken)
        {
            QuickSDKMgr.Singleton.Purpose = LogoutPurpose.Normal;
            ui_ButtonEnterGame.interactable = true;
            ui_ButtonEnterGame.GetComponentInChildren<Text>().text = BeanFactory.getLanguageContent(10307);
        }
        else if (QuickSDKMgr.Singleton.Purpose == LogoutPurpose.CallForNullToken)
        {
            QuickSDKMgr.Singleton.Purpose = LogoutPurpose.Normal;
            QuickSDKMgr.Singleton.doLogin();
        }
    }

    private void sdkLoginDelay()
    {
        ui_ButtonEnterGame.GetComponentInChildren<Text>().text = BeanFactory.getLanguageContent(20216);
        this.ui_ButtonEnterGame.interactable = false;
        // Not initialized: reInitSDK, and onSDKInitCMP later updates the text. Initialized but
        // logged out: doLogin, and onSDKLoginCMP enables the button. Already logged in: the button
        // is enabled right away.
        if (!QuickSDKMgr.Singleton.IsSdkInited)
        {
            QuickSDKMgr.Singleton.reInitSDK();
        }
        else if(!QuickSDKMgr.Singleton.isLogin())
        {            
            QuickSDKMgr.Singleton.doLogin();
        }
        else
        {
            ui_ButtonEnterGame.GetComponentInChildren<Text>().text = BeanFactory.getLanguageContent(10307); //10307 			进入游戏
            ui_ButtonEnterGame.interactable = true;
        }

    }

    private void onLoginCallBack(BaseEvent evt)
	{
		// Stops the timeout timer from onEnterGame and clears the cooldown so the next login
		// needn't wait.
		Singleton<TimeInfoMgr>.instance.StopTimer(mCoroutineID);
		mCooldownManager.clear(); 
	}

	#region 界面初始化
	/// <summary>
	/// 设置公告面板、登陆背景等
	/// </summary>
	void setupView()
	{
		ui_ButtonEnterGame.GetComponentInChildren<Text>().text = BeanFactory.getLanguageContent(10307); //10307 			进入游戏

		displayAnnouncePanel();
		displayServerAndAcountText();
	}

    public void displayServerAndAcountText()
    {
		// Only a visible input, meaning no SDK account, gets a random name and the OnNameEditEnd
		// hook that saves edits.
		if (ui_InputFieldName.gameObject.activeSelf)
		{
			ui_InputFieldName.onEndEdit.AddListener(OnNameEditEnd);
			string accName = SingletonEx<PlaceSelectCtr>.instance.GetRandomUserName();
			ui_InputFieldName.text = accName;
			// The child named Text, if present, gets the same name directly.
			if (ui_InputFieldName.transform.FindChild("Text") != null)
			{
				//输入界面设置名字
				ui_InputFieldName.transform.FindChild("Text").GetComponent<Text>().text = accName;
			}
		}

		if (ServerList.CurrentServer != null)
		{
			// ServerName is parsed as an int and used as a language id, so a non-numeric name
			// throws FormatException.
			ui_TextServer.text = BeanFactory.getLanguageContent(int.Parse(ServerList.CurrentServer.ServerName));
		}
		else
		{
			Debug.LogError("ServerList.CurrentServer=====null");
		}		
	}

    public void displayAnnouncePanel(BaseEvent evt = null)
	{
		// Child 0 is kept: each pass destroys child 1 and the i-- undoes the i++, until only child
		// 0 is left. DestroyImmediate drops childCount at once; a deferred Destroy would not, and
		// the loop would not end.
		for (int i = 1; i < ui_AnnounceTextPanel.childCount; i++)
		{
			GameObject.DestroyImmediate(ui_AnnounceTextPanel.GetChild(i).gameObject);
			i--;
		}
		//停止公告
		CoroutineManager.Singleton.StopCoroutine("animFlow");
		// Queue and list are rebuilt so a redisplay after announceDownSuc uses only the current
		// notices; speed 5 overrides the field default of 1.
		mNormalQueue = new Queue<string>();
		announceList = new List<string>();

		mSpeed = 5;

        var noticeList = Main.Singleton.getNoticeWihtCurLanguage();
        for (int i = 0; i < noticeList.Count; i++)
        {
            var nData = noticeList[i];
			announceList.Add(nData.title);
        }

		ui_AnnounceText.gameObject.SetActive(false);
		if (announceList.Count > 0)
		{
			ui_AnnounceText.gameObject.SetActive(true);
			curAnnounceText = GameObject.Instantiate(ui_AnnounceText.gameObject) as GameObject;
			curAnnounceText.transform.parent = ui_AnnounceTextPanel;
			curAnnounceText.transform.localScale = ui_AnnounceText.transform.localScale;
			curAnnounceText.GetComponent<Text>().text = announceList[0];
			curAnnounceText.gameObject.SetActive(true);
			ZUITools.FixTextBoundsToItsContent(curAnnounceText.GetComponent<Text>());
			// Places the clone's left edge on the panel's left edge: x = -panelWidth/2 +
			// textWidth/2, so a panel of 800 with text 200 wide gives x = -300.
			curAnnounceText.transform.localPosition = new Vector3(-ui_AnnounceTextPanel.GetComponent<RectTransform>().rect.width * 0.5f + curAnnounceText.GetComponent<RectTransform>().sizeDelta.x * 0.5f, ui_AnnounceText.transform.localPosition.y, ui_AnnounceText.transform.localPosition.z);
			curIdx = 0;

			CoroutineManager.Singleton.StartCoroutine(animFlow());
		}

		
	}
	#endregion

	public void displayAnnounce()
	{
		if (ui_AnnouncementPanel != null)
		{
			ui_AnnouncementPanel.gameObject.SetActive(true);
		}
	}

	void onAnnouncement()
	{
		ui_AnnouncementPanel.gameObject.SetActive(false);
		SingletonEx<AnnouncementCtr>.instance.openAnnounceView(false);
	}

	#region 公告滚动
	/// <summary>
	/// Holds the id returned by TimeInfoMgr.AddTimer, which StopTimer needs; it is not a coroutine
	/// handle.
	/// </summary>
	long mCoroutineID;
	Transform mLogoCamera;

	int mSpeed = 1;
	GameObject curAnnounceText;
	GameObject tempAnnounceText;
	List<string> announceList;
	Queue<string> mNormalQueue;
	int curIdx = 0;
	/// <summary>
	/// Half the panel width, set per message; text starts just right of the panel and stops just
	/// left of it.
	/// </summary>
	float mSrcPos = 0f;
	/// <summary>
	/// 公告滚动
	/// </summary>
	System.Collections.IEnumerator animFlow()
	{
		// Every pass enqueues the whole announcement list again, so the ticker keeps cycling the
		// notices while curAnnounceText exists.
		for (int i = 0; i < announceList.Count; i++)
		{
			mNormalQueue.Enqueue(announceList[i]);
		}

		if (curAnnounceText == null)
		{
			CoroutineManager.Singleton.StopCoroutine("animFlow");
			CoroutineManager.Singleton.StopCoroutine("playMoveAnimation");
		}
		else
		{
			// animFlow and playMoveAnimation start each other: this one drains the queue and then
			// starts a new animFlow that refills it, so each cycle nests one more coroutine.
			yield return CoroutineManager.Singleton.StartCoroutine(playMoveAnimation());
		} 
	}

	private System.Collections.IEnumerator playMoveAnimation()
	{
		curAnnounceText.GetComponent<Text>().enabled = true;

		while (mNormalQueue.Count > 0)
		{
			if (curAnnounceText == null)
			{
				CoroutineManager.Singleton.StopCoroutine("playMoveAnimation");
				CoroutineManager.Singleton.StopCoroutine("animFlow");
				break;
			}
			curAnnounceText.GetComponent<Text>().text = mNormalQueue.Dequeue();
			ZUITools.FixTextBoundsToItsContent(curAnnounceText.GetComponent<Text>());
			mSrcPos = ui_AnnounceTextPanel.GetComponent<RectTransform>().rect.width * 0.5f;
			// Start x = mSrcPos + textWidth/2 puts the text's left edge on the panel's right edge;
			// a panel of 800 with text 200 wide starts at 500.
			curAnnounceText.transform.setLocalX(mSrcPos + curAnnounceText.GetComponent<RectTransform>().sizeDelta.x * 0.5f);
			yield return null;
			// Moves mSpeed units left each frame until the right edge passes the panel's left edge
			// at -400 - 100 = -500; with speed 5 that takes 1000/5 = 200 frames, so the speed
			// follows the frame rate.
			while (curAnnounceText != null && (curAnnounceText.transform.localPosition.x > -mSrcPos - curAnnounceText.GetComponent<RectTransform>().sizeDelta.x * 0.5f))
			{
				curAnnounceText.transform.translateLocalX(-mSpeed);
				yield return null;
			}
		}

		// Once the clone has been destroyed, the chain ends here instead of starting another
		// animFlow.
		if (curAnnounceText != null)
		{
			yield return CoroutineManager.Singleton.StartCoroutine(animFlow());
		}
	}
	#endregion


	#region 队列信息
	/// <summary>
	/// Kept so the cancel and keep-waiting popups can show the same message again.
	/// </summary>
	private string queueStr;
	private void onLoginQueue(BaseEvent evt)
	{
		queueStr = string.Empty;
		if (evt.Data != null)
		{
			long inQueueSec = int.Parse(evt.Data.ToString());
			// Data is a number in string form. Values under 60000 show the queue position with a
			// "<1" text; larger ones go through NumberTimeFormat "HH-MM" with ':' swapped for a
			// language string. With no data, a fixed message is shown.
			if (inQueueSec < 60000L)
			{
				queueStr = string.Format(BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_4924)),  SingletonEx<LoginMainCtr>.instance.Model.InQueueNum ) + "<1" + BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_4925));
			}
			else
			{
				string throughTime = StringUtils.NumberTimeFormat(inQueueSec, "HH-MM").Replace(":", BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_4926)));
				throughTime += BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_4925));
				queueStr = string.Format(BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_4924)), SingletonEx<LoginMainCtr>.instance.Model.InQueueNum) + throughTime;
			}			
		}
		else
		{
			queueStr = BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_4927));
		}

		// The OK handler onCancelQueue swaps in a confirm popup, and its cancel handler
		// notCancelQueue brings this one back, so the player can switch between the two.
		CommonCtr.instance.showThirdView<string>(queueStr, BeanFactory.getLanguageContent(20001)).setOk(null,onCancelQueue).onOkBtn();
	}

	void onCancelQueue()
	{
		CommonCtr.instance.showThirdView<string>(queueStr, BeanFactory.getLanguageContent(20217)).setOk(null, cancelQueue).setCancel(null, notCancelQueue);
	}

	void cancelQueue()
	{
		// reqCancelQueue is called before the network connection is closed, then the button text
		// is changed.
		SingletonEx<LoginMainCtr>.instance.reqCancelQueue();
		Common_SecCtr.instance.view.hideLockSreen();
		NetworkManager.Singleton.close();
		ui_ButtonEnterGame.GetComponentInChildren<Text>().text = BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_4961));
	}

	void notCancelQueue()
	{
		CommonCtr.instance.showThirdView<string>(queueStr, BeanFactory.getLanguageContent(20001)).setOk(null,onCancelQueue).onOkBtn();
	}
	#endregion

	#region 登陆

	#region 进入游戏
	private void onEnterGame()
	{
        UnityEngine.Debug.LogError("点了一次");
        // Any old connection is closed, and the chosen server id is saved under "key3" and added
        // to the history before any check below can return.
        NetworkManager.Singleton.close();
        PlayerPrefs.SetInt("key3", ServerList.CurrentServer.ServerId);

        string token = string.Empty;
        LoginServerListView.saveServerToHistory(ServerList.CurrentServer.ServerId);

        if (AppConfigList.Current.sdk_type == 1)
        {
            if (GameConfig.getDeviceType() == "Android" || GameConfig.getDeviceType() == "IOS")
			{
                if (!QuickSDKMgr.Singleton.isLogin())
                {
                    Logger.err("SDK还没有登录");
                    this.ui_ButtonEnterGame.interactable = false;
                    QuickSDKMgr.Singleton.doLogin();
                    return;
                }         
                        
                // The token is the SDK uid, or the input text if that is empty; roleId is the same
                // value, so both tests check it. An empty token logs out with CallForNullToken,
                // which onLogoutCMP turns into a fresh SDK login.
                token = QuickSDKMgr.Singleton.getSDKuid();
                if (token.isNullOrEmpty())
                {
                    token = this.ui_InputFieldName.text;
                }
                string roleId = token;                

                if (string.IsNullOrEmpty(token) || string.IsNullOrEmpty(roleId))
                {
                    Logger.err("登录Token不能为空" + token);
                    this.ui_ButtonEnterGame.interactable = false;
                    QuickSDKMgr.Singleton.doLogout(LogoutPurpose.CallForNullToken);
                    return;
                }
            }
        }
		// Outside the SDK path the account comes from the input; an empty one shows a hint and
		// stops.
		if (token.isNullOrEmpty()) token = ui_InputFieldName.text; // 没有 SDK 时用输入的账号
		if (token.isNullOrEmpty()) { CommonCtr.instance.view.AddNotify(BeanFactory.getLanguageContent(20303), 2f); return; }
		// With ServerStatus 0 only tokens on the TrustList log in; others see the server's Desc,
		// or a default text if Desc is empty. This branch always returns and skips the cooldown
		// check below.
		if (ServerList.CurrentServer.ServerStatus == 0)
        {
			if(CommonCtr.instance.Model.getServerList().TrustList.Contains(token))
			{
                mCooldownManager.addCoolDown("Login", 15000,false);
				SingletonEx<LoginMainCtr>.instance.startLogin(token, null);
				mCoroutineID = Singleton<TimeInfoMgr>.instance.AddTimer(LoginTimeout, canLoginText);
                SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(20218), 2f);
            }			
			else if (!string.IsNullOrEmpty(ServerList.CurrentServer.Desc))
			{	
				CommonCtr.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), ServerList.CurrentServer.Desc, PopupType.SingleBtn, null, null, null, null, null);
			}
			else
			{
				CommonCtr.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), BeanFactory.getLanguageContent(10161), PopupType.SingleBtn, null, null, null, null, null);
			}
            
            return;
        }

        // Login runs only when isCoolDown("Login") returns true; it then adds a 15000 cooldown
        // under that key, starts login and arms the LoginTimeout timer. Otherwise a frequent-login
        // notice is shown.
        if (mCooldownManager.isCoolDown("Login"))
        {
            UnityEngine.Debug.LogError("登陆一次");
            mCooldownManager.addCoolDown("Login", 15000, false);
            SingletonEx<LoginMainCtr>.instance.startLogin(token, null);
            ui_ButtonEnterGame.GetComponentInChildren<Text>().text = BeanFactory.getLanguageContent(20216);
            mCoroutineID = Singleton<TimeInfoMgr>.instance.AddTimer(LoginTimeout, canLoginText);
        }
        else
        {
            UnityEngine.Debug.LogError("频繁登陆");
            SingletonEx<CommonCtr>.instance.view.AddNotify(20298, 2f);
        }
	}
	#endregion

	private void onServerBtnClicked()
	{
		Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_LoginServerList, typeof(SceneNormal));
	}

	private void OnNameEditEnd(string _name)
	{
		// The edited name is stored under "key1".
		PlayerPrefs.SetString("key1", _name);
	}

	private void canLoginText()
	{
		// Timer callback from onEnterGame. It runs only if onLoginCallBack didn't stop the timer
		// first, and then hides the lock screen, restores the button and shows a popup.
		Common_SecCtr.instance.view.hideLockSreen();
		ui_ButtonEnterGame.GetComponentInChildren<Text>().text = BeanFactory.getLanguageContent(10307);
		CommonCtr.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), BeanFactory.getLanguageContent(10157), PopupType.SingleBtn, null, null, null, null, null);
	}

	public void onServerExcption(int failRes)
	{
        SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(20215), 2f);

		// The button is re-enabled so the player can try again after a server-side failure.
		ui_ButtonEnterGame.interactable = true;
		ui_ButtonEnterGame.GetComponentInChildren<Text>().text = BeanFactory.getLanguageContent(10307);
	}

    public void onTokenCheckFail()
    {
        SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(1832), 2f);
        // The button stays disabled until the CallForCheckToken logout completes, and then
        // onLogoutCMP enables it again.
        this.ui_ButtonEnterGame.interactable = false;
        ui_ButtonEnterGame.GetComponentInChildren<Text>().text = BeanFactory.getLanguageContent(20216);
        QuickSDKMgr.Singleton.doLogout(LogoutPurpose.CallForCheckToken);
    }
	#endregion
}
