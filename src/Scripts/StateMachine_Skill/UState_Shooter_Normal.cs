/*
 * A general normal attack with combo and retargeting. On entry HandleAttack takes the next combo
 * level from USContinue_Attack, resets its timer, plays that level's normal-hit skill and release
 * effect, and faces the target. A "b" collider event starts the hit and shoots one effect at the
 * target, plus extra effects at spread points when the skill's funtypeval is above 1; "ce" sets
 * mCanJumpAtk. When the animation ends the state keeps or replaces its target based on the next
 * level's range, then breaks itself and converts to idle.
 */
using System.Collections.Generic;
using UnityEngine;

//通用普攻
public class UState_Shooter_Normal : UStateExeBase
{
	public TargetPackage mTarget;
	private bool isAttack;
	private UnitPlayer mRole;
	private USPD_Move mBreakMove;
	private USContinue_FieldOfView mField;

	private USContinue_Attack mAtkContinuous;

	private SkillData mNowSkill;
	private bool mIsContinuous;
	private bool mCanJumpAtk;

	public UState_Shooter_Normal(UnitStateWeight _ex)
		: base(_ex)
	{
		isAttack = false;
		mIsContinuous = false;
	}

	public override void CombineConvert_FSM(UStatePreData _predata)
	{
		// A near-attack request sets mIsContinuous, but HandleAttack clears it again when the
		// attack starts.
		USPD_Attack_Near near = _predata as USPD_Attack_Near;
		if (near != null)
		{
			mIsContinuous = true;
		}
	}

	public override bool CheckConvert_FSM(UStatePreData _predata)
	{
		// Only the latest move request is kept; the base check still decides, and it allows the
		// conversion.
		USPD_Move _move = _predata as USPD_Move;
		if (_move != null)
		{
			mBreakMove = _move;
		}
		return base.CheckConvert_FSM(_predata);
	}

	public override void HandleContinueState_FSM(UStateContinue _predata)
	{
		// Each continuous state is matched by type; the first match is stored and the method
		// returns.
		USContinue_FieldOfView _field = _predata as USContinue_FieldOfView;
		if (_field != null)
		{
			mField = _field;
			return;
		}

		USContinue_Attack _atk = _predata as USContinue_Attack;
		if (_atk != null)
		{
			mAtkContinuous = _atk;
			return;
		}
	}

	public override void EnterState()
	{
		isAttack = true;
		mCanJumpAtk = false;
		mRole = mUnit as UnitPlayer;
		// Must run before HandleAttack, which reads mAtkContinuous; only HandleContinueState_FSM
		// assigns it.
		mMachine.ExeContinueState(this);
		HandleAttack();
		mRole.mUnitAction.SetTargetAnimationSync(mTarget.GetTransform());
	}

	public override void ExitState()
	{
		isAttack = false;
		mRole.mUnitAction.StopMove();
		mRole.mAttacker.EndAttack();
	}

	private void HandleAttack()
	{
		mIsContinuous = false;
		mCanJumpAtk = false;
		// The level is read before the combo timer is reset.
		int nextAtk = mAtkContinuous.GetNextAtkLevel();
		mAtkContinuous.RecoverContinueTime();
		mNowSkill = mRole.mSkillPlayer.GetNormalHitSkill(nextAtk);

		if (mNowSkill == null)
		{
			UnityEngine.Debug.LogError("  Test... mNowSkill == null ");
			isEnd = true;
			return;
		}

		mUnit.mAnimator.PlayAnimationFade((AnimStateEnum)mNowSkill.data.animState, () =>
		{
			UnitAnimationEnd(string.Empty, string.Empty);
		});

		mUnit.mEffect.ShootOneEffect(mNowSkill, mTarget.GetGameObject(), EffectPlayTypeEnum.ReleseEffect);

	}

	protected override void UnitAnimationEnd(string _str, string _str1)
	{
		mRole.mAttacker.EndAttack();
		// atkIndex wraps to 0 once it reaches maxLevel. For example, with maxLevel 3 and atkIndex
		// 3, the range comes from the level-0 skill.
		int nexatk = mAtkContinuous.atkIndex;
		if (nexatk >= mAtkContinuous.maxLevel)
		{
			nexatk = 0;
		}
		// That level's skill must exist, since its upgrade_data.rRange is read with no null check.
		float attrange = (float)mRole.mSkillPlayer.GetNormalHitSkill(nexatk).upgrade_data.rRange;
		bool _hasTarget = false;
		// The current target is kept only if it is non-null, alive and inside the field-of-view
		// check for this range.
		if (!mTarget.isNull() && !mTarget.IsUnitDead() && mField.getFovTarget_HasTarget(mTarget.GetTransform(),attrange))
		{
			_hasTarget = true;
		}

		if (!_hasTarget)
		{
			// Otherwise getFovTarget_Alert_Min supplies a candidate, which replaces mTarget only
			// if it passes the skill-range check. A candidate out of range leaves mTarget
			// unchanged and does not end the state; no candidate sets mIsEnd.
			UnitRole _target = mField.getFovTarget_Alert_Min();
			if (_target != null)
			{
				if (mField.ChekcFovTarget_SkillAtkRange(_target,attrange))
				{
					TargetPackage _pac = new TargetPackage(_target);
					mTarget = _pac;
					_hasTarget = true;
				}
			}
			else
			{
				mIsEnd = true;
			}
		}


		// Runs whatever the target search found: the state always breaks and goes to idle.
		mMachine.BreakNowState();
		mMachine.ConvertStateAnimation(EnumUnitState.idle);
	}

	protected override void UnitAnimationColliderCallBack(string _str, string _str1, string _str2)
	{
		if (_str2 == "b")
		{
			mRole.mAttacker.StartAttack(mNowSkill);
			// int.Parse throws on non-numeric funtypeval. Values below 1 are clamped to 1, so 1
			// means a single effect at the target.
			int _mag = int.Parse(mNowSkill.data.funtypeval);
			if (_mag < 1)
			{
				_mag = 1;
			}
			if (_mag == 1)
			{
				mUnit.mEffect.ShootOneEffect(mNowSkill, mTarget.GetGameObject(), EffectPlayTypeEnum.AttackEffect);
			}
			else
			{
				// For example, _mag 3 gives _degree 2, so ComputePosDirect_angle gets 2 and 20. An
				// effect is shot at each point it returns, in addition to the one at the target.
				int _degree = _mag - 1;
				mUnit.mEffect.ShootOneEffect(mNowSkill, mTarget.GetGameObject(), EffectPlayTypeEnum.AttackEffect);
				List<Vector3> _cator = GraphTools.ComputePosDirect_angle(mUnit.mRoot.transform, GetForwardPos(), _degree, _degree * 10);
				if (_cator != null)
				{
					for (int i = 0; i < _cator.Count; i++)
					{
						// A temporary object named "Magic Attack" stands at each point as the
						// effect target. Unity's Destroy removes it at the end of the frame.
						GameObject _obj = ToolsEx.CreateObj(null);
						_obj.name = "Magic Attack";
						_obj.transform.position = _cator[i];
						mUnit.mEffect.ShootOneEffect(mNowSkill, _obj, EffectPlayTypeEnum.AttackEffect);
						UnityEngine.GameObject.Destroy(_obj);
					}
				}
			}
		}
		else if (_str2 == "ce")
		{
			// "ce" only sets mCanJumpAtk; any tag other than "b" or "ce" ends the attack.
			mCanJumpAtk = true;
		}
		else
		{
			mRole.mAttacker.EndAttack();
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
