/*
 * Builds unit AI out of cells. AIBase passes every command to each registered cell and ticks them
 * in the order they were added, and falls back to idle when no auto-fight cell acts. AIPlayer
 * always has a normal attack cell and adds one auto-fight cell the first time PVP auto control is
 * chosen. SkillAI keeps a unit's NormalSkill entries and picks one by weighted random among those
 * allowed by cooldown, use count, health threshold and, optionally, range.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 单位 AI: 由若干行为单元 (CellBase) 组成, 每帧驱动它们, 把指令交给它们; 记录 AI 状态、控制方式与当前目标
/// </summary>
public class AIBase
{
    protected Unit mUnit;
    protected List<CellBase> mCells = new List<CellBase>();

    public AIStateEnum AIState = AIStateEnum.None;
    public AIControlStateEnum AIControlState = AIControlStateEnum.None;
    public UnitRole target;

    public virtual void Initial(Unit _unit)
    {
        mUnit = _unit;
    }

    protected void AddCell(CellBase _cell)
    {
        // Cells are initialised with the unit stored by Initial, so Initial must run before
        // AddCell.
        _cell.Initial(mUnit, this);
        mCells.Add(_cell);
    }

    public void ExeCommand(CommandBase _cmd)
    {
        for (int i = 0; i < mCells.Count; i++)
        {
            // Every cell receives every command, in registration order.
            mCells[i].HandleCommand(_cmd);
        }
    }

    public virtual void UpdateEx()
    {
        for (int i = 0; i < mCells.Count; i++)
        {
            mCells[i].UpdateEx();
        }
    }

    /// <summary>当前状态结束后的默认行为: 自动战斗单元有事可做就做, 否则待机</summary>
    public virtual void DefultAI()
    {
        for (int i = 0; i < mCells.Count; i++)
        {
            CellPlayerPVPAutoFight auto = mCells[i] as CellPlayerPVPAutoFight;
            // Auto-fight acts only under PVPAuto control; the first cell whose DefultAction
            // returns true ends the search.
            if (auto != null && AIControlState == AIControlStateEnum.PVPAuto && auto.DefultAction())
            {
                return;
            }
        }
        // Otherwise a live unit with a state machine goes back to idle; a dead unit keeps its
        // state.
        if (mUnit != null && mUnit.mMachine != null && !mUnit.isDead)
        {
            mUnit.mMachine.ConvertStateAnimation(EnumUnitState.idle);
        }
    }

    public virtual void Destory()
    {
        for (int i = 0; i < mCells.Count; i++)
        {
            mCells[i].Destory();
        }
        // Cells are destroyed and dropped, and the target is cleared, so the AI holds no
        // references afterwards.
        mCells.Clear();
        target = null;
    }
}

/// <summary>玩家士兵的 AI: 普通攻击单元; 切到 PVP 自动战斗时加上自动战斗单元</summary>
public class AIPlayer : AIBase
{
    private CellPlayerPVPAutoFight mAutoFight;

    public override void Initial(Unit _unit)
    {
        base.Initial(_unit);
        AddCell(new CellPlayerNorAttack());
    }

    public void SetControlType(AIControlStateEnum _control)
    {
        AIControlState = _control;
        if (_control == AIControlStateEnum.PVPAuto)
        {
            // Created once and kept; switching away from PVPAuto leaves the cell registered, but
            // DefultAI ignores it unless control is PVPAuto again.
            if (mAutoFight == null)
            {
                mAutoFight = new CellPlayerPVPAutoFight();
                AddCell(mAutoFight);
            }
            AIState = AIStateEnum.AlertWatch;
        }
        else
        {
            AIState = AIStateEnum.None;
        }
    }
}

/// <summary>技能 AI: 记下士兵的主动技能 (按血量条件与权重), 选出此刻可以对目标释放的技能</summary>
public class SkillAI
{
    private List<SkillWeightAI> mSkills = new List<SkillWeightAI>();

    public void InitPlayerSkillData(UnitSkillPlayer _skills)
    {
        mSkills.Clear();
        foreach (SkillData skill in _skills.allSkill)
        {
            if (skill.mUseType != EnumSkillUseType.NormalSkill)
            {
                continue;
            }
            SkillWeightAI w = new SkillWeightAI();
            w.mSkill = skill;
            // Each skill gets a 100 percent threshold (usable at any health) and a count of -1,
            // which is never decremented, so it stays unlimited.
            w.mLifePercent = 100;
            w.mCountLimit = -1;
            w.mWeight = skill.upgrade_data.weight;
            mSkills.Add(w);
        }
    }

    /// <summary>血量百分比不高于技能条件、冷却好、(需要时) 目标在射程内的技能中按权重随机选一个</summary>
    public SkillWeightAI GetCanUseSkill(float _lifePercent, UnitRole _target, USContinue_FieldOfView _fov, bool _checkRange)
    {
        List<SkillWeightAI> can = new List<SkillWeightAI>();
        int total = 0;
        foreach (SkillWeightAI w in mSkills)
        {
            // _lifePercent is a 0..1 fraction compared against a 0..100 threshold: at 0.6 health,
            // 60 > 100 is false, so the skill stays. A count of exactly 0 excludes a skill.
            if (!w.mSkill.CDOver || w.mCountLimit == 0 || _lifePercent * 100 > w.mLifePercent)
            {
                continue;
            }
            if (_checkRange && !_fov.ChekcFovTarget_SkillAtkRange(_target, (float)w.mSkill.upgrade_data.rRange))
            {
                continue;
            }
            can.Add(w);
            // Weights below 1 count as 1, so every eligible skill has a chance.
            total += Mathf.Max(w.mWeight, 1);
        }
        if (can.Count == 0)
        {
            return null;
        }
        // With weights 3 and 1, total is 4 and r is 0..3: r of 0 to 2 picks the first skill, and r
        // of 3 picks the second.
        int r = Random.Range(0, total);
        foreach (SkillWeightAI w in can)
        {
            r -= Mathf.Max(w.mWeight, 1);
            if (r < 0)
            {
                // A limited skill uses up one count when it is picked.
                if (w.mCountLimit > 0) w.mCountLimit--;
                return w;
            }
        }
        return can[can.Count - 1];
    }
}
