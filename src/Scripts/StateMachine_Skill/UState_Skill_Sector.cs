/*
 * Casts a sector-area skill. Entry applies the base invincibility rule, clears the animation-sync
 * target, and plays the skill's animation and release effect. On "b" the attack starts, the main
 * attack effect is shot at mReleseTaget, and one more is shot at each point
 * GraphTools.ComputePosDirect_angle returns. "e" ends the attack, animation end sets isEnd, and
 * exit ends the attack and broadcasts Unit_Skill_End.
 */
using System.Collections.Generic;
using UnityEngine;

public class UState_Skill_Sector : UState_SkillBase
{
    public UnityEngine.GameObject mReleseTaget;
    private UnitRole mRole;

    public UState_Skill_Sector(UnitStateWeight _ex)
        : base(_ex)
    {
    }

    public override bool CheckConvert_FSM(UStatePreData _predata)
    {
        return base.CheckConvert_FSM(_predata);
    }

    public override void CombineConvert_FSM(UStatePreData _predata)
    {
    }

    public override bool CheckConvertContinue_FSM(UStateContinue _StateSustain)
    {
        return base.CheckConvertContinue_FSM(_StateSustain);
    }

    public override void EnterState()
    {
        base.EnterState();
        mRole = mUnit as UnitRole;
        mRole.mUnitAction.SetTargetAnimationSync(null);
        HandleUseSkill();
    }

    private void HandleUseSkill()
    {
        SkillBaseData _data = mSkillContainer.data;
        mUnit.mAnimator.PlayAnimationFade(_data.animState, () =>
        {
            UnitAnimationEnd(string.Empty, string.Empty);
        });
        // The returned effect object is not kept, so leaving the state does not end it early.
        GameObject _gameObj = mUnit.mEffect.ShootOneEffect(mSkillContainer, null, EffectPlayTypeEnum.ReleseEffect);
    }

    /// <summary>
    /// Returns the release target's local position when one is set, otherwise a point one unit
    /// ahead of the role along its facing.
    /// </summary>
    private Vector3 GetForwardPos()
    {
        if (mReleseTaget != null)
        {
            return mReleseTaget.transform.localPosition;
        }
        else
        {
            Vector3 rotForward = mRole.mUnitAction.RotationTF.forward;
            Vector3 tt = mRole.mRoot.transform.position;
            tt += rotForward * 1.0f;
            return tt;
        }
    }

    public override void ExitState()
    {
        base.ExitState();
        // Unlike UState_Skill_Normal, exit neither stops movement nor destroys mReleseTaget.
        mRole.mAttacker.EndAttack();
        mUnit.BroadcastEvent(EventMSG_Key.Unit_Skill_End, null);
    }

    public override void HandleContinueState_FSM(UStateContinue _predata)
    {
    }

    protected override void UnitAnimationEnd(string _str, string _str1)
    {
        isEnd = true;
    }

    protected override void UnitAnimationColliderCallBack(string _str, string _str1, string _str2)
    {
        if ("b" == _str2)
        {
            mRole.mAttacker.StartAttack(mSkillContainer);
            mUnit.mEffect.ShootOneEffect(mSkillContainer, mReleseTaget, EffectPlayTypeEnum.AttackEffect);
            //second mode area attack
            List<Vector3> _points = GraphTools.ComputePosDirect_angle(mUnit.mRoot.transform, GetForwardPos(), 5, 15.0f);
            // The points come from the unit's root, GetForwardPos(), 5 and 15; a null list means
            // only the main effect is shot.
            if (_points != null)
            {
                for (int i = 0; i < _points.Count; i++)
                {
                    // A temporary object named "SectorAttack" stands at each point as the effect
                    // target. Unity's Destroy removes it at the end of the frame.
                    GameObject _obj = ToolsEx.CreateObj(null);
                    _obj.name = "SectorAttack";
                    _obj.transform.position = _points[i];
                    mUnit.mEffect.ShootOneEffect(mSkillContainer, _obj, EffectPlayTypeEnum.AttackEffect);
                    UnityEngine.GameObject.Destroy(_obj);
                }
            }
        }
        else if ("e" == _str2)
        {
            //结束攻击阶段
            mRole.mAttacker.EndAttack();
        }
    }

    /// <summary>
    /// Pass-through overrides; the animator handlers are added and removed by UStateExeBase.
    /// </summary>
    public override void Destory()
    {
        base.Destory();
    }

    public override void SetUnit(Unit _unit)
    {
        base.SetUnit(_unit);
    }

    public override void Update()
    {
        base.Update();
    }
}
