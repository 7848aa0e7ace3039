/*
 * Runs a unit's states: one executing state at a time, plus a list of continuing states such as
 * buffs. ConvertState takes a request through checks in order. A request of the executing state's
 * own kind is merged into it. Any continuing state, then the executing state, may veto it. Its
 * layer and weight must then reach the current state's. Only then is the old state exited as Break
 * and the new one created and entered. Update runs the executing state and exits it as Self when
 * it ends, handing control to the AI. It then updates the continuing states and drops the ended
 * ones.
 */
using System.Collections.Generic;
using UnityEngine;

public class UnitStateMachine
{
    //特性：
    // 1相同状态替换
    // 2.高级别打断底层状态
    // 3.同一高级次的判定策略

    Unit mUnit;
    protected UStateExeBase mExeState;    //当前执行的 单个对象
    protected List<UStateContinue> mContinueList;

    public UnitStateMachine(Unit _unit)
    {
        mUnit = _unit;
        mExeState = null;
        mContinueList = new List<UStateContinue>();
    }

    /// <summary>
    /// Ends the executing state and discards the continue list. The mContinueList null checks in
    /// GetExeStateContinue, ExeContinueState and CheckConvertContinue cover calls made after this.
    /// </summary>
    public void Destory()
    {
        if(mExeState != null)
        {
            mExeState.isEnd = true;
        }
        mExeState = null;

        if (mContinueList != null)
        {
            mContinueList.Clear();
            mContinueList = null;
        }
    }


    public EnumUnitState CurrentStateEnum
    {
        get
        {
            if (mExeState == null)
                return EnumUnitState.None;
            return mExeState.StateWeight.mStateEnum;
        }
    }

    public UStateExeBase CurrentExeState
    {
        get { return mExeState; }
    }

    public UStateContinue GetStateContinue(string _name)
    {
        for (int i = 0; i < mContinueList.Count; i++)
        {
            // Matches on each entry's ToString() result, not on the name field that
            // CheckContinueStateCanCombine compares.
            if (_name == mContinueList[i].ToString())
                return mContinueList[i];
        }
        return null;
    }

    /// <summary>
    /// 切换动画
    /// </summary>
    /// <param name="_enum"></param>
    public void ConvertStateAnimation(EnumUnitState _enum)
    {
        USPD_Animation temp = new USPD_Animation(_enum);
        ConvertState(temp);
    }
    
    /// <summary>
    /// 掉出待机
    /// </summary>
    public void ConvertStateidle()
    {
        if(mUnit.mAI != null)
            mUnit.mAI.DefultAI();
    }

    public void ConvertStateInjure(InjureTypeEnum type, Unit _from, ATKPropertyData _atk)
    {
        USPD_Injure temp = null;

        temp = new USPD_Injure(EnumUnitState.injure) { mtype = type };
        temp.mFrom = _from;
        temp.mAtk = _atk;
        ConvertState(temp);
    }

    public void AddContinueState(UStateContinue _state)
    {
        // If a continuing state with the same name exists, it absorbs the new one through Combine
        // and the new object is discarded.
        if (!CheckContinueStateCanCombine(_state))
        {
            return;
        }
        //当前对象执行能否接受附加量
        if (mExeState != null)
        {
            // A continuing state is added only when an executing state exists and accepts it.
            // Otherwise it is dropped without notice.
            bool flag = mExeState.CheckConvertContinue_FSM(_state);

            if (!flag)
            {
                return;
            }

            mContinueList.Add(_state);
            // SetUnit must come before EnterState because entering reads the unit; attribute
            // buffs, for example, recompute from mUnit.mRoleData. GetExeStateContinue then shows
            // the current executing state to every continuing state, including the new one.
            _state.SetUnit(mUnit);

            GetExeStateContinue(mExeState);

            _state.EnterState();
        }
    }

    bool CheckContinueStateCanCombine(UStateContinue _new)
    {
        for (int i = 0; i < mContinueList.Count; i++)
        {
            if (mContinueList[i].name == _new.name)
            {
                mContinueList[i].Combine(_new);
                return false;
            }
        }

       

        return true;
    }

    //-----------------核心(限制 可以转阶段，但不可以将新的扔回老对象)
    public bool ConvertState(UStatePreData _data)
    {
        //层级
        //同样的状态可以combine 叠加资源(条件)

        if (CheckConvertCombine(_data))// 相同状态 更新资源
        {
            // False is also returned when the request was merged into the current state, so false
            // does not always mean the request was rejected.
            return false;
        }

        if (!CheckConvertContinue(_data))// 与附加对话能否连接
            return false;

        if(!CheckConvertExecute(_data))// 当前执行对象与新连接对象 连接判断
        {
            return false;
        }

        if(!CheckConvertWeight(_data))  // 层级判断
        {
            return false;
        }

        ConvertStateExcute(_data);


        return true;
    }

    public void BreakNowState()
    {
        StateExecuteExit(StateExitEnum.Force);
    }

