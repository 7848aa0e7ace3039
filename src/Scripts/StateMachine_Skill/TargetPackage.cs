/*
 * Wraps one Unit and keeps it as UnitPlayer when it is one, else null. The node getters return
 * null when the unit or its mRoot is missing. IsUnitDead also counts a missing mMachine as dead.
 */
using UnityEngine;

/// <summary>攻击目标包: 目标单位 (士兵) 与取它的节点/状态的便捷方法</summary>
public class TargetPackage
{
    public Unit mUnit;
    public UnitPlayer mUnitPlayer;

    public TargetPackage(Unit _unit)
    {
        mUnit = _unit;
        mUnitPlayer = _unit as UnitPlayer;
    }

    public bool isNull()
    {
        return mUnit == null || mUnit.mRoot == null;
    }

    public bool IsUnitDead()
    {
        return mUnit == null || mUnit.mMachine == null || mUnit.isDead;
    }

    public GameObject GetGameObject()
    {
        return isNull() ? null : mUnit.mRoot;
    }

    public Transform GetTransform()
    {
        return isNull() ? null : mUnit.mRoot.transform;
    }
}
