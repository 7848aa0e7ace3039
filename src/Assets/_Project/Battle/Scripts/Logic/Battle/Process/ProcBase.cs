/*
 * Defines the battle flow steps. Each subclass is a state that is entered with EnterState, polled
 * by Update, and left with ExitState once it sets isEnd. ExitState broadcasts the end event given
 * to the constructor through BattleSystem's event system, but only when one was given. Most steps
 * finish at once in EnterState. The battle steps instead switch BattleSystem.mCanControl on entry
 * and off on exit, and the 3v3 fight steps end only when a camp has no active, living player.
 * BPC_TimeTick is a separate countdown that broadcasts Event_TimeTick_End with its type when time
 * runs out.
 */
using UnityEngine;

/// <summary>
/// 战斗流程单元基类: Bat_Process 按阶段 (mProcessState) 依次执行, 单元自己把 isEnd 置真后退出;
/// 构造时给的结束事件在退出时通过战斗事件系统广播
/// </summary>
public class ProcBase
{
    public ProcessState mProcessState;
    /// <summary>
    /// Set true by the step when its work is done. BPC_Battle never sets it, so it ends only when
    /// isEnd is set from outside.
    /// </summary>
    protected bool mIsEnd;
    /// <summary>
    /// Only PVP3_BattleI and its subclass read this; while it is set, their Update skips the camp
    /// check.
    /// </summary>
    protected bool mIsHangUp;
    /// <summary>
    /// Null means ExitState broadcasts nothing. Among the steps here, only PVP3_Enter,
    /// PVP3_BattleI, PVP3_BattleII and PVP3_End_Balance pass an id.
    /// </summary>
    protected string mEndEvtId;

    public ProcBase(string _endEvtId)
    {
        mEndEvtId = _endEvtId;
    }

    public bool isEnd
    {
        get { return mIsEnd; }
        set { mIsEnd = value; }
    }

    public virtual void EnterState()
    {
    }

    public virtual void ExitState()
    {
        // Also skips the broadcast when there is no battle system instance, since mEventSys is
        // reached through it.
        if (mEndEvtId != null && BattleSystem.instance != null)
        {
            BattleSystem.instance.mEventSys.BroadcastEvent(mEndEvtId, this);
        }
    }

    public virtual void Update()
    {
    }

    /// <summary>被序列外单元打断, 挂起</summary>
    public virtual void HangUp()
    {
        mIsHangUp = true;
    }

    /// <summary>恢复执行</summary>
    public virtual void HangDown()
    {
        mIsHangUp = false;
    }
}

/// <summary>全局倒计时: ResetTime 开始计时, 时间到广播 Event_TimeTick_End; 可暂停/继续/关闭</summary>
public class BPC_TimeTick : ProcBase
{
    private TimeCountDownTypeEnum mType;
    private float mLeftTime;
    private bool mIsRun;
    private bool mIsStop;

    public BPC_TimeTick() : base(null)
    {
    }

    /// <summary>
    /// Starts or restarts the countdown from _time seconds and clears any pause. A _time of zero or
    /// less fires the end event on the next Update.
    /// </summary>
    public void ResetTime(TimeCountDownTypeEnum _type, float _time)
    {
        mType = _type;
        mLeftTime = _time;
        mIsRun = true;
        mIsStop = false;
    }

    public void StopTime()
    {
        mIsStop = true;
    }

    public void ReStartTime()
    {
        mIsStop = false;
    }

    /// <summary>
    /// Stops without broadcasting. Unlike StopTime, ReStartTime does not resume it, because mIsRun
    /// stays false; only ResetTime starts it again.
    /// </summary>
    public void Close()
    {
        mIsRun = false;
        mType = TimeCountDownTypeEnum.None;
    }

    public override void Update()
    {
        if (!mIsRun || mIsStop)
        {
            return;
        }
        // A paused or closed countdown returns above and keeps its remaining time.
        mLeftTime -= TimeInfoMgrBattle.deltaTime;
        // Example: with 0.5 s left and a 0.6 s frame, the time becomes -0.1, is clamped to 0, and
        // the timer stops. The end event fires once with mType, because mIsRun is now false.
        if (mLeftTime <= 0)
        {
            mLeftTime = 0;
            mIsRun = false;
            BattleSystem.instance.mEventSys.BroadcastEvent(EventMSG_Key.Event_TimeTick_End, mType);
        }
    }
}

/// <summary>战斗阶段: 进入后允许操作, 由外部结束</summary>
public class BPC_Battle : ProcBase
{
    public BPC_Battle() : base(null)
    {
    }

