using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 指令基类
/// </summary>
public class CommandBase
{

}

#region 
/// <summary>
/// CellPlayerNorAttack reloads the player's skill data from mSkillPlayer on this command.
/// </summary>
public class ResetSkillCommand : CommandBase
{
}

/// <summary>
/// 按键指令类 普通攻击
/// 有标记
/// </summary>
public class AttackCommand : CommandBase
{
    /// <summary>
    /// Must be non-null; the receiver reads isDead without a null check.
    /// </summary>
    public Unit mTarget;
}

/// <summary>
/// 按键指令类 技能
/// </summary>
public class ManualAttackCommand : CommandBase
{
}


/// <summary>
/// business logic
/// </summary>
public class ChangeAIStateCommand : CommandBase
{
    /// <summary>
    /// CellPlayerPVPAutoFight assigns this to its AI state directly.
    /// </summary>
    public AIStateEnum mAIState;
}

/// <summary>
/// Birth Process
/// </summary>
public class BirthCommand : CommandBase
{
    /// <summary>
    /// CellMove uses this as its patrol origin.
    /// </summary>
    public Vector3 mBirthPos;
}

/// <summary>
/// 主人驱动指令类
/// </summary>
public class MasterCommand : CommandBase
{
    public Unit mMaster;
}

/// <summary>
/// 召唤驱动指令类
/// </summary>
public class SummonerCommand : CommandBase
{
    public List<Unit> mSummonlist;
    public SkillData mSkillContainer;
}
#endregion
