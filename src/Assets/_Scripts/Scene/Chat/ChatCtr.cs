/*
 * Drives the chat scene. initService subscribes to global chat events and to the war report
 * response. Each handler updates the ChatView only while it exists with a RootObject; otherwise it
 * records per-channel tip flags in the lazily created ChatModel, and these fire
 * Chat_ChatTipChanges so the view can refresh its icons. Outgoing messages are built as
 * ReqSendChatData. A report fetch keeps the requesting ChatItemData in shareReportUserDate until
 * resFetchOneWarReport arrives and pushes the report scene. The class also sorts chat lists newest
 * first and builds the title strings used by chat cells and the main-screen ticker.
 */
using System;
using System.Collections.Generic;
using Message;
using Data.Beans;

public class ChatCtr : Controller<ChatCtr>
{
	public ChatView view;
	private ChatModel _model;

	/// <summary>
	/// Holds the data from the latest reqFetchOneWarReport call; a second request made before the
	/// response overwrites it.
	/// </summary>
	private ChatItemData shareReportUserDate;

	public ChatCtr ()
	{
	}

	public override void initService ()
	{
		base.initService ();

		GlobalED.addListener (EventId.onBlackListChanged, blackChanged);
		GlobalED.addListener (EventId.Chat_SendVoice, onSendVoice);
		GlobalED.addListener (EventId.Chat_ReceiveNotice, onReciveChatInfo);
		GlobalED.addListener (EventId.Chat_ChannelNotice, onReciveChannelInfo);
		GlobalED.addListener (EventId.Chat_ChannelRemoved, onChannelRemoved);
		GlobalED.addListener (EventId.Chat_ChatTipChanges, onChatTipsChanged);

		addMsgReceiver<ResFetchOneWarReport> (resFetchOneWarReport);
	}

	/// <summary>
	/// The model is created on first access, so callers never see null unless the setter stores
	/// null.
	/// </summary>
	public ChatModel Model {
		get {
			if (_model == null) {
				_model = new ChatModel ();
			}
			return _model;
		}
		set{ _model = value;}
	}

