/*
 * Automatic PVP fighting for a player unit. In AlertWatch it picks the first live opponent from
 * the role system, follows it and switches to InAction; in InAction it returns to AlertWatch once
 * the target is gone or dead. Initial takes the subsystems from BattleSystem.instance and
 * subscribes to injure and move-end events. An injure event raises mIsInjure for one second.
 * DefultAction makes the same decision on demand and reports whether a follow order was given.
 */
using UnityEngine;

/// <summary>
/// pvp 自动战斗 处理
/// </summary>
public class CellPlayerPVPAutoFight : CellBase
{
    private Battle_RoleSys mRoleSys;
    private Bat_ProcessFight mBprocess;
    private Battle_SceneSys mSceneSys;
    //处理走动 自动战斗的辅助
    private UnitPlayer mRole;
    private UnitJobEnum mJob;

    //近身职业才有如下
    private float mReleseRange; //释放范围 没有目标则这个范围内选一目标，有目标圈内冲过去普通攻击
    private float mPulseTime;//脉冲计时 1s一次计算自身避免超范围 //近身职业
    private const float mPulseTimeMaxTime = 1.0f;

    //受到攻击 打断行动， 用受伤和计时检测 避免冲突
    private float mInjureTime;
    private bool mIsInjure = false;
    private const float mMoveDis = 5;
    public CellPlayerPVPAutoFight()
    {
    }

    public override void Initial(Unit _unit, AIBase _AI)
    {
        base.Initial(_unit, _AI);
        mRole = _unit as UnitPlayer;
        mRoleSys = BattleSystem.instance.mRoleSys;
        mSceneSys = BattleSystem.instance.mSceneSys;
        mBprocess = BattleSystem.instance.mBattleProcess;
        mJob = mRole.mJobEnum;
        UnitSkillPlayer us = mUnit.mSkill as UnitSkillPlayer;
        if (us != null)
        {
            SkillData sd = us.GetNormalHitSkill(0);
            // The release range is half the normal hit's rRange, so 6 gives 3. It stays 0 when
            // mSkill is not a UnitSkillPlayer.
            mReleseRange = (float)sd.upgrade_data.rRange;
            mReleseRange *= 0.5f;
        }

        mRole.AddEventListen(EventMSG_Key.Unit_State_Injure, UnitInjureEvent);
        mRole.AddEventListen(EventMSG_Key.Unit_Move_End, UnitMoveCallBack);
        mIsInjure = false;
    }

    public override void UpdateEx()
    {
        switch (mAI.AIState)
        {
            case AIStateEnum.AlertWatch:
                //不断扫描附近目标
                UnitRole tRole = GetTarget();
                if (null != tRole)
                {
                    mRole.FollowTo(tRole);
                    mAI.AIState = AIStateEnum.InAction;
                    //脉冲时间
                    mPulseTime = mPulseTimeMaxTime;
                }
                break;
            case AIStateEnum.InAction:
                // When the target is lost, scanning resumes on the next update.
                if (mAI.target == null || mAI.target.isDead)
                {
                    mAI.AIState = AIStateEnum.AlertWatch;
                    return;
                }
                // mIsInjure clears after one second with no further hit, because each injure event
                // restarts the timer.
                mInjureTime -= UnityEngine.Time.deltaTime;
                if (mInjureTime <= 0)
                {
                    mIsInjure = false;
                }
                break;
            case AIStateEnum.Breakaway:
                break;
        }
    }

    public override void HandleCommand(CommandBase _base)
    {
        var changeEle = _base as ChangeAIStateCommand;
        if (changeEle != null)
        {
            // The command overwrites the AI state directly.
            mAI.AIState = changeEle.mAIState;
        }
    }

    public override void Destory()
    {
        base.Destory();
    }

    /// <summary>
    /// Returns true only when a follow order was issued. It returns false when nothing was found,
    /// the target was lost, or the state is Breakaway.
    /// </summary>
    public bool DefultAction()
    {
        switch (mAI.AIState)
        {
            case AIStateEnum.AlertWatch:
                //不断扫描附近目标
                UnitRole tRole = GetTarget();
                if (null != tRole)
                {
                    mRole.FollowTo(tRole);
                    mAI.AIState = AIStateEnum.InAction;
                    //脉冲时间
                    mPulseTime = mPulseTimeMaxTime;
                    return true;
                }

                break;
            case AIStateEnum.InAction:
                if (mAI.target == null || mAI.target.isDead)
                {
                    mAI.AIState = AIStateEnum.AlertWatch;
                    return false;
                }

                if (mAI.target != null)
                {
                    mRole.FollowTo(mAI.target);
                    return true;
                }
                break;
            case AIStateEnum.Breakaway:
                break;

            default:
                Debug.Log("AIState undeal." + mAI.AIState);
                break;
        }

        return false;
    }

    private void UnitInjureEvent(object _parameter)
    {
        mInjureTime = mPulseTimeMaxTime;
        mIsInjure = true;
    }

    private void UnitMoveCallBack(object _parameter)
    {
    }

    private UnitRole GetTarget()
    {
        // Takes the first live opponent in the role system's order and also stores it as
        // mAI.target, which InAction then checks.
        var tList = mRoleSys.GetOpposedListLive(mRole);
        if (tList.Count > 0)
        {
            mAI.target = tList[0];
            return tList[0];
        }
        return null;
    }
}
