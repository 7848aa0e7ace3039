/*
 * Drives the resource-update loading screen. When the UI finishes loading, the view registers
 * itself on DLCCtr, sets the game state to UpdateRes and starts the server list download. Once
 * event 101207 arrives, the notice download starts and 101208 fires; its handler loads game data
 * and, after 0.5 s, closes any open socket and may switch to the login scene. Meanwhile a
 * repeating timer fills the slider by a fixed step, downloader progress events also move it, and a
 * per-frame function spins two loading icons.
 */
using Data.Containers;
using System;
using UnityEngine;
using UnityEngine.UI;

public class DLCView : UIView<DLCView> 
{
	//GUI Property
	[HideInInspector]
    public Transform ui_DLCView;
    public Slider ui_ImageSlider;
    public Image ui_PanelBG;
    public Text ui_ProgressText;
    public Text ui_hotUpdateProgress;
    public Text ui_newestVersion;
    public Text ui_currentVersion;
    public Transform ui_LoadingBgIcon;
    public Transform ui_LoadingShanxing;

    /// <summary>
    /// Rotation values for the two spinning icons, changed every frame by displayLoading.
    /// </summary>
    float scale;
    float scale2;

    /// <summary>
    /// Set by the first valid hot-update progress event; from then on updateProgress advances
    /// mPassedTime, which the speed estimate uses.
    /// </summary>
    bool isResUpdating = false;
    float mPassedTime=0.0f;
    float mLastPassTime=0.0f;
    int mSpeed = 0;
    int totalHotUpdateSize = 0;

    /// <summary>
    /// Candidate background sprite names; initialize picks one at random, so with a single entry it
    /// is always that one.
    /// </summary>
    private string[] loadingSp = new string[] { "UI_denglutu" };
    int mTimeout = 5;

    long progressId;

    private NoneBlockingSequenceQueue<string, VersionInfo> mVersionInfosWaitForDownload;
    private NoneBlockingSequenceQueue<string, FileListConfig> mVersionInfosDownload;

    protected override void OnLoadCompleted()
    {
        base.OnLoadCompleted();
        AutoSetGoProperty(this);

        SingletonEx<DLCCtr>.instance.view = this;
        RootObject.SetActive(true);
        ui_DLCView.GetComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;
        initialize();
        ui_ImageSlider.value = 0;

        LoadConfigData();

        addProgressTimer();

        // The prior state is kept so onStartGame can tell whether the player came from PlayCG; the
        // state is then forced to UpdateRes, so the check below always passes.
        _preState = Main.Singleton.CurrentState;
        Main.Singleton.CurrentState = Main.EnumGameState.UpdateRes;

        //开始下载资源
        if (Main.Singleton.CurrentState == Main.EnumGameState.UpdateRes)
        {
            onUpdateRes();
        }
        FramefuncManager.Add(displayLoading);
    }

    bool _isfirst=true;
    /// <summary>
    /// Removing the LoadingScreenClose listener before adding it keeps a single registration if
    /// AddListener runs more than once.
    /// </summary>
    protected override void AddListener()
    {
        base.AddListener();
        MessageUtils.removeGlobalEventListener(EventId.LoadingScreenClose, onLoadingFinish);
        MessageUtils.addGlobalEventListener(EventId.LoadingScreenClose, onLoadingFinish);
        GlobalED.Singleton.ED.addListener(101203, onUpdateResProgress);
        GlobalED.Singleton.ED.addListener(101204, onHotUpdateResProgress);
        GlobalED.Singleton.ED.addListener(101205, onHotUpdateSize);
    }

    /// <summary>
    /// Returns true when ui_LoadingShanxing is null. Otherwise it rotates the fan icon by -2 and
    /// the background icon by +4 each frame and returns false.
    /// </summary>
    bool displayLoading()
    {
        if (ui_LoadingShanxing == null)
        {
            return true;
        }
        scale -= 2;
        scale2 += 4;
        ui_LoadingShanxing.transform.setLocalRotationZ(scale);
        ui_LoadingBgIcon.transform.setLocalRotationZ(scale2);
        return false;
    }

