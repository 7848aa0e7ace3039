/*
 * Applies skill lists to a player and reports skill use through the battle event system; Init
 * stores the role system for later use.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// skill system
/// </summary>
public class SkillSystem
{
    public Battle_RoleSys mRoleSys;
    public SkillSystem()
    {
    }
    public void Init(Battle_RoleSys _sys)
    {
        mRoleSys = _sys;
    }

    /// <summary>
    /// 技能形式.
    /// </summary>
    public void SetPlayerSkills(UnitPlayer _player, List<PreDataSkill> _preSkilllist)
    {
        if (_preSkilllist != null)
        {
            for (int i = 0; i < _preSkilllist.Count; i++)
            {
                _player.mSkill.AddSkillOwn(_preSkilllist[i].mSkillupgrade, _preSkilllist[i].mUseType);
            }
        }
        //ai执行基础操作.........
        ResetSkillCommand cmd = new ResetSkillCommand();
        // The reset command is sent even when the skill list is null, so the AI is reset with no
        // skills added.
        _player.mAI.ExeCommand(cmd);
    }


    public bool UseSkillFromPlayer(SkillBaseData _skill, SkillUpgradeData _updata)
    {
        bool isSuccess = false;
        if (_skill.releaseType == 2)
        {//指定位置释放，暂时都是敌人的位置
            GameObject go = new GameObject();
            go.name = "skillPos";
            // isSuccess is still false here, so the temporary object is destroyed at once.
            if (!isSuccess)
                GameObject.Destroy(go);//如果使用失败，那么摧毁这个go...
        }

        EP_Base ep = new EP_Base();
        // Listeners read mPInt1 as 1 for success and 0 otherwise; this method sends 0 and returns
        // false.
        ep.mPInt1 = isSuccess ? 1 : 0;
        BattleSystem.instance.mEventSys.BroadcastEvent(EventMSG_Key.Event_Player_UseSkill, ep);

        return isSuccess;
    }

    /// <summary>
    /// 指定位置释放，暂时都是敌人的位置
    /// 完成了技能预演选择了之后的冲击波...
    /// </summary>
    public bool UseSkillFromPlayer(SkillBaseData _skill, SkillUpgradeData _updata, GameObject _obj)
    {//指定位置释放，暂时都是敌人的位置
        // Moves the given object under the effect root, then broadcasts the same 0 result as the
        // other overload.
        _obj.transform.parent = BattleSystem.instance.m_effectSys.mEffectRoot.transform;
        bool isSuccess = false;
        EP_Base ep = new EP_Base();
        ep.mPInt1 = isSuccess ? 1 : 0;
        BattleSystem.instance.mEventSys.BroadcastEvent(EventMSG_Key.Event_Player_UseSkill, ep);

        return isSuccess;
    }




    public void Destory()
    {

    }
}