    /// <summary>
    /// Applies the weight rule to a state kind without changing anything. With canCombine false, an
    /// equal weight in the same layer does not pass. For example, a nor_Attack test against a
    /// running nor_Attack fails, but passes with canCombine true.
    /// </summary>
    public bool TestStateCanPass(EnumUnitState _state, bool canCombine)
    {
        UnitStateWeight temp = UnitStateTable.instance.GetStateSet(_state);

        if (mExeState != null && mExeState.isEnd == false)
        {
            UnitStateWeight temp2 = mExeState.StateWeight;

            if (temp.mLayer > temp2.mLayer)
            {
                return true;
            }
            else if (temp.mLayer == temp2.mLayer)
            {
                if (canCombine)
                {
                    if (temp.mLayer_weight >= temp2.mLayer_weight)
                    {
                        return true;
                    }
                }
                else
                {
                    if (temp.mLayer_weight > temp2.mLayer_weight)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        return true;
    }

    void ConvertStateExcute(UStatePreData _data)
    {
        // The old state is exited before the new one is created, so its ExitState and Destory run
        // first.
        StateExecuteExit(StateExitEnum.Break);  // 打断

        mExeState = _data.ExecuteCreate();

        StateExecuteEnter();
    }

    void StateExecuteExit(StateExitEnum _type)
    {
        if (mExeState != null)
        {
            // ExitEnum and isEnd are set before ExitState so both are already visible while the
            // state exits.
            mExeState.ExitEnum = _type;
            mExeState.isEnd = true;
            mExeState.ExitState();
            mExeState.Destory();

            mExeState = null;
        }
    }

    void StateExecuteEnter()
    {
        if (mExeState != null)
        {
            mExeState.SetUnit(mUnit);
            GetExeStateContinue(mExeState);
            mExeState.EnterState();
        }

        //发出会感系统通知
        EP_Unit temp = new EP_Unit();
        temp._mUnit = mUnit;
        mUnit.BroadcastEvent(EventMSG_Key.Unit_ExecuteState_Change, temp);
    }


    bool CheckConvertCombine(UStatePreData _data)
    {
        if (mExeState != null)
        {
            // Matches on state kind alone. A second request of the running kind updates it through
            // CombineConvert_FSM instead of replacing it.
            if (_data.mStateEnum == mExeState.StateWeight.mStateEnum)   // 相同 直接修改内容
            {
                mExeState.CombineConvert_FSM(_data);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 大对话能否与小对话关联
    /// </summary>
    /// <param name="_data"></param>
    /// <returns></returns>
    bool CheckConvertContinue(UStatePreData _data)
    {
        if (mContinueList == null)
            return true;
        for (int i = 0; i < mContinueList.Count; i++)
        {
            bool temp = mContinueList[i].CheckConvert(_data);

            if (!temp)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// 状态与执行对象之间能否连接
    /// </summary>
    /// <param name="_data"></param>
    /// <returns></returns>
    bool CheckConvertExecute(UStatePreData _data)
    {
        return mExeState == null ? true : mExeState.CheckConvert_FSM(_data);
    }

    bool CheckConvertWeight(UStatePreData _data)
    {
        // An ended state can be replaced by any request. Otherwise a higher layer wins by the
        // layer enum's numeric value; within one layer an equal or higher weight wins. A running
        // nor_Attack (weight 1) therefore blocks pre_Attack (weight 0).
        if (mExeState != null && !mExeState.isEnd)
        {
            UnitStateWeight temp = mExeState.StateWeight;
            UnitStateWeight temp2 = _data.mStateC;

            if(temp2.mLayer > temp.mLayer) //层级
            {
                return true;
            } else   if(temp2.mLayer == temp.mLayer)   // 权重
            {
                if(temp2.mLayer_weight >= temp.mLayer_weight)   // 等于 打断也ok
                {
                    return true;
                }
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// 状态机运行
    /// </summary>
    public void Update()
    {
        // Inactive units run none of their states, and their buff timers do not age.
        if (!mUnit.isAvtive)
            return;

        if (mExeState != null)
        {
            mExeState.Update();
            
            if (mExeState.isEnd)
            {
                StateExecuteExit(StateExitEnum.Self);

                ConvertStateidle();
            }
        }
        else
        {
            // With no executing state, the AI is asked every frame; nothing happens if the unit
            // has no AI.
            ConvertStateidle();
        }
        
        
        // Continuing states update after the executing state. Ended ones get ExitState and are
        // removed, and i-- keeps the next entry from being skipped.
        for (int i = 0; i < mContinueList.Count; i++)
        {
            UStateContinue temp = mContinueList[i];
            temp.Update();

            if (temp.isEnd)
            {
                temp.ExitState();
                mContinueList.RemoveAt(i);
                i--;
            }
        }
    }

    public void ExeContinueState(UStateExeBase _exe)
    {
        if (mContinueList == null)
        {
            Debug.LogError("here is wrong");
            return;
        }

        for (int i = 0; i < mContinueList.Count; i++)
        {
            _exe.HandleContinueState_FSM(mContinueList[i]);
        }
    }

    public void GetContinueStateFExecute(UStateContinue _sus)
    {
        int count = mContinueList.Count;

        for (int i = 0; i < count; i++)
        {
            // Shows every continuing state, which may include _sus itself, to _sus.
            _sus.GetContinueExeState(mContinueList[i]);
        }
    }

    public void GetExeStateContinue(UStateExeBase _exe)
    {
        if (mContinueList == null)
            return;
        for (int i = 0; i < mContinueList.Count; i++)
        {

            mContinueList[i].GetExeState(_exe);
        }
    }
    public List<UStateContinue> GetAllContinueState()
    {
        // Returns the live list, so any change a caller makes alters the machine's own states.
        return mContinueList;
    }

}