    private void initialize()
    {
       //随机背景
       if (ui_PanelBG != null)
        {
            int n = new System.Random().Next(0, loadingSp.Length);
            Res.Singleton.SetImageSprite(ui_PanelBG, loadingSp[n]);
        }
    }

    public Main.EnumGameState _preState;

    /// <summary>
    /// Half a second after the loading screen closes, the text shows the current percentage and
    /// then the slider snaps to full, so the text shows the value from before the jump.
    /// </summary>
    void onLoadingFinish(BaseEvent obj)
    {
        CoroutineManager.Singleton.delayedCall(0.5f, delegate
        {
            if (ui_ProgressText != null)
            {
                ui_ProgressText.text = string.Format("loading {0}%", (int)(ui_ImageSlider.value * 100));
            }
            ui_ImageSlider.value = 1f;
        });
    }

    /// <summary>
    /// Zero or negative sizes are ignored, so an earlier positive total is kept.
    /// </summary>
    void onHotUpdateSize(BaseEvent evt)
    {
        if ((int)evt.Data > 0)
        {
            totalHotUpdateSize = (int)evt.Data;
        }
    }

    /// <summary>
    /// The first hot-update event hides the plain loading text, stops listening for 101203 and
    /// shows the version labels, filled from FileEntryDownLoader.
    /// </summary>
    void onHotUpdateResProgress(BaseEvent evt)
    {
        if (ui_ProgressText.gameObject.activeSelf)
        {
            ui_ProgressText.gameObject.SetActive(false);
            GlobalED.Singleton.ED.removeListener(101203, onUpdateResProgress);
        }
        if (!ui_hotUpdateProgress.gameObject.activeSelf)
        {
            ui_hotUpdateProgress.gameObject.SetActive(true);
            ui_newestVersion.gameObject.SetActive(true);
            ui_currentVersion.gameObject.SetActive(true);
            ui_currentVersion.text = string.Format(StrFixedLanguage.lang_20668, FileEntryDownLoader.Singleton.getResFromVersion());
            ui_newestVersion.text = string.Format(StrFixedLanguage.lang_20667, FileEntryDownLoader.Singleton.getResToVersion());
        }
        // Non-float data is ignored, and values outside 0..1 are logged and dropped.
        if (evt.Data is float)
        {
            float mfresult = (float)evt.Data;
            if (mfresult > 1f || mfresult < 0f)
            {
                Logger.err("资源更新进度条数据错误");
                return;
            }
            if (!this.isResUpdating)
            {
                this.isResUpdating = true;
            }
            double delta = (double)mfresult - (double)this.ui_ImageSlider.value;
            this.ui_ImageSlider.value = mfresult;
            // Speed is refreshed only when more than 0.2 of mPassedTime has gone by since the last
            // refresh. Example: the slider moves from 0.40 to 0.50 with a total size of 2,000,000
            // and a gap of 1.0, giving 0.1 × 2,000,000 / 1.0 / 1000 = 200 KB/S.
            if ((double)(this.mPassedTime - this.mLastPassTime) > 0.2)
            {
                if (FileEntryDownLoader.Singleton.getTotleSize() > 0 && delta > 0.0)
                {
                    this.mSpeed = (int)(delta * FileEntryDownLoader.Singleton.getTotleSize() / (double)(this.mPassedTime - this.mLastPassTime) / 1000.0);
                }
                this.mLastPassTime = this.mPassedTime;
            }
            // The percentage is the progress rounded to two decimals, then multiplied by 100.
            this.ui_hotUpdateProgress.text = string.Format("下载速度:{0}KB/S   下载进度:{1}%", this.mSpeed, Math.Round((double)mfresult, 2) * 100.0);
        }
    }

    /// <summary>
    /// Each 101203 event adds a quarter of its value to the slider, so four events at 1.0 add a
    /// full 1.0. There is no clamp here, but Slider clamps its value to its range.
    /// </summary>
    void onUpdateResProgress(BaseEvent evt)
    {
        float pro = (float)evt.Data;
        if (pro > 1 || pro < 0)
        {
            Logger.err("资源更新进度条数据错误");
            return;
        }
        ui_ImageSlider.value = ui_ImageSlider.value + pro*0.25f;
        ui_ProgressText.text = string.Format("loading {0}%", (int)(ui_ImageSlider.value*100));
    }

