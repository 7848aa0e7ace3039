/*
 * Casts a general skill. Entry applies the base invincibility rule, clears the animation-sync
 * target, plays the skill's animation and release effect, and starts the attack. Each "b" collider
 * event starts the attack again and shoots an attack effect at mReleseTaget, or with no target;
 * "e" ends the attack. Every effect object returned is kept, so that a Break exit can end effects
 * with certain hang types early. Exit then stops movement, ends the attack, broadcasts
 * Unit_Skill_End and destroys mReleseTaget.
 */
using System.Collections.Generic;
using UnityEngine;

public class UState_Skill_Normal : UState_SkillBase
{
    public UnityEngine.GameObject mReleseTaget;
    private UnitRole mRole;
    /// <summary>
    /// Collects every non-null object that ShootOneEffect returns, from both the release and the
    /// hit events.
    /// </summary>
    private List<GameObject> mEffectList;

    public UState_Skill_Normal(UnitStateWeight _ex)
        : base(_ex)
    {
        mEffectList = new List<GameObject>();
    }

    public override bool CheckConvert_FSM(UStatePreData _predata)
    {
        return base.CheckConvert_FSM(_predata);
    }

    public override void CombineConvert_FSM(UStatePreData _predata)
    {
    }

    public override void EnterState()
    {
        base.EnterState();
        mRole = mUnit as UnitRole;
        mRole.mUnitAction.SetTargetAnimationSync(null);

        HandleUseSkill();
    }

    public override void ExitState()
    {
        base.ExitState();

        // Only a Break exit cuts effects short; every other exit reason leaves them alone.
        if (mExit == StateExitEnum.Break)
        {
            for (int i = 0; i < mEffectList.Count; i++)
            {
                // Unity objects that have been destroyed compare equal to null, so effects that
                // already finished are skipped.
                if (mEffectList[i] != null)
                {
                    EffectMono _mono = mEffectList[i].GetComponent<EffectMono>();
                    if (_mono != null)
                    {
                        int _attachType = _mono.mData.hangType;
                        // Only the five listed hang types get HandleEndLive; effects with any
                        // other hang type keep running.
                        switch (_attachType)
                        {
                            case (int)EffectHangTypeEnum.SelfCenter:
                            case (int)EffectHangTypeEnum.ReleseUnit:
                            case (int)EffectHangTypeEnum.SelfPenXie:
                            case (int)EffectHangTypeEnum.Middle_Skill:
                            case (int)EffectHangTypeEnum.TB_Skill:
                                _mono.HandleEndLive();
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }

        mRole.mUnitAction.StopMove();
        mRole.mAttacker.EndAttack();
        mUnit.BroadcastEvent(EventMSG_Key.Unit_Skill_End, null);
        // The release target is destroyed on every exit, so this state owns that object after it
        // is handed in.
        if (mReleseTaget != null)
        {
            GameObject.Destroy(mReleseTaget);
        }
    }

    private void HandleUseSkill()
    {
        SkillBaseData _data = mSkillContainer.data;
        mUnit.mAnimator.PlayAnimationFade(_data.animState, () =>
        {
            UnitAnimationEnd(string.Empty, string.Empty);
        });

        GameObject _gameObj = mUnit.mEffect.ShootOneEffect(mSkillContainer, null, EffectPlayTypeEnum.ReleseEffect);
        if (_gameObj != null)
        {
            mEffectList.Add(_gameObj);
        }
        // The attack starts at cast time, and each "b" event starts it again.
        mRole.mAttacker.StartAttack(mSkillContainer);
    }

    public override void HandleContinueState_FSM(UStateContinue _predata)
    {
    }

    /// <summary>
    /// Only marks the state ended; the machine chooses what comes next.
    /// </summary>
    protected override void UnitAnimationEnd(string _str, string _str1)
    {
        isEnd = true;
    }

    protected override void UnitAnimationColliderCallBack(string _str, string _str1, string _str2)
    {
        if ("b" == _str2)
        {
            SkillBaseData _data = mSkillContainer.data;
            mRole.mAttacker.StartAttack(mSkillContainer);
            GameObject _gameObj = null;
            // A null mReleseTaget shoots the effect with no target object.
            if (mReleseTaget != null)
            {
                _gameObj = mUnit.mEffect.ShootOneEffect(mSkillContainer, mReleseTaget, EffectPlayTypeEnum.AttackEffect);
            }
            else
            {
                _gameObj = mUnit.mEffect.ShootOneEffect(mSkillContainer, null, EffectPlayTypeEnum.AttackEffect);
            }
            if (_gameObj != null)
            {
                mEffectList.Add(_gameObj);
            }
        }
        else if ("e" == _str2)
        {
            mRole.mAttacker.EndAttack();
        }
    }
}
