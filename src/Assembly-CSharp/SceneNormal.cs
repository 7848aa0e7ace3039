/// <summary>
/// 普通界面场景. 场景表里的窗口资源多数同步加载完成, SceneEx 会在第一个资源到达时就报告"加载完成";
/// 这里等全部资源都已请求 (OnLoadStart) 并且没有在等的请求后才真正完成, 且只完成一次.
/// </summary>
public class SceneNormal : SceneEx
{
	private bool mRequested;
	private bool mPending;
	private bool mCompleted;

	protected override void OnLoadStart()
	{
		base.OnLoadStart();
		// mRequested is set after base.OnLoadStart returns. Any completion reported while requests
		// are still being issued is only recorded as pending, and it is replayed here.
		mRequested = true;
		if (mPending && IsLoadCompleted())
		{
			OnLoadCompleted();
		}
	}

	protected override void OnLoadCompleted()
	{
		if (mCompleted)
		{
			return;
		}
		if (!mRequested)
		{
			mPending = true;
			return;
		}
		mCompleted = true;
		base.OnLoadCompleted();
	}
}
