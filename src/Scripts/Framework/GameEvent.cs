/// <summary>
/// 声音事件: 播放音效(数据为音效名)/音效播放完后的事件
/// </summary>
public enum GameEvent
{
	PLAY_SOUND = 5100001,
	PLAY_LAST_SOUND = 5100002,
}
