/*
 * Reveals a string on a Text one character at a time at Speed characters per second, driven by
 * FixedUpdate, and then calls an optional callback. Type resets the state, and FinishType shows
 * everything at once.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ZUIWordsTyper : MonoBehaviour
{
    public float Speed = 15;

    private Text targetTxt;

    string contentStr;

    int curPos;

    int wrapPos;

    float wordTime;

    float flowedTime;

    Action callback;

    bool typing;

    void Start()
    {
        if (targetTxt == null)
        {
            targetTxt = GetComponent<Text>();
        }
    }

    public void Type(string content, Action endCallback = null)
    {
        typing = true;
        flowedTime = 0;
        curPos = 0;
        wrapPos = 0;
        // Speed 15 gives about 0.067 seconds per character; at most one character appears per
        // fixed step.
        wordTime = 1 / Speed;
        callback = endCallback;
        contentStr = content;
        SetText(string.Empty);
    }

    public void FinishType()
    {
        typing = false;
        SetText(contentStr);
        if (callback != null)
        {
            callback();
        }
    }

    void SetText(string content)
    {
        targetTxt.text = content.Substring(wrapPos);
        if (targetTxt.rectTransform.rect.height < targetTxt.preferredHeight)
        {
            // When the text overflows the box, later output starts from the newest character,
            // which clears the shown text like a new page.
            wrapPos = content.Length - 1;
            targetTxt.text = content.Substring(wrapPos);
        }
    }

    void FixedUpdate()
    {
        if (typing)
        {
            flowedTime += Time.fixedDeltaTime;
            if (flowedTime >= wordTime)
            {
                curPos++;
                flowedTime -= wordTime;
                // curPos reaching Length shows the full text; the next step past it runs the
                // callback and stops typing when a callback is set.
                if (curPos <= contentStr.Length)
                {
                    SetText(contentStr.Substring(0, curPos));
                }
                else if (callback != null)
                {
                    typing = false;
                    callback();
                }
            }
        }
    }

    void OnDestroy()
    {
        targetTxt = null;
        callback = null;
    }
}
