/*
 * Sequences the battle's phases. ProcBase steps queued in mStackBPList run one at a time as
 * mExeBP, each tagged with a ProcessState; when a step reports isEnd, the next is entered in the
 * same frame and mNowState follows its tag. One break step can interrupt: the running step is hung
 * up and only the break step advances until it ends, then the hung step resumes. Global steps are
 * entered at Start and updated every frame after the sequence, even during a break.
 * Bat_ProcessFight fills the queue by battle type and keeps the time-tick global step for timer
 * control.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class Bat_Process
{
    protected ProcessState mNowState;

    /// <summary>
    /// 状态前置队列 --移动 后退过程
    /// </summary>
    protected List<ProcBase> mStackBPList;

    //全局1秒，2秒，3秒，此类型不受切换影响，不用挂起。也说全局无
    protected List<ProcBase> mGlobalBPList;

    /// <summary>
    /// 执行队列
    /// </summary>
    protected ProcBase mExeBP;

    /// <summary>
    /// 执行序列外的单元
    /// </summary>
    protected ProcBase mBreakBP = null;

    public bool LogicSingle = false;

    //************************************
    public Bat_Process()
    {
        mStackBPList = new List<ProcBase>();
        mGlobalBPList = new List<ProcBase>();
        mNowState = ProcessState.None;
    }

    /// <summary>
    /// 取得当前状态
    /// </summary>
    public ProcessState state
    {
        get { return mNowState; }
    }

    public void AddBat_ProcessBase(ProcessState _state, ProcBase _base)
    {

        _base.mProcessState = _state;
        // Steps run in the order added; the state tag lets TurnToProcess skip ahead.
        mStackBPList.Add(_base);
    }

    public virtual void AddGlobalBattleProcessBase(ProcBase _base)
    {
        mGlobalBPList.Add(_base);
    }

    /// <summary>
    /// 序列外状态加入
    /// </summary>
    public void AddBreakBattleProcess(ProcessState _state, ProcBase _base)
    {
        // Only one break step may exist; a second one is rejected with a log.
        if (mBreakBP != null)
        {
            Debug.LogError("the mBackBP is Not Null,Can,t Change!");
            return;
        }
        _base.mProcessState = _state;
        mBreakBP = _base;
        mBreakBP.EnterState();
        // mExeBP must be non-null when a break step is added.
        mExeBP.HangUp();
    }


    /// <summary>
    /// 当前状态是否允许操作？
    ///
    /// </summary>
    /// <returns></returns>
    public bool ExecuteStateCanInput()
    {
        return true;
    }

    /// <summary>
    /// 从当前状态切换到新的状态
    /// </summary>
    public void TurnToProcess(ProcessState _state)
    {
        //目前 exebp 在 start状态作完后 退出状态 枷入stack

        if (mExeBP != null)
        {
            // Ends the current step, then drops queued steps from the front until one is tagged
            // _state. With a queue of [Enter, Enter, Battle, End], asking for Battle drops both
            // Enters and starts Battle. If none matches, the queue empties and mNowState keeps its
            // old value.
            mExeBP.isEnd = true;
            mExeBP.ExitState();
            mExeBP = null;
        }

        ProcBase ser_base = null;
        for (int i = 0; i < mStackBPList.Count; i++)
        {
            ser_base = mStackBPList[i];
            if (ser_base.mProcessState != _state)
            {
                mStackBPList.RemoveAt(i);
                i--;
            }
            else
            {
                // Every earlier step has been removed, so index 0 is now the matching step.
                HandleBPControl();
                return;
            }
        }
    }

    public virtual void Start()
    {
        // Global steps are entered before the first queued step.
        for (int i = 0; i < mGlobalBPList.Count; i++)
        {
            mGlobalBPList[i].EnterState();
        }
        HandleBPControl();
    }

    public virtual void Init(BattleTypeEnum _battleType)
    {

    }

    public void Update()
    {


        //先执行序列外的单元
        if (mBreakBP != null)
        {
            mBreakBP.Update();
            if (mBreakBP.isEnd)
            {
                mBreakBP.isEnd = true;
                mBreakBP.ExitState();
                mBreakBP = null;
                if (mExeBP != null)
                {
                    // When the break step ends, the hung-up step is resumed.
                    mExeBP.HangDown();

                }
            }
        }
        //执行正常序列
        else if (mExeBP != null)
        {
            mExeBP.Update();
            if (mExeBP.isEnd)
            {
                mExeBP.isEnd = true;
                mExeBP.ExitState();
                mExeBP = null;
                // The next queued step is entered in the same frame the previous one ended.
                HandleBPControl();
            }
        }



        //这里还得进去啊
        for (int i = 0; i < mGlobalBPList.Count; i++)
        {
            mGlobalBPList[i].Update();
        }
    }


    private void HandleBPControl()
    {
        if (mStackBPList.Count > 0)
        {
            mExeBP = mStackBPList[0];
            mStackBPList.RemoveAt(0);
            mNowState = mExeBP.mProcessState;
            mExeBP.EnterState();
        }
    }

    public virtual void Destory()
    {
        // Drops all steps without calling ExitState on the running ones.
        mStackBPList.Clear();
        mGlobalBPList.Clear();
        mExeBP = null;
        mBreakBP = null;

    }
}

public class Bat_ProcessFight : Bat_Process
{
    //本地依赖
    private BattleSystem mBattleSys;

    //特殊管理
    private BPC_TimeTick mTimeTick;

    public Bat_ProcessFight(BattleSystem _bs)
    {
        mBattleSys = _bs;
    }

    public override void Init(BattleTypeEnum _battleType)
    {
        switch (_battleType)
        {
            // Normal battles queue five Enter steps, one Battle step and four End steps, plus
            // BPEnd_GameEnd as a global step.
            case BattleTypeEnum.Normal:
                //播放cg,该cg不受暂停影响
                AddBat_ProcessBase(ProcessState.Enter, new BPC_PlayCG());

                //各种状态
                AddBat_ProcessBase(ProcessState.Enter, new BPC_Enter());

                //时间暂停 剧情
                AddBat_ProcessBase(ProcessState.Enter, new BPC_Story());
                AddBat_ProcessBase(ProcessState.Enter, new BPC_CameraMove());

                AddBat_ProcessBase(ProcessState.Enter, new BPC_ShowGateName());

                AddBat_ProcessBase(ProcessState.Battle, new BPC_Battle());

                AddBat_ProcessBase(ProcessState.End, new BPC_CameraMove());
                AddBat_ProcessBase(ProcessState.End, new BPC_End_Balance());
                AddBat_ProcessBase(ProcessState.End, new BPC_Story());
                AddBat_ProcessBase(ProcessState.End, new BPC_Battle_Close());
                AddGlobalBattleProcessBase(new BPEnd_GameEnd());

                break;
            case BattleTypeEnum.PVP3:
                //3v3
                AddBat_ProcessBase(ProcessState.Enter, new PVP3_Enter(EvtId.PVP3_Enter_End));
                AddBat_ProcessBase(ProcessState.Battle, new PVP3_BattleI(EvtId.PVP3_BattleI_End));
                AddBat_ProcessBase(ProcessState.Battle, new PVP3_BattleII(EvtId.PVP3_BattleII_End));
                AddBat_ProcessBase(ProcessState.End, new PVP3_End_Balance(EvtId.PVP3_BattleBalance_End));
                AddBat_ProcessBase(ProcessState.End, new PVP3_End());
                break;
            default:
                Debug.LogError(" unknow type");
                break;
        }

        // The time tick is added for every battle type, so mTimeTick is set once Init returns.
        AddGlobalBattleProcessBase(new BPC_TimeTick());
    }


    public override void Start()
    {
        base.Start();
    }

    /// <summary>
    /// Records the time-tick step for SetTime and the pause calls; the last one added wins.
    /// </summary>
    public override void AddGlobalBattleProcessBase(ProcBase _base)
    {
        base.AddGlobalBattleProcessBase(_base);
        var temp = _base as BPC_TimeTick;
        if (temp != null)
        {
            mTimeTick = temp;
        }

    }


    /// <summary>
    /// //会导致时间暂停
    /// </summary>
    /// <param name="_type"></param>
    /// <param name="_time"></param>
    public void SetTime(TimeCountDownTypeEnum _type, float _time, Event_Void_EventHandlerParam _callback)
    {
        if (_callback != null)
        {
            // Each call with a callback adds another listener to the global TimeTick end event.
            BattleSystem.instance.mEventSys.AddEventListen(EventMSG_Key.Event_TimeTick_End, _callback);
        }


        mTimeTick.ResetTime(_type, _time);
    }

    public void PauseTime()
    {
        mTimeTick.StopTime();
    }
    public void RestartTime()
    {
        mTimeTick.ReStartTime();
    }

    public void StopTime()
    {
        mTimeTick.Close();
    }

    public BattleState GetBattleState()
    {
        // Fight is returned only in the Battle phase, with no break step running and a scene
        // system present. Without a scene system it is Move; otherwise None.
        if (mNowState != ProcessState.Battle)
        {
            return BattleState.None;
        }

        if (mBreakBP != null)
        {
            return BattleState.None;
        }

        if (BattleSystem.instance.mSceneSys != null)
        {
            return BattleState.Fight;
        }
        else
        {
            return BattleState.Move;
        }
    }

    public override void Destory()
    {
        base.Destory();
    }
}
public class BPC_PlayCG : ProcBase
{
    public BPC_PlayCG() : base(null)
    {
    }

    public override void EnterState()
    {
        //cg
        mIsEnd = true;
    }

    public override void ExitState()
    {

    }
}
public class BPC_Enter : ProcBase
{
    public BPC_Enter() : base(null)
    {
    }

    public override void EnterState()
    {
        // Player control stays off from this step onward until something else turns it back on.
        BattleSystem.instance.mCanControl = false;
        mIsEnd = true;
    }

    public override void ExitState()
    {

    }
}

public class BPC_ShowGateName : ProcBase
{
    public BPC_ShowGateName() : base(null)
    {

    }
    public override void EnterState()
    {
        String tmpDeputyName = "111111";
        // The step ends 2 seconds later through a delayed call tied to the current scene's name.
        TimeInfoMgrBattle.instance.ExeDelayFun(2, () =>
        {
            isEnd = true;
        }, SceneEx.Current.SceneName);
    }

    public override void ExitState()
    {

    }
}
public class BPC_Story : ProcBase
{
    public BPC_Story() : base(null)
    {
    }

    public override void EnterState()
    {
    }

    public override void ExitState()
    {

    }
}
