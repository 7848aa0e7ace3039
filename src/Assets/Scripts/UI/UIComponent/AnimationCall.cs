/*
 * Runs a callback when a named clip on the sibling Animation component ends. SetEndCallBack stores
 * the delegate and calls InitComponent, which places an AnimationEvent at the clip's end. Unity
 * fires that event by method name, which reaches OnAnimationEnd or OnAnimationEndByParam.
 */
using System;
using UnityEngine;

/// <summary>
/// 在动画剪辑播放结束时触发回调
/// </summary>
public class AnimationCall : MonoBehaviour
{
	public AnimationCall () { }

	System.Action mEndCall;
	System.Action<object> mEndCallParam;
	object mEndParam;
	Animation mAnimation;

	/// <summary>
	/// 动画播放结束时调用
	/// </summary>
	private void OnAnimationEnd()
	{
		if(mEndCall != null)
		{
			mEndCall();
		}
	}

	/// <summary>
	/// 动画播放结束时调用
	/// </summary>
	private void OnAnimationEndByParam(UnityEngine.Object param)
	{
		if(mEndCallParam != null)
		{
			// Passes the stored mEndParam rather than the event argument, so an object that is not
			// a Unity object can still reach the callback.
			mEndCallParam(mEndParam);
		}
	}

	/// <summary>
	/// 设置动画结束回调
	/// </summary>
	/// <param name="clipName">剪辑的名称.</param>
	/// <param name="call">动画播放结束时的回调方法</param>
	public void SetEndCallBack(string clipName, System.Action call)
	{
		InitComponent(clipName);
		mEndCall = call;
	}

	public void SetEndCallBack(string clipName, System.Action<object> call, object param)
	{
		// param must be non-null; otherwise the plain end event is registered and this delegate is
		// never called.
		InitComponent(clipName, param);
		mEndCallParam = call;
		mEndParam = param;
	}

	/// <summary>
	/// 初始化动画回调组件
	/// </summary>
	/// <param name="clipName">剪辑的名称.</param>
	/// <param name="param">回调方法的参数</param>
	private void InitComponent(string clipName, object param = null)
	{
		mAnimation = GetComponent<Animation>();
		if(mAnimation == null)
		{
			Logger.err("找不到动画组件, 不能使用此脚本");
			return;
		}
		AnimationClip clip = mAnimation.GetClipExt(clipName);
		if(clip == null)
		{
			Logger.err("当前动画组件上没有该动画   : " + clipName);
			return;
		}
		AnimationEvent e = new AnimationEvent ();
		e.time = clip.length;
		if(param != null)
		{
			e.objectReferenceParameter = param as UnityEngine.Object;
			e.functionName = "OnAnimationEndByParam";
		}
		else
		{
			e.functionName = "OnAnimationEnd";
		}

		AnimationEvent[] events = clip.events;
		// Only one end event per method name is kept. An existing one is replaced and the array is
		// assigned back so the change takes effect; otherwise a new event is added.
		int idx = Array.FindIndex(events, ev => ev.functionName == e.functionName);
		if(idx >= 0)
		{
			events[idx] = e;
			clip.events = events;
			return;
		}
		clip.AddEvent (e);
	}
}
