// Enums of the battle replay (units, buffs, effects, AI, process), beside their relatives in BattleEnums.cs.

/// <summary>单位状态 (UnitStateTable 给每个状态分层级与权重)</summary>
public enum EnumUnitState
{
    None = -1,
    idle = 0,
    Born = 1,
    Move = 2,
    RunAway = 3,
    pre_Attack = 4,
    nor_Attack = 5,
    injure = 6,
    Obstacle_Skill = 7,
    skill_Attack = 8,
    Control = 9,
    NotOperate = 10,
    Dead = 11,
}

/// <summary>动画状态; 技能表 animState 直接转成此枚举, &lt;= 0 表示无动作 (buff 技能), -1 表示不播放</summary>
public enum AnimStateEnum
{
    None = -1,
    idle = 0,
    run = 1,
    walk = 2,
    attack1 = 3,
    attack2 = 4,
    injured = 5,
    die = 6,
    beHitBack = 7,
    fightIdle = 8,
    all = 9,
}

/// <summary>buff 类型, 值即 buff 表 (BuffDataList) 的 id, ATKPropertyData.buffid 直接转成此枚举</summary>
public enum BuffEnum
{
    None = 0,
    Down_Atk = 500001,
    Down_Speed = 500002,
    Up_Atk = 500003,
    Up_Def = 500004,
    Up_Speed = 500005,
    Up_MaxHp = 500006,
    Up_Hrr = 500007,
    Invincible = 500008,
    CDDown = 500009,
    Poison = 500010,
    Wounded = 500011,
}

/// <summary>战报效果的处理方式: trigger 触发时显示, obtain 获得 buff 时显示</summary>
public enum BuffHandleTypeEnum
{
    trigger = 0,
    obtain = 1,
}

/// <summary>两个控制 buff 相遇时的处理 (UBuffTable 冲突表)</summary>
public enum BuffControlWorkEnum
{
    None = 0,
    Add = 1,
    Reset = 2,
    Cover = 3,
    Block = 4,
    Neither = 5,
}

/// <summary>霸体类型</summary>
public enum BuffSuperArmorTypeEnum
{
    None = 0,
    Normal = 1,
    Boss = 2,
}

/// <summary>技能的使用方式</summary>
public enum EnumSkillUseType
{
    NormalSkill = 0,
    NormalHit = 1,
}

/// <summary>AI 的行动状态</summary>
public enum AIStateEnum
{
    None = 0,
    AlertWatch = 1,
    InAction = 2,
    Breakaway = 3,
}

/// <summary>AI 的控制方式</summary>
public enum AIControlStateEnum
{
    None = 0,
    PVPAuto = 1,
}

/// <summary>阵营: batpos &lt;= 0 左方, 其余右方</summary>
public enum CampEnum
{
    left = 0,
    right = 1,
}

/// <summary>特效播放阶段</summary>
public enum EffectPlayTypeEnum
{
    ReleseEffect = 0,
    AttackEffect = 1,
    HitEffect = 2,
}

/// <summary>特效挂点类型, 值即特效表 hangType (8 = 目标根节点, 必须有目标)</summary>
public enum EffectHangTypeEnum
{
    Root_Move = 1,
    Root_Move_Rotation = 2,
    Root_Out = 3,
    Hand_Move_Rotation = 4,
    Hand_Out = 5,
    Weapon_Move_Rotation = 6,
    Weapon_Out = 7,
    Target_Root_Out = 8,
    Target_Root_Move = 9,
    Collider_Pos = 10,
    Target_Root_Out_noRotation = 11,
    SelfCenter = 12,
    ReleseUnit = 13,
    SelfPenXie = 14,
    Middle_Skill = 15,
    TB_Skill = 16,
    attack = 17,
    skill = 18,
    standby = 19,
    walk = 20,
    buff = 21,
    hit = 22,
    dead = 23,
    attack_out = 24,
}

/// <summary>战斗类型 (决定 Bat_ProcessFight 的流程)</summary>
public enum BattleTypeEnum
{
    Normal = 0,
    PVP3 = 1,
}

/// <summary>战斗中的当前状态</summary>
public enum BattleState
{
    None = 0,
    Move = 1,
    Fight = 2,
}

/// <summary>战斗结果: 0 失败 1 胜利 2 平局 (同 ToolsEx.getReprotResultType)</summary>
public enum BattleResultType
{
    Lose = 0,
    Win = 1,
    Draw = 2,
}

/// <summary>碰撞事件的主体类型</summary>
public enum ColliderEventType
{
    None = 0,
    Unit = 1,
    Effect = 2,
}

/// <summary>音效分类 (GraphTools.PlaySound 的第一个参数)</summary>
public enum AudioType
{
    UI = 0,
    HeroJob = 1,
}
