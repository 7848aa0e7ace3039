/*
 * Gives a battle unit range queries against the live units of the opposing side, measured as 3D
 * distance between root transforms. EnableForTime starts a countdown that Update reduces by battle
 * delta time, and enable reads true once it reaches zero. The target queries do not check enable
 * themselves.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 持续状态, 视野: 在 distance 范围内找敌对阵营的活着的单位; 可暂时关闭 (EnableForTime)
/// </summary>
public class USContinue_FieldOfView : UStateContinue
{
    public static string Name = "USContinue_FieldOfView";

    /// <summary>视野半径</summary>
    public float distance = 10f;
    private float mDisableTime;

    public USContinue_FieldOfView() : base(Name)
    {
    }

    public bool enable
    {
        get { return mDisableTime <= 0; }
    }

    /// <summary>关闭视野一段时间</summary>
    public void EnableForTime(float _time)
    {
        // Overwrites any remaining countdown rather than adding to it. A zero or negative time
        // turns the view back on at once.
        mDisableTime = _time;
    }

    public override void Update()
    {
        if (mDisableTime > 0)
        {
            mDisableTime -= TimeInfoMgrBattle.deltaTime;
        }
    }

    /// <summary>视野内最近的敌人</summary>
    public UnitRole getFovTarget_Alert_Min()
    {
        return getFovTarget_Alert_Min(distance);
    }

    /// <summary>给定范围内最近的敌人</summary>
    public UnitRole getFovTarget_Alert_Min(float _range)
    {
        UnitRole best = null;
        float bestDis = float.MaxValue;
        foreach (UnitRole role in GetEnemies())
        {
            float dis = Distance(role.mRoot.transform);
            // The range test is inclusive and the nearest test is strict. With enemies at 4 and 7
            // and range 5, the one at 4 is returned; range 3 gives null; on a tie the first one
            // listed stays.
            if (dis <= _range && dis < bestDis)
            {
                best = role;
                bestDis = dis;
            }
        }
        return best;
    }

    /// <summary>目标是否在攻击范围内</summary>
    public bool getFovTarget_HasTarget(Transform _target, float _range)
    {
        return _target != null && Distance(_target) <= _range;
    }

    /// <summary>敌人是否活着且在技能攻击范围内</summary>
    public bool ChekcFovTarget_SkillAtkRange(UnitRole _target, float _range)
    {
        return _target != null && !_target.isDead && _target.mRoot != null && Distance(_target.mRoot.transform) <= _range;
    }

    private float Distance(Transform _target)
    {
        return Vector3.Distance(mUnit.mRoot.transform.position, _target.position);
    }

    private List<UnitRole> GetEnemies()
    {
        UnitRole self = mUnit as UnitRole;
        if (self == null || BattleSystem.instance == null)
        {
            // There are no enemies when this unit is not a UnitRole or no battle is running.
            return new List<UnitRole>();
        }
        return BattleSystem.instance.mRoleSys.GetOpposedListLive(self);
    }
}
