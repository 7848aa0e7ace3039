/// <summary>
/// ResPrompt.type: 服务器提示消息的显示方式
/// </summary>
public enum PromptStyle
{
	ONLY_TEXT = 1,      // 白字飘字
	YELLOW_TEXT = 2,    // 黄字飘字
	RED_TEXT = 3,       // 红字飘字
	ROLL_TEXT = 4,      // 滚动文本 (count 次)
	AUDIO = 5,          // 语音提示
	MSG_KICK_OUT = 6,   // 被踢下线
	MSG_CONF_ERROR = 7, // APP 配置异常, 断开并退出游戏
}

/// <summary>
/// Res64PropertyChanged.propertyType: 64 位角色属性
/// </summary>
public enum CharacterPropertyType
{
	CURRENTExp = 1,     // 当前经验
}
