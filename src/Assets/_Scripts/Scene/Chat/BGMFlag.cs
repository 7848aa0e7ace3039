/// <summary>
/// 背景音乐压低标志 (AudioManager.setVolumeFlag): 可按位组合; idle = 清除全部标志, 恢复正常音量.
/// 播放/录制语音时同时置上战斗、等待网络、聊天三个标志.
/// </summary>
public enum BGMFlag
{
	idle = 0,
	inBattleFlag = 1,
	netWaittingFlag = 2,
	chatFlag = 4,
}