	public void openChatView(int channelType = -1,string content = "")
	{
		// Values that are not defined ChannelType members, such as the default -1 if undefined,
		// leave the previously selected channel in place.
		if (Enum.IsDefined(typeof(ChannelType), channelType))
		{
			Model.channelType = (ChannelType)channelType;
		}
		Model.content = content;
		Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_Chat,typeof(SceneNormal));
	}

	public void closeView()
	{
		if(view != null && view.RootObject != null)
		{
			view.onCloseClick();
		}
	}

	private void blackChanged(BaseEvent evt=null)
	{
		if(view != null && view.RootObject != null)
		{
			view.showChatList ();
		}
	}

	public void shareBattleReport(ChannelType channelType,string content,string battleIdstr)
	{
		// A shared report goes out as an ordinary word message with the report id attached and no
		// voice data.
		reqSendChatData (channelType,ChatContetnType.WORD,content,null,battleIdstr);
	}

	/// <summary>
	/// 发送聊天内容.
	/// </summary>
	/// <param name="type">聊天类型.</param>
	/// <param name="wordStrDate">文字聊天.</param>
	/// <param name="voiceData">语音聊天.</param>
	public void reqSendChatData(ChannelType channelType,ChatContetnType type,string wordStrDate = "",ServerVoiceData voiceData = null,string battleIdstr = "")
	{
		ReqSendChatData data = new ReqSendChatData ();
		data.channelType = channelType;
		data.type = type;
		data.wordStrDate = wordStrDate;
		data.voiceData = voiceData;
		data.reportIdstr = battleIdstr;
		sendMessage (data);
	}

	public void reqFetchOneWarReport(string ids,ChatItemData useerData)
	{
		ReqFetchOneWarReport reqFetchWarReport = new ReqFetchOneWarReport ();
		reqFetchWarReport.ids = ids;
		shareReportUserDate = useerData;
		sendMessage (reqFetchWarReport);
	}

	public void resFetchOneWarReport(RMessage msg)
	{
		ResFetchOneWarReport resFetchWarReport = msg.deserialize<ResFetchOneWarReport> ();
		// res 0 with a report opens it; res 0 without a report and a nonzero res show two
		// different notices.
		if (resFetchWarReport.res == 0) {
			if (resFetchWarReport.report != null) {
				openReportInfoView (resFetchWarReport.report,shareReportUserDate);
			} else {
				SingletonEx<CommonCtr>.instance.view.AddNotify (BeanFactory.getLanguageContent(10367),2,true);
			}
		} else {
			SingletonEx<CommonCtr>.instance.view.AddNotify (BeanFactory.getLanguageContent(10366),2,true);
		}
	}

	private void openReportInfoView(WarReport reportInfo,ChatItemData userData)
	{
		// The report opens only while the chat view is open: the view is closed, the battle info
		// model is filled, and then the report scene is pushed.
		if(view != null && view.RootObject != null)
		{
            view.onCloseClick();

			SingletonEx<BattleInfoViewCtr>.instance.Model.battleReport = reportInfo;
			SingletonEx<BattleInfoViewCtr>.instance.Model.userData = userData;
            Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_BattleReportInfo, typeof(SceneNormal));
		}
	}

	/// <summary>
	/// Sends the voice.
	/// </summary>
	private void onSendVoice (BaseEvent e)
	{
		// Expects the float sample array that VoiceBtnCom dispatches; the samples are converted to
		// bytes only when the chat view can send them.
		if (e.Data == null || !(e.Data is float[]))
			return;
		float[] data = e.Data as float[];

		if (view != null && view.RootObject != null) {
			byte[] byteDate = AudioClipConverter.AudioClipToBytes (data);
			view.sendVoice (byteDate);
		}
	}

	/// <summary>
	/// 收到聊天信息.
	/// </summary>
	private void onReciveChatInfo(BaseEvent evt)
	{
		if (evt.Data == null || !(evt.Data is ChatItemData))
			return;
		
		ChatItemData data = evt.Data as ChatItemData;

		// Messages from blacklisted users and from channels with no channel info are dropped
		// without a tip.
		if (SingletonEx<DataMgr>.instance.isInBlackListById (data.userId))
			return;
		if (!SingletonEx<DataMgr>.instance.hasChannelInfo (data.channelType))
			return;

		//在聊天界面则刷新
		if(view != null && view.RootObject != null && data.channelType == Model.channelType)
		{
			view.addNewChatCellToList (data);
		}
		else//显示提示icon
		{
			changeTisStatus (data.channelType,true);
		}
	}

	/// <summary>
	/// 被踢出某聊天频道.
	/// </summary>
	private void onChannelRemoved(BaseEvent evt = null)
	{
		if (evt != null && evt.Data != null) 
		{
			// evt.Data must be a boxed int, because unboxing it directly to int throws for any
			// other type.
			ChannelType type = (ChannelType)((int)evt.Data);
			if (view != null && view.RootObject != null && type == Model.channelType) 
			{
				view.showChatList ();
				view.showInputPanel ();
			}

			// The removed channel's tip is cleared whether or not the view is open.
			changeTisStatus(type,false);
		}
	}

	private void onReciveChannelInfo(BaseEvent evt)
	{
		if (evt.Data == null || !(evt.Data is ChannelInfo))
			return;

		ChannelInfo data = evt.Data as ChannelInfo;

		if(view != null && view.RootObject != null && data.type == Model.channelType)
		{
			view.showInputPanel ();
		}
	}

	private void onChatTipsChanged(BaseEvent evt = null)
	{
		if(view != null && view.RootObject != null)
		{
			view.showTipIcons();
		}
	}

	/// <summary>
	/// 获取某个聊天频道内容.
	/// </summary>
	public List<ChatItemData> getChatListData(ChannelType type)
	{
		List<ChatItemData> allDataList = SingletonEx<DataMgr>.instance.getChatItemDataListByChannel (type,true,true);
		// sortChatByTime orders by descending time, so index 0 is the newest message.
		allDataList.Sort (sortChatByTime);

		return allDataList;
	}

	/// <summary>
	/// 获取主界面聊天小窗口的内容.
	/// </summary>
	public List<ChatItemData> getMainViewChatListData()
	{
		List<ChatItemData> mainViewList = new List<ChatItemData>();
		List<ChatItemData> allDataList = SingletonEx<DataMgr>.instance.getChatItemDataListByNotChannel (ChannelType.sys,true,true);

		allDataList.Sort (sortChatByTime);
		// The two newest non-system messages are added second-newest first: for times 30, 20 and
		// 10 the result is [20, 30], oldest to newest.
		if (allDataList.Count > 1) {
			mainViewList.Add (allDataList [1]);
		}
		if (allDataList.Count > 0) {
			mainViewList.Add (allDataList [0]);
		}

		return mainViewList;
	}

	public int sortChatByTime(ChatItemData obj1,ChatItemData obj2)
	{
		// A negative result puts obj1 first, so larger times come first: times 5 and 10 return 1,
		// which puts 10 ahead.
		if (obj1.time < obj2.time)
			return 1;
		else if (obj1.time > obj2.time)
			return -1;
		else
			return 0;
	}

	public void changeTisStatus(ChannelType type,bool isShow)
	{
		if(type == ChannelType.world)
		{
			Model.isshowWorldTip = isShow;
		}
		else if(type == ChannelType.star)
		{
			Model.isshowStarTip = isShow;
		}
		else if(type == ChannelType.union)
		{
			Model.isshowUnionTip = isShow;
		}
		else if(type == ChannelType.sys)
		{
			Model.isshowSysTip = isShow;
		}
		else
		{
			// Channels other than these four change no flag and dispatch no event.
			return;
		}

		// The event reaches onChatTipsChanged, which redraws the tip icons when the view is open.
		GlobalED.dispatchEvent (EventId.Chat_ChatTipChanges);
	}

	/// <summary>
	/// Chats the cell title.
	/// </summary>
	public string ChatCellTitle(ChatItemData data)
	{
		string str = string.Empty;
		// Other players get their star, union and job each in brackets before their name; the job
		// bracket is left out for UnionJobType.loser, and the star bracket is left out when no
		// star bean is found.
		if (data.userId == 0)
		{
			str = BeanFactory.getLanguageContent (20192);
		}
		else if (data.userId == SingletonEx<DataMgr>.instance.user.userId)
		{
			str = BeanFactory.getLanguageContent (20193);
		}
		else
		{
			t_starDesBean starBean = BeanFactory.getStarDesBean (data.starId);
			if (starBean != null) {
				str += "【"+starBean.name+"】";
			}
			if (!string.IsNullOrEmpty (data.unionName)) {
				str += "【" + data.unionName+"】";
			}
			if (data.jobType != UnionJobType.loser) {
				str += "【"+ToolsEx.getUnionJobStr(data.jobType)+"】";
			}
			str += data.userName;
		}

		return str;
	}

	public string getChannelTypeStr(ChannelType Type)
	{
		string tileName = string.Empty;
		if(Type == ChannelType.world)
		{
			tileName = BeanFactory.getLanguageContent (20194);
		}
		else if(Type == ChannelType.star)
		{
			tileName = BeanFactory.getLanguageContent (20048);
		}
		else if(Type == ChannelType.union)
		{
			tileName = BeanFactory.getLanguageContent (10088);
		}
		else if(Type == ChannelType.sys)
		{
			tileName = BeanFactory.getLanguageContent (20166);
		}

		return tileName;
	}

	/// <summary>
	/// 获取最大可发言数量.
	/// </summary>
	public int getMaxSendCountConfig(ChannelType type)
	{
		// Only the world channel reads a configured limit; every other channel returns 0.
		int res = 0;
		if (type == ChannelType.world)
			res = BeanFactory.getAnythingBean (129).value;

		return res;
	}

	/// <summary>
	/// A shorter title for the main-screen ticker, with the same system and self cases as
	/// ChatCellTitle but only the user name for other players.
	/// </summary>
	public string getCellTitleInMain(ChatItemData data)
	{
		string str = string.Empty;
		if (data.userId == 0)
		{
			str = BeanFactory.getLanguageContent (20192);
		}
		else if (data.userId == SingletonEx<DataMgr>.instance.user.userId)
		{
			str = BeanFactory.getLanguageContent (20193);
		}
		else
		{
			str = data.userName;
		}

		return str;
	}
}
