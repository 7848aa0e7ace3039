/*
 * A push-to-talk button. Dostar stores the UI, the limits and the callbacks, and checks microphone
 * permission and the device once. Pressing starts recording; Update counts the elapsed time, shows
 * whole seconds and releases automatically past the limit. Releasing ends the recording and drops
 * presses shorter than 1 s. Otherwise it trims the clip to the elapsed time and dispatches the
 * samples as Chat_SendVoice, which ChatCtr.onSendVoice turns into bytes. mFlag links press, Update
 * and release.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;

/// <summary>
/// 语音按钮组件.
/// </summary>
public class VoiceBtnCom : Button
{
	/// <summary>
	/// 显示录音的时间的父物体.
	/// </summary>
	public GameObject mGoProgress;

	/// <summary>
	/// 显示录音时长.
	/// </summary>
	public Text mTxtProgress;

	/// <summary>
	/// 是否循环录音.
	/// </summary>
	public bool mLoop;

	/// <summary>
	/// 录音时间限制.
	/// </summary>
	public int mLengthSec;

	/// <summary>
	/// 录音音频频率.
	/// </summary>
	public int mFrequency;

	/// <summary>
	/// 录音内容.
	/// </summary>
	AudioClip mAudioClip;

	/// <summary>
	/// 录音时间.
	/// </summary>
	float mCostTime;

	/// <summary>
	/// 录音标志.
	/// </summary>
	bool mFlag;

	/// <summary>
	/// 显示的录音时间.
	/// </summary>
	int mDisplayTime;

	/// <summary>
	/// 录音设备名.
	/// </summary>
	string mDeviceName;
	/// <summary>
	/// 是否允许使用麦克风
	/// </summary>
	bool mHasMicroPhonePermission = false;
	/// <summary>
	/// 机器上是否有麦克风可用
	/// </summary>
	bool mHasMicroPhone = false;

	System.Action pointerDownCb;

	System.Action pointerUpCb;

	//---------------------初始化-------------------------//
	public void Dostar (GameObject TipObj, Text TimeTxt, bool isLoop = false, int timeLimit = 10, int frequency = 8000,System.Action pointerDownHandle = null,System.Action pointerUpHandle = null)
	{
		mGoProgress = TipObj;
		mTxtProgress = TimeTxt;
		mLoop = isLoop;
		mLengthSec = timeLimit;
		mFrequency = frequency;
		pointerDownCb = pointerDownHandle;
		pointerUpCb = pointerUpHandle;

		// Permission and devices are checked only here, so a later change is seen only if Dostar
		// runs again.
		if(Application.HasUserAuthorization(UserAuthorization.Microphone))
		{
			mHasMicroPhonePermission = true;
			if(Microphone.devices.Length > 0)
			{
				// The first listed microphone is used for both Start and End.
				mDeviceName = Microphone.devices[0];
				mHasMicroPhone = true;
			}
			else
			{
				mHasMicroPhone = false;
			}
		}
		else
		{
			mHasMicroPhonePermission = false;
		}
	}

	//-----------------按住按钮开始录音--------------------------//
	public override void OnPointerDown (PointerEventData eventData)
	{
		if(!mHasMicroPhonePermission)
		{
			SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001),BeanFactory.getLanguageContent(10149),PopupType.SingleBtn);
			return;
		}
		if(!mHasMicroPhone)
		{
			SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001),BeanFactory.getLanguageContent(10150),PopupType.SingleBtn);
			return;
		}

		mGoProgress.SetActive (true);
		mCostTime = 0.0f;
		mFlag = true;
		mDisplayTime = 0;
		mTxtProgress.text = mDisplayTime.ToString ();
		mAudioClip = Microphone.Start (mDeviceName, mLoop, mLengthSec, mFrequency);

		AudioManager.Singleton.setVolumeFlag ((int)BGMFlag.inBattleFlag | (int)BGMFlag.netWaittingFlag | (int)BGMFlag.chatFlag);

		if (pointerDownCb != null)
			pointerDownCb ();
	}

	//-----------------放开按钮开始发送--------------------------//
	public override void OnPointerUp (PointerEventData eventData)
	{
		// mFlag stops a second release, such as a real pointer up that follows Update's automatic
		// release.
		if(!mHasMicroPhonePermission || !mHasMicroPhone || !mFlag)
		{
			return;
		}

		mGoProgress.SetActive (false);
		mFlag = false;
		Microphone.End (mDeviceName);
		SingletonBehaviour<AudioManager>.Singleton.setVolumeFlag ((int)BGMFlag.idle);

		// A press shorter than 1 s returns before pointerUpCb, so the callback does not run for
		// it.
		if(mCostTime < 1)
		{
			return;
		}
		// Elapsed time can exceed the recorded clip's length, so it is capped before trimming.
		if(mCostTime > mAudioClip.length)
		{
			mCostTime = mAudioClip.length;
		}
		float[] samples = AudioClipConverter.Trim (mAudioClip, mCostTime);
		if(samples!=null)
		{
			SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent (EventId.Chat_SendVoice,samples);
		}

		if (pointerUpCb != null)
			pointerUpCb ();

	}

	void Update ()
	{
		if (mFlag == false)
			return;
		mCostTime += Time.deltaTime;
		// The label changes only when a whole second is crossed, e.g. 2.4 s shows 2; with the
		// default limit of 10, the frame that passes 10 s shows 10 and ends the recording.
		if ((int)mCostTime > mDisplayTime)
		{
			mDisplayTime = (int)mCostTime;
			mTxtProgress.text = mDisplayTime.ToString ();

			if(mCostTime >mLengthSec)
			{
				// OnPointerUp does not read its argument, so null is passed for the automatic
				// release.
				OnPointerUp (null);
			}

		}
		

	}



}
