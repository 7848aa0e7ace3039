/*
 * Drives a player's normal attacks. Manual AttackCommands go to Nor_Attack, and ResetSkillCommand
 * reloads the skill AI from the player's skills. In PVPAuto control mode, a timer paces automatic
 * decisions: the nearest alert target comes from the field-of-view state, and an attack is made
 * when the skill AI finds a usable skill. AutoAtk does nothing until Notify_FSM has supplied a
 * state.
 */
using UnityEngine;

public class CellPlayerNorAttack : CellBase
{
    private UnitPlayer mRole;

    private USContinue_FieldOfView mSContinue_FOV;
    private UStateExeBase mStateExecute;

    private SkillAI mSkillAI;

    private UnitRole mTargetUnit;
    private SkillWeightAI mTempAiSkill;

    private const float mNormal_atk_Auto_rat_dis = 10;


    private float mAISplitUseCD ;
    private bool mUseNormalSkill = false;

    public CellPlayerNorAttack()
    {

    }

    public override void Initial(Unit _unit, AIBase _AI)
    {
        base.Initial(_unit, _AI);
        mRole = _unit as UnitPlayer;
        // The field-of-view state is fetched once here; AutoAtk and AutoFindEnemy both rely on it.
        mSContinue_FOV = mUnit.mMachine.GetStateContinue(USContinue_FieldOfView.Name) as USContinue_FieldOfView;

        mSkillAI = new SkillAI();

        mAISplitUseCD = DiscreteDataList.AISplitSkillCD ;
        mUseNormalSkill = false;
    }

    public override void UpdateEx()
    {
        switch (mAI.AIControlState)
        {
            case AIControlStateEnum.None:
                break;
            case AIControlStateEnum.PVPAuto:
                AutoAtk();
                break;
        }
    }

    public override void HandleCommand(CommandBase _base)
    {
        var atkcmd = _base as AttackCommand;

        if (atkcmd != null)
        {
            // Attacks on dead targets are ignored.
            if (!atkcmd.mTarget.isDead)
            {
                var tmpTP = new TargetPackage(atkcmd.mTarget);
                mRole.Nor_Attack(tmpTP);
            }
            return;
        }

        var changecmd = _base as ResetSkillCommand;
        if (changecmd != null)
        {
            if (mSkillAI != null)
            {
                mSkillAI.InitPlayerSkillData(mRole.mSkillPlayer);
            }
            return;
        }
    }

    public override void Notify_FSM(UStateExeBase _state)
    {
        mStateExecute = _state;
    }
    //*************************************************************************


    private void AutoAtk()
    {
        if (null == mStateExecute)
        {
            return;
        }

        mTargetUnit = null;
        mTempAiSkill = null;
        mTargetUnit = mSContinue_FOV.getFovTarget_Alert_Min();

        if (!mUseNormalSkill)
        {
			// This counts down in Unity frame time.
			mAISplitUseCD -= UnityEngine.Time.deltaTime;
        }

        if (mAISplitUseCD <= 0)
        {
			// When the timer expires it restarts at AISplitSkillCD plus GetRandom(1, 20) tenths of
			// a second (a 7 adds 0.7 s), and the decision runs this frame.
			mAISplitUseCD = DiscreteDataList.AISplitSkillCD + RandomEx.GetRandom(1, 20) * 0.1f;
        }
        else
        {
            return;
        }

        if (mTargetUnit != null && mSContinue_FOV.enable)
        {
			// A skill is only looked up when there is a target and the field of view is enabled.
			// The result only decides whether to attack.
			mTempAiSkill = mSkillAI.GetCanUseSkill(mUnit.mRoleData.GetLifePercent(), mTargetUnit, mSContinue_FOV, true);
        }

        if (mTempAiSkill == null || mTargetUnit == null)
        {
            return;
        }

        // Auto attacks start only from Move or idle, so other states are not cut off.
        if (mUnit.mMachine.CurrentStateEnum == EnumUnitState.Move || mUnit.mMachine.CurrentStateEnum == EnumUnitState.idle)
        {
            var tmpTP = new TargetPackage(mTargetUnit);
            mRole.Nor_Attack(tmpTP);
        }

    }

    /// <summary>
    /// 注意返回值处理，true表示找到，false，没找到
    /// </summary>
    /// <returns></returns>
    public bool AutoFindEnemy()
    {
        // Passes the 10-unit constant to the field-of-view query and follows any unit it returns.
        var findUnitRole = mSContinue_FOV.getFovTarget_Alert_Min(mNormal_atk_Auto_rat_dis);

        if (findUnitRole != null)
        {
            mRole.FollowTo(findUnitRole);

            return true;
        }
        return false;
    }
}