    //展示进度
    public void addProgressTimer()
    {
        //展示进度
        progressId = TimeInfoMgr.instance.AddTimer(0.0166f, updateProgress, -1, string.Empty);
    }

    /// <summary>
    /// Each tick uses a fixed 1.0 rather than elapsed time, so mPassedTime counts ticks. The slider
    /// grows by 0.02767 per tick: from 0 it is at 0.996 after 36 ticks and full after 37. Once the
    /// slider is full or missing, the timer stops.
    /// </summary>
    public void updateProgress()
    {
        float deltaTime = 1.0f;
        if (isResUpdating)
        {
            mPassedTime += deltaTime;
        }

        if (ui_ImageSlider != null && ui_ImageSlider.value < 1)
        {
            ui_ImageSlider.value += deltaTime * 0.02767f;
            ui_ProgressText.text = string.Format("loading {0}%", (int)(ui_ImageSlider.value * 100));
        }
        else
        {
            TimeInfoMgr.instance.StopTimer(progressId);                     
        }
    }

    /// <summary>
    /// Unregisters every global listener added in AddListener.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        MessageUtils.removeGlobalEventListener(EventId.LoadingScreenClose, onLoadingFinish);
        GlobalED.Singleton.ED.removeListener(101203, onUpdateResProgress);
        GlobalED.Singleton.ED.removeListener(101204, onHotUpdateResProgress);
        GlobalED.Singleton.ED.removeListener(101205, onHotUpdateSize);
    }

    void LoadConfigData()
    {
        RockMapConfigList.LoadConfigSync();
    }

    //更新资源
    void onUpdateRes()
    {
        Debug.LogWarning("准备自动更新， 当前平台: " + GameConfig.PlatformDesc);

        // Each update run resets these flags and creates fresh queues; the 101207 and 101208
        // handlers are registered with addListenerOnce before the download starts.
        mIsNotice = false;
        mLoadGame = false;
        mCheckUpdateFinish = false;

        mVersionInfosWaitForDownload = new NoneBlockingSequenceQueue<string, VersionInfo>();
        mVersionInfosDownload = new NoneBlockingSequenceQueue<string, FileListConfig>();
        GlobalED.Singleton.ED.addListenerOnce(101207, onCheckUpdateFinish);
        GlobalED.Singleton.ED.addListenerOnce(101208, onStartGame);

        //1.开始下载服务器列表文件。
        SingletonTemplate<ServerListDownLoader>.Singleton.startDownloadServerList();
    }

    /// <summary>
    /// Starts the notice download, then fires 101208 right away.
    /// </summary>
    void onCheckUpdateFinish(BaseEvent evt)
    {
        SingletonTemplate<NoticeDownLoader>.Singleton.startDownLoad();
        GlobalED.Singleton.ED.dispatchEvent(101208, null);
    }


    private bool mCheckUpdateFinish;

    private bool mIsNotice;

    private bool mLoadGame;

    //加载游戏
    void onStartGame(BaseEvent evt)
    {
        // Event 101200 is raised first, then ConfLoader is initialised, game data is loaded and
        // ConfLoader is killed, all before the delayed step is scheduled.
        GlobalED.Singleton.ED.dispatchEvent(101200, null);

        ConfLoader.Singleton.init("CONF_PASSWORD_PLACEHOLDER");
        GameDataManager.Instance.loadAll();
        LSHelp.ReloadCLRSharp();

        ConfLoader.Singleton.kill();


        // Runs once after 0.5 s. The switch to Scene_LoginMainFinal happens only when the previous
        // state was PlayCG, while GuideMgr is reset in every case.
        TimeInfoMgr.instance.AddTimer(0.5f, delegate ()
        {
            if (NetworkManager.Singleton.isConnected())
            {
                //断掉游动画下载资源与服务器通讯的socket 重新建立连接
                NetworkManager.Singleton.close();
            }

            if (_preState == Main.EnumGameState.PlayCG)
            {
                Singleton<SceneManagerEx>.instance.ReplaceScene(StrFixedScene.Scene_LoginMainFinal, typeof(SceneNormal));
            }
            SingletonTemplate<GuideMgr>.Singleton.reset();
        }, 1, string.Empty);
    }

}
