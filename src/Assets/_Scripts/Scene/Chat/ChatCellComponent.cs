/*
 * Builds one chat row from a ChatItemData and handles the clicks on it. DoStart fills the sender
 * title, the time and the system background, then shows either a text body, which resizes the row
 * and may get a click, or a voice panel showing the clip's length. The point found in the text at
 * setup is kept for onPointTxtClick and moveToPos. A voice click turns the stored bytes into a
 * clip and plays it, while animPlaying sweeps the icon until the clip's length has passed and then
 * restores the idle volume flag.
 */
using UnityEngine;
using UnityEngine.UI;
using Message;
using System.Collections;

public class ChatCellComponet:ComponentEx
{
	#region UI组件

	public Image ui_SysCellBg;
	public Text ui_UserName;
	public Text ui_TimeTxt;
	public Text ui_WordTxt;
	public Transform ui_VoicePanel;
	public Image ui_VoiceIconImage;
	public Text ui_VoiceTimeTxt;
	#endregion

	private ChatItemData _data;
	private byte[] mAudioData;//语音数据.
	private Point point;

	private long mAnimCoroutineId = -1;

	public void DoStart (GameObject go,ChatItemData data)
	{
		AutoSetGoProperty (this,go);
		_data = data;
		ui_VoicePanel.gameObject.getOrAddComponent<Button> ().onClick.AddListener (onVliceClick);
		ui_UserName.text = SingletonEx<ChatCtr>.instance.ChatCellTitle (_data);
		ui_UserName.gameObject.getOrAddComponent<Button> ().onClick.AddListener (onNameClick);
		// The system background is shown only for userId 0, the same value ChatCtr.ChatCellTitle
		// treats as a system sender.
		ui_SysCellBg.gameObject.SetActive (_data.userId == 0);
		ui_TimeTxt.text = ToolsEx.getTimeStr (_data.time);
		if (_data.type == ChatContetnType.WORD) {
			ui_VoicePanel.gameObject.SetActive (false);
			ui_WordTxt.gameObject.SetActive (true);
			Rect rect = ui_WordTxt.rectTransform.rect;
			// The height is read before the text is set and fitted, so the difference gives the
			// growth: a row of 80 whose text goes from 30 to 90 gets a preferred height of 80 + 90
			// - 30 + 15 = 155.
			float oldWordTxtHeigh = rect.height;
			ui_WordTxt.text = ToolsEx.getServerToClientStr(_data.wordDate);
			ZUITools.FixTextBoundsToItsContent (ui_WordTxt);
			float newWordTxt = ui_WordTxt.rectTransform.rect.height;
			var goRect = go.GetComponent<RectTransform> ().rect;
			go.getOrAddComponent<LayoutElement> ().preferredHeight = goRect.height + newWordTxt - oldWordTxtHeigh + 15;

			point = ToolsEx.getPointInText (ui_WordTxt, true);
			if (point != null) {
				ui_WordTxt.gameObject.getOrAddComponent<Button> ().onClick.AddListener(onPointTxtClick);
			}
			// A report id takes priority: RemoveAllListeners drops the coordinate click added
			// above, so the text then opens only the report prompt.
			if (!string.IsNullOrEmpty (_data.reportIdstr)) {
				ui_WordTxt.gameObject.getOrAddComponent<Button> ().onClick.RemoveAllListeners ();
				ui_WordTxt.gameObject.getOrAddComponent<Button> ().onClick.AddListener(onShareReportClcik);
			}
		} else {
			ui_VoicePanel.gameObject.SetActive (true);
			ui_WordTxt.gameObject.SetActive (false);
			mAudioData = _data.voiceData.content;
			// The 8000 rate matches the rate used by BytesToAudioClip in onVliceClick and
			// VoiceBtnCom's default recording frequency.
			int time = AudioClipConverter.getTime (mAudioData,8000);
			ui_VoiceTimeTxt.text = time+"S";
		}
	}

	void onNameClick()
	{
		// userId 0 marks a system message, which has no player detail to open.
		if (_data.userId != 0) {
            SingletonEx<PowerDetailCtr>.instance.openPowerDetailView(_data.userId, PowerDetailModel.OpenType.inWorld);
        }
	}

	void  onVliceClick()
	{
		// mAudioData is only set in the voice branch of DoStart, so text rows and empty voice data
		// are ignored.
		if (_data.type == ChatContetnType.VOICE && mAudioData != null && mAudioData.Length > 0) {
			AudioClip clip = AudioClipConverter.BytesToAudioClip (mAudioData,-1,1,8000);
			// The clip length is turned into milliseconds for the animation, and the coroutine id
			// is kept so that animPlaying can stop itself and playChatVoice receives it.
			mAnimCoroutineId = CoroutineManager.Singleton.startCoroutine (animPlaying ((int)(clip.length * 1000)));
			AudioManager.Singleton.playChatVoice (clip, mAnimCoroutineId);

			// The combined volume flag stays set during playback, and animPlaying sets it back to
			// idle when it ends.
			SingletonBehaviour<AudioManager>.Singleton.setVolumeFlag((int)BGMFlag.inBattleFlag | (int)BGMFlag.netWaittingFlag | (int)BGMFlag.chatFlag);
		}
	}

	void  onPointTxtClick()
	{
		if (point != null) {
			SingletonEx<CommonCtr>.instance.ShowThirdView<string> (BeanFactory.getLanguageContent (20001), string.Format(BeanFactory.getLanguageContent (10085),point.x+string.Empty,point.y+string.Empty), PopupType.SingleBtn, null, moveToPos);
		}
	}

	void moveToPos()
	{
		// The chat view is closed before the map jumps to the coordinates, even when point is
		// null.
		SingletonEx<ChatCtr>.instance.closeView ();
		if (point == null) {
			return;
		}
		Vector2 pos = new Vector2 (point.x, point.y);

		RegionMapManager.instance.toPositionToCoordinateAndShowTileMenu (pos);
	}

	private void onShareReportClcik()
	{
		if (_data != null && !string.IsNullOrEmpty (_data.reportIdstr)) {
			SingletonEx<CommonCtr>.instance.ShowThirdView<string> (BeanFactory.getLanguageContent (20001), "是否打开战报详情？", PopupType.SingleBtn, null, openBattleReportView);
		}
	}

	private void openBattleReportView()
	{
		SingletonEx<ChatCtr>.instance.reqFetchOneWarReport (_data.reportIdstr,_data);
	}

	/// <summary>
	/// The fill repeats every second from elapsed % 1000, so at 2350 ms the fill is 0.35. The loop
	/// ends early if the icon is destroyed or inactive, and in either case the fill is set to 1 and
	/// the volume flag goes back to idle.
	/// </summary>
	private IEnumerator animPlaying (int totalTime)
	{
		long sTime = TimeUtils.currentMilliseconds ();
		long cTime = TimeUtils.currentMilliseconds ();
		while (cTime - sTime < totalTime) {
			if (ui_VoiceIconImage == null || !ui_VoiceIconImage.isActiveAndEnabled)
				break;
			cTime = TimeUtils.currentMilliseconds ();
			ui_VoiceIconImage.fillAmount = (cTime - sTime) % 1000 / 1000f;
			yield return null;
		}
		if (ui_VoiceIconImage != null) {
			ui_VoiceIconImage.fillAmount = 1f;
		}
		SingletonBehaviour<AudioManager>.Singleton.setVolumeFlag ((int)BGMFlag.idle);

		CoroutineManager.Singleton.stopCoroutine (mAnimCoroutineId);
	}
}
