using System;
using System.Collections.Generic;
using Message;
using Data.Beans;
using UnityEngine;
public class c_skillPod
{
    /// <summary>
    /// 技能的Id
    /// </summary>
    public int cId = 1;
    /// <summary>
    /// 技能所在的位置
    /// </summary>
    public int index;
    /// <summary>
    /// 技能的等级
    /// </summary>
    public int lv = 1;
    /// <summary>
    /// 技能的进度
    /// </summary>
    public int progress;
    /// <summary>
    /// 技能的配置
    /// </summary>
    public t_skillBean skillBean;
    public c_skillPod()
    {

    }
    /// <summary>
    /// 初始化技能
    /// </summary>
    /// <param name="cId"></param>
    /// <param name="index"></param>
    /// <param name="progress"></param>
    /// <param name="level"></param>
    public void init(int cId, int index, int progress, int level)
    {
        // skillBean is looked up again on each init, so it always follows the given cId.
        this.cId = cId;
        this.index = index;
        this.progress = progress;
        this.lv = level;
        skillBean = BeanFactory.getSkillBean(cId);
    }
}
public class PvpRolePOD
{
    /// <summary>
    /// 技能列表
    /// </summary>
    public List<c_skillPod> skills;
    /// <summary>
    /// 玩家的战力
    /// </summary>
    public int fightForce;
    /// <summary>
    /// 玩家的名称
    /// </summary>
    public string name;
    /// <summary>
    /// 玩家的位置
    /// </summary>
    public int batpos;
    public Data.Beans.t_battle_sceneBean soldierPosBean;
    /// <summary>
    /// 玩家的ID
    /// </summary>
    public string pid;
    public List<Vector3> posList;
    /// <summary>
    /// 玩家的等级
    /// </summary>
    public int lv;
    /// <summary>
    /// 玩家的服务器数据
    /// </summary>
    public Message.WarHero heroSD;
    /// <summary>
    /// 玩家的基础
    /// </summary>
    public Data.Beans.t_soldierBean roleBean;
    public PvpRolePOD()
    {

    }
    public void init(Message.WarHero warHero)
    {
        // pid is always set to this fixed value, not taken from warHero.
        pid = "101";
        this.heroSD = warHero;
        this.lv = warHero.levelBegin;
        this.roleBean = BeanFactory.getSoldierBean(warHero.soldierCId);
        // The soldier model name is also the key for the battle scene bean below, so roleBean must
        // load before name and soldierPosBean.
        this.name = roleBean.model;
        this.batpos = warHero.pos;
        soldierPosBean = BeanFactory.getBattleSoldierPos(this.name);
        updateSoldierPosList(soldierPosBean);
        // Replaces any skills with one default pod (cId 1, level 1); the hero's own skills are not
        // read here.
        this.skills = new List<c_skillPod> { new c_skillPod() };
    }
    /// <summary>
    /// 更新角色基本配置
    /// </summary>
    /// <param name="bean"></param>
    private void updateSoldierPosList(t_battle_sceneBean bean)
    {
        if (null == posList)
        {
            posList = new List<Vector3>();
        }
        // The list is reused and cleared, so a second init leaves no old positions.
        posList.Clear();
        // coordinate holds "x+y+z" groups separated by ';'. For example, "1+0+2;3+0+4" gives
        // (1,0,2) and (3,0,4). A group with fewer than three parts throws, and float.Parse uses
        // the current culture's decimal separator.
        String[] sPos = StringExtension.split(bean.coordinate, ';');
        foreach (String s in sPos)
        {
            String[] temp = StringExtension.split(s, '+');
            float x = float.Parse(temp[0]);
            float y = float.Parse(temp[1]);
            float z = float.Parse(temp[2]);
            Vector3 v3 = new Vector3(x, y, z);
            posList.Add(v3);
        }
    }
}
/// <summary>
/// PVP数据
/// </summary>
public class PVPData
{
    /// <summary>
    /// 战斗是否胜利
    /// </summary>
    public bool isWin;
    public PvpRolePOD mPod;
}
