/// <summary>
/// 新手引导中指针的状态 (MouseData.MouseType 的取值, 与 GuideStep 中的 1/2/3 一致)
/// </summary>
public enum MouseState
{
	Down = 1,
	Up = 2,
	Hold = 3,
}
