/// <summary>
/// 游戏状态号 (与 Main.EnumGameState 一致)
/// </summary>
public enum FsmConst
{
	GameMainState = (int)Main.EnumGameState.Main,
}
