/// <summary>过场加载 (Scene_Loading): 打开加载界面前记下其后要进入的场景</summary>
public class LoadingCtr : Controller<LoadingCtr>
{
    public string NextScene { get; private set; }
    public bool IsPush { get; private set; }

    /// <param name="push">true: 压入场景栈; false: 替换当前场景</param>
    public void SetNextScene(string sceneName, bool push)
    {
        NextScene = sceneName;
        IsPush = push;
    }
}
