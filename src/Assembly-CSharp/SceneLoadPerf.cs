/*
 * Times one scene load: LoadStart restarts the stopwatch, and LoadEnd logs the elapsed
 * milliseconds only while it runs, so a second LoadEnd logs nothing.
 */
using System.Diagnostics;

/// <summary>场景加载计时: 进入场景时打印加载用时</summary>
public class SceneLoadPerf
{
	private readonly string mSceneName;
	private readonly Stopwatch mWatch = new Stopwatch();

	public SceneLoadPerf(string sceneName)
	{
		mSceneName = sceneName;
	}

	public void LoadStart()
	{
		mWatch.Restart();
	}

	public void LoadEnd()
	{
		if (mWatch.IsRunning)
		{
			mWatch.Stop();
			UnityEngine.Debug.Log("scene " + mSceneName + " loaded in " + mWatch.ElapsedMilliseconds + " ms");
		}
	}
}
