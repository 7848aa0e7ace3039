/*
 * Builds and runs the battle replay. BattleSystem publishes itself as the static instance, derives
 * position data from the slot transforms, and wires the event, effect, role, skill, attack and
 * process subsystems in a fixed order before starting the fight process. Battle_RoleSys spawns one
 * soldier per usable slot for each hero, tracks each hero's remaining troops by position, and
 * plays a report skill by pairing the caster's live soldiers with target soldiers round-robin.
 * Destory shuts everything down once; after that, Update and listener changes do nothing.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战斗总系统 (战报回放时由 BattleMono 创建): 事件、特效、角色、技能、攻击、流程各子系统, 每帧由 BattleMono 驱动
/// </summary>
public class BattleSystem
{
    public static BattleSystem instance;
    /// <summary>预战斗数据 (站位与英雄)</summary>
    public static PreBattleData mPreData;

    public EventSystemEx mEventSys;
    public EffectSystem m_effectSys;
    public Battle_RoleSys mRoleSys;
    /// <summary>可行走的战斗场景; 战报回放没有, 为空</summary>
    public Battle_SceneSys mSceneSys;
    public SkillSystem mSkillSys;
    public AttackerSystem mAttackSys;
    public Bat_ProcessFight mBattleProcess;
    public bool mCanControl;

    private bool mIsDestory;

    public BattleSystem(GameObject _root, Dictionary<int, List<Transform>> _dicPos)
    {
        // instance always points at the newest battle; constructing another one replaces it.
        instance = this;
        mPreData = new PreBattleData();
        mPreData.InitData(_dicPos);

        mEventSys = new EventSystemEx();
        m_effectSys = new EffectSystem();
        m_effectSys.Init(_root, null);
        mRoleSys = new Battle_RoleSys();
        mSkillSys = new SkillSystem();
        // Order matters: RoleSys gets the effect and skill systems through Init before
        // CreateRoles, which spawns units with mEffectSys and assigns their skills through
        // mSkillSys.
        mSkillSys.Init(mRoleSys);
        mAttackSys = new AttackerSystem();
        mAttackSys.Init(this);
        mRoleSys.Init(m_effectSys, mSkillSys);
        mRoleSys.CreateRoles(mPreData);

        // The fight process is created and started last, once the roles exist.
        mBattleProcess = new Bat_ProcessFight(this);
        mBattleProcess.Init(BattleTypeEnum.Normal);
        mBattleProcess.Start();
    }

    public void Update()
    {
        if (mIsDestory)
        {
            return;
        }
        mRoleSys.Update();
        mBattleProcess.Update();
    }

    public void AddEventListen(string _name, Event_Void_EventHandlerParam _callback)
    {
        if (!mIsDestory) mEventSys.AddEventListen(_name, _callback);
    }

    public void DeleteEventListen(string _name, Event_Void_EventHandlerParam _callback)
    {
        if (!mIsDestory) mEventSys.DeleteEventListen(_name, _callback);
    }

    public void Destory()
    {
        if (mIsDestory)
        {
            return;
        }
        // The flag is set before teardown, so repeated calls return early and Update and listener
        // calls stop at once.
        mIsDestory = true;
        mBattleProcess.Destory();
        mRoleSys.Destory();
        mAttackSys.Destory();
        mSkillSys.Destory();
        m_effectSys.Destory();
        mEventSys.Destory();
    }
}

/// <summary>
/// 角色系统: 按站位 (batpos) 管理每个英雄的士兵单位, 执行战报里的一次技能/攻击
/// </summary>
public class Battle_RoleSys : BaseSys
{
    /// <summary>站位 -> 该英雄的士兵</summary>
    public Dictionary<int, List<UnitPlayer>> allPlayerDic = new Dictionary<int, List<UnitPlayer>>();
    /// <summary>站位 -> 剩余兵力</summary>
    private Dictionary<int, int> mHeroSoldier = new Dictionary<int, int>();
    private EffectSystem mEffectSys;
    private SkillSystem mSkillSys;
    /// <summary>
    /// Ids start at 1 and increase by one for each soldier created, across all heroes.
    /// </summary>
    private int mNextId = 1;

    /// <summary>一次普通攻击/技能的表现时间 (秒)</summary>
    private const float AttackTime = 1.5f;
    private const float SkillTime = 2.0f;
    /// <summary>
    /// Also waited when the caster has no soldiers, and for effects that are neither normal attacks
    /// nor skills.
    /// </summary>
    private const float BuffTime = 1.0f;

    public void Init(EffectSystem _eftSys, SkillSystem _skillSys)
    {
        mEffectSys = _eftSys;
        mSkillSys = _skillSys;
    }

    /// <summary>每个英雄在自己站位的每个士兵位置上生成一个士兵 (模型为士兵表的 model)</summary>
    public void CreateRoles(PreBattleData _data)
    {
        foreach (PvpRolePOD pod in _data.rolePosList.Values)
        {
            List<UnitPlayer> list = new List<UnitPlayer>();
            // Every hero gets a list (possibly empty) and a troop count, even when the scene has
            // no slots for its position.
            allPlayerDic[pod.batpos] = list;
            mHeroSoldier[pod.batpos] = pod.heroSD.soldierBegin;
            List<Transform> slots;
            if (!_data.dicPos.TryGetValue(pod.batpos, out slots))
            {
                continue;
            }
            // Soldiers are capped by both the hero's position list and the scene slots: 5
            // positions but 3 slots gives 3 soldiers.
            int count = Mathf.Min(pod.posList.Count, slots.Count);
            for (int i = 0; i < count; i++)
            {
                GameObject model = Res.Singleton.InstantiateModel(pod.name);
                if (model == null)
                {
                    // If the model cannot be instantiated, an empty GameObject with that name is
                    // used, so the unit still exists.
                    model = new GameObject(pod.name);
                }
                GraphTools.ResetTransformParent(model.transform, slots[i]);
                UnitPlayer up = new UnitPlayer();
                up.init(model, mEffectSys, pod, mNextId++);
                List<PreDataSkill> skills = PreDataSkill.GetDataBySkillPOD(pod.skills);
                foreach (PreDataSkill s in skills)
                {
                    // Every skill is marked NormalHit, whatever its table type.
                    s.mUseType = EnumSkillUseType.NormalHit;
                }
                mSkillSys.SetPlayerSkills(up, skills);
                list.Add(up);
            }
        }
    }

    /// <summary>
    /// 表现战报里的一个技能: 释放者的士兵对目标英雄的士兵攻击 (结果在命中时或表现时间到时显示); 返回表现时间
    /// </summary>
    public float ExeRoleAction(c_WarSkillEffect _skill)
    {
        // The caster's position comes from the report's hero id; an unknown hero maps to 0.
        int srcPos = GetHeroPos(_skill.skillSD.heroId);
        List<UnitPlayer> srcList;
        if (!allPlayerDic.TryGetValue(srcPos, out srcList))
        {
            // With no soldiers at that position, nothing animates and only the buff time is
            // waited.
            return BuffTime;
        }
        int dstPos = GetTargetPos(_skill, srcPos);
        List<UnitPlayer> dstList = GetLive(dstPos);
        if (dstList.Count == 0)
        {
            // If the target hero has no live soldiers, the caster's own live soldiers become the
            // targets.
            dstList = GetLive(srcPos);
        }
        bool first = true;
        int index = 0;
        foreach (UnitPlayer up in srcList)
        {
            // Dead or inactive soldiers sit out; with no targets at all, no soldier attacks, but
            // the timing below is still returned.
            if (up.isDead || !up.isAvtive || dstList.Count == 0)
            {
                continue;
            }
            up.Skill = _skill;
            // Only the first acting soldier announces a real skill, so the portrait shows the name
            // once per skill; normal attacks and non-skill effects announce nothing.
            if (first && _skill.type == WarSkillEffectTypeEnum.skill && !_skill.isNormalAttack)
            {
                SingletonEx<FightCtr>.instance.handleBatProcess(EvtId.round_ui_skillRelease, up);
            }
            up.isMainRole = first;
            first = false;
            // Round-robin over acting soldiers only: 4 casters against 3 targets hit targets 0, 1,
            // 2, 0.
            UnitPlayer target = dstList[index % dstList.Count];
            index++;
            up.Exe_Action(new TargetPackage(target), 0);
        }
        // The normal-attack check comes first, so a normal attack of skill type still waits only
        // 1.5 seconds.
        if (_skill.isNormalAttack)
        {
            return AttackTime;
        }
        return _skill.type == WarSkillEffectTypeEnum.skill ? SkillTime : BuffTime;
    }

    /// <summary>英雄兵力变化; 兵力打光的英雄的士兵全部死亡</summary>
    public void ChangeHeroSoldier(int _batPos, int _change)
    {
        int left;
        if (!mHeroSoldier.TryGetValue(_batPos, out left))
        {
            // Positions without a hero are ignored.
            return;
        }
        left += _change;
        mHeroSoldier[_batPos] = left;
        // Troops may go below zero. At zero or less, each live soldier of that hero is put through
        // testConvertToDead: with 300 left, a change of -300 triggers it.
        if (left > 0)
        {
            return;
        }
        foreach (UnitPlayer up in GetLive(_batPos))
        {
            up.testConvertToDead();
        }
    }

    /// <summary>敌对阵营的活着的单位</summary>
    public List<UnitRole> GetOpposedListLive(UnitRole _role)
    {
        List<UnitRole> list = new List<UnitRole>();
        foreach (List<UnitPlayer> players in allPlayerDic.Values)
        {
            foreach (UnitPlayer up in players)
            {
                // Enemies are decided by camp, not by position sign; units without mRoleData are
                // left out.
                if (up.isAvtive && !up.isDead && up.mRoleData != null && up.mCamp != _role.mCamp)
                {
                    list.Add(up);
                }
            }
        }
        return list;
    }

    public override void Update()
    {
        foreach (List<UnitPlayer> players in allPlayerDic.Values)
        {
            for (int i = 0; i < players.Count; i++)
            {
                players[i].UpdateEx();
            }
        }
    }

    public override void Destory()
    {
        foreach (List<UnitPlayer> players in allPlayerDic.Values)
        {
            foreach (UnitPlayer up in players)
            {
                // Only active units are destroyed; both tables are then cleared.
                if (up.isAvtive) up.Destory();
            }
        }
        allPlayerDic.Clear();
        mHeroSoldier.Clear();
    }

    private List<UnitPlayer> GetLive(int _batPos)
    {
        // Returns a new list on each call; an unknown position yields an empty list.
        List<UnitPlayer> list = new List<UnitPlayer>();
        List<UnitPlayer> players;
        if (allPlayerDic.TryGetValue(_batPos, out players))
        {
            foreach (UnitPlayer up in players)
            {
                if (up.isAvtive && !up.isDead) list.Add(up);
            }
        }
        return list;
    }

    private int GetHeroPos(long _heroId)
    {
        Message.WarHero hero = SingletonEx<FightCtr>.instance.Model.GetWarHeroByID(_heroId);
        return hero != null ? hero.pos : 0;
    }

    /// <summary>目标英雄: 结果里第一个敌方英雄, 没有则第一个有活着士兵的敌方站位</summary>
    private int GetTargetPos(c_WarSkillEffect _skill, int _srcPos)
    {
        // Sides are compared by the sign of the position, so 0 counts with the non-negative side.
        // For a caster at -1 whose hpInfo lists -1 and then 2, the result is 2.
        foreach (HP_evt hp in _skill.hpInfo)
        {
            if ((hp.batPos < 0) != (_srcPos < 0)) return hp.batPos;
        }
        foreach (WarEffectData eff in _skill.effects)
        {
            if ((eff.batPos < 0) != (_srcPos < 0)) return eff.batPos;
        }
        foreach (Message.WarSkillEffect eff in _skill.skillSD.effects)
        {
            int pos = GetHeroPos(eff.heroId);
            if ((pos < 0) != (_srcPos < 0)) return pos;
        }
        foreach (int pos in allPlayerDic.Keys)
        {
            // When several enemy positions have live soldiers, the first one in dictionary
            // enumeration wins; with none, the caster's own position is returned.
            if ((pos < 0) != (_srcPos < 0) && GetLive(pos).Count > 0) return pos;
        }
        return _srcPos;
    }
}

/// <summary>可行走战斗场景的场景系统 (镜头, 地面层); 战报回放没有这样的场景</summary>
public class Battle_SceneSys : SceneSys
{
}
