/// <summary>
/// 由 Main.OnGUI 每次界面绘制时调用; 代码里没有登记任何需要屏蔽的界面输入, 所以无事可做
/// </summary>
public static class ScreenRejecter
{
	public static void update()
	{
	}
}
