/*
 * UnitAttacker keeps one AttackContainer for each effect that carries hit judgment.
 * SetEffectAttack builds the container and hands it to the effect, and Update drops containers
 * that have finished. AttackContainer.UpdateEx adds battle time on each call and decides when the
 * hit lands. At that point it plays the target's hit effect and fires mEndCallBack, which happens
 * at most once. SetUnit must come before SetEffectAttack, because each container captures the
 * attacker when it is built.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace pvp3
{
    /// <summary>
    /// 单位的攻击模块: 攻击动作的起止 (StartAttack/EndAttack), 以及每个带攻击判定的特效 (SetEffectAttack) 的命中
    /// </summary>
    public class UnitAttacker
    {
        private Unit mUnit;
        private SkillData mNowSkill;
        private bool mIsAttacking;
        private List<AttackContainer> mContainers = new List<AttackContainer>();

        public void SetUnit(Unit _unit)
        {
            mUnit = _unit;
        }

        public void StartAttack(SkillData _skill)
        {
            mNowSkill = _skill;
            mIsAttacking = true;
        }

        public void EndAttack()
        {
            mNowSkill = null;
            mIsAttacking = false;
        }

        /// <summary>特效带攻击判定: 特效每帧推进判定, 命中目标时播放受击 (并显示技能结果)</summary>
        public void SetEffectAttack(EffectMono _effect, SkillData _skill, EffectData _effectData, Unit _beHitUnit)
        {
            // The container stores mUnit now; UpdateEx later reads the attacker's root to aim the
            // hit effect.
            AttackContainer container = new AttackContainer(mUnit, _effect, _skill, _effectData, _beHitUnit);
            _effect.SetAttackerCounter(container, _skill);
            mContainers.Add(container);
        }

        public void Update()
        {
            // The loop runs backwards so that RemoveAt does not shift an unvisited container into
            // the slot just checked.
            for (int i = mContainers.Count - 1; i >= 0; i--)
            {
                if (mContainers[i].isEnd)
                {
                    mContainers.RemoveAt(i);
                }
            }
        }

        public void Destory()
        {
            // Containers are dropped without being ended, so their end callbacks are not fired
            // from here.
            mContainers.Clear();
            mNowSkill = null;
            mIsAttacking = false;
        }
    }
}

/// <summary>
/// 一个攻击特效的命中判定: 飞行特效到达目标 (或瞬发特效到了命中时间, 或超时) 时在目标身上播放受击特效, 然后回调特效
/// </summary>
public class AttackContainer
{
    /// <summary>判定结束时回调 (特效据此销毁)</summary>
    public Action mEndCallBack;

    private Unit mAttacker;
    private Unit mTarget;
    private EffectMono mEffect;
    private SkillData mSkill;
    private EffectData mEffectData;
    private ATKPropertyData mAtkData;
    private float mTime;
    private bool mIsEnd;

    /// <summary>
    /// The fly-hit radius is in world units, and MaxFlyTime is in seconds of battle time.
    /// </summary>
    private const float HitDistance = 0.5f;
    private const float MaxFlyTime = 3f;

    public AttackContainer(Unit _attacker, EffectMono _effect, SkillData _skill, EffectData _effectData, Unit _target)
    {
        mAttacker = _attacker;
        mEffect = _effect;
        mSkill = _skill;
        mEffectData = _effectData;
        mTarget = _target;
    }

    public bool isEnd
    {
        get { return mIsEnd; }
    }

    /// <summary>特效动画帧事件给出的攻击属性</summary>
    public void SetAtkPropertie(ATKPropertyData _atk)
    {
        mAtkData = _atk;
    }

    public void UpdateEx()
    {
        // Once a hit has landed, later calls do nothing, so the hit effect and the callback run at
        // most once.
        if (mIsEnd)
        {
            return;
        }
        mTime += TimeInfoMgrBattle.deltaTime;
        Transform hitPos = GetHitPos();
        bool hit;
        // Fly actions 1 and 2 hit when the effect comes within 0.5 of the hit point, when the
        // target is gone, or after 3 seconds. Any other action hits on time alone: with a
        // skillShowTime of 0.4 and ticks of 0.2, the hit lands on the second call.
        if (mEffectData.flyAction == 1 || mEffectData.flyAction == 2)
        {
            hit = hitPos == null || Vector3.Distance(mEffect.transform.position, hitPos.position) <= HitDistance || mTime >= MaxFlyTime;
        }
        else
        {
            hit = mTime >= mEffectData.skillShowTime;
        }
        if (!hit)
        {
            return;
        }
        mIsEnd = true;
        // The hit effect plays only if the target still has a root and an effect component; the
        // end callback fires either way.
        if (mTarget != null && mTarget.mRoot != null && mTarget.mEffect != null)
        {
            Vector3 pos = hitPos != null ? hitPos.position : mTarget.mRoot.transform.position;
            // The hit faces along the direction from the attacker's root to the hit point.
            Vector3 forward = pos - mAttacker.mRoot.transform.position;
            mTarget.mEffect.ShootOneHitEffect(mSkill, pos, forward.normalized, mTarget.mRoot);
        }
        if (mEndCallBack != null)
        {
            mEndCallBack();
        }
    }

    private Transform GetHitPos()
    {
        if (mTarget == null || mTarget.mRoot == null)
        {
            return null;
        }
        // The uiPos_hit child is preferred; when it is missing, the target's root transform is
        // used.
        GameObject t = mTarget.mRoot.FindGameObject("uiPos_hit");
        return t != null ? t.transform : mTarget.mRoot.transform;
    }
}
