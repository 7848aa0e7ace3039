/*
 * Scrolls queued text messages across a banner one at a time. addNotify queues a message and
 * starts animFlow unless it is already running. animFlow opens the banner, scrolls messages until
 * both queues are empty and closes the banner, then either repeats for late arrivals or closes the
 * window. System messages always go before normal ones.
 */
using System.Collections;
using System.Collections.Generic;
using Data;
using UnityEngine;
using UnityEngine.UI;

public class RollNotifier : BaseWindowBehavior
{
	public enum NotifyType
	{
		NORAML,
		SYSTEM
	}

	public Text mTxtContent;
	public RectTransform mTxtTransform;
	public RectTransform mImgTransform;

	private Queue<string> mNormalQueue;
	private Queue<string> mSystemQueue;
	/// <summary>
	/// Set by animFlow; only onWinOpen clears it, when it also creates fresh queues.
	/// </summary>
	private bool mIsPlaying;

	private int mSpeed = 1;
	private float mSrcPos;
	private float mImgScaleSpeed = 0.05f;


	private static RollNotifier instance;

	public override void onWinOpen ()
	{
		base.onWinOpen ();
		TransformExt.SetSiblingIndex (0);
		instance = this;
		mNormalQueue = new Queue<string> ();
		mSystemQueue = new Queue<string> ();
		mIsPlaying = false;
	}

	public void addNotify (string content, NotifyType type)
	{
		switch (type) {
		case NotifyType.NORAML:
			mNormalQueue.Enqueue (content);
			break;
		case NotifyType.SYSTEM:
			mSystemQueue.Enqueue (content);
			break;
		}

		if (!mIsPlaying) {
			StartCoroutine (animFlow ());
		}
	}

	IEnumerator animFlow ()
	{
		mIsPlaying = true;

		yield return StartCoroutine (playEnterAnim ());

		yield return StartCoroutine (playMoveAnimation ());

		yield return StartCoroutine (playLeaveAnim ());

		// Messages added during the leave animation start a new cycle instead of being dropped.
		if (mNormalQueue.Count > 0 || mSystemQueue.Count > 0) {
			yield return StartCoroutine (animFlow ());
		} else {
			closeWindow ();
		}
	}



	IEnumerator playMoveAnimation ()
	{
		mTxtContent.enabled = true;
		while (mNormalQueue.Count > 0 || mSystemQueue.Count > 0) {
			if (mSystemQueue.Count > 0) {
				mTxtContent.text = mSystemQueue.Dequeue ();
			} else {
				mTxtContent.text = mNormalQueue.Dequeue ();
			}

			// The start and end positions are ±(text width + reference screen width)/2; e.g. a
			// width of 400 with 1280 gives 840, so the text moves one unit per frame for about
			// 1680 frames.
			mSrcPos = (mTxtContent.preferredWidth + WindowManager.ReferenceScreenWidth) / 2;
			mTxtTransform.setLocalX (mSrcPos);

			yield return null; //preferredWidth 获取的是上帧的数据,故这里需等咱一帧

			while (mTxtTransform.localPosition.x > -mSrcPos) {
				mTxtTransform.translateLocalX (-mSpeed);
				yield return null;
			}
		}
	}

	IEnumerator playEnterAnim ()
	{
		mImgTransform.setScaleY (0);
		mTxtContent.enabled = false;
		float scale = 0;
		// Adding 0.05 per frame reaches 1 in about 20 frames; the final set clamps any overshoot.
		while (scale < 1) {
			scale += mImgScaleSpeed;
			mImgTransform.setScaleY (scale);
			yield return null;
		}
		mImgTransform.setScaleY (1);
	}

	IEnumerator playLeaveAnim ()
	{
		mImgTransform.setScaleY (1);
		float scale = 1;
		while (scale > 0) {
			scale -= mImgScaleSpeed;
			mImgTransform.setScaleY (scale);
			yield return null;
		}
		mImgTransform.setScaleY (0);
	}



	/// <summary>
	/// Opens the window when no instance exists; instance is set only once onWinOpen has run.
	/// </summary>
	public static RollNotifier Singleton {
		get {
			if (instance == null) {
				WindowManager.Singleton.open ("RollNotifier", layout: UILayout.Center, layer: UILayer.Notice);
			}
			return instance;
		}
	}

}
