/// <summary>过场加载界面 (Scene_Loading): 进入后接着打开 LoadingCtr 记下的下一个场景</summary>
public class LoadingView : UIView<LoadingView>
{
    public override void origin_Start()
    {
        base.origin_Start();
        // Opens the next scene through a zero-delay call instead of directly inside origin_Start.
        CoroutineManager.Singleton.delayedCall(0f, LoadingCtr.instance.OpenNextScene);
    }
}
