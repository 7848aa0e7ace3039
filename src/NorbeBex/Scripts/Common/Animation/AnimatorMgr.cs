/*
 * Queues Animator play requests by index and starts one per UpdateEx call. A queued index that is
 * already current is replayed from time 0, and any other index is sent through the "changepara"
 * integer. The play, pause and speed methods share the current name, speed factor and pause flag,
 * and only the "102" state is also scaled by speedRate. Comma-separated events from the
 * UnitAnimationEventMono reach listeners only when they name the current animation.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class AnimatorMgr
{
    public GameObject mRoot;

    private Animator mAnimator;

    private UnitAnimationEventMono mAnimationEvent;
    private Event_Void_str_str mCallBacks;

    private Event_Void_str_str_str mColliderCallBack;

    /// <summary>
    /// Holds the decimal index, or the string given to PlayAnimationForce; it is empty until the
    /// first play.
    /// </summary>
    private string _mCurAnimName;
    private float mLastTime;

    /// <summary>
    /// Pending indices, played first-in first-out; PlayAnimationForce discards them.
    /// </summary>
    private List<int> mFrameCache;
    private float mSetSpeed;
    private bool mIsPause;

    /// <summary>
    /// Update 计时器 
    /// </summary>
    private int mframe = 0;
    /// <summary>
    /// Extra multiplier used only while "102" is current, set through speedRate.
    /// </summary>
    private float mRunSpeedFixed = 1.0f;

    public AnimatorMgr(GameObject _unit)
    {
        mFrameCache = new List<int>();
        this.mRoot = _unit;
        mAnimator = mRoot.FindScriptSelf_Children<Animator>();
        if (mAnimator == null)
        {
            return;
        }
        mAnimator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
        mAnimationEvent = mAnimator.gameObject.GetComponent<UnitAnimationEventMono>();
        if (mAnimationEvent == null)
        {
            mAnimationEvent = mAnimator.gameObject.AddComponent<UnitAnimationEventMono>();
        }
        mAnimationEvent.mCallBack = new Event_Void_str(AnimationEndCallBack);
        mAnimationEvent.mColliderCallBack = new Event_Void_str(AnimationColliderCallBack);
        this._mCurAnimName = string.Empty;
        this.mSetSpeed = 1.0f;
    }

    public string CurrentAnimName
    {
        get
        {
            return _mCurAnimName;
        }
    }

    public bool enable
    {
        get
        {
            return mAnimator.enabled;
        }
        set
        {
            mAnimator.enabled = value;
        }
    }

    public float speedRate
    {
        get
        {
            return mRunSpeedFixed;
        }
        set
        {
            mRunSpeedFixed = value;
        }
    }

    public void Destory()
    {
    }

    /// <summary>
    /// Pausing sets speed 0; unpausing restores mSetSpeed, times speedRate when "102" is current,
    /// e.g. 1.2 × 1.5 = 1.8.
    /// </summary>
    public void SetPause(bool isPause)
    {
        mIsPause = isPause;
        if (!mIsPause)
        {
            if (_mCurAnimName == "102")
            {
                mAnimator.speed = mSetSpeed * mRunSpeedFixed;
            }
            else
            {
                mAnimator.speed = mSetSpeed;
            }
        }
        else
        {
            mAnimator.speed = 0;
        }
    }

    //true以后 全部替换为索引 派生类中的AddAnimationEvent 消除与AnimationMnager的区分
    private void AnimationEndCallBack(string _data)
    {
        // Expects "x,name" with at least two fields; events are dropped while requests are queued
        // or when the name is not the current one.
        if (mCallBacks != null)
        {
            if (mFrameCache.Count > 0)
            {
                return;
            }
            string[] _array = _data.Split(',');
            string _name = _array[1];
            if (_name == _mCurAnimName)
            {
                AnimatorStateInfo state = mAnimator.GetCurrentAnimatorStateInfo(0);

                mCallBacks(_array[0], _name);
            }
        }
    }

    private void AnimationColliderCallBack(string _data)
    {
        if (mColliderCallBack != null)
        {
            // Expects at least three fields and forwards the first and third with the name.
            string[] _array = _data.Split(',');
            string _name = _array[1];

            if (_name == _mCurAnimName)
            {
                mColliderCallBack(_array[0], _name, _array[2]);
            }
        }
    }

    public void AddAnimationEvent(Event_Void_str_str _function)
    {
        mCallBacks += _function;
    }

    public void AddAnimationEvent(Event_Void_str_str_str _function)
    {
        mColliderCallBack += _function;
    }
    public void deleteAnimationEvent(Event_Void_str_str _function)
    {
        mCallBacks -= _function;
    }
    public void deleteAnimationEvent(Event_Void_str_str_str _function)
    {
        mColliderCallBack -= _function;
    }

    /// <summary>
    /// GLobal speed
    /// </summary>
    /// <param name="speedFactory"></param>
    public void SetSpeed(float speedFactory)
    {
        // A speed set while paused is stored and applies on unpause, since SetPause(true) keeps
        // speed at 0.
        if (mAnimator != null)
        {
            mSetSpeed = speedFactory;
            SetPause(mIsPause);
        }
        else
        {
            UnityEngine.Debug.LogError("Animator没有");
        }
    }

    public void PlayAnimationFade(int _animationindex)
    {
        if (mAnimator != null)
        {
            mFrameCache.Add(_animationindex);
        }
        else
        {
            UnityEngine.Debug.LogError("there is no Animator wait  modify by dev1 ...........");
        }
    }

    /// <summary>
    /// True only when _name is current and is not the run enum's name.
    /// </summary>
    private bool CanBreakAnimation(string _name)
    {
        if (_name == AnimStateEnum.run.ToString())
        {
            return false;
        }
        if (_mCurAnimName == _name)
        {
            return true;
        }
        return false;
    }

    public void PlayAnimationFade(AnimStateEnum _state)
    {
        PlayAnimationFade((int)_state);
    }
    public void PlayAnimation(int _animationindex)
    {
        if (mAnimator == null)
        {
            return;
        }
        mFrameCache.Add(_animationindex);
    }

    /// <summary>
    /// Plays at once from time 0 on layer 0 and clears pending requests, leaving speed as it was.
    /// </summary>
    public void PlayAnimationForce(string _str)
    {
        if (mAnimator != null)
        {
            mAnimator.Play(_str, 0, 0);
            mLastTime = -0.001f;
            _mCurAnimName = _str;
            mFrameCache.Clear();
        }
        else
        {
            UnityEngine.Debug.LogError("Animator没有");
        }
    }

    public void PlayAnimation(AnimStateEnum _state)
    {
        PlayAnimation((int)_state);
    }

    /// <summary>
    /// Starts at most one queued request per call, so three queued indices take three calls.
    /// </summary>
    public void UpdateEx()
    {
        if (mFrameCache.Count > 0)
        {
            PlayAnimationInteger(mFrameCache[0]);
            mFrameCache.RemoveAt(0);
            mframe = 0;
        }
        mframe++;
    }

    /// <summary>
    /// Speed is set first so a pause stays at 0; _mCurAnimName is updated at once, even when only
    /// the parameter changes.
    /// </summary>
    private void PlayAnimationInteger(int _animationindex)
    {
        if (mAnimator != null)
        {
            string name = _animationindex.ToString();
            if (!mIsPause)
            {
                if (name == "102")
                {
                    mAnimator.speed = mSetSpeed * mRunSpeedFixed;
                }
                else
                {
                    mAnimator.speed = mSetSpeed;
                }
            }

            if (_mCurAnimName == name)
            {
                mAnimator.Play(name, 0, 0);
            }
            else
            {
                mAnimator.SetInteger("changepara", _animationindex);
            }
            mLastTime = -0.001f;
            _mCurAnimName = name;
        }
        else
        {
            UnityEngine.Debug.LogError("Animator没有");
        }
    }
}