    public override void EnterState()
    {
        BattleSystem.instance.mCanControl = true;
    }

    public override void ExitState()
    {
        BattleSystem.instance.mCanControl = false;
        base.ExitState();
    }
}

/// <summary>战斗关闭: 停止计时</summary>
public class BPC_Battle_Close : ProcBase
{
    public BPC_Battle_Close() : base(null)
    {
    }

    public override void EnterState()
    {
        // Pauses the battle countdown through mBattleProcess and ends the step in the same call.
        BattleSystem.instance.mBattleProcess.StopTime();
        mIsEnd = true;
    }
}

/// <summary>镜头移动 (战报回放的镜头固定, 直接结束)</summary>
public class BPC_CameraMove : ProcBase
{
    public BPC_CameraMove() : base(null)
    {
    }

    public override void EnterState()
    {
        mIsEnd = true;
    }
}

/// <summary>结算</summary>
public class BPC_End_Balance : ProcBase
{
    public BPC_End_Balance() : base(null)
    {
    }

    public override void EnterState()
    {
        // Takes control away and ends at once, so this step never reaches Update.
        BattleSystem.instance.mCanControl = false;
        mIsEnd = true;
    }
}

/// <summary>全局: 战斗结束处理 (没有要做的事)</summary>
public class BPEnd_GameEnd : ProcBase
{
    /// <summary>
    /// No overrides, so it ends only when isEnd is set from outside, and its ExitState broadcasts
    /// nothing because its id is null.
    /// </summary>
    public BPEnd_GameEnd() : base(null)
    {
    }
}

/// <summary>3v3 入场: 入场后结束, 广播结束事件</summary>
public class PVP3_Enter : ProcBase
{
    public PVP3_Enter(string _endEvtId) : base(_endEvtId)
    {
    }

    public override void EnterState()
    {
        BattleSystem.instance.mCanControl = false;
        mIsEnd = true;
    }
}

/// <summary>3v3 第一场: 各单位自动战斗, 一方全灭结束</summary>
public class PVP3_BattleI : ProcBase
{
    public PVP3_BattleI(string _endEvtId) : base(_endEvtId)
    {
    }

    public override void EnterState()
    {
        // Hands every active, living player of both camps to the PVP auto AI. Dead or inactive
        // players keep their current control type.
        BattleSystem.instance.mCanControl = true;
        foreach (System.Collections.Generic.List<UnitPlayer> players in BattleSystem.instance.mRoleSys.allPlayerDic.Values)
        {
            foreach (UnitPlayer up in players)
            {
                if (up.isAvtive && !up.isDead) up.ReSetControlType(AIControlStateEnum.PVPAuto);
            }
        }
    }

    public override void Update()
    {
        if (mIsHangUp)
        {
            return;
        }
        // Records which camps still have at least one active, living player. Example: two left
        // players alive and every right player dead leaves right false, so the step ends. If no
        // player counts at all, both flags stay false and the step also ends.
        bool left = false, right = false;
        foreach (System.Collections.Generic.List<UnitPlayer> players in BattleSystem.instance.mRoleSys.allPlayerDic.Values)
        {
            foreach (UnitPlayer up in players)
            {
                if (!up.isAvtive || up.isDead) continue;
                if (up.mCamp == CampEnum.left) left = true; else right = true;
            }
        }
        if (!left || !right)
        {
            mIsEnd = true;
        }
    }

    public override void ExitState()
    {
        // Control is taken away before base.ExitState broadcasts the end event, so handlers of
        // that event already see mCanControl as false.
        BattleSystem.instance.mCanControl = false;
        base.ExitState();
    }
}

/// <summary>3v3 第二场 (与第一场相同的规则)</summary>
public class PVP3_BattleII : PVP3_BattleI
{
    /// <summary>
    /// Inherits the entry, the camp check and the exit unchanged.
    /// </summary>
    public PVP3_BattleII(string _endEvtId) : base(_endEvtId)
    {
    }
}

/// <summary>3v3 结算</summary>
public class PVP3_End_Balance : ProcBase
{
    public PVP3_End_Balance(string _endEvtId) : base(_endEvtId)
    {
    }

    public override void EnterState()
    {
        mIsEnd = true;
    }
}

/// <summary>3v3 结束: 关闭计时</summary>
public class PVP3_End : ProcBase
{
    public PVP3_End() : base(null)
    {
    }

    public override void EnterState()
    {
        // Pauses the battle countdown and ends in the same call, like BPC_Battle_Close, but
        // broadcasts no end event.
        BattleSystem.instance.mBattleProcess.StopTime();
        mIsEnd = true;
    }
}
