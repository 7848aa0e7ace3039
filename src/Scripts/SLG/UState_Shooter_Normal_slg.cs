/*
 * Runs a unit's attack state for the SLG mode. On entry it takes the level-0 normal-hit skill and
 * either plays it as an animated attack (HandleAttack) or applies its recorded HP and buff results
 * at once with no animation (handleBuff). Both paths finish in UnitAnimationEnd, which ends the
 * attack, breaks the current state and converts the machine to idle. updateHPAndBuff sends the
 * skill's hpInfo and effects to FightCtr and then reports the skill as ended, unless FightCtr says
 * it was already shown. Animation collider events tagged "b" start the hit and shoot the attack
 * effect.
 */
using System.Collections.Generic;
using UnityEngine;

//slg攻击状态
public class UState_Shooter_Normal_slg : UStateExeBase
{
	/// <summary>
	/// Read by EnterState, HandleAttack, GetForwardPos and the collider callback, but never
	/// assigned in this class, so it must be set before the state is entered.
	/// </summary>
	public TargetPackage mTarget;
	private UnitPlayer mRole;
	private USPD_Move mBreakMove;

	private USContinue_Attack mAtkContinuous;

	private SkillData mNowSkill;

	public UState_Shooter_Normal_slg(UnitStateWeight _ex)
		: base(_ex)
	{
	}

	public override void CombineConvert_FSM(UStatePreData _predata)
	{
	}

	public override bool CheckConvert_FSM(UStatePreData _predata)
	{
		return base.CheckConvert_FSM(_predata);
	}

	public override void HandleContinueState_FSM(UStateContinue _predata)
	{
	}

	public override void EnterState()
	{
		mRole = mUnit as UnitPlayer;
		mMachine.ExeContinueState(this);
		// A null result still goes to HandleAttack, which fetches the same level-0 skill again,
		// logs an error and sets isEnd.
		var hitSkill = mRole.mSkillPlayer.GetNormalHitSkill(0);
		if (hitSkill == null)
		{
			HandleAttack();
			return;
		}
		var skill = hitSkill.skill;
		// skill-type entries always animate; effect-type entries animate only when isNormalAttack
		// is set and otherwise apply results directly; any other type does nothing here.
		switch (skill.type)
		{
			case WarSkillEffectTypeEnum.skill://技能
				HandleAttack();
				break;
			case WarSkillEffectTypeEnum.effect://重击
				if (skill.isNormalAttack)
				{
					HandleAttack();
				}
				else
				{
					handleBuff();
				}
				break;
		}

		// Diagnostic only: logs when the target has this unit's batpos, and the state carries on
		// either way.
		if (mTarget.mUnitPlayer.batpos == mRole.batpos)
		{
			UnityEngine.Debug.LogError(" 自己打自己：batPos：" + mRole.batpos + " : myId:" + mRole.mID + " targetId:" + mTarget.mUnitPlayer.mID);
		}
	}

	public override void ExitState()
	{
		mRole.mUnitAction.StopMove();
		mRole.mAttacker.EndAttack();
	}

	public void handleBuff()
	{
		// UnitAnimationEnd is called straight away, so this path plays no animation and returns to
		// idle in the same call.
		mNowSkill = mRole.mSkillPlayer.GetNormalHitSkill(0);
		updateHPAndBuff(mNowSkill.skill);
		UnitAnimationEnd(string.Empty, string.Empty);
	}

	public void updateHPAndBuff(c_WarSkillEffect skill)
	{
        // When this returns true the whole update is skipped, including ShowWarSkillEnd, so
        // results are not applied twice.
        if (SingletonEx<FightCtr>.instance.isShowDoneCurWarSkill(skill))//可能会断线重连
        {
            return;
        }
        // HP entries go first, then each effect is sent as a round_ui_buff event, and
        // ShowWarSkillEnd closes the skill last.
        foreach(var v in skill.hpInfo)
		{
            SingletonEx<FightCtr>.instance.handleRound_UI_HP(v);		
		}
        foreach (var v in skill.effects)
        {
            SingletonEx<FightCtr>.instance.handleBatProcess(EvtId.round_ui_buff, v);
        }
        SingletonEx<FightCtr>.instance.ShowWarSkillEnd(skill);
	}
	private void HandleAttack()
	{
        mNowSkill = mRole.mSkillPlayer.GetNormalHitSkill(0);
        if (mNowSkill == null)
        {
            UnityEngine.Debug.LogError("  Test... mNowSkill == null ");
            isEnd = true;
            return;
        }
        // The completion callback routes into UnitAnimationEnd, the same handler the animator's
        // end event reaches.
        mUnit.mAnimator.PlayAnimationFade(mNowSkill.skill.bean.animState, () =>
        {
            UnitAnimationEnd(string.Empty, string.Empty);
        });

        // Normal attacks shoot release and attack effects at the target and turn toward it. Other
        // skills apply their HP and buff results at once while the animation plays.
        if (mNowSkill.skill.isNormalAttack)
        {
            mUnit.mEffect.ShootOneEffect(mNowSkill, mTarget.GetGameObject(), EffectPlayTypeEnum.ReleseEffect, mTarget.mUnitPlayer);
            mUnit.mEffect.ShootOneEffect(mNowSkill, mTarget.GetGameObject(), EffectPlayTypeEnum.AttackEffect, mTarget.mUnitPlayer);
            //攻击人转向
            if (mTarget.mUnitPlayer.mID != mRole.mID && mTarget.mUnitPlayer.batpos != mRole.batpos)
            {
                // Skipped when the target has this unit's id or batpos, so a unit never turns
                // toward itself.
                mRole.mUnitAction.SetTargetAnimationSync(mTarget.GetTransform());
            }
        }
        else
        {
            if (mUnit.isMainRole)
            {
                UnityEngine.Debug.LogError("释放 技能攻击");
            }
            updateHPAndBuff(mNowSkill.skill);
        }
        // The flag is cleared after every attack, so the main-role log above fires at most once
        // until something sets it again.
        mUnit.isMainRole = false;
        
	}

	/// <summary>
	/// Reached from the animation callback, from handleBuff and from the animator's end event. Each
	/// call ends the attack, breaks this state and switches the machine to idle.
	/// </summary>
	protected override void UnitAnimationEnd(string _str, string _str1)
	{
		mRole.mAttacker.EndAttack();
		mMachine.BreakNowState();
		mMachine.ConvertStateAnimation(EnumUnitState.idle);
	}

	protected override void UnitAnimationColliderCallBack(string _str, string _str1, string _str2)
	{
		// "b" marks the hit frame: the attack starts with mNowSkill and an attack effect is shot
		// at the target. "ce" is ignored, and any other tag ends the attack.
		if (_str2 == "b")
		{
			mRole.mAttacker.StartAttack(mNowSkill);
			int _mag =1;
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
				int _degree = _mag - 1;
				mUnit.mEffect.ShootOneEffect(mNowSkill, mTarget.GetGameObject(), EffectPlayTypeEnum.AttackEffect);
				List<Vector3> _cator = GraphTools.ComputePosDirect_angle(mUnit.mRoot.transform, GetForwardPos(), _degree, _degree * 10);
				if (_cator != null)
				{
					for (int i = 0; i < _cator.Count; i++)
					{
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
		}
		else
		{
			mRole.mAttacker.EndAttack();
		}
	}

	/// <summary>
	/// Returns the target's local position when it has a transform. Otherwise it returns a point
	/// one unit ahead of the role along its facing direction.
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
