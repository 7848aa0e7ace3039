/*
 * Owns at most one BattleSystem at a time: DoStart replaces any previous battle, Update ticks it
 * each frame, and OnDestroy tears it down with the component.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>挂在战斗界面根节点上: DoStart 用各站位的士兵位置创建战斗系统, 之后每帧驱动它</summary>
public class BattleMono : MonoBehaviour
{
    private BattleSystem mBattle;

    /// <param name="_dicPos">站位 (负数我方) -> 该站位的士兵位置节点</param>
    public void DoStart(Dictionary<int, List<Transform>> _dicPos)
    {
        // Destroy the old battle first, so its subsystems stop before the new one takes over
        // BattleSystem.instance.
        if (mBattle != null)
        {
            mBattle.Destory();
        }
        mBattle = new BattleSystem(gameObject, _dicPos);
    }

    void Update()
    {
        if (mBattle != null)
        {
            mBattle.Update();
        }
    }

    void OnDestroy()
    {
        if (mBattle != null)
        {
            mBattle.Destory();
            mBattle = null;
        }
    }
}
