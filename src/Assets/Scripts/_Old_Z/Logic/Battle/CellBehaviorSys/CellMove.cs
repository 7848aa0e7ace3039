/*
 * Runs a unit's movement AI: it wanders randomly around an origin, pauses idle, chases a target,
 * breaks away back home, and sometimes retreats from a close target. SetAIData must run before
 * UpdateEx, which reads mAidata. Initial takes the spawn position as the origin, and a
 * BirthCommand can replace it. mLeftInertTime is shared by the mode methods: while it is positive
 * they start no new move, and when UpdateEx counts it past zero, control goes back to
 * mAI.DefultAI. mLeftAvoidTime is reset by MoveModeAction and counted down in UpdateEx to pace
 * retreat rolls.
 */
using UnityEngine;

public class CellMove : CellBase
{
    //for 地面巡逻
    private UnitRole mRole;
    private AIData mAidata;
    //移动模式 N个关卡位置  加速移动 动物巡逻式巡逻⑧  移动到结束点循环  走去再返回


    private bool isCanMove;
    /// <summary>
    /// Seconds of idle after arriving in AlertWatch. ChangeToInertState adds a random ±0.5 s.
    /// </summary>
    private const float mInertWaitTime = 2f;
    private MovePatternEnum mMovePattern;
    private Vector3 mOrgPos;
    /// <summary>
    /// This default of 3 is replaced by patrolValue in SetAIData.
    /// </summary>
    private float mPatrolRange = 3;
    /// <summary>
    /// A value of zero or less means no pause is active; -1 is the initial value.
    /// </summary>
    private float mLeftInertTime;//惯性記數
    private Unit mFollowTarget;

    bool not_back;
    private float mLeftAvoidTime;
    private const float mAvoidMaxTime = 1.0f;
    /// <summary>
    /// The percent is passed to RandomEx.CheckPercent at most once per mAvoidMaxTime second.
    /// </summary>
    private const int mAvoidRate = 10;//概率摔开
    /// <summary>
    /// Retreat distance in world units, measured on the ground plane.
    /// </summary>
    private const float mAvoidDis = 8;
    public CellMove()
    {
    }

    public override void Initial(Unit _unit, AIBase _AI)
    {
        base.Initial(_unit, _AI);
        mRole = _unit as UnitRole;

        // The origin starts at the spawn transform; a BirthCommand later replaces it.
        mOrgPos = _unit.mRoot.transform.position;
        mLeftInertTime = -1;
    }

    public override void UpdateEx()
    {
        base.UpdateEx();
        if (mRole.isDead)
        {
            return;
        }

        if (mLeftInertTime > 0)
        {
            // The pause counts down in battle time. DefultAI runs once when it crosses zero,
            // because the value then stays at zero or below.
            mLeftInertTime -= TimeInfoMgrBattle.deltaTime;
            if (mLeftInertTime <= 0)
            {
                //惯性到时候则回到AI状态

                mAI.DefultAI();
            }
        }
        //一定時間判斷攻擊距離 是否能摔開
        if (mAidata.backrange > 0 && mAI.AIState == AIStateEnum.InAction && mAI.target != null)
        {
            // Retreat rolls only happen for units with a positive backrange that are InAction with
            // a target.
            mLeftAvoidTime -= TimeInfoMgrBattle.deltaTime;
            if (mLeftAvoidTime <= 0)
            {
                // The timer is reset before the roll, so a unit rolls about once per second while
                // in range.
                mLeftAvoidTime = mAvoidMaxTime;
                if (mRole.mMachine.CurrentStateEnum != EnumUnitState.Control && RandomEx.CheckPercent(mAvoidRate))//概率摔开
                {
                    Vector3 targetpos = mAI.target.mRoot.transform.position;
                    Vector3 rolepos = mUnit.mRoot.transform.position;
                    float dis = Vector3.Distance(targetpos, rolepos);
                    if (dis <= mAidata.backrange)
                    {
                        //反方向退后 一定距离 然后笔顶逃跑状态
                        Vector3 avoidDire = rolepos - targetpos;
                        // y is zeroed so the retreat stays horizontal. Role at (0,0,0) and target
                        // at (3,2,4) give direction (-0.6,0,-0.8) and a goal of (-4.8,0,-6.4) with
                        // mAvoidDis 8.
                        avoidDire.y = 0;
                        avoidDire.Normalize();
                        Vector3 avoidTargetPos = rolepos + avoidDire * mAvoidDis;
                        // The current state is broken before switching to a RunAway move to that
                        // point. mIsNeedMoveMore is set only for player units.
                        mRole.mMachine.BreakNowState();
                        var newstate = new USPD_Move(EnumUnitState.RunAway);
                        newstate.mMoveType = MoveTypeEnum.MoveTo;
                        newstate.mMovePos = avoidTargetPos;
                        newstate.mIsNeedMoveMore = this.mRole is UnitPlayer;
                        mUnit.mMachine.ConvertState(newstate);

                    }
                }
            }
        }
    }

