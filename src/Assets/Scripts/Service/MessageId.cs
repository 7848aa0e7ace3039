/*
 * Gives the service layer its own names for global event numbers. Most members take the value of
 * an EventId or GuideEventId member, so dispatching or listening under either name uses the same
 * number. MSG_FORM_SERVER_BO is a bare number with no alias, so it only matches listeners that use
 * this member or the literal value.
 */
namespace Renvoro
{
	/// <summary>
	/// 服务层派发/监听的全局事件号 (GlobalED), 与界面使用的 EventId / GuideEventId 是同一批事件
	/// </summary>
	public enum MessageId
	{
	    CHAT_CONTENTINFO = (int)EventId.Chat_Receive,
	    CHAT_COUNTINFO = (int)EventId.Chat_Count,
	    CHAT_PINGBINFO = (int)EventId.Chat_PingbiList,
	    CHAT_TEAMINFONUMCALCULATE = (int)EventId.Chat_TeamInfoNumCalculate,
	    CHAT_TEAMINFONUMCHANGE = (int)EventId.Chat_TeamInfoNumChanged,
	    CHAT_SILIAO_NUMCALCULATE = (int)EventId.Chat_SiliaoNumCalculate,
	    CHAT_SILIAO_NUMCHANGE = (int)EventId.Chat_SiliaoNumChanged,
	    CHAT_JIAYUAN_NUMCALCULATE = (int)EventId.Chat_JiayuanNumCalculate,
	    CHAT_JIAYUAN_NUMCHANGE = (int)EventId.Chat_JiayuanNumChanged,
	    OTHER_PLAYER_GUILD_SUCCESS = (int)EventId.MainCityPlayerGuildNameGet,   // 同 OtherPlayerCaller 派发的 101224 (ResOtherPlayerGuild)
	    OTHER_PLAYER_INFO_UPDATED = (int)EventId.OtherPlayerInfo,
	    EVENT_WINDOW_CLOSED = (int)GuideEventId.onWindowClose,                  // BaseWindow 关闭时派发的 5000015 (窗口名)
	    MSG_FORM_SERVER_BO = 5100000,                                      // 聊天转发的播报文字, 代码中无人监听
	}
}
