/*
 * Holds a unit's timed stat buffs and turns them into its dynamic stats. Entering, merging, expiry
 * and a forced exit all call HandleAllBuffEnter. It starts again from the base maxHP, Attack, def
 * and moveSpeed and adds up every live buff. Because of this, values never pile up across
 * recalculations, and removing a buff restores the stat. Update ages each buff with battle time
 * and ends the state once the list is empty.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 持续状态，各种属性buff
/// </summary>
public class USContinue_Buff_Attribute : UStateContinueBuffBase
{
    public static string Name = "USustain_Buff_Attribute";


    public USContinue_Buff_Attribute() : base(Name)
    {

    }

    public override void Combine(UStateContinue _predata)
    {
        USContinue_Buff_Attribute temp = _predata as USContinue_Buff_Attribute;
        //判断合并策略
        if (temp != null)
        {
            // Buffs of the same kind do not stack. When the kind is already held, the held
            // container is re-initialised and the incoming one is dropped. Kinds not yet held are
            // added. The state is then revived and the stats are recomputed.
            List<UBuffContainer> _bufflist = new List<UBuffContainer>();
            temp.AcquireBuff(_bufflist);

            for (int i = 0; i < _bufflist.Count; i++)
            {
                UBuffContainer temp2 = _bufflist[i];
                
                bool mineCanHave = false;

                for (int j = 0; j < mBuffList.Count; j++)
                {
                    UBuffContainer temp3 = mBuffList[j];

                    if(temp2.mBuffEnum == temp3.mBuffEnum)  // 重叠buff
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
            HandleAllBuffEnter();

            mUnit.BroadcastEvent(EventMSG_Key.Unit_Buff_UpdateEffect, null);
        }
    }

    void HandleAllBuffEnter()
    {
        UnitRoleDynamicData mRoleData = mUnit.mRoleData;
        int _maxHP = mRoleData.maxHP;
        int _Attack = mRoleData.Attack;
        int _def = mRoleData.def;
        float _moveSpeed = mRoleData.moveSpeed;


        //------values 操作变动值


        for (int i = 0; i < mBuffList.Count; i++)
        {
            UBuffContainer temp = mBuffList[i];
            // Type 1 means buffValue1 is a percentage of the base stat. Any other type uses it as
            // a flat amount.
            int type = temp.mAtkData.bufftype; //增减buff 绝对值 or  百分比

            float valueChange = (float)temp.mAtkData.buffValue1;
            if (type == 1)
            {
                valueChange = GetPercentValue(temp.mBuffEnum, valueChange);
            }

            // Integer stats take the truncated amount, while speed uses the full float. For
            // example, 10% on Attack 205 gives 20.5: Attack gains 20, but 10% on speed 80 adds the
            // full 8.0.
            int value = (int)valueChange;
            

            switch (temp.mBuffEnum)
            {
                case BuffEnum.Up_MaxHp:
                    _maxHP += value;
                    break;
                
                case BuffEnum.Down_Atk:
                    _Attack -= value;
                    break;

                case BuffEnum.Up_Atk:
                    _Attack += value;
                    break;

                case BuffEnum.Up_Def:
                    _def += value;
                    break;

                case BuffEnum.Down_Speed:
                    _moveSpeed -= valueChange;
                    break;

                case BuffEnum.Up_Speed:
                    _moveSpeed += valueChange;
                    break;

                default:
                    Debug.LogError("Buff Type Error!");
                    break;
            }
        }


        // Only the d_ fields are written. The base fields read above stay untouched, which is why
        // every recalculation can start fresh.
        mRoleData.d_maxHP = _maxHP;
        mRoleData.d_Attack = _Attack;
        mRoleData.d_def = _def;

        UnitRole mUR = mUnit as UnitRole;
        mUR.SetMoveSpeed(_moveSpeed);


        

        //广播 动态属性 更新
        mUnit.BroadcastEvent(EventMSG_Key.Unit_Buff_UpdateAttribute, null);
    }


    private float GetPercentValue(BuffEnum _Buffenum, float _value)
    {
        // Divides by 100 first, so buffValue1 = 15 on Attack 200 gives 200 * 0.15 = 30. A kind not
        // listed logs an error and returns 0.
        _value = _value / 100;
        float resultValue = 0;

        UnitRoleDynamicData mRoleData = mUnit.mRoleData;

        switch (_Buffenum)
        {
            case BuffEnum.Up_MaxHp:
                resultValue = mRoleData.maxHP * _value;
                break;

            case BuffEnum.Down_Atk:
            case BuffEnum.Up_Atk:
                resultValue = mRoleData.Attack * _value;
                break;

            case BuffEnum.Down_Speed:
            case BuffEnum.Up_Hrr:
            case BuffEnum.Up_Speed:
                resultValue = mRoleData.moveSpeed * _value;
                break;

            case BuffEnum.Up_Def:
                resultValue = mRoleData.def * _value;
                break;
                
            default:
                Debug.LogError("Buff Type Error!");
                break;
        }

        return resultValue;
    }

    public override void EnterState()
    {
        HandleAllBuffEnter();

        mUnit.BroadcastEvent(EventMSG_Key.Unit_Buff_UpdateEffect, null);
    }

    public override void ExitState()
    {
        

    }

    public override void Update()
    {
        base.Update();

        //更新时间 ,更新buff
        bool hasExitBuff = false;

        for(int i = 0; i < mBuffList.Count; i++)
        {
            UBuffContainer temp = mBuffList[i];

            temp.mLeftTime -= TimeInfoMgrBattle.deltaTime;

            if (0 >= temp.mLeftTime)   // 结束buff
            {
                hasExitBuff = true;
                // RemoveAt followed by i-- keeps the next buff from being skipped.
                mBuffList.RemoveAt(i);
                i--;                
            }
        }

        // Stats are recomputed only when something expired. Frames where buffs merely age skip the
        // recalculation.
        if (hasExitBuff)
        {
            HandleAllBuffEnter();

            mUnit.BroadcastEvent(EventMSG_Key.Unit_Buff_UpdateEffect, null);
        }

        if(mBuffList.Count <= 0)
        {
            mIsEnd = true;
        }
    }

    public override void ForceOutState()
    {
        // Clearing before recomputing writes the plain base stats back into the d_ fields and into
        // speed.
        mBuffList.Clear();

        HandleAllBuffEnter();

        mIsEnd = true;
    }
}
