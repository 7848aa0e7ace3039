/*
 * Plays a unit's legacy Animation clips and calls back when they reach given frames or finish.
 * Play calls look up an action row by template id, cross-fade its clip, and start a coroutine
 * through CoroutineManager. The coroutine waits out the key frames registered in mCallbacks in
 * ascending time order, then waits out the rest of the clip before calling the end callback.
 * mCoroutineId always holds the newest coroutine, and stop and resume act on it. PlayAnimationFade
 * is a separate enum path that uses dicAnim and TimeInfoMgr timers, and its timers feed the same
 * end listeners as the UnitAnimationEventMono.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimationMgr
{
    /// <summary>
    /// Holds one key-frame callback: its time in seconds from clip start, and its name, which is
    /// also its key in the template's queue and is passed back to the callback.
    /// </summary>
    private class KeyFrame
    {
        public KeyFrame(int templateId, string name, float callbackTime, System.Action<string> callback)
        {
            this.Name = name;
            this.TemplateId = templateId;
            this.CallbackTime = callbackTime;
            this.Callback = callback;
        }

        public string Name { get; set; }

        public int TemplateId { get; set; }

        public float CallbackTime { get; set; }

        public System.Action<string> Callback { get; set; }
    }

    /// <summary>
    /// Last index returned by randomDifferent; starting at -1 lets the first draw accept any value.
    /// </summary>
    int mRandomFront = -1;
    private Unit mOwner;
    /// <summary>
    /// Set only by addProtected, which moves the old value into mLastActionId; plays that skip
    /// addProtected leave both ids as they were.
    /// </summary>
    private int mCurrentActionId;
    private int mLastActionId;
    private Animation mAnimation;
    /// <summary>
    /// Key frames per template id string, kept in ascending CallbackTime order by
    /// registerKeyFrameCallback because playAnimationAndCallback waits the differences between
    /// neighbours.
    /// </summary>
    private Map<string, NoneBlockingSequenceQueue<string, KeyFrame>> mCallbacks;
    /// <summary>
    /// 当前播放动画的协程Id
    /// </summary>
    private long mCoroutineId;
    private AnimationState mCurrentState;

    /// <summary>
    /// UI动画类型枚举字典
    /// </summary>
    static Dictionary<AnimStateEnum, string> dicAnim = new Dictionary<AnimStateEnum, string>();

    /// <summary>
    /// Requires actor.mRoot: it adds a UnitAnimationEventMono there, routes its events here, then
    /// takes the first child Animation, which may be null.
    /// </summary>
    public AnimationMgr(Unit actor)
    {

        this.mOwner = actor;
        // dicAnim is static and shared by every instance, so these checks keep later constructions
        // from adding duplicate keys, which Dictionary.Add would reject with an exception.
        if (!dicAnim.ContainsKey(AnimStateEnum.idle))
        {
            dicAnim.Add(AnimStateEnum.idle, "DaiJi");
        }
        if (!dicAnim.ContainsKey(AnimStateEnum.run))
        {
            dicAnim.Add(AnimStateEnum.run, "PaoBu");
        }
        if (!dicAnim.ContainsKey(AnimStateEnum.injured))
        {
            dicAnim.Add(AnimStateEnum.injured, "ShouShang");
        }
        if (!dicAnim.ContainsKey(AnimStateEnum.die))
        {
            dicAnim.Add(AnimStateEnum.die, "SiWang");
        }
        if (!dicAnim.ContainsKey(AnimStateEnum.attack1))
        {
            dicAnim.Add(AnimStateEnum.attack1, "GongJi1");
        }
        this.mCurrentActionId = 0;
        this.mLastActionId = 0;
        this.mCallbacks = new Map<string, NoneBlockingSequenceQueue<string, KeyFrame>>();
        this.mCoroutineId = 0;
        mAnimationEvent = mOwner.mRoot.AddComponent<UnitAnimationEventMono>();
        mAnimationEvent.mCallBack = new Event_Void_str(AnimationEndCallBack);
        mAnimationEvent.mColliderCallBack = new Event_Void_str(AnimationColliderCallBack);
        mAnimation = actor.mRoot.FindScriptInChild<Animation>();
    }

    /// <summary>
    /// 设置动画播放速率
    /// </summary>
    /// <param name="delta"></param>
    public void setPlaySpeed(int templateId, float delta)
    {
        // Speed goes to the AnimationState named by the row's t_name; an unknown id or a name with
        // no state changes nothing. 0 freezes the state and 1 restores normal speed.
        if (mAnimation == null)
        {
            return;
        }

        t_actionBean actionBean = t_actionBeanList.GetDataByID(templateId);
        if (actionBean != null)
        {
            AnimationState state = mAnimation[actionBean.t_name];
            if (state != null)
            {
                state.speed = delta;
            }
        }
    }

    /// <summary>
    /// 停止当前动作
    /// </summary>
    public void stopCurrentAction(bool isStopCoroutine = true)
    {
        // Freezes the state of mCurrentActionId, not necessarily the clip on screen; with
        // isStopCoroutine false the coroutine keeps counting its WaitForSeconds, which do not
        // follow animation speed.
        this.setPlaySpeed(mCurrentActionId, 0f);
        if (mCoroutineId != 0)
        {
            if (isStopCoroutine)
            {
                CoroutineManager.Singleton.stopCoroutine(mCoroutineId);
            }
        }
    }

    /// <summary>
    /// 继续动作
    /// </summary>
    /// <param name="isResumeCoroutine"></param>
    public void resumeCurrentAction(bool isResumeCoroutine = true)
    {
        // Always restores speed 1, whatever speed the state had before the stop.
        this.setPlaySpeed(mCurrentActionId, 1f);
        if (mCoroutineId != 0)
        {
            if (isResumeCoroutine)
            {
                CoroutineManager.Singleton.resumeCoroutine(mCoroutineId);
            }
        }
    }

    /// <summary>
    /// Later plays of this template then wait only the clip length before the end callback.
    /// </summary>
    public void removeKeyFrameCallback(int templateId)
    {
        var callbacks = this.mCallbacks.get(templateId.ToString());
        if (callbacks != null)
        {
            callbacks.clear();
            this.mCallbacks.remove(templateId.ToString());
        }
    }

    public void registerKeyFrameCallback(int templateId, string name, int keyFrame, System.Action<string> callback)
    {
        t_actionBean curActionTemplateId = t_actionBeanList.GetDataByID(templateId);
        if (curActionTemplateId == null)
        {
            return;
        }
        if (mAnimation == null)
        {
            return;
        }
        AnimationClip backClip = mAnimation.GetClipExt(curActionTemplateId.t_name);
        if (backClip == null)
        {
            UnityEngine.Debug.LogError(this.mOwner.ToString() + " config error ? 不存在的动画Clip:[" + curActionTemplateId.t_name + "]");
            return;
        }
        // Frames become seconds through the clip's frame rate, e.g. frame 15 at 30 fps gives 0.5
        // s; times at or past the clip end are logged and dropped.
        float callbackTime = keyFrame / backClip.frameRate;
        if (callbackTime >= backClip.length)
        {
            UnityEngine.Debug.LogError(" may by 策划先解决 回调时间: [" + callbackTime + "]超过了动画时长:[" + backClip.length + "] clip.name:" + backClip.name);
            return;
        }
        var callbacks = this.mCallbacks.get(templateId.ToString());
        if (callbacks == null)
        {
            callbacks = new NoneBlockingSequenceQueue<string, KeyFrame>();
            callbacks.add(name, new KeyFrame(templateId, name, callbackTime, callback));
            this.mCallbacks.add(templateId.ToString(), callbacks);
        }
        else
        {
            // Re-registering a name keeps its position in the queue and only replaces its time and
            // callback.
            var find = callbacks.peek(name);
            if (find != null)
            {
                find.CallbackTime = callbackTime;
                find.Callback = callback;
            }
            else
            {
                var insertIndex = -1;
                // Finds the first entry with a strictly later time, e.g. with 0.2 and 0.6
                // registered a new 0.4 gets index 1, while another 0.6 finds none and is appended
                // after the existing one, so equal times keep registration order.
                for (int i = 0; i < callbacks.Container.Count; i++)
                {
                    var item = callbacks.peek(callbacks.Container[i]);
                    if (item.CallbackTime > callbackTime)
                    {
                        insertIndex = i;
                        break;
                    }
                }

                if (insertIndex != -1)
                {
                    callbacks.insert(insertIndex, name, new KeyFrame(templateId, name, callbackTime, callback));
                }
                else
                {
                    callbacks.add(name, new KeyFrame(templateId, name, callbackTime, callback));
                }
            }
        }
    }

    /// <summary>
    /// Shifts the ids before any lookup, so they change even when the row or clip is missing.
    /// Protected frame counts become milliseconds, e.g. 6 frames at 30 fps gives 200 ms.
    /// </summary>
    public void addProtected(int templateId)
    {
        this.mLastActionId = this.mCurrentActionId;
        this.mCurrentActionId = templateId;
        var curActionTemplate = t_actionBeanList.GetDataByID(templateId);
        if (curActionTemplate == null)
        {
            return;
        }
        AnimationClip action = this.mAnimation.GetClipExt(curActionTemplate.t_name);
        if (action == null)
        {
            UnityEngine.Debug.LogError(mOwner.ToString() + ". " + mOwner.mRoot.name + " :" + curActionTemplate.t_name + "不存在！");
            return;
        }
        long mProtectedTime;
        if (curActionTemplate.t_first_protected != 0 || curActionTemplate.t_second_protected != 0)
        {
            long curTimePoint = TimeUtils.currentMilliseconds(false);
            mProtectedTime = (long)((curActionTemplate.t_first_protected * 1000f) / action.frameRate);
            if (mProtectedTime == 0)
            {
                if (curActionTemplate.t_first_protected != 0)
                {
                    UnityEngine.Debug.LogError("动作[" + templateId + "]需要添加的一段保护时间为0");
                }
            }
            long firstProtectedTime = mProtectedTime + curTimePoint;
            mProtectedTime = (long)((curActionTemplate.t_second_protected * 1000f) / action.frameRate);
            if (mProtectedTime == 0)
            {
                if (curActionTemplate.t_second_protected != 0)
                {
                    UnityEngine.Debug.LogError("动作[" + templateId + "]需要添加的二段保护时间为0");
                }
            }
        }
    }

    public bool canInterruptCurrentAction(int templateId)
    {
        return false;
    }

    /// <summary>
    /// p is a '+'-separated list of template ids, e.g. "3+12" lets ids 3 and 12 through, and a null
    /// or empty p lets any id through; matching is by exact string, so "012" does not match 12.
    /// </summary>
    private bool canInterrupt(string p, int templateId)
    {
        if (string.IsNullOrEmpty(p))
        {
            return true;
        }
        var interruptionInfos = p.splitString('+');
        for (int i = 0; i < interruptionInfos.Length; i++)
        {
            if (interruptionInfos[i].Equals(templateId.ToString()))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 播放动画动作
    /// </summary>
    /// <param name="templateId">动作模板Id</param>
    /// <param name="playEndCallback">动作播放结束回调</param>
    public long playAnimation(int templateId, System.Action playEndCallback)
    {
        // Overwrites mCoroutineId without stopping an earlier coroutine, so stop and resume
        // afterwards reach only this newest one.
        this.mCoroutineId = CoroutineManager.Singleton.startCoroutine(this.playAnimationAndCallback(templateId, playEndCallback));
        return this.mCoroutineId;
    }
    /// <summary>
    /// 独立播放动画 无关联
    /// </summary>
    /// <param name="animName"></param>
    /// <param name="playEndCallback"></param>
    public long playAnimationWithoutProtectedTime(string animName, System.Action playEndCallback = null)
    {
        this.mCoroutineId = CoroutineManager.Singleton.startCoroutine(this.playAnimationAndCallback(animName, playEndCallback));
        return this.mCoroutineId;
    }

    /// <summary>
    /// Plays a clip by its own name, skipping the action table, key frames and addProtected. The
    /// clip length is waited only when there is an end callback, and a missing clip runs the
    /// callback at once.
    /// </summary>
    private IEnumerator playAnimationAndCallback(string animName, System.Action playEndCallback)
    {
        if (this.mAnimation != null && this.mAnimation.gameObject != null)
        {
            AnimationClip clip = this.mAnimation.GetClipExt(animName);
            if (clip != null)
            {

                this.playAnimation(clip);
                float clipLength = clip.length;
                if (clipLength > 0 && playEndCallback != null)
                {
                    yield return new WaitForSeconds(clipLength);
                }
            }
            if (playEndCallback != null)
            {
                playEndCallback.Invoke();
            }
        }
    }

    /// <summary>
    /// When "DaiJi" and "PaoBu" both report playing it cross-fades at once. Otherwise an
    /// already-playing looping clip is left alone and a non-looping one is rewound to time 0, so a
    /// repeat restarts it.
    /// </summary>
    private void playAnimation(AnimationClip clip)
    {
        if (this.mAnimation.IsPlaying("DaiJi") && this.mAnimation.IsPlaying("PaoBu"))
        {
            this.mAnimation.CrossFadeExt(clip.name);
        }
        else
        {
            if (this.mAnimation.isPlaying && this.mAnimation.IsPlaying(clip.name))
            {
                if (clip.wrapMode == WrapMode.Loop)
                {
                    return;
                }
                mAnimation[clip.name].time = 0;
            }
            this.mAnimation.CrossFadeExt(clip.name);
        }
    }

    /// <summary>
    /// 播放动画动作
    /// </summary>
    /// <param name="templateId">攻击动作Id</param>
    /// <param name="playEndCallback">动作播放结束回调</param>
    /// <param name="onKeyActions"> 动画关键帧回调 </param>
    public long playAnimation(int templateId, System.Action playEndCallback, params System.Action<string>[] onKeyActions)
    {
        // The row must exist and t_action_frame must hold one integer per callback, or this
        // throws. Callback i is registered as "keyFunc" + i at the i-th frame, e.g. "10+25" puts
        // the first at frame 10 and the second at 25.
        var actionBean = t_actionBeanList.GetDataByID(templateId);
        var frames = actionBean.t_action_frame.splitString('+');
        for (int i = 0; i < onKeyActions.Length; i++)
        {
            this.registerKeyFrameCallback(templateId, "keyFunc" + i, Int32.Parse(frames[i]), onKeyActions[i]);
        }
        this.mCoroutineId = CoroutineManager.Singleton.startCoroutine(this.playAnimationAndCallback(templateId, playEndCallback));
        return this.mCoroutineId;
    }

    /// <summary>
    /// Fires key frames at their times from clip start, then waits out the rest of the clip before
    /// the end callback. A missing clip logs and never calls the end callback.
    /// </summary>
    private IEnumerator playAnimationAndCallback(int templateId, System.Action playEndCallback)
    {
        t_actionBean bean = t_actionBeanList.GetDataByID(templateId);
        if (bean != null)
        {
            AnimationClip clip = this.mAnimation.GetClipExt(bean.t_name);
            if (clip != null)
            {
                this.playAnimation(bean, clip, bean.t_cross_during);
                float clipLength = clip.length;

                // Count and entries are re-read on every loop step, so changes to this template's
                // queue during a wait affect which frames still fire.
                var callbacks = this.mCallbacks.get(templateId.ToString());
                if (callbacks != null)
                {
                    float lastCallbackTime = 0.0f;

                    for (int i = 0; i < callbacks.Container.Count; i++)
                    {
                        KeyFrame key = callbacks.peek(callbacks.Container[i]);
                        if (key != null)
                        {
                            // Waiting the difference from the previous key turns absolute times
                            // into steps, e.g. keys at 0.5 and 1.2 s wait 0.5 then 0.7 s.
                            yield return new WaitForSeconds((key.CallbackTime - lastCallbackTime));
                            lastCallbackTime = key.CallbackTime;
                            if (i == (callbacks.Container.Count - 1))
                            {
                                //最后一帧的Callback 用来决定以后最后剩余的时间播放
                                clipLength -= key.CallbackTime;
                            }
                            if (key.Callback != null)
                            {
                                key.Callback(key.Name);
                            }
                            //动作播放结束以外 其余时间Callback 都通过关键帧来控制完成
                        }
                    }
                }

                // Without key frames this waits the whole clip; with them, only what follows the
                // last key, e.g. a 2 s clip with the last key at 1.2 s waits 0.8 s.
                if (clipLength > 0 && playEndCallback != null)
                {
                    yield return new WaitForSeconds(clipLength);
                }

                if (playEndCallback != null)
                {
                    playEndCallback.Invoke();
                }
            }
            else
            {
                Logger.err(this.mOwner.ToString()
                    + "不存在的动画Clip:[" + bean.t_name + "]");
            }
        }
    }

    /// <summary>
    /// Converts crossDuring from milliseconds, e.g. 200 becomes a 0.2 s cross-fade, and applies the
    /// same branch choice and rewind rules as the clip-only overload.
    /// </summary>
    private void playAnimation(t_actionBean bean, AnimationClip clip, int crossDuring)
    {
        if (this.mAnimation == null)
        {
            Logger.err("播放动画: [" + bean.t_name + "]时 Animation==null");
            return;
        }
        if (this.mAnimation.IsPlaying("DaiJi") && this.mAnimation.IsPlaying("PaoBu"))
        {
            this.mAnimation.CrossFadeExt(bean.t_name, crossDuring / 1000f);
        }
        else
        {
            if (this.mAnimation.isPlaying && this.mAnimation.IsPlaying(bean.t_name))
            {
                if (clip.wrapMode == WrapMode.Loop)
                {
                    return;
                }
                mAnimation[bean.t_name].time = 0;
            }

            // Only this branch calls addProtected, so the "DaiJi" and "PaoBu" branch leaves
            // mCurrentActionId unchanged.
            this.addProtected(bean.t_id);
            this.mAnimation.CrossFadeExt(bean.t_name, crossDuring / 1000f);
        }
        // Skipped by the looping early return above, in which case mCurrentState keeps its
        // previous value.
        this.mCurrentState = mAnimation[bean.t_name];
    }

    public void playAnimation(int templateId)
    {
        if (this.mAnimation == null)
        {
            return;
        }
        t_actionBean actionBean = t_actionBeanList.GetDataByID(templateId);

        if (actionBean != null)
        {
            this.playAnimation(actionBean, actionBean.t_cross_during);
        }
        else
        {
            Logger.err("动画:[" + templateId + "]不存在！");
        }
    }

    public void playAnimation(t_actionBean bean, int crossDuring)
    {
        if (this.mAnimation == null)
        {
            return;
        }
        this.playAnimation(bean, this.mAnimation.GetClipExt(bean.t_name), crossDuring);
    }

    /// <summary>
    /// Drops registrations for every template; the playing clip is left as it is.
    /// </summary>
    public void clear()
    {
        this.mCallbacks.clear();
    }

    public int getCurrentAction()
    {
        return this.mCurrentActionId;
    }

    public int getLastAction()
    {
        return this.mLastActionId;
    }

    /// <summary>
    /// 进行随机 不能重复
    /// </summary>
    /// <param name="max"></param>
    /// <returns></returns>
    private int randomDifferent(int max)
    {
        // Range's int overload excludes its upper bound, hence max + 1. A repeat of the previous
        // result is redrawn, except that with max 0 the only value, 0, is returned.
        int current = UnityEngine.Random.Range(0, max + 1);
        if (current == mRandomFront)
        {
            if (max == 0)
            {
                return 0;
            }
            return randomDifferent(max);
        }
        else
        {
            mRandomFront = current;
            return current;
        }
    }

    public long playVoice(int templateId, Transform parent = null)
    {
        return CoroutineManager.Singleton.startCoroutine(this.playVoiceIEnumerator(templateId, parent));
    }

    /// <summary>
    /// Needs t_voice as a frame number then at least one sound name, joined by '_'. It waits until
    /// that frame, even past the clip end, then plays one name.
    /// </summary>
    private IEnumerator playVoiceIEnumerator(int templateId, Transform parent = null)
    {
        t_actionBean bean = t_actionBeanList.GetDataByID(templateId);
        if (bean == null)
        {
            Logger.err("读取数据出错:[" + templateId + "]");
            yield break;
        }
        AnimationClip clip = mAnimation.GetClipExt(bean.t_name);
        if (clip == null)
        {
            Logger.err("不存在的动画Clip:[" + bean.t_name + "]");
            yield break;
        }
        var voiceSheet = bean.t_voice.splitString('_');

        if (voiceSheet == null)
        {
            yield break;
        }

        if (voiceSheet != null)
        {
            float keyTime = Int32.Parse(voiceSheet[0]) / clip.frameRate;
            if (keyTime >= clip.length)
            {
                Logger.err(bean.t_name
                    + " 音效帧时间: [" + keyTime + "]超过了动画时长:[" + clip.length + "]");
            }
            yield return new WaitForSeconds(keyTime);
            if (clip == null)
            {
                //当Buff 立即被终止时可能会进入这种情况
                yield break;
            }

            // With "12_a_b" the length is 3, so randomDifferent(1) returns 0 or 1 and the index is
            // 1 or 2, never the frame field; with a single name the index is always 1.
            SingletonBehaviour<AudioManager>.Singleton.play(voiceSheet[randomDifferent(voiceSheet.Length - 2) + 1]);
        }
        yield return null;

    }

    public UnityEngine.Animation getAnimation()
    {
        return this.mAnimation;
    }

    /// <summary>
    /// The remainder wraps looping time into one clip length before conversion, e.g. 2.5 s on a 2 s
    /// clip at 30 fps gives 0.5 × 30 = 15.
    /// </summary>
    public float getCurrentFrame()
    {
        if (this.mCurrentState == null || this.mCurrentState.clip == null)
        {
            return 0;
        }

        return (Mathf.RoundToInt
            (mCurrentState.time % this.mCurrentState.clip.length * this.mCurrentState.clip.frameRate));
    }

    private int mframe = 0;



    private UnitAnimationEventMono mAnimationEvent;
    private Event_Void_str_str mCallBacks;
    private Event_Void_str_str_str mColliderCallBack;

    public void UpdateEx()
    {
        mframe++;
    }

    public void SetSpeed(float speedFactory)
    {

    }

    public void SetPause(bool isPause)
    {

    }

    /// <summary>
    /// The int is cast straight to AnimStateEnum, so any value without a dicAnim entry takes the
    /// missing-clip path.
    /// </summary>
    public void PlayAnimationFade(int _animationindex, Action callback = null)
    {
        PlayAnimationFade((AnimStateEnum)_animationindex, callback);
    }

    /// <summary>
    /// With no dicAnim name or clip it still runs callback and the end listeners after 0.1 s,
    /// logging unless the value is -1 or injured. Otherwise it plays and schedules the same pair
    /// after one clip length.
    /// </summary>
    public void PlayAnimationFade(AnimStateEnum _animationindex, Action callback = null)
    {
        AnimationClip backClip = null;
        if (dicAnim.ContainsKey(_animationindex))
        {
            backClip = mAnimation.GetClipExt(dicAnim[_animationindex]);
        }
        if (backClip == null)
        {
            TimeInfoMgr.instance.AddTimer(0.1f, () =>
            {
                // mOwner only gates the caller's callback; the end listeners run either way.
                if (mOwner != null)
                {
                    if (callback != null)
                    {
                        callback();
                    }
                }
                AnimationEndCallBack(string.Empty);
            });
            if (_animationindex != (AnimStateEnum)(-1) && _animationindex != AnimStateEnum.injured)
            {
                UnityEngine.Debug.LogError(_animationindex + "_animationindex this no anim clip ");
            }

            return;
        }



        if (mAnimation.IsPlaying("daiji") && mAnimation.IsPlaying("paobu"))
        {
            mAnimation.CrossFadeExt(backClip.name);
        }
        else
        {

            if (mAnimation.isPlaying && mAnimation.IsPlaying(backClip.name))
            {
                if (backClip.wrapMode == WrapMode.Loop)
                {
                    // Returning here skips the timer below, so an already-playing looping clip
                    // produces no callback and no end event.
                    return;
                }
                mAnimation[backClip.name].time = 0;
            }

            mAnimation.CrossFadeExt(backClip.name);

        }

        float backTime = backClip.length;

        TimeInfoMgr.instance.AddTimer(backTime, () =>
        {
            if (mOwner != null)
            {
                if (callback != null)
                {
                    callback();
                }
            }

            AnimationEndCallBack(string.Empty);
        });
    }

    public void Destory()
    {
    }

    /// <summary>
    /// Listeners are multicast delegates: adding one twice makes it run twice, and each removal
    /// takes off one copy.
    /// </summary>
    public void AddAnimationEvent(Event_Void_str_str _function)
    {
        this.mCallBacks += _function;
    }

    /// <summary>
    /// 动画中碰撞回调监听
    /// </summary>
    /// <param name="_function"></param>
    public void AddAnimationEvent(Event_Void_str_str_str _function)
    {
        this.mColliderCallBack += _function;
    }



    public void deleteAnimationEvent(Event_Void_str_str _function)
    {
        this.mCallBacks -= _function;
    }

    public void deleteAnimationEvent(Event_Void_str_str_str _function)
    {
        this.mColliderCallBack -= _function;
    }

    /// <summary>
    /// Ignores _data and passes fixed "1", "101"; it is reached both from the event component and
    /// from PlayAnimationFade timers.
    /// </summary>
    private void AnimationEndCallBack(string _data)
    {
        if (mCallBacks != null)
        {
            mCallBacks("1", "101");
        }
    }

    private void AnimationColliderCallBack(string _data)
    {
        if (mColliderCallBack != null)
        {
            mColliderCallBack("2", "101", "3");
        }
    }
}
