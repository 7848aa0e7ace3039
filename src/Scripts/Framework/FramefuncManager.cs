using System.Collections.Generic;

/// <summary>
/// 每帧函数: 由 Main.Update 驱动, 函数返回 true 表示结束并移除
/// </summary>
public static class FramefuncManager
{
	private static readonly List<FrameFunc> mFuncs = new List<FrameFunc>();

	public static void Add(FrameFunc func)
	{
		if (func != null)
		{
			mFuncs.Add(func);
		}
	}

	public static void Update()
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
