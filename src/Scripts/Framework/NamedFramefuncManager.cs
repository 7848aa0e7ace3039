/// <summary>
/// 带名字的每帧函数, 由 Main.Update 驱动; 代码里没有任何地方登记带名字的函数, 所以每帧无事可做
/// </summary>
public static class NamedFramefuncManager
{
	public static void Update()
	{
	}
}
