/*
 * Shows two independent on-screen message channels, one for item pickups and one for other
 * notices, each built from a string queue, a Text and a millisecond timer. ShowGetObject formats a
 * colored pickup line and ShowOther enqueues raw text. Update shows one message per channel at a
 * time: a message stays visible for DeleteTime ms, is hidden for DeltyTime ms, and then the next
 * queued string is shown. Awake must run before either Show method, because it creates the queues.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class MessageText : SingletonBehaviour<MessageText>
{
    public Text ObjectText;
    public Text OtherText;

    /// <summary>
    /// Gap in ms that the text stays hidden before it is cleared. DeleteTime is how long in ms a
    /// message stays visible.
    /// </summary>
    public int DeltyTime = 500;
    public int DeleteTime = 3000;

    /// <summary>
    /// Elapsed ms of the message currently shown on each channel; set back to 0 only when that
    /// message is cleared.
    /// </summary>
    int mObjectTime = 0;
    int mOtherTime = 0;

    Queue<string> mObjectStrQueue;
    Queue<string> mOtherStrQueue;
    // Use this for initialization
    void Awake()
    {
        ObjectText.text = string.Empty;
        OtherText.text = string.Empty;

        mObjectStrQueue = new Queue<string>();
        mOtherStrQueue = new Queue<string>();

        mObjectTime = 0;
        mOtherTime = 0;
    }

    public void ShowOther(string str)
    {
        mOtherStrQueue.Enqueue(str);
    }

    public void ShowGetObject(string str, int num, Color color)
    {
        string colorStr = string.Empty;
        string numStr = string.Empty;

        // Each channel is scaled to 0..255, truncated and written as two hex digits, so components
        // are expected in 0..1. For example, Color(1, 0.5, 0) gives 255, 127, 0, which is
        // "ff7f00".
        colorStr += ((int)(color.r * 255)).ToString("x2");
        colorStr += ((int)(color.g * 255)).ToString("x2");
        colorStr += ((int)(color.b * 255)).ToString("x2");

        // A count of 1 or less adds no suffix.
        if (num > 1)
        {
            numStr = " x " + num.ToString();
        }

        // For example, "Sword" with count 3 gives "you get [ <color=#ff7f00> Sword</color> ] x 3".
        string objectString = "you get " +
                                "[ " + "<color=#" + colorStr + "> " + str + "</color> " + "]" +
                                numStr;

        mObjectStrQueue.Enqueue(objectString);
    }

    // Update is called once per frame
    void Update()
    {
        // An empty text means the channel is idle. A queued empty string is shown as empty, so the
        // next frame simply dequeues the following one.
        if (ObjectText.text == string.Empty)
        {
            if (mObjectStrQueue.Count > 0)
            {
                ObjectText.text = mObjectStrQueue.Dequeue();
            }
        }
        else
        {
            // The truncation to int drops fractions each frame. At 60 fps, 16.67 ms counts as 16,
            // so real display time runs slightly longer.
            mObjectTime += (int)(Time.deltaTime * 1000);
            if (mObjectTime >= DeleteTime)
            {
                ObjectText.gameObject.SetActive(false);

                // With the defaults, the text is hidden from 3000 ms and cleared and re-enabled at
                // 3500 ms, so the next message appears on the following frame.
                if (mObjectTime >= DeleteTime + DeltyTime)
                {
                    mObjectTime = 0;
                    ObjectText.text = string.Empty;
                    ObjectText.gameObject.SetActive(true);
                }
            }
        }

        if (OtherText.text == string.Empty)
        {
            if (mOtherStrQueue.Count > 0)
            {
                OtherText.text = mOtherStrQueue.Dequeue();
            }
        }
        else
        {
            mOtherTime += (int)(Time.deltaTime * 1000);
            if (mOtherTime >= DeleteTime)
            {
                OtherText.gameObject.SetActive(false);
                if (mOtherTime >= DeleteTime + DeltyTime)
                {
                    mOtherTime = 0;
                    OtherText.text = string.Empty;
                    OtherText.gameObject.SetActive(true);
                }
            }
        }
    }
}
