/*
 * Manages crowd-control buffs on a unit and drives its Control state. A new buff either replaces a
 * held buff of the same kind or is checked against every held buff through UBuffTable, which can
 * block it or let it cover others. Afterwards HandleWorkInState picks the buff with the highest
 * actionLevel and converts the state machine into a Control state for it. If no buff is left, it
 * ends the running control state instead. Update ages timed buffs, and ControlBuffStateEnd lets
 * the control state hand back a buff it has finished.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 持续状态，各种控制buff
/// </summary>
public class USContinue_Buff_Control : UStateContinueBuffBase
{
    public static string Name = "USustain_ControlBuff";

    /// <summary>
    /// These fields carry the buff to apply. EnterState uses them on a new state, and Combine reads
    /// them from an incoming state being merged in.
    /// </summary>
    public BuffEnum mNewBuff;
    public RaycastHit mRayHit;
    public SkillData mSkillData;
    public ATKPropertyData mAtkData;
    public Unit mFrom;

    public USContinue_Buff_Control() : base(Name)
    {

    }

    public override void Combine(UStateContinue _predata)
    {
        USContinue_Buff_Control temp = _predata as USContinue_Buff_Control;

        //判断合并策略
        if (temp != null)
        {
            CombineSustainState(temp.mNewBuff, temp.mRayHit, temp.mSkillData, temp.mAtkData, temp.mFrom);
        }
    }

    public void CombineSustainState(BuffEnum _buff, RaycastHit _RayHit, SkillData _skilldata, ATKPropertyData _atkdata, Unit _form)
    {
        //创建Buff管理类
        UBuffContainer temp = FindBuffContainer(_buff);
        //相同buff 更新以前状态
        if (temp != null)
        {
            // A fresh container replaces the held one. It keeps the held table data, takes the new
            // skill, attack data, hit and source, and Init restarts it. Every held entry of that
            // kind is swapped.
            UBuffContainer temp2 = new UBuffContainer();
            temp2.mBuffEnum = temp.mBuffEnum;
            temp2.mData = temp.mData;
            temp2.mSkillData = _skilldata;
            temp2.mAtkData = _atkdata;
            temp2.mRayHit = _RayHit;
            temp2.mFrom = _form;
            temp2.Init();
            for (int i = 0; i < mBuffList.Count; i++)
            {
                if (mBuffList[i].mBuffEnum == temp2.mBuffEnum)
                {
                    mBuffList[i] = temp2;
                }
            }
        }
        else  // 新加buff
        {
            UBuffContainer temp2 = new UBuffContainer();
            temp2.mBuffEnum = _buff;
            // Table data is looked up by the enum's integer value. The buff is added only if no
            // held buff blocks it.
            temp2.mData = BuffDataList.GetBuffDataByID((int)_buff);
            temp2.mSkillData = _skilldata;
            temp2.mAtkData = _atkdata;
            temp2.mRayHit = _RayHit;
            temp2.mFrom = _form;

            temp2.Init();

            if(HandleConflictBuff(temp2))
                mBuffList.Add(temp2);
        }


        // 合并，取最优状态,执行
        HandleWorkInState();
        mIsEnd = false;
    }

    /// <summary>
    /// 状态改变
    /// </summary>
    public void HandleWorkInState()
    {
        // Starts at -1 so that any buff with actionLevel 0 or more is picked. The strict > keeps
        // the earliest listed buff on ties: levels 2, 5, 5 select the first 5.
        int temp = -1;
        UBuffContainer temp2 = null;
        for (int i = 0; i < mBuffList.Count; i++)
        {
            UBuffContainer t = mBuffList[i];

            if(t.mData.actionLevel > temp)
            {
                temp = t.mData.actionLevel;
                temp2 = t;
            }
        }
        
        if (temp2 != null)
        {
            BuffEnterConfirm(temp2);
        }
        else
        {
            // With no buff left, a running control state is told to end. Any other executing state
            // is left alone.
            UState_ControlBuff temp3 = mMachine.CurrentExeState as UState_ControlBuff;

            if(temp3 != null)
            {
                temp3.isEnd = true;
            }
        }

        //发送状态更新
        mUnit.BroadcastEvent(EventMSG_Key.Unit_Buff_UpdateEffect, null);
    }

    private void BuffEnterConfirm(UBuffContainer _buff)
    {
        // The request passes through the unit's state machine, so that machine's veto and weight
        // checks apply. If a state of the same kind is already executing, the request is merged
        // into it rather than replacing it.
        USPD_BuffControl temp = new USPD_BuffControl(EnumUnitState.Control);
        temp.mBuffContainer = _buff;
        mUnit.mMachine.ConvertState(temp);
    }
     
    private bool HandleConflictBuff(UBuffContainer _buff)   //buff相互覆盖关系
    {
        List<TempControlBuffWork> _tmp = new List<TempControlBuffWork>();
        //检查是否有兼容的controlbuff，冲突覆盖，阻挡
        for (int i = 0; i < mBuffList.Count; i++)
        {
            TempControlBuffWork data = new TempControlBuffWork();
            data.mResult = UBuffTable.instance.GetConflictBuff(_buff.mBuffEnum, mBuffList[i].mBuffEnum);
            data.mBuff = mBuffList[i];
            _tmp.Add(data);

           
            if (data.mResult == BuffControlWorkEnum.Block || data.mResult == BuffControlWorkEnum.Neither)
            {
                return false;
            }
        }
        // Only after all checks pass are the covered buffs ended in the running control state and
        // removed.
        for (int i = _tmp.Count - 1; i >= 0; i--)
        {
            TempControlBuffWork _work = _tmp[i];

            if(_work.mResult == BuffControlWorkEnum.Cover)
            {
                BuffExitInState(_work.mBuff);
                BuffExit(_work.mBuff);
                RemoveBuff(_work.mBuff.mBuffEnum);
            }
        }


        return true;
    }

    private void RemoveBuff(BuffEnum buff)
    {
        for (int i = 0; i < mBuffList.Count; i++)
        {
            if (mBuffList[i].mBuffEnum == buff)
            {
                mBuffList.RemoveAt(i);
                return;
            }
        }
    }

    private UBuffContainer FindBuffContainer(BuffEnum _buff)
    {
        for(int i = 0; i < mBuffList.Count; i++)
        {
            if (mBuffList[i].mBuffEnum == _buff)
                return mBuffList[i];
        }

        return null;
    }

    /// <summary>
    /// 合并策略
    /// </summary>
    /// <param name="_predata"></param>
    /// <returns></returns>
    public override bool CheckConvert(UStatePreData _predata)
    {
        // This state never vetoes a change of the executing state.
        return true;
    }

    public override void GetContinueExeState(UStateContinue _predata)
    {
    }

    public override void GetExeState(UStateExeBase _predata)
    {
    }

    public override void EnterState()
    {
        CombineSustainState(mNewBuff, mRayHit, mSkillData, mAtkData, mFrom);
    }

    public override void ExitState()
    {
        
    }

    /// <summary>
    /// 控制退出
    /// </summary>
    /// <param name="_buff"></param>
    private void BuffExit(UBuffContainer _buff)
    {
    }
    
    //状态
    void BuffExitInState(UBuffContainer _buff)
    {
        UState_ControlBuff _cb = mMachine.CurrentExeState as UState_ControlBuff;
        if (_cb != null)
        {
            _cb.EndAction(_buff);
        }
    }

    /// <summary>
    /// 执行
    /// </summary>
    public override void Update()
    {
        base.Update();

        bool update_attr = false;
        //更新时间 ,更新buff
        for (int i = 0; i < mBuffList.Count; i++)
        {
            UBuffContainer temp = mBuffList[i];
            // Buffs with mIsUseTime false do not age. They stay until ControlBuffStateEnd, a
            // covering buff or ForceOutState removes them.
            if (temp.mIsUseTime)
            {
                temp.mLeftTime -= TimeInfoMgrBattle.deltaTime;

                if (0 >= temp.mLeftTime)   // 结束buff
                {
                    //---控制buff 退出状态
                    BuffExitInState(temp);

                    BuffExit(temp);

                    mBuffList.RemoveAt(i);
                    i--;
                    update_attr = true;
                }
            }
        }

        if (update_attr)
        {
            // Re-selecting after an expiry may move the Control state to the next strongest buff,
            // or end it.
            HandleWorkInState();
        }

        if (mBuffList.Count <= 0)
        {
            mIsEnd = true;
        }
    }

    public void ControlBuffStateEnd(UBuffContainer _buff)
    {
        // Removes only the last entry of that kind. It then re-selects, since the finished buff
        // may have been the one driving the Control state.
        for(int i = mBuffList.Count - 1; i >= 0; i--)
        {
            if(_buff.mBuffEnum == mBuffList[i].mBuffEnum)
            {
                BuffExit(_buff);

                mBuffList.RemoveAt(i);

                break;
            }
        }

        //buff消失也需要切换状态
        HandleWorkInState();
    }
    public override void ForceOutState()
    {
        // Unlike expiry, this does not re-run HandleWorkInState, so the executing control state is
        // not told to end from here.
        for (int i = 0; i < mBuffList.Count; i++)
        {
            UBuffContainer temp = mBuffList[i];
            BuffExit(temp);
        }
        mBuffList.Clear();
        mIsEnd = true;
    }
    /// <summary>
    /// Pairs a held buff with its conflict result so that removals can be applied after every check
    /// has passed.
    /// </summary>
    public class TempControlBuffWork
    {
        public BuffControlWorkEnum mResult;
        public UBuffContainer mBuff;
    }
}
