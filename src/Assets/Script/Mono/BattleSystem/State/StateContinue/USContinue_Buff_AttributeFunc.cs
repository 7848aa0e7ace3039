/*
 * Holds timed buffs that switch flags on the unit's role data instead of changing numbers. The
 * only kind handled is Invincible, which sets d_unHurt while it lasts. Entering and merging
 * re-apply every held buff. Expiry clears the flag for the kind that runs out, and ExitState
 * clears it in any case.
 */
using System.Collections.Generic;
using UnityEngine;

public class USContinue_Buff_AttributeFunc : UStateContinueBuffBase
{
    public static string Name = "USustain_Buff_AttributeFunc";

    
    public USContinue_Buff_AttributeFunc() : base(Name)
    {

    }

    public override void Combine(UStateContinue _predata)
    {
        USContinue_Buff_AttributeFunc temp = _predata as USContinue_Buff_AttributeFunc;
        //判断合并策略
        if (temp != null)
        {
            List<UBuffContainer> _bufflist = new List<UBuffContainer>();
            temp.AcquireBuff(_bufflist);
            
            //----只取出第一个
            if (_bufflist.Count > 0)
            {
                
                UBuffContainer temp2 = _bufflist[0];

                bool mineCanHave = false;

                for (int j = 0; j < mBuffList.Count; j++)
                {
                    if (mBuffList[j].mBuffEnum == temp2.mBuffEnum)
                    {
                        mineCanHave = true;
                        break;
                    }
                }

                if (!mineCanHave)
                {
                    mBuffList.Add(temp2);
                }

                HandleBuffEnter();
            }
        }
    }

    public override void EnterState()
    {
        base.EnterState();

        HandleBuffEnter();
    }

    private void HandleBuffEnter()
    {
        for (int i = 0; i < mBuffList.Count; i++)
        {
            UBuffContainer temp = mBuffList[i];
            switch (temp.mBuffEnum)
            {
                case BuffEnum.Invincible:
                    mUnit.mRoleData.d_unHurt = true;
                    break;

                default:
                    break;
            }
        }
    }

    private void HandleBuffExit(BuffEnum _enum)
    {
        switch (_enum)
        {
            case BuffEnum.Invincible:
                mUnit.mRoleData.d_unHurt = false;
                break;

            default:
                break;
        }
    }

    public override void ExitState()
    {
        // Clears invincibility even when buffs are still held, so leaving the state ends it.
        mUnit.mRoleData.d_unHurt = false;
    }

    public override void Update()
    {
        base.Update();

        for (int i = 0; i < mBuffList.Count; i++)
        {
            UBuffContainer temp = mBuffList[i];

            temp.mLeftTime -= TimeInfoMgrBattle.deltaTime;
           
            if (0 >= temp.mLeftTime)   // 结束buff
            {
                // HandleBuffExit runs before the removal so the flag is cleared for the expiring
                // kind. RemoveAt with i-- keeps the next entry from being skipped.
                HandleBuffExit(temp.mBuffEnum);
                mBuffList.RemoveAt(i);
                i--;
            }
        }

        if (mBuffList.Count <= 0)
        {
            isEnd = true;
        }
    }
}
