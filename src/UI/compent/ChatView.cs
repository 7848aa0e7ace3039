/*
 * Drives the chat screen. On load it registers itself as ChatCtr's view and wires the tab table,
 * the join-union button, the send button and the voice button, then restores the channel and draft
 * text from ChatCtr's model. Switching tabs writes the channel into that shared model and calls
 * displayContent, which redraws the title, the tab red dots, the message list and the input panel
 * from ChatCtr and DataMgr data. Text and voice sends both must pass canSendMsg before
 * ChatCtr.reqSendChatData is called. The send cooldown and the count recovery are two countdowns
 * on TimeInfoMgr timers, and this view keeps their ids so each redraw can stop the old timer
 * before starting a new one.
 */
using System.Collections.Generic;
using DG.Tweening;
using Message;
using UnityEngine;
using UnityEngine.UI;

public class ChatView : UIView<ChatView> {

	public Transform ui_ChatView;
	//底
	public Button ui_ChatPanel;
	//标签panel
	public ZUITable ui_TagPanel;
	public Image ui_WorldTagTip;
	public Image ui_StarTagTip;
	public Image ui_UnionTagTip;
	public Image ui_SysTagTip;
	//界限文字
	public Text ui_TypeTitleTxt;
	//聊天列表
	public Transform ui_ChatListPanel;
	public Transform ui_ChatCell;
	public Transform ui_ChatListContent;
	//工会跳转提示
	public Transform ui_JoinUnionTipPanel;
	public Text ui_JoinUnionTipxt ;
	public Button ui_JoinUnionBtn;
	public Text ui_JoinUnionBtnTxt;
	//输入框
	public Transform ui_InputPanel;
	// 按住说话控制
	public Transform ui_VoiceBtn;
	public InputField ui_InputFieldContent;
	public Text ui_Placeholder;
	public Text ui_TextContent;
	public Button ui_SendBtn;
	//发送按钮
	public Text ui_SendBtnTxt;
	public Text ui_RemainSendNun;
	public Text ui_SendCDTimeTxt;
	//说话动画
	public Transform ui_SayTipPanel;
	public ZUITweenRotation ui_SayTipBg;
	public Image ui_SayTipIcon;
	public Text ui_SayTimeTip;
	//cd时间对象
	private int sendCDRemainTime = 0;

	/// <summary>
	/// TimeInfoMgr id of the send cooldown timer, where 0 means no timer is running;
	/// sendCDRemainTime holds the seconds that this timer counts down.
	/// </summary>
	private	long cdtimerId;
	//剩余恢复时间
	private int sendRcoverRemainTime = 0;

	/// <summary>
	/// TimeInfoMgr id of the count recovery timer, where 0 means none is running;
	/// sendRcoverRemainTime holds its remaining seconds.
	/// </summary>
	private	long retimerId;

	private	Tweener tweener;

	/// <summary>
	/// Holds components for the cells now shown. showChatList recreates it, and
	/// addNewChatCellToList treats an empty list as a cue to rebuild.
	/// </summary>
	private List<ChatCellComponet> chatCellComList; 

	protected override void OnLoadCompleted ()
	{
		base.OnLoadCompleted ();
		AutoSetGoProperty (this);
		SingletonEx<ChatCtr>.instance.view = this;
		RootObject.SetActive (true);
		ui_ChatView.gameObject.GetComponent<Canvas> ().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;

		ui_ChatPanel.onClick.AddListener (onCloseClick);
		ui_TagPanel.AddChangeIndexCallback(togIndexChanged);
		ui_JoinUnionTipxt.text = BeanFactory.getLanguageContent(20189);
		ui_JoinUnionBtnTxt.text = BeanFactory.getLanguageContent(20031);
		ui_JoinUnionBtn.onClick.AddListener(jointoUnion);
		ui_Placeholder.text = BeanFactory.getLanguageContent (20155);
		InputfieldComp inputFieldComp = new InputfieldComp ();
		inputFieldComp.DoStart (ui_InputFieldContent.gameObject, ui_Placeholder);
		inputFieldComp.limitLength = BeanFactory.getAnythingBean (189).value;
		ui_SendBtn.onClick.AddListener(sendWord);
		setVoiceBtn();
		ui_SayTipPanel.gameObject.SetActive (false);
		ui_ChatCell.gameObject.SetActive(false);
		// Tab index and ChannelType values are cast into each other here and in togIndexChanged,
		// so the tab order must match the enum order.
		ui_TagPanel.CurrentIndex = (int)SingletonEx<ChatCtr>.instance.Model.channelType;
		ui_InputFieldContent.text = SingletonEx<ChatCtr>.instance.Model.content;

	}

