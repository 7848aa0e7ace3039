/*
 * Holds timed damage-over-time buffs on a unit. Merging a kind already held re-initialises the
 * held container and drops the incoming one; new kinds are added. Each Update counts down both the
 * damage interval and the lifetime of every buff. It deals a tick through the attack system when
 * an interval runs out and ends the state once no buffs remain.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 持续状态，持续伤害buff
/// </summary>
public class USContinue_Buff_Dot : UStateContinueBuffBase
{
    public static string Name = "USustain_Buff_Dot";

    public USContinue_Buff_Dot() : base(Name)
    {

    }

    public override void Combine(UStateContinue _predata)
    {
        USContinue_Buff_Dot temp = _predata as USContinue_Buff_Dot;
        //判断合并策略
        if (temp != null)
        {
            List<UBuffContainer> _bufflist = new List<UBuffContainer>();
            temp.AcquireBuff(_bufflist);

            for (int i = 0; i < _bufflist.Count; i++)
            {
                UBuffContainer temp2 = _bufflist[i];

                bool mineCanHave = false;

                for (int j = 0; j < mBuffList.Count; j++)
                {
                    UBuffContainer temp3 = mBuffList[j];

                    if (temp2.mBuffEnum == temp3.mBuffEnum)  // 重叠buff
                    {
                        mineCanHave = true;
                        temp3.Init();
                        break;
                    }
                }

                if (!mineCanHave)
                {
                    mBuffList.Add(temp2);
                }
            }

            mIsEnd = false;
            mUnit.BroadcastEvent(EventMSG_Key.Unit_Buff_UpdateEffect, null);
        }
    }

    public override void EnterState()
    {
        base.EnterState();
    }

   

    public override void ExitState()
    {
        

    }

    public override void Update()
    {
        base.Update();
        bool hasExitBuff = false;

        for (int i = 0; i < mBuffList.Count; i++)
        {
            UBuffContainer temp = mBuffList[i];

            temp.mPreWorkTime -= TimeInfoMgrBattle.deltaTime;
            if (0 >= temp.mPreWorkTime) // 伤害触发间隔
            {
                // The interval restarts at the full buffeffectiveTime instead of carrying over the
                // frame's overshoot, so each tick can lag by up to one frame.
                temp.mPreWorkTime = temp.mAtkData.buffeffectiveTime; //重置
                BattleSystem.instance.mAttackSys.DotAttackerOne(mUnit, temp);
            }

            // The tick check runs before the lifetime check. A buff whose interval and lifetime
            // run out in the same frame therefore still deals that last tick.
            temp.mLeftTime -= TimeInfoMgrBattle.deltaTime;

            if (0 >= temp.mLeftTime)   // 结束buff
            {
                hasExitBuff = true;
                mBuffList.RemoveAt(i);
                i--;
            }
        }

        if (hasExitBuff)
        {
            mUnit.BroadcastEvent(EventMSG_Key.Unit_Buff_UpdateEffect, null);
        }

        if (mBuffList.Count <= 0)
        {
            mIsEnd = true;
        }
    }
}
