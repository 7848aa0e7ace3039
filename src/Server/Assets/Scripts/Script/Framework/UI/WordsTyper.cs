/*
 * Typewriter effect for a Text: startType stores the target, content and speed and hands doType to
 * a DoActionInterval with that speed. Each doType call shows one more character. Once the content
 * is exhausted, kill stops the interval and runs the completion callback a single time.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// 打字机效果
/// </summary>
public class WordsTyper {
    Text mTargetTxt;
    string mContent;
    float mSpeed = 0f;
    Action mCallBack;
    bool mIsTyping;
    DoActionInterval mDoAction;
    int mCurPos = 0;

    public WordsTyper() {
        mDoAction = new DoActionInterval();
    }

    public void startType(Text targetTxt, string content, float speed, Action callBack = null) {
        mTargetTxt = targetTxt;
        mContent = content;
        mSpeed = speed;
        mCallBack = callBack;
        mIsTyping = true;

        //开始打字
        mDoAction.doAction(mSpeed, doType, null, false);
    }

    /// <summary>
    /// mCurPos counts the revealed characters; e.g. for the content "abc" the calls show a, ab and
    /// abc, and the fourth call reaches kill.
    /// </summary>
    private void doType(object param) {
        mCurPos++;
        if (mCurPos <= mContent.Length) {
            if (mTargetTxt != null) {
                mTargetTxt.text = mContent.Substring(0, mCurPos);
            }
        } else {
            kill();
        }
    }

    /// <summary>
    /// Resets the position so the next startType begins from the first character; callBack false
    /// ends without running the completion action.
    /// </summary>
    public void kill(bool callBack = true) {
        mCurPos = 0;
        mIsTyping = false;
        mTargetTxt = null;
        if (mDoAction != null)
            mDoAction.kill();
        if (callBack && mCallBack != null) {
            mCallBack();
            mCallBack = null;
        }
    }

    /// <summary>
    /// Shows the whole content at once and then finishes the way kill does, including the callback.
    /// </summary>
    public void displayAll() {
        if (mTargetTxt != null) {
            mTargetTxt.text = mContent;
        }
        kill();
    }
}
