/*
 * Supplies scaled frame times to battle code and runs delayed or repeating callbacks on that
 * clock. ExeDelayFun and ExeUpdateFun append entries with increasing ids to one list, and Update,
 * called each frame after initTime, measures the raw frame interval and then ticks the entries by
 * deltaTime. The static deltaTime and fiexeddeltaTime multiply Unity's times by a pause scale that
 * SetPause switches between 0 and 1, while deltaTime_1 to deltaTime_3 scale the measured interval
 * by their own factors and ignore pause.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TimeInfoMgrBattle
{
    public static TimeInfoMgrBattle instance = new TimeInfoMgrBattle();
    float mTimeScale = 1;
    float mTimeScale1 = 1;
    float mTimeScale2 = 1;
    float mTimeScale3 = 1;

    /// <summary>
    /// 1 while running and 0 while paused, so deltaTime and fiexeddeltaTime drop to zero during a
    /// pause.
    /// </summary>
    float mPauseScale = 1;

    /// <summary>
    /// Raw interval between Update calls, measured from Time.time; initTime seeds it.
    /// </summary>
    float mOrgDelatTime;
    float mLastTime;


    List<TimeCountStruct> mTimeList;
    /// <summary>
    /// Next id to hand out; ids start at 0 and only increase.
    /// </summary>
    long ID;

    bool misPause;

    public TimeInfoMgrBattle()
    {
        ID = 0;
        mTimeList = new List<TimeCountStruct>();
        misPause = false;
    }
    public long ExeDelayFun(float delay, Action action, string scenename="")
    {
        long Time_id;
        Time_id = ID;
        ID++;
        TimeCountStruct Time_Git = new TimeCountStruct();
        Time_Git.id = Time_id;
        // A count of 1 makes the entry fire once and then be removed.
        Time_Git.count = 1;
        Time_Git.leftTime = delay;
        Time_Git.mAction = action;
        Time_Git.spanTime = 0;
        Time_Git.scene_name = scenename;
        mTimeList.Add(Time_Git);

        return Time_id;
    }

    public long ExeUpdateFun(float delay, float timespan, Action action,string sceneName="")
    {
        long Time_id;
        Time_id = ID;
        ID++;
        TimeCountStruct Time_Git = new TimeCountStruct();
        Time_Git.id = Time_id;
        // Int32.MaxValue makes the entry repeat for as long as the game runs: it first waits
        // delay, then timespan between calls, e.g. delay 1 and span 0.5 fire at about 1, 1.5 and 2
        // s.
        Time_Git.count = Int32.MaxValue;
        Time_Git.leftTime = delay;
        Time_Git.spanTime = timespan;
        Time_Git.mAction = action;
        Time_Git.scene_name = sceneName;
        mTimeList.Add(Time_Git);

        return Time_id;
    }

    public void initTime()
    {
        // Seeds 0.1 so the deltaTime_* values are usable before the first Update.
        mOrgDelatTime = 0.1f;
        // Starting from now keeps the first measured interval from covering the time before battle
        // began.
        mLastTime = Time.time;
    }

    public void Update()
    {
        float now = Time.time;
        mOrgDelatTime = now - mLastTime;
        mLastTime = now;

        Update_Time();
    }

   
    void Update_Time()
    {
        if (misPause)
        {
            return;
        }

        // Count is re-read each pass, so entries added by a callback during the loop are ticked in
        // the same frame.
        for (int i = 0; i < mTimeList.Count; i++)
        {
            TimeCountStruct Git_temp = mTimeList[i];
            // Uses the scaled, pausable deltaTime, so timers also slow with mTimeScale.
            Git_temp.leftTime -= TimeInfoMgrBattle.deltaTime;
            if (Git_temp.leftTime > 0)
            {
                continue;
            }

            // In the Windows editor a throwing callback propagates; elsewhere the error is logged
            // and the loop carries on with the next entry.
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {

                // An entry tied to a scene runs only while that scene is current; otherwise the
                // firing is skipped but still counted.
                if (Git_temp.scene_name != string.Empty)
                {
                    if (Git_temp.scene_name == SceneEx.Current.SceneName)
                    {
                        Git_temp.mAction();
                    }
                }
                else
                {
                    Git_temp.mAction();
                }
            }
            else
            {
                try
                {
                    if (Git_temp.scene_name != string.Empty)
                    {
                        if (Git_temp.scene_name == SceneEx.Current.SceneName)
                        {
                            Git_temp.mAction();
                        }
                    }
                    else
                    {
                        Git_temp.mAction();
                    }
                }
                catch (Exception e)
                {
                    Debug.LogError("TimeMgr Error!" + e);
                }
            }

            // The timer restarts from spanTime and any overshoot below zero is dropped, so
            // repeating timers drift slightly later each time.
            Git_temp.leftTime = Git_temp.spanTime;
            Git_temp.count--;
            if (Git_temp.count <= 0)
            {
                mTimeList.RemoveAt(i);
                // Stepping back keeps the index on the element that slid into the removed slot.
                i--;
            }
        }
    }

    public void SetPause(bool _pause)
    {
        misPause = _pause;

        if (_pause)
        {
            mPauseScale = 0.0f;
        }
        else
        {
            mPauseScale = 1.0f;
        }
    }

    #region fixedTimeInfo
    public static float fiexeddeltaTime
    {
        // Only the pause scale applies to the fixed step; mTimeScale does not.
        get { return Time.fixedDeltaTime * (TimeInfoMgrBattle.instance.mPauseScale); }
    }
    #endregion

    #region TimeInfo
    public static float deltaTimeScale
    {
        set
        {
            TimeInfoMgrBattle.instance.mTimeScale = value;
        }
    }
    public static float deltaTime
    {
        get
        {
            // Example: Time.deltaTime 0.02 with mTimeScale 0.5 gives 0.01, and 0 while paused.
            return Time.deltaTime * (TimeInfoMgrBattle.instance.mTimeScale) * (TimeInfoMgrBattle.instance.mPauseScale);
        }
    }

    public static float deltaTimeScale_1
    {
        set
        {
            TimeInfoMgrBattle.instance.mTimeScale1 = value;
        }
    }
    public static float deltaTime_1
    {
        get
        {
            // Built from the measured interval, so pause does not stop these clocks.
            return TimeInfoMgrBattle.instance.mOrgDelatTime * (TimeInfoMgrBattle.instance.mTimeScale1);
        }
    }

    public static float deltaTimeScale_2
    {
        set
        {
            TimeInfoMgrBattle.instance.mTimeScale2 = value;
        }
    }
    public static float deltaTime_2
    {
        get
        {
            return TimeInfoMgrBattle.instance.mOrgDelatTime * (TimeInfoMgrBattle.instance.mTimeScale2);
        }
    }

    public static float deltaTimeScale_3
    {
        set
        {
            TimeInfoMgrBattle.instance.mTimeScale3 = value;
        }
    }
    public static float deltaTime_3
    {
        get
        {
            return TimeInfoMgrBattle.instance.mOrgDelatTime * (TimeInfoMgrBattle.instance.mTimeScale3);
        }
    }

    #endregion
}
