using Message;

/// <summary>
/// Chat scene state reached through ChatCtr.Model. channelType is the displayed channel and content
/// the preset text.
/// </summary>
public class ChatModel
{
	public ChannelType channelType;
	/// <summary>
	/// 是否显示世界有新信息提示.
	/// </summary>
	public bool isshowWorldTip;
	/// <summary>
	/// 是否显示星球有新信息提示.
	/// </summary>
	public bool isshowStarTip;
	/// <summary>
	/// 是否显示联盟有新信息提示.
	/// </summary>
	public bool isshowUnionTip;
	/// <summary>
	/// 是否显示系统有新信息提示.
	/// </summary>
	public bool isshowSysTip;

	public string content;
}