    public override void HandleCommand(CommandBase _base)
    {
        var settleCmd = _base as BirthCommand;
        if (settleCmd != null)
        {
            // The birth position becomes the centre for random wandering and the home for
            // breakaway.
            mOrgPos = settleCmd.mBirthPos;
            switch (mAidata.patrol)
            {
                // Patrol type 4 also sets not_back to true; MovePatrol later toggles it.
                case 4:
                    mMovePattern = MovePatternEnum.MoveContinueBack;
                    var front_pos = mRole.mRoot.transform.position;
                    front_pos.x = front_pos.x + 5;
                    not_back = true;


                    break;
                default:
                    break;
            }
        }


    }

    public override void Destory()
    {
        base.Destory();
    }
    //*********************************************************************************************
    public void SetAIData(AIData Aidata)
    {
        mAidata = Aidata;
        // isMove 1 enables movement. Any other value makes the mode methods idle or face the
        // target instead.
        isCanMove = mAidata.isMove == 1 ? true : false;
        mPatrolRange = mAidata.patrolValue;
        // Only patrol values 0, 2 and 4 are mapped. Others log an error and leave mMovePattern
        // unchanged.
        switch (mAidata.patrol)
        {
            case 0:
                mMovePattern = MovePatternEnum.Random;
                break;
            case 2:
                mMovePattern = MovePatternEnum.MoveContinueEnd;
                break;
            case 4:
                mMovePattern = MovePatternEnum.MoveContinueBack;
                break;
            default:
                Debug.LogError("undeal type mAidata.patrol: " + mAidata.patrol);
                break;
        }
    }


    private void ChangeToInertState(float time)
    {
        // The jitter is in [-0.5, 0.5], so a 2 s pause lasts 1.5–2.5 s.
        float timestamp = UnityEngine.Random.Range(-0.5f, 0.5f);
        mLeftInertTime = time + timestamp;
        mUnit.mMachine.ConvertStateAnimation(EnumUnitState.idle);
    }

    private void HandleRandomMove()
    {
        Vector3 targetpos = mOrgPos;
        float range = mPatrolRange;

        // Each axis is offset within ±range, giving a square area; with range 3, x and z each move
        // by up to 3. y stays at the origin's height.
        targetpos.x = targetpos.x + UnityEngine.Random.Range(-range, range);
        targetpos.z = targetpos.z + UnityEngine.Random.Range(-range, range);
        mRole.MoveTo(targetpos);
    }

    public void MoveEnd()
    {
        // Reacts to the end of a move according to the current AI state.
        switch (mAI.AIState)
        {
            case AIStateEnum.None:
                //没初始化
                mAI.DefultAI();
                break;
            case AIStateEnum.AlertWatch:
                //休息个2s

                ChangeToInertState(mInertWaitTime);
                break;
            case AIStateEnum.InAction://回去本质就是惯性移动 要记算时间
                //这里不应该有回退  Break里实现
                break;
            case AIStateEnum.Breakaway:
                //回来了
                mRole.mRoleData.d_unHurt = false;
                mAI.AIState = AIStateEnum.AlertWatch;
                mAI.DefultAI();
                break;
        }
    }

