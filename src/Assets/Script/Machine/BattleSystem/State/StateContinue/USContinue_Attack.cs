/*
 * Tracks the current step of an attack combo. EnterState sets mAtkLevel to -1. Each
 * GetNextAtkLevel call moves it up by one, wraps back to 0 once it passes mMaxContinueCount, and
 * opens a 2-second window. Update counts that window down with battle time and sets the level back
 * to -1 when it runs out, so the next attack starts the combo again.
 */
using UnityEngine;

/// <summary>
/// 攻击连段
/// </summary>

public class USContinue_Attack : UStateContinue
{
    public const string MyName = "USContinue_Attack";

    float mLeftTime;
    int mAtkLevel = -1;
    int mMaxContinueCount = 1;

    /// <summary>
    /// Shows the level GetNextAtkLevel would return next, without changing anything. With a maximum
    /// of 2 the levels run 0, 1, 2, then 0.
    /// </summary>
    public int atkIndex
    {
        get {
            int temp2 = mAtkLevel + 1;
            if (temp2 > mMaxContinueCount)
            {
                temp2 = 0;
            }

            return temp2;
        }
    }

    public int maxLevel
    {
        get { return mMaxContinueCount; }
    }

    public void SetMaxContinueCount(int level)
    {
        mMaxContinueCount = level;

        if (mMaxContinueCount <= 0)
        {
            mMaxContinueCount = 1;
        }
    }

    public USContinue_Attack() : base(MyName)
    {

    }

    public override void Combine(UStateContinue _predata)
    {
        USContinue_Attack temp = _predata as USContinue_Attack;
        if (temp != null)
        {

        }
    }

    public override void EnterState()
    {
        mAtkLevel = -1;
    }

    public override void ExitState()
    {
        

    }

    public int GetNextAtkLevel()
    {
        mAtkLevel++;

        if (mAtkLevel > mMaxContinueCount)
        {
            mAtkLevel = 0;
        }

        mLeftTime = 2;

        return mAtkLevel;
    }

    public void RecoverContinueTime()
    {
        mLeftTime = 0.9f;
    }

    public override void Update()
    {
        mLeftTime -= TimeInfoMgrBattle.deltaTime;

        if(mLeftTime <= 0)
        {
            mAtkLevel = -1;
        }
    }
}
