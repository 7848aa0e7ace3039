/*
 * Push-to-talk button. Pointer down starts recording from the first microphone and shows a seconds
 * counter. Pointer up, or passing mLengthSec, stops recording and restores the audio manager's
 * volume flag. If the button was held at least one second, it trims the clip to the held whole
 * seconds and dispatches the samples as a Voice_Test event. Permission and device are checked once
 * in Awake; if either is missing, pressing shows a single-button popup instead.
 */
using UnityEngine;
using System;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIBtnVoice : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public GameObject mGoProgress;
    public Text mTxtProgress;

    private float mCostTime = 0.0f;
    /// <summary>
    /// True only while recording, so a stop triggered from Update and the later real pointer-up do
    /// not both stop the recording.
    /// </summary>
    private bool mFlag = false;
    /// <summary>
    /// Last whole second written to the progress text, so the text changes once per second rather
    /// than every frame.
    /// </summary>
    private int mDisplayTime = 0;

    private string mDeviceName;
    private bool mHasMicroPhonePermission;
    private bool mHasMicroPhone;

    public bool mLoop;
    public int mLengthSec;
    public int mFrequency;

    private AudioClip mAudioClip;

    void Awake()
    {
        // Checked only here, so permission granted after Awake is not seen by this instance.
        if (Application.HasUserAuthorization(UserAuthorization.Microphone))
        {
            mHasMicroPhonePermission = true;
            if (Microphone.devices.Length > 0)
            {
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

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!mHasMicroPhonePermission)
        {
            SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), BeanFactory.getLanguageContent(10149), PopupType.SingleBtn);
            return;
        }
        if (!mHasMicroPhone)
        {
            SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), BeanFactory.getLanguageContent(10150), PopupType.SingleBtn);
            return;
        }
        mGoProgress.SetActive(true);
        mCostTime = 0.0f;
        mFlag = true;
        mDisplayTime = 0;
        mTxtProgress.text = mDisplayTime.ToString();
        // Recording uses the inspector values mLoop, mLengthSec and mFrequency; the returned clip
        // is kept for trimming on release.
        mAudioClip = Microphone.Start(mDeviceName, mLoop, mLengthSec, mFrequency);
        // Paired with setVolumeFlag(-1) in OnPointerUp.
        SingletonBehaviour<AudioManager>.Singleton.setVolumeFlag(-3);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // eventData is never read, which lets Update call this with null.
        if (!mHasMicroPhonePermission || !mHasMicroPhone)
        {
            return;
        }
        if (!mFlag)
        {
            return;
        }
        mGoProgress.SetActive(false);
        mFlag = false;
        Microphone.End(mDeviceName);
        SingletonBehaviour<AudioManager>.Singleton.setVolumeFlag(-1);
        // Holds shorter than one second are dropped and nothing is dispatched.
        if (mCostTime < 1)
        {
            return;
        }
        // Keeps the requested length within what the clip actually holds before Trim rounds it up.
        if (mCostTime > mAudioClip.length)
        {
            mCostTime = mAudioClip.length;
        }
        float[] value = AudioClipConverter.Trim(mAudioClip, mCostTime);
        if (value != null)
        {
            SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent((int)TaskEventType.Voice_Test, value);
        }
    }

    void Update()
    {
        if (mFlag)
        {
            mCostTime += Time.deltaTime;
            if ((int)mCostTime > mDisplayTime)
            {
                mDisplayTime = (int)mCostTime;
                mTxtProgress.text = mDisplayTime.ToString();
                // The limit is checked only when a new whole second is reached. With mLengthSec 5,
                // at 5.01 s the display moves to 5 and the time is past 5, so recording stops on
                // that frame.
                if (mCostTime > mLengthSec)
                {
                    OnPointerUp(null);
                }
            }
        }
    }
}