    /// <summary>
    /// 警戒模式 等待随机
    /// </summary>
    public void MoveModeInAlertWatch()
    {
        // A running pause is not interrupted by a new wander.
        if (mLeftInertTime > 0)
        {
            return;
        }
        //不是随机，那么1-10都不行
        if (isCanMove == false)
        {
            mUnit.mMachine.ConvertStateAnimation(EnumUnitState.idle);
            return;
        }

        // Only the Random pattern starts a move here; the other two patterns do nothing.
        switch (mMovePattern)
        {
            case MovePatternEnum.Random:
                HandleRandomMove();
                break;
            case MovePatternEnum.MoveContinueEnd:
                break;
            case MovePatternEnum.MoveContinueBack:

                break;
            default:
                mUnit.mMachine.ConvertStateAnimation(EnumUnitState.idle);
                break;
        }
    }

    /// <summary>
    /// 跟随模式，则是追赶某对象 ,每次获得当前，改变方向太费了，每次攻击需要跑位，走回来
    /// </summary>
    public void MoveModeAction()
    {
        if (mLeftInertTime > 0)
        {
            return;
        }
        //不是随机，那么1-10都不行
        if (isCanMove == false)
        {
            // Immobile units turn to face the target in pre_Attack instead of chasing it.
            if (mAI.target != null)
            {
                var st = new USPD_FaceTarget(EnumUnitState.pre_Attack);
                st.mTarget = mAI.target;
                mUnit.mMachine.ConvertState(st);
            }
            return;
        }
        if (mAI.target != null)
        {
            mRole.FollowTo(mAI.target);
        }

        // Each chase restarts the retreat timer, so the first retreat roll comes a full second
        // later.
        mLeftAvoidTime = mAvoidMaxTime;//概率技能设定
    }

    /// <summary>
    /// 摔后模式
    /// </summary>
    public void MoveModeBreakaway()
    {
        //不是随机，那么1-10都不行

        if (isCanMove == false)
        {
            mUnit.mMachine.ConvertStateAnimation(EnumUnitState.idle);
            return;
        }
        //让其 从当前移动到原来 unHitPower 
        if (isCanMoveFromState())
        {
            // Breaks the current state, walks to the origin and sets d_unHurt, so StartAttackerOne
            // ignores hits until MoveEnd's Breakaway case clears the flag.
            this.mRole.mMachine.BreakNowState();
            this.mRole.MoveTo(mOrgPos);
            mRole.mRoleData.d_unHurt = true;
        }
    }

    /// <summary>
    /// 被攻击后需要返回
    /// //这些状态禁止转换到摔开
    /// </summary>
    /// <returns></returns>
    bool isCanMoveFromState()
    {
        // Control and Dead block the breakaway; every other state allows it.
        var state = mUnit.mMachine.CurrentStateEnum;

        switch (state)
        {
            case EnumUnitState.Control:
                return false;
            case EnumUnitState.Dead:
                return false;
            default:
                return true;
        }
    }

    /// <summary>
    /// 巡逻
    /// </summary>
    public void MovePatrol()
    {
        // Only MoveContinueBack acts here, and it just flips not_back on each call.
        switch (mMovePattern)
        {
            case MovePatternEnum.Random:
                break;
            case MovePatternEnum.MoveContinueEnd:
                break;
            case MovePatternEnum.MoveContinueBack:
                if (not_back)
                {
                    Vector3 front_pos = new Vector3((float)mAidata.targetposX, (float)mAidata.targetposY, (float)mAidata.targetposZ);
                }
                not_back = !not_back;

                break;
            default:
                mUnit.mMachine.ConvertStateAnimation(EnumUnitState.idle);
                break;
        }
    }
}
