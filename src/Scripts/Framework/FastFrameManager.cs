using System.Collections.Generic;

/// <summary>
/// 固定帧函数: 由 Main.FixedUpdate 驱动, 函数返回 true 表示结束并移除 (资源加载轮询用)
/// </summary>
public static class FastFrameManager
{
	private static readonly List<FrameFunc> mFuncs = new List<FrameFunc>();

	public static void Add(FrameFunc func)
	{
		if (func != null)
		{
			mFuncs.Add(func);
		}
	}

	public static void FixedUpdate()
	{
		FrameFunc[] funcs = mFuncs.ToArray();
		foreach (FrameFunc func in funcs)
		{
			if (func())
			{
				mFuncs.Remove(func);
			}
		}
	}
}
