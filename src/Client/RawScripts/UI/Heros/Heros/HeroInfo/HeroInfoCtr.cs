
/// <summary>
/// 武将详情界面数据: herosList 为 List&lt;c_HeroData&gt;(武将列表中翻页) 或单个 c_HeroData; isNormal 为 false 时只查看, 不能拆解/遗忘/升级技能
/// </summary>
public class HeroInfoModel
{
    /// <summary>
    /// show stores a single hero here with curIndex 0, so readers must check which of the two types
    /// it holds.
    /// </summary>
    public object herosList;
    public int curIndex;
    public bool isNormal = true;
}

//武将详情界面控制器
public class HeroInfoCtr : Controller<HeroInfoCtr>
{
    public HeroInfoView view;

    private HeroInfoModel _model;
    public HeroInfoModel Model
    {
        get
        {
            if (_model == null)
            {
                _model = new HeroInfoModel();
            }
            return _model;
        }
        set { _model = value; }
    }

    //显示单个武将的详情
    public void show(c_HeroData hero, bool isNormal = true)
    {
        // The model is filled before the scene is pushed, so it is already set when the screen
        // loads.
        Model.herosList = hero;
        Model.curIndex = 0;
        Model.isNormal = isNormal;
        Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_HeroInfo, typeof(SceneNormal));
    }

    //锁定/解锁武将, isLocked 为武将当前的锁定状态(Hero.protected)
    public void reqLockOrUnlockHero(long heroId, bool isLocked)
    {
        // 结果由 HeroDataNotice 刷新武将 (界面监听 101335)
        Message.ReqLockOrUnlockHero req = new Message.ReqLockOrUnlockHero();
        req.heroId = heroId;
        // Sends the opposite of the current state, so a locked hero is unlocked and an unlocked
        // one is locked.
        req.@lock = !isLocked;
        sendMessage(req);
    }
}
