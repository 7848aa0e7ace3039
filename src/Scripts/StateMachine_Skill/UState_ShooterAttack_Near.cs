/*
 * Plays one combo step of a near attack. On entry it picks the normal-hit skill for the next combo
 * level, plays its animation and release effect, and faces the target. A collider event tagged "b"
 * starts the hit and shoots the attack effect. When the animation ends the state is marked ended;
 * if a move request arrived during the attack, the field of view is enabled for 0.5 seconds and
 * the machine converts to that move. Exiting stops movement, ends the attack and resets the combo
 * timer.
 */
using UnityEngine;

public class UState_ShooterAttack_Near : UStateExeBase
{
    public TargetPackage mTarget;
    private UnitPlayer mRole;
    private USPD_Move mBreakMove;
    private USContinue_FieldOfView mField;

    private USContinue_Attack mAtkContinuous;

    private SkillData _skill;
    private int mNowLevel;

    public UState_ShooterAttack_Near(UnitStateWeight _ex)
        : base(_ex)
    {
    }

    public override bool CheckConvert_FSM(UStatePreData _predata)
    {
        // Only the latest move request is kept. The check still returns the base result, so the
        // conversion is not blocked here.
        USPD_Move _move = _predata as USPD_Move;
        if (_move != null)
        {
            mBreakMove = _move;
        }
        return base.CheckConvert_FSM(_predata);
    }

    public override void HandleContinueState_FSM(UStateContinue _predata)
    {
        // Keeps the field-of-view and attack-combo continuous states; these are the only places
        // mField and mAtkContinuous are assigned.
        USContinue_FieldOfView _field = _predata as USContinue_FieldOfView;
        if (_field != null)
        {
            mField = _field;
        }
        USContinue_Attack _atk = _predata as USContinue_Attack;
        if (_atk != null)
        {
            mAtkContinuous = _atk;
        }
    }

    public override void EnterState()
    {
        mRole = mUnit as UnitPlayer;
        // Called before HandleAttack, because HandleAttack reads mAtkContinuous, which is only set
        // through HandleContinueState_FSM.
        mMachine.ExeContinueState(this);
        HandleAttack();
        mRole.mUnitAction.SetTargetAnimationSync(mTarget.GetTransform());
    }

    public override void ExitState()
    {
        mRole.mUnitAction.StopMove();
        mRole.mAttacker.EndAttack();
        mAtkContinuous.RecoverContinueTime();
    }

    private void HandleAttack()
    {
        // The combo level chooses which normal-hit skill plays; when there is no skill for that
        // level, the state ends at once.
        mNowLevel = mAtkContinuous.GetNextAtkLevel();
        _skill = mRole.mSkillPlayer.GetNormalHitSkill(mNowLevel);

        if (_skill == null)
        {
            isEnd = true;
            return;
        }

        mUnit.mAnimator.PlayAnimationFade((AnimStateEnum)_skill.data.animState, () =>
        {
            UnitAnimationEnd(string.Empty, string.Empty);
        });


        mUnit.mEffect.ShootOneEffect(_skill, mTarget.GetGameObject(), EffectPlayTypeEnum.ReleseEffect);

    }

    protected override void UnitAnimationEnd(string _str, string _str1)
    {
        mRole.mAttacker.EndAttack();
        mIsEnd = true;
        if (mBreakMove != null)
        {
            // Uses mField, so the field-of-view state must have been handed over before a move
            // request is replayed.
            mField.EnableForTime(0.5f);
            mMachine.ConvertState(mBreakMove);
        }
    }

    protected override void UnitAnimationColliderCallBack(string _str, string _str1, string _str2)
    {
        if (_str2 == "b")
        {
            mRole.mAttacker.StartAttack(_skill);
            mUnit.mEffect.ShootOneEffect(_skill, mTarget.GetGameObject(), EffectPlayTypeEnum.AttackEffect);

        }
        else if (_str2 == "e")
        {
        }
    }

    /// <summary>
    /// Returns the target's local position when it has a transform, or a point one unit ahead of
    /// the role along its facing.
    /// </summary>
    private Vector3 GetForwardPos()
    {
        if (mTarget.GetTransform() != null)
        {
            return mTarget.GetTransform().localPosition;
        }
        else
        {
            Vector3 rotForward = mRole.mUnitAction.RotationTF.forward;
            Vector3 tt = mRole.mRoot.transform.position;
            tt += rotForward * 1.0f;
            return tt;
        }
    }


}
