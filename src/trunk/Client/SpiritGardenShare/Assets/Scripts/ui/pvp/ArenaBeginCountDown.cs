/*
 * Arena start countdown. The children of ui_ShowImage become the frames. Once started, each frame
 * stays up for one second before the next one replaces it, after which the end callback runs and
 * the object hides. Two buttons, hidden in Awake, report an auto or manual choice through a bool
 * callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ArenaBeginCountDown : BaseBehaviour
{
    /// <summary>
    /// Rebuilt from ui_ShowImage's children in Awake, so any array set in the inspector is
    /// replaced.
    /// </summary>
    public Transform[] ImgList;
    public Button ui_AutoBtn;
    public Button ui_SelfBtn;
    public Transform ui_ShowImage;


    private bool isBegin = false;

    private Action<bool> mSetState;
    private Action mEndCallbak;

    public override void Awake()
    {
        this.AutoSetUIProperty(this);
        SetImageList();
        ui_AutoBtn.onClick.AddListener(OnAutoBtnClick);
        ui_SelfBtn.onClick.AddListener(OnSelfBtnClick);
        SetBtnState(false);
    }

    private int showIndex = 0;
    private float curTime = 0;
    /// <summary>
    /// Time past one second is discarded rather than carried over, so with three frames the end
    /// fires after slightly more than three seconds. Reaching the last frame clears isBegin before
    /// End runs.
    /// </summary>
    public override void Update()
    {
        if (isBegin)
        {
            curTime += Time.deltaTime;
            if (curTime >= 1f)
            {
                ImgList[showIndex].gameObject.SetActive(false);
                showIndex++;
                if (showIndex == ImgList.Length)
                {
                    isBegin = false;
                    End();
                }
                else
                {
                    ImgList[showIndex].gameObject.SetActive(true);
                    curTime = 0;
                }
            }
        }
    }

    private void End()
    {
        if (mEndCallbak != null)
            mEndCallbak();
        gameObject.SetActive(false);
    }

    private void SetBtnState(bool state)
    {
        ui_AutoBtn.gameObject.SetActive(state);
        ui_SelfBtn.gameObject.SetActive(state);
    }

    /// <summary>
    /// Auto passes true and Self passes false, and both hide the buttons first.
    /// </summary>
    private void OnAutoBtnClick()
    {
        SetBtnState(false);
        if (mSetState != null)
            mSetState(true);
    }

    private void OnSelfBtnClick()
    {
        SetBtnState(false);
        if (mSetState != null)
            mSetState(false);
    }

    private void SetImageList()
    {
        int count = ui_ShowImage.childCount;
        ImgList = new Transform[count];
        for (int i = 0; i < count; i++)
        {
            ImgList[i] = ui_ShowImage.GetChild(i);
        }
    }
}
