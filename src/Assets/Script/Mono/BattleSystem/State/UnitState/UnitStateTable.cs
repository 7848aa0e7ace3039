/*
 * A static table giving each unit state its layer and its weight within that layer.
 * UnitStateMachine compares these to decide whether a new state may interrupt the current one. The
 * single instance fills the table when the type is first used. Looking up a state that is not
 * registered logs an error and returns null.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 层级表单
/// </summary>
public class UnitStateTable  // 全局单例
{
    Dictionary<EnumUnitState, UnitStateWeight> mDicState;

    public UnitStateTable()
    {
        mDicState = new Dictionary<EnumUnitState, UnitStateWeight>();
        Init();
    }

    public static UnitStateTable instance = new UnitStateTable();

    public UnitStateWeight GetStateSet(EnumUnitState _state)
    {
        UnitStateWeight temp;
        bool flag = mDicState.TryGetValue(_state, out temp);
        if (flag)
        {
            return temp;
        }
        Debug.LogError("没有" + _state.ToString() + "这个状态！");

        return null;
    }

    void Init()
    {
        AddOne(EnumUnitState.idle, UnitSateLayerEnum.Base, 0);
        AddOne(EnumUnitState.Born, UnitSateLayerEnum.Base, 1);

        AddOne(EnumUnitState.Move, UnitSateLayerEnum.Nor_Action, 0);
        AddOne(EnumUnitState.RunAway, UnitSateLayerEnum.Nor_Action, 1);

        AddOne(EnumUnitState.pre_Attack, UnitSateLayerEnum.Advance_Action, 0);
        AddOne(EnumUnitState.nor_Attack, UnitSateLayerEnum.Advance_Action, 1);

        AddOne(EnumUnitState.injure, UnitSateLayerEnum.Obstacle, 0);
        AddOne(EnumUnitState.Obstacle_Skill, UnitSateLayerEnum.Skill_Obstacle, 0);
        // Within a layer, weight decides. skill_Attack (1) can interrupt Obstacle_Skill (0) in
        // Skill_Obstacle, but not the reverse.
        AddOne(EnumUnitState.skill_Attack, UnitSateLayerEnum.Skill_Obstacle, 1);
        AddOne(EnumUnitState.Control, UnitSateLayerEnum.Control_Obstacle, 0);
        
        AddOne(EnumUnitState.NotOperate, UnitSateLayerEnum.NotOps_Obstacle, 0);

        AddOne(EnumUnitState.Dead, UnitSateLayerEnum.Absolute, 0);
    }

    void AddOne(EnumUnitState _state, UnitSateLayerEnum _Layer, int _level)
    {
        // Dictionary.Add throws on a duplicate key, so each state can be registered only once.
        mDicState.Add(_state, new UnitStateWeight(_state, _Layer, _level));
    }
}

/// <summary>
/// 层级权重
/// </summary>
public class UnitStateWeight
{
    public EnumUnitState mStateEnum;
    public UnitSateLayerEnum mLayer;
    public int mLayer_weight;//权重

    public UnitStateWeight(EnumUnitState _state, UnitSateLayerEnum _Layer, int _level)
    {
        mStateEnum = _state;
        mLayer = _Layer;
        mLayer_weight = _level;
    }

    public int layerindex
    {
        get
        {
            // The numeric value of the layer enum; layer comparisons follow this order.
            return (int)mLayer;
        }
    }
}
