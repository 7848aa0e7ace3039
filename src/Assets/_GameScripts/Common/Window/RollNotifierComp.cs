/*
 * Queued marquee. addNotify enqueues text and, if nothing is playing, shows the node and starts a
 * coroutine. The coroutine grows the background vertically, scrolls each queued message from right
 * to left, then shrinks the background and hides the node. Messages added during scrolling are
 * picked up by the same coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>CommonView 的跑马灯 (RollNotifier 节点): 公告文字依次从右向左滚过, 放完后隐藏</summary>
public class RollNotifierComp : ComponentEx
{
    public Text ui_TxtContent;
    public Transform ui_ImgBg;

    private Queue<string> mQueue = new Queue<string>();
    private bool mIsPlaying;
    private float mSpeed = 2f;
    private float mImgScaleSpeed = 0.05f;

    public void DoStart(GameObject go)
    {
        AutoSetGoProperty(this, go);
        gameObject.SetActive(false);
    }

    public void addNotify(string content)
    {
        mQueue.Enqueue(content);
        // mIsPlaying keeps a second coroutine from starting; it is cleared only at the very end of
        // animFlow.
        if (!mIsPlaying)
        {
            mIsPlaying = true;
            gameObject.SetActive(true);
            CoroutineManager.Singleton.startCoroutine(animFlow());
        }
    }

    private IEnumerator animFlow()
    {
        ui_TxtContent.enabled = false;
        // With a step of 0.05, opening and closing each take about 20 frames.
        for (float scale = 0; scale < 1; scale += mImgScaleSpeed)
        {
            ui_ImgBg.setScaleY(scale);
            yield return null;
        }
        ui_ImgBg.setScaleY(1);
        ui_TxtContent.enabled = true;
        while (mQueue.Count > 0)
        {
            ui_TxtContent.text = mQueue.Dequeue();
            yield return null; // preferredWidth 是上一帧的
            // The text starts just off the right edge at half its width plus half the reference
            // screen width; text 400 wide on a 1280 reference gives 840. It then moves 2 units per
            // frame until x passes -840.
            float srcPos = (ui_TxtContent.preferredWidth + WindowManager.ReferenceScreenWidth) / 2;
            ui_TxtContent.transform.setLocalX(srcPos);
            while (ui_TxtContent.transform.localPosition.x > -srcPos)
            {
                ui_TxtContent.transform.translateLocalX(-mSpeed);
                yield return null;
            }
        }
        ui_TxtContent.enabled = false;
        for (float scale = 1; scale > 0; scale -= mImgScaleSpeed)
        {
            ui_ImgBg.setScaleY(scale);
            yield return null;
        }
        ui_ImgBg.setScaleY(0);
        mIsPlaying = false;
        gameObject.SetActive(false);
    }
}
