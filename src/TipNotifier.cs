/*
 * Shows two kinds of on-screen notice from one window. Gain notices are queued and shown one after
 * another, each for its own time, with NotifySpace seconds between them. Normal notices use a
 * single slot: a new one replaces the current text and restarts its hide timer. The static
 * Singleton opens the NotifyTip window when no instance is set, and onWinOpen stores the instance.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using Data.Beans;

public class TipNotifier : BaseWindowBehavior
{
    public Image imgGainBG;
    public Text textGainContent;
    public Image imgNormalBG;
    public Text textNormalContent;

    /// <summary>
    /// True while the gain queue is being worked through; AddGainNotify starts the chain only when
    /// this is false.
    /// </summary>
    private bool isGainShowing;
    private long delayGainId;
    private long notifyId;

    private static TipNotifier instance;

    private class NotifyData
    {
        public float time = 3f;

        public string content = BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_20658));

        public bool showBG = true;

        public NotifyData()
        {

        }

        public NotifyData(float mTime, string mContent, bool mShowBG)
        {
            this.time = mTime;
            this.content = mContent;
            this.showBG = mShowBG;
        }
    }

    List<NotifyData> notifyGainList = new List<NotifyData>();

    NotifyData normalNotifyData = new NotifyData();

    //通知间隔时间
    public float NotifySpace = 0.1f;
    /// <summary>
    /// Used for normal notices and as the base color of gain text; a gain item's own color sits in
    /// its rich-text markup.
    /// </summary>
    public Color defaultColor = Color.red;
    public override void onWinOpen()
    {
        base.onWinOpen();

        instance = this;

        // When the inspector fields are empty, these fallbacks take the first Image and Text found
        // under this window.
        if (imgGainBG == null)
        {
            imgGainBG = GetComponentInChildren<Image>();
        }

        if (textGainContent == null)
        {
            textGainContent = GetComponentInChildren<Text>();
        }
    }

    /// <summary>
    /// 增加一个产出通知
    /// </summary>
    /// <param name="gainName">获得名称</param>
    /// <param name="color">颜色值</param>
    /// <param name="num">个数</param>
    /// <param name="time">显示时间</param>
    /// <param name="showBG">是否显示背景</param>
    public void AddGainNotify(string gainName, Color color,int num=1, float time = 2, bool showBG = true)
    {
        // Each color channel is scaled to 0–255 and written as two hex digits, so (1, 0.5, 0)
        // gives ff, 7f (127) and 00 and the name is wrapped in <color=#ff7f00>. Counts above 1
        // append x and the count, such as x3.
        string colorStr = string.Empty;
        string gainNumStr = String.Empty;

        colorStr += ((int)(color.r * 255)).ToString("x2");
        colorStr += ((int)(color.g * 255)).ToString("x2");
        colorStr += ((int)(color.b * 255)).ToString("x2");

        string str = BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_20657)) + "[<color=#" + colorStr + "> " + gainName + "</color>]";
        if(num > 1)
        {
            str += "x" + num;
        }
        
        // The notice is queued first; if nothing is showing, the head of the queue is displayed at
        // once, otherwise it waits its turn.
        notifyGainList.Add(new NotifyData(time, str,showBG));
        if (!isGainShowing)
        {
            ShowTopGainNotice();
        }
    }

    /// <summary>
    /// 添加弹框提示
    /// </summary>
    public void AddNotify(int languageId, float time = 2, bool showBG = true)
    {
        AddNotify(BeanFactory.getLanguageContent(languageId), defaultColor, time, showBG);
    }
    public void AddNotify(string content, float time = 2, bool showBG = true)
    {
        AddNotify(content, defaultColor, time, showBG);
    }
    public void AddNotify(int languageId, Color color, float time = 2, bool showBG = true)
    {
        AddNotify(BeanFactory.getLanguageContent(languageId), color, time, showBG);
    }
    public void AddNotify(string content, Color color, float time = 2, bool showBG = true)
    {
        // Sizes the text to its preferred width plus 100 and the background to the preferred width
        // plus 300, and places the background 80 units below its anchor.
        imgNormalBG.enabled = showBG;
        textNormalContent.enabled = true;
        textNormalContent.text = content;
        imgNormalBG.rectTransform.anchoredPosition = new Vector2(0, -80);
        textNormalContent.rectTransform.sizeDelta = new Vector2(textNormalContent.preferredWidth + 100, textNormalContent.rectTransform.sizeDelta.y);
        imgNormalBG.rectTransform.sizeDelta = new Vector2(textNormalContent.preferredWidth + 300, imgNormalBG.rectTransform.sizeDelta.y);

        // Stopping the previous hide timer keeps an earlier notice from hiding this one early.
        stopCoroutine(notifyId);
        notifyId = delayCall(time, OnNormalNotifyEnd);
    }

    private void OnNormalNotifyEnd()
    {
        imgNormalBG.enabled = false;
        textNormalContent.enabled = false;
    }


    /// <summary>
    /// Ends the current gain notice early; queued items still follow after NotifySpace.
    /// </summary>
    public void CancelCurrentNofity()
    {
        cancelDelayCall(delayGainId);
        OnQueueNotifyEnd();
    }


    void ShowTopGainNotice()
    {
        if (notifyGainList.Count <= 0)
            return;

        isGainShowing = true;

        imgGainBG.enabled = true;
        textGainContent.enabled = true;
        textGainContent.color = defaultColor;

        // Takes the oldest entry and removes it from the queue before showing it.
        NotifyData data = notifyGainList[0];
        notifyGainList.RemoveAt(0);

        imgGainBG.enabled = data.showBG;

        textGainContent.text = data.content;
        delayGainId = delayCall(data.time, OnQueueNotifyEnd);
    }

    /// <summary>
    /// Hides the notice, then either schedules the next one after NotifySpace or clears
    /// isGainShowing when the queue is empty.
    /// </summary>
    void OnQueueNotifyEnd()
    {
        imgGainBG.enabled = false;
        textGainContent.enabled = false;

        if (notifyGainList.Count > 0)
        {
            delayGainId = delayCall(NotifySpace, ShowTopGainNotice);
        }
        else
        {
            isGainShowing = false;
        }
    }

    /// <summary>
    /// Returns whatever instance holds after the open call.
    /// </summary>
    public static TipNotifier Singleton
    {
        get
        {
            if (instance == null)
            {
                WindowManager.Singleton.open("NotifyTip", null, UILayout.Center, UILayer.Notice);
            }

            return instance;
        }
    }
}
