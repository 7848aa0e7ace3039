/// <summary>
/// 挂在游戏主相机上的单例; 全屏窗口打开时关掉其 Camera, 关闭时再打开
/// </summary>
public class GameCameraController : SingletonBehaviour<GameCameraController>
{
}
