/// <summary>过场加载 (Scene_Loading): 打开加载界面前记下其后要进入的场景</summary>
public class LoadingCtr : Controller<LoadingCtr>
{
    /// <summary>
    /// The scene to open when the loading view starts. A null or empty value means there is nothing
    /// to open.
    /// </summary>
    public string NextScene { get; private set; }
    public bool IsPush { get; private set; }

    /// <param name="push">true: 压入场景栈; false: 替换当前场景</param>
    public void SetNextScene(string sceneName, bool push)
    {
        // Must run before the loading view starts, because OpenNextScene reads these values then.
        NextScene = sceneName;
        IsPush = push;
    }

    /// <summary>加载界面进入后调用: 打开(压入或替换成)下一个场景</summary>
    public void OpenNextScene()
    {
        if (string.IsNullOrEmpty(NextScene))
        {
            return;
        }
        if (IsPush)
        {
            Singleton<SceneManagerEx>.instance.PushScene(NextScene, typeof(SceneNormal));
        }
        else
        {
            Singleton<SceneManagerEx>.instance.ReplaceScene(NextScene, typeof(SceneNormal));
        }
        // Cleared after use, so a second call, or a later loading view with no SetNextScene before
        // it, opens nothing.
        NextScene = null;
    }
}
