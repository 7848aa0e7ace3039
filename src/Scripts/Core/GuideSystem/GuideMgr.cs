/// <summary>
/// 新手引导的开关与当前引导 (引导本身由 GuideNewbie / GuideStep 进行): Main 启动时 initialize + Toggle(AppConfigList.Current.Guide == 1),
/// 每帧 Update; 窗口开关时 tryToGuideNext 让当前引导继续; 重新登录或服务器关闭引导时 reset
/// </summary>
public class GuideMgr : SingletonTemplate<GuideMgr>
{
    public bool enabled { get; private set; }

    /// <summary>进行中的引导, 没有时为 null</summary>
    public GuideNewbie curGuide { get; private set; }

    public void initialize()
    {
        enabled = false;
        curGuide = null;
    }

    public void Toggle(bool on)
    {
        enabled = on;
        if (!on)
        {
            reset();
        }
    }

    public void Update()
    {
    }

    public void tryToGuideNext()
    {
    }

    public void reset()
    {
        curGuide = null;
    }
}
