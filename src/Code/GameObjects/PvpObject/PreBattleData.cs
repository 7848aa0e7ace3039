/*
 * Gathers what a PvP battle needs before it starts. InitData takes the slot-to-transform map,
 * copies the hero table from the FightCtr model, fills the player stats and skills, and wraps each
 * WarHero in a PvpRolePOD sorted into friends or enemies. getRolePod maps a hero id to its pod,
 * and getRandomSoldierTs uses that pod's batpos to pick a soldier Transform from dicPos. InitData
 * must run before any lookup, because every collection starts null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LibraryEx;
using Message;

//预战斗数据
public class PreBattleData
{
    //战斗20个具体位置坐标
    public Dictionary<int, List<Transform>> dicPos;
    //玩家属性
    public PreDataPlayer mPlayerData;
    //玩家的所有技能...
    public List<PreDataSkill> mSkillList;
    //友方列表
    public List<PvpRolePOD> mFriList;
    //敌人
    public List<PvpRolePOD> mEnemyList;

    /// <summary>
    /// 所有需要创建的角色的位置信息数据
    /// </summary>
    public Dictionary<int, PvpRolePOD> rolePosList;



    public Dictionary<int, WarHero> mWarHeros;
 

    public PreBattleData()
    {
    }

    public void InitData(Dictionary<int, List<Transform>> _dicPos)
    {
        dicPos = _dicPos;
        mWarHeros = SingletonEx<FightCtr>.instance.Model.mWarHeros;
        mPlayerData = UpdatePlayerBattleData();
        mSkillList = GetRolePreSkillData();

        rolePosList = new Dictionary<int, PvpRolePOD>();
        mFriList = new List<PvpRolePOD>();
        mEnemyList = new List<PvpRolePOD>();
        foreach (WarHero wh in mWarHeros.Values)
        {
            PvpRolePOD pod = new PvpRolePOD();
            pod.init(wh);
            // Keyed by pos, so if two heroes share a pos the later one replaces the earlier here,
            // though both still land in a side list.
            rolePosList[wh.pos] = pod;
            // A positive pos means friend; 0 and negatives count as enemies, e.g. pos 3 goes to
            // mFriList and pos -3 to mEnemyList.
            if (wh.pos > 0)
            {
                mFriList.Add(pod);
            }
            else
            {
                mEnemyList.Add(pod);
            }
        }
    }


    /// <summary>
    /// Linear scan that returns the first pod whose heroSD.heroId matches, or null if none does.
    /// </summary>
    public PvpRolePOD getRolePod(long heroId)
    {
        PvpRolePOD pod = null;
        foreach (PvpRolePOD p in rolePosList.Values)
        {
            if (p.heroSD.heroId == heroId)
            {
                pod = p;
                break;
            }
        }
        return pod;
    }


    public Transform getRandomSoldierTs(long heroId)
    {
        PvpRolePOD rolePod  = getRolePod(heroId);
        if (rolePod != null && rolePod.posList.Count > 0)
        {
            int index = ToolsEx.GetRandom(0, rolePod.posList.Count);
            return getSoldierTS(rolePod.batpos, index);
        }
        return null;
    }

    /// <summary>
    /// dicPos[batPos] throws KeyNotFoundException for an unknown slot, while an index past the list
    /// end yields null instead.
    /// </summary>
    public Transform getSoldierTS(int batPos, int soldierIndex)
    {
        List<Transform> list = dicPos[batPos];
        Transform Ts = null;
        if (soldierIndex < list.Count)
        {
            Ts = list[soldierIndex];
        }
        return Ts;
    }





    private PreDataPlayer  UpdatePlayerBattleData()
    {

        // Fixed stats: hp 100 and every other field 1.
        return new PreDataPlayer() { atkSpeed =1,damage =1,def =1,hp =100,speed =1 };
    }
    private List<PreDataSkill> GetRolePreSkillData()
    {
        List<PreDataSkill> skilllist = new List<PreDataSkill>();
        return skilllist;
    }

}
