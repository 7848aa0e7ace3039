/*
 * Boots the game as a persistent singleton. Awake sets the frame rate and sleep behaviour, loads
 * configuration and language tables, adds the manager components to GameObjectExt, builds the
 * state machine and the guide, then loads the shader bundle and adds the common scene. Each frame,
 * Update drives the state machine, the guide, the network connection and the frame-function
 * managers in a fixed order. State changes go through changeState, which stores the target in
 * CurrentState and passes it to the state machine as an int. Notices are stored from bytes or JSON
 * and filtered by the current language for the announcement screen.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;
using System;
using System.Linq;


//---加上这句为了同时兼容老UI和新UI
using UnityEngine.UI;



public class Main : SingletonBehaviour<Main>
{
	/// <summary>
	/// 游戏状态
	/// </summary>
	public enum EnumGameState
	{
		Invalid = 0,
		//---CGScene
		PlayCG = 1,
		// -- select scene
		UpdateRes = 2,
		// -- login scene
		Login = 3,
		// -- CharacterScene 
		Character = 4,
		//---main scene---
		Main = 6,
	}


	private EnumGameState _CurrentState = EnumGameState.Login;
	public EnumGameState CurrentState
	{
		set
		{
			_CurrentState = value;
		}
		get
		{
			return _CurrentState;
		}
	}


	public string CurLanguage
	{
		get
		{
			// A saved choice in PlayerPrefs wins. When it is missing or empty, the language from
			// the current app config is used instead; the setter only writes PlayerPrefs.
			string curLangue = PlayerPrefs.GetString("CurLanguage", string.Empty);
			if (string.IsNullOrEmpty(curLangue))
			{
				curLangue = AppConfigList.Current.language;
			}
			return curLangue;
		}

		set
		{
			PlayerPrefs.SetString("CurLanguage", value);
		}
	}

	private StateMatchine<Main> mStateMachine;

	private Notices mNotice;

	private bool mHasErrorTip;



	public MainStateParam Param;


	public override void Awake()
	{
        Caching.CleanCache();
		Debug.LogWarning("----Application Awake-----");
		Application.runInBackground = true;
		Application.targetFrameRate = 30;
		QualitySettings.vSyncCount = 0;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		LSHelp.MyStart(null);

		ConfigSceneList.LoadData();

		global::Singleton<ColorEx>.instance.init();
		//---每个3分钟调用一次
		global::Singleton<TimeInfoMgr>.instance.AddTimer(180, () =>
		{
			GC.Collect();
			Resources.UnloadUnusedAssets();
		});

		AppConfigList.LoadConfigASync();
		
		if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
		{
			if (AppConfigList.Current.sdk_type == 1)
			{
                Debug.LogError(" ...................... in editor  SDK can not run..........");
            }
        }

        if (!GameConfig.initialize())
		{
			Logger.err("无法初始化配置!");
			Application.Quit();
		}
		else
		{
			DontDestroyOnLoad(GameObjectExt);
			// The loader stays open only while the language and anything containers read their
			// binary data, and it is killed right after.
			ConfLoader.Singleton.init("CONFIG_PASSWORD_PLACEHOLDER");
			Data.Containers.GameDataManager.Instance.t_languageContainer.loadDataFromBin();
			Data.Containers.GameDataManager.Instance.t_anythingContainer.loadDataFromBin();
			ConfLoader.Singleton.kill();

			Debug.LogWarning("---load preuser data end");

			DG.Tweening.DOTween.Init();
			Debug.LogError("begin initializeSingleton");
			// The order matters: the manager components and windows must exist before the state
			// machine and the guide are set up below.
			initializeSingleton();
			Debug.LogError("initializeSingleton end ");

			initializeGameState();

			GuideMgr.Singleton.initialize();
			// Guide == 1 in the app config turns the guide on; any other value turns it off.
			if (AppConfigList.Current.Guide == 1)
			{
				GuideMgr.Singleton.Toggle(true);
			}
			else
			{
				GuideMgr.Singleton.Toggle(false);
			}

			NewConfLoader.init();
		}

		AssetBundle ab = ResourceBundlePoolEVDATO.RequestResourceBundleImmediate(StrFixed.Add_After_assetbundle("shaderlist"));
		// Without the shader list the app quits. The return skips adding the common scene.
		if(ab == null)
		{
			Debug.LogError("加载shaderlist失败.............!");
			UnityEngine.Application.Quit();
			return;
		}
		ab.LoadAllAssets();

		
		global::Singleton<SceneManagerEx>.instance.AddSceneNoDestory(StrFixedScene.Scene_Common, typeof(SceneNormal));
	}

	private void handleGlobalLog(string logString, string stackTrace, LogType type)
	{
		Debuger.OnSystemLog(logString, stackTrace, type);
		// Every log is still forwarded to Debuger above. The popup logic runs only while
		// mHasErrorTip is false.
		if (mHasErrorTip) return;

		// Only messages that contain "Exception" count. Any message that also mentions Network or
		// Socket is skipped.
		if(logString.Contains("Exception") && !logString.Contains("Network") && !logString.Contains("Socket"))
		{
			EnumGameState curSt = this.getCurrentState();
			//---只有登陆界面后的报错才弹出来..
			if (curSt >= EnumGameState.Login)
			{
				if (AppConfigList.Current.open_errorlog == 1 && !WindowManager.Singleton.hasWindowOnLayer(UILayer.Guide))
				{
					SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), BeanFactory.getLanguageContent(5583), PopupType.SingleBtn, null, () =>
					{
						Debug.LogError("need deal logic ...........");
						WindowManager.Singleton.close("PanelErrorMask");
                    });

					string msg = string.Empty;
					if(!string.IsNullOrEmpty(logString))
					{
						// Only the text before the first colon is kept, so
						// "NullReferenceException: Object reference…" becomes
						// "NullReferenceException"; the full stack trace is added below it.
						msg = logString.Split(':')[0];
					}

					// The error mask window is registered the first time it is needed, and open
					// then finds it by name.
					if(WindowManager.Singleton.getWindow(WinNames.PanelErrorMask) == null)
					{
						WindowManager.Singleton.registerWindows(new BaseWindow(WinNames.PanelErrorMask));
					}

					WindowManager.Singleton.open("PanelErrorMask", msg + "\n" + stackTrace, UILayout.Center, UILayer.Popup);
				}

				// This event is sent for every qualifying exception after login, even when
				// open_errorlog turns the popup off.
				GlobalED.Singleton.ED.dispatchEvent(101140, 1);
			}

		}
	}

	private void onHandleConfirm()
	{
		UnityEngine.Application.Quit();
	}

	/// <summary>
	/// 将所有的单例在这里都初始化,如果需要调整初始化顺序,只需要在这里调整顺序就可以啦
	/// </summary>
	private void initializeSingleton()
	{
		Debug.LogError("initializeSingleton");
        GameObjectExt.getOrAddComponent<CrossThreadQueue.CrossThreadQueue>();
		GameObjectExt.getOrAddComponent<CoroutineManager>();
		GameObjectExt.getOrAddComponent<MonoObjectPool>();
		GameObjectExt.getOrAddComponent<AudioManager>();
		GameObjectExt.getOrAddComponent<SDKHandler>();
		GameObjectExt.getOrAddComponent<UIAtlasManager>();
		GameObjectExt.getOrAddComponent<SceneBundleManager>();
		GameObjectExt.getOrAddComponent<ModelAssetManager>();
		GameObjectExt.getOrAddComponent<EffectAssetManager>();
		GameObjectExt.getOrAddComponent<ShareTextureManager>();
		GameObjectExt.getOrAddComponent<AssetBundleRTTManager>();
		WindowManager.Singleton.initAllWindows();

		QuickSDKMgr.Singleton.init();
	}

	private void initializeGameState()
	{
		mStateMachine = new StateMatchine<Main>(this);
		mStateMachine.registerState(new GameMainState());
	}

	public void changeState(EnumGameState gameState, object obj = null)
	{
		// Calls made before Awake has built the state machine are ignored, and CurrentState stays
		// unchanged.
		if (mStateMachine != null)
		{
			CurrentState = gameState;
			mStateMachine.changeState((int)gameState, obj);
		}
	}

	public override void Update()
	{
		if (mStateMachine != null)
		{
			mStateMachine.update();
		}
		//---更新游戏新手指引
		GuideMgr.Singleton.Update();
		// Unscaled time keeps the connection ticking at real speed whatever Time.timeScale is.
		ConnectManager.Singleton.update(Time.unscaledDeltaTime);
        FramefuncManager.Update();
        NamedFramefuncManager.Update();
		// Escape is also how Unity reports the Android back button, so this routes it to the SDK
		// exit flow.
		if (Input.GetKeyDown(KeyCode.Escape))
			QuickSDKMgr.Singleton.onExit();
	}

	private void FixedUpdate()
	{
		FastFrameManager.FixedUpdate();
	}

	private void OnGUI()
	{
		ScreenRejecter.update();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (mStateMachine != null)
		{
			mStateMachine.clear();
			mStateMachine = null;
		}

		// Only the live singleton stops the shared connection. Destroying a duplicate Main leaves
		// it running.
		if (Main.Singleton == this)
		{
			ConnectManager.Singleton.stop();
		}

		QuickSDKMgr.Singleton.initNotification(true);
	}


	public Main.EnumGameState getCurrentState()
	{
		return (EnumGameState)mStateMachine.getCurrentState();
	}

	public override void OnLevelWasLoaded(int level)
	{
		// Loading level 1 skips the base class handling.
		if (level == 1)
		{
			return;
		}
		base.OnLevelWasLoaded(level);
	}

	public void loadSceneWithLoadingParam(string sceneName, EnumGameState state, object param = null)
	{
	}



	public void setNotice(byte[] p)
	{
		mNotice = Notices.load(p);
	}

	public void setNotice(string jsonStr)
	{
		mNotice = Notices.load(jsonStr);
	}

	public Notices getNotice()
	{
		return mNotice;
	}

	public List<NoticeJsonData> getNoticeWihtCurLanguage()
	{
		List<NoticeJsonData> reList = new List<NoticeJsonData>();
		if (mNotice != null && mNotice.Notice.Count > 0)
		{
			string lang = CurLanguage;
			foreach (var one in mNotice.Notice)
			{
				if (one.languageStr == lang)
				{
					reList.Add(one);
				}
			}
		}

		// The list is sorted by ascending index, so notices with indices 3, 1, 2 come out as 1, 2,
		// 3. An absent notice set or an empty one gives an empty list.
		reList.Sort((left, right) =>
		{
			return left.index > right.index ? 1 : (left.index == right.index ? 0 : -1);
		});

		return reList;
	}




	public override void OnApplicationQuit()
	{
		base.OnApplicationQuit();
	}
	public override void OnApplicationPause(bool paused)
	{
		base.OnApplicationPause(paused);
	}

}