	public void onCloseClick() {
		Singleton<SceneManagerEx>.instance.PopScene ();
	}

	private void togIndexChanged(int index) {
		SingletonEx<ChatCtr>.instance.Model.channelType = (ChannelType) index;
		//隐藏红点
		SingletonEx<ChatCtr>.instance.changeTisStatus(SingletonEx<ChatCtr>.instance.Model.channelType, false);
		displayContent();
	}

	/// <summary>
	/// 加入联盟
	/// </summary>
	private void jointoUnion() {

		// A unionId of 0 or below means the user has no union. Only then is the join screen
		// opened; otherwise a notice is shown.
		if (SingletonEx<DataMgr>.instance.user.myUnion.unionId <= 0) {
			Singleton<SceneManagerEx>.instance.ReplaceScene(StrFixedScene.Scene_JoinUnionMain, typeof(SceneNormal));
		} else {
			SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(20019), 2f, true);
		}
	 }


	/// <summary>
	/// 发送文字信息
	/// </summary>
	private void sendWord() {
		// The permission check runs before the empty-text check, so pressing send with an empty
		// field can still show the count or cooldown notice.
		if(!canSendMsg()){return;}
		if(!string.IsNullOrEmpty( ui_InputFieldContent.text )){
			// The text goes through ToolsEx.strFilte before sending, and the field is cleared
			// right after the request call, not on a server reply.
			SingletonEx<ChatCtr>.instance.reqSendChatData(SingletonEx<ChatCtr>.instance.Model.channelType, ChatContetnType.WORD, ToolsEx.strFilte(ui_InputFieldContent.text) , null, string.Empty );
			ui_InputFieldContent.text = string.Empty;
		}
	}

	public void sendVoice(byte[] voice) {
		if(!canSendMsg()){return;}
		//无内容则直接返回
		if (voice == null || voice.Length == 0) {
			return;
		}
		ServerVoiceData data = new ServerVoiceData ();
		data.content = voice;

		SingletonEx<ChatCtr>.instance.reqSendChatData(SingletonEx<ChatCtr>.instance.Model.channelType, ChatContetnType.VOICE , string.Empty , data , string.Empty);
	}

	/// <summary>
	/// 返回是否符合发送要求的相关检测
	/// 类型是否相同，联盟是否为空，channs是否存在，是否cd时间未到，次数是否到
	/// </summary>
	public bool canSendMsg() {
		bool canSend = true;
		if (SingletonEx<ChatCtr>.instance.Model.channelType == ChannelType.sys) {
			canSend = false;
		} else if (SingletonEx<ChatCtr>.instance.Model.channelType == ChannelType.union
			&& SingletonEx<DataMgr>.instance.user.myUnion.unionId <= 0) {
			//没有联盟时不能发送消息
			canSend = false;
		} else {
			ChannelInfo channelInfo = SingletonEx<DataMgr>.instance.getChannelInfoByType (SingletonEx<ChatCtr>.instance.Model.channelType);
			//获取ChannelInfo信息
			if (channelInfo == null) {
			//拿不到channelInfo信息，不能发送消息
				canSend = false;
			} else {

				if (channelInfo.remainCount == 0) {
					//发送次数用完
					SingletonEx<CommonCtr>.instance.view.AddNotify (BeanFactory.getLanguageContent (20190), 2f, true);
					canSend = false;
				} else {
					// Any remaining cooldown above 0 seconds blocks sending.
					float remainTime = ToolsEx.getRemainTime (channelInfo.cdTime);
					if (remainTime > 0) {
						//CD时间没过
						SingletonEx<CommonCtr>.instance.view.AddNotify (BeanFactory.getLanguageContent (20191), 2f, true);
						canSend = false;

					}
				}
			}

		}

		return canSend;
	}


	/// <summary>
	/// 显示内容
	/// </summary>
	public void displayContent() {
		ui_TypeTitleTxt.text = SingletonEx<ChatCtr>.instance.getChannelTypeStr (SingletonEx<ChatCtr>.instance.Model.channelType);
		showTipIcons ();
		showChatList ();
		showInputPanel ();
	}

	public void showTipIcons() {
		ui_WorldTagTip.gameObject.SetActive (SingletonEx<ChatCtr>.instance.Model.isshowWorldTip);
		ui_StarTagTip.gameObject.SetActive (SingletonEx<ChatCtr>.instance.Model.isshowStarTip);
		ui_UnionTagTip.gameObject.SetActive (SingletonEx<ChatCtr>.instance.Model.isshowUnionTip);
		ui_SysTagTip.gameObject.SetActive (SingletonEx<ChatCtr>.instance.Model.isshowSysTip);
	}
	
	public void showChatList() {
		//clear先前数据
		for (int i = 0; i < ui_ChatListContent.childCount; i++) {
			GameObject.DestroyImmediate (ui_ChatListContent.GetChild (i).gameObject);
			i--;
		}
		// The list is recreated before the union early return, so that path leaves an empty list
		// rather than stale cells.
		chatCellComList = new List<ChatCellComponet>();
		//检测联盟为空不显示聊天记录，弹提示
		if(SingletonEx<ChatCtr>.instance.Model.channelType == ChannelType.union ) {
			// The union list also needs DataMgr channel info for the union channel; without it the
			// join tip replaces the list.
			if(SingletonEx<DataMgr>.instance.user.myUnion.unionId <= 0 || !SingletonEx<DataMgr>.instance.hasChannelInfo(ChannelType.union)) {
				ui_JoinUnionTipPanel.gameObject.SetActive(true);
				ui_ChatListPanel.gameObject.SetActive(false);
				return;
			}
		}
		ui_JoinUnionTipPanel.gameObject.SetActive(false);
		ui_ChatListPanel.gameObject.SetActive(true);
		List<ChatItemData> chatItemDatas = SingletonEx<ChatCtr>.instance.getChatListData (SingletonEx<ChatCtr>.instance.Model.channelType);

		if (chatItemDatas.Count == 0) {
			return ;
		}

		//反向显示
		for (int i = chatItemDatas.Count-1; i >= 0; i--) {
			ChatItemData item = chatItemDatas[i] ;
			GameObject go = Instantiate (ui_ChatCell.gameObject);
			go.SetActive (true);
			go.transform.SetParent (ui_ChatListContent);
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = Vector3.zero;

            ChatCellComponet chatCellComponet = new ChatCellComponet ();
            chatCellComponet.DoStart (go, item);
		    chatCellComList.Add (chatCellComponet);
		}
	}
	
	public void showInputPanel() {
		//类型为系统类型的不显示发送输入框
		if (SingletonEx<ChatCtr>.instance.Model.channelType == ChannelType.sys) {
			ui_InputPanel.gameObject.SetActive (false);
			return;
		}
		//联盟频到未加入任何联盟的
		if(SingletonEx<ChatCtr>.instance.Model.channelType == ChannelType.union 
			&& SingletonEx<DataMgr>.instance.user.myUnion.unionId <= 0) {
			ui_InputPanel.gameObject.SetActive (false);
			return ;
		}
		ChannelInfo channelInfo = SingletonEx<DataMgr>.instance.getChannelInfoByType (SingletonEx<ChatCtr>.instance.Model.channelType); 
		//拿不到channelInfo，则不显示输入框
		if (channelInfo == null) {
			ui_InputPanel.gameObject.SetActive (false);
			return ;
		}
		ui_InputPanel.gameObject.SetActive (true);
		
		// A value of -1 hides the counter. Any other value shows, for example, (3/10) for 3
		// remaining and a configured max of 10.
		if (channelInfo.remainCount == -1) {
			ui_RemainSendNun.gameObject.SetActive(false);
		} else {
			ui_RemainSendNun.gameObject.SetActive(true);			
			ui_RemainSendNun.text = "(" + channelInfo.remainCount + "/" + SingletonEx<ChatCtr>.instance.getMaxSendCountConfig(SingletonEx<ChatCtr>.instance.Model.channelType)  + ")";
		}

		// Any running recovery timer is stopped first, so repeated displayContent calls do not
		// leave two timers writing the same text.
		if (retimerId > 0) {
			Singleton<TimeInfoMgr>.instance.StopTimer (retimerId);
			retimerId = 0;
		}
		sendRcoverRemainTime = (int)ToolsEx.getRemainTime (channelInfo.recoverTime);
		if (sendRcoverRemainTime > 0) {
			ui_SendCDTimeTxt.gameObject.SetActive (true);
			ui_SendCDTimeTxt.text = ToolsEx.CoverttoCountdown (sendRcoverRemainTime);
			// RecoveCountdownCB is the tick callback and decrements sendRcoverRemainTime until it
			// reaches zero.
			retimerId = Singleton<TimeInfoMgr>.instance.AddTimer (1, RecoveCountdownCB, sendRcoverRemainTime);
		} else {
			ui_SendCDTimeTxt.gameObject.SetActive (false);
		}
		
		if(cdtimerId > 0) {
			Singleton<TimeInfoMgr>.instance.StopTimer(cdtimerId);
			cdtimerId = 0;
		}
		sendCDRemainTime = (int)ToolsEx.getRemainTime (channelInfo.cdTime);
		// With a 5 second cooldown the label shows 5S now. CdCountdownCB then shows 4S down to 1S,
		// and on the fifth tick the label returns to text 20174.
		if (sendCDRemainTime > 0) {
			ui_SendBtnTxt.gameObject.SetActive(true);
			ui_SendBtnTxt.text = sendCDRemainTime + "S";
			cdtimerId = Singleton<TimeInfoMgr>.instance.AddTimer (1, CdCountdownCB, sendCDRemainTime);
		} else {
			ui_SendBtnTxt.text = BeanFactory.getLanguageContent(20174);
		}
	}
	
	public void CdCountdownCB() {
		sendCDRemainTime--;
		if (sendCDRemainTime <= 0) {
			// The null checks cover ticks that arrive after the Text was destroyed, since Unity
			// makes destroyed objects compare equal to null.
			if (ui_SendBtnTxt != null) {
				ui_SendBtnTxt.text = BeanFactory.getLanguageContent(20174);
			}
			// Resetting the id to 0 tells showInputPanel there is no timer left to stop.
			if (cdtimerId > 0) {
				Singleton<TimeInfoMgr>.instance.StopTimer (cdtimerId);
				cdtimerId = 0;
			}
		} else if (ui_SendBtnTxt != null) {
			ui_SendBtnTxt.text = sendCDRemainTime + "S";
		}
	}
	
	public void RecoveCountdownCB() {
		sendRcoverRemainTime--;
		// At zero the recovery label is hidden and the timer stopped, the same way as the cooldown
		// callback above.
		if (sendRcoverRemainTime <= 0) {
			if (ui_SendCDTimeTxt != null) {
				ui_SendCDTimeTxt.gameObject.SetActive (false);
			}
			if (retimerId > 0) {
				Singleton<TimeInfoMgr>.instance.StopTimer (retimerId);
				retimerId = 0;
			}
		} else if (ui_SendCDTimeTxt != null) {
			ui_SendCDTimeTxt.text = ToolsEx.CoverttoCountdown (sendRcoverRemainTime);
		}
	}
	
	/// <summary>
	/// An empty list means no cells are shown, either because the list is new or because the union
	/// tip path ran. The whole list is then rebuilt through showChatList, which also decides
	/// between the union tip and the list, and the passed item is not used directly.
	/// </summary>
	public void addNewChatCellToList (ChatItemData item) {
		if (chatCellComList != null && chatCellComList.Count == 0) {
			showChatList();
			return;
		}
		// The new cell is appended as the last child, while showChatList puts the end of
		// chatItemDatas first.
		GameObject go = Instantiate (ui_ChatCell.gameObject);
		go.SetActive (true);
		go.transform.SetParent (ui_ChatListContent);
		go.transform.localScale = Vector3.one;
		go.transform.localPosition = Vector3.zero;
		
		ChatCellComponet chatCellComponet = new ChatCellComponet ();
		chatCellComponet.DoStart (go, item);
		chatCellComList.Add (chatCellComponet);
	}

	/// <summary>
	/// 设置聊天动画
	/// </summary>
	private void setVoiceBtn() {
		// The tween spins the background one full turn around z over the duration from config bean
		// 138, and the same value is handed to VoiceBtnCom.
		ui_SayTipBg.Duration = BeanFactory.getAnythingBean(138).value;
		ui_SayTipBg.to = new Vector3(0f, 0f, -360f);
		ui_SayTipBg.from = Vector3.zero;
		VoiceBtnCom voiceBtnCom  = ui_VoiceBtn.gameObject.getOrAddComponent <VoiceBtnCom>();
		// The start and end callbacks let VoiceBtnCom begin and finish the spin tween.
		voiceBtnCom.Dostar( ui_SayTipPanel.gameObject, ui_SayTimeTip, false, BeanFactory.getAnythingBean(138).value, 8000, startPlaySayingFlash, endPlaySayingFlash);
		ui_SayTimeTip.gameObject.SetActive(false);
	}

	private void startPlaySayingFlash() {
		ui_SayTipBg.Begin();
	}

	private void endPlaySayingFlash() {
		ui_SayTipBg.Finish();
	}
}
