/// <summary>
/// 游戏流程阶段的比较点 (与 Main.CurrentState 比较): 版本检查即更新资源阶段, 大于它表示已进入登录及以后
/// </summary>
public static class GameState
{
	public const Main.EnumGameState VersionChecking = Main.EnumGameState.UpdateRes;
}
