/*
 * Applies combat results to units: heals, direct hit damage, damage over time and self-cast buffs.
 * It writes HP straight into each unit's mRoleData and broadcasts Unit_State_Recover or
 * Unit_State_Injure on that unit for listeners. Init must receive the BattleSystem first so the
 * subsystem fields are filled. A hit in StartAttackerOne runs in a fixed order: damage is applied,
 * then the hit effect and raycast are resolved, then the injure reaction or buff is chosen using
 * that raycast. Death is only triggered from the damage-over-time path; UnitUseBuffSkill turns a
 * skill's attack data into a continuing buff state on the unit's machine.
 */
using System;
using UnityEngine;

public class  AttackerSystem
{
    //依赖系统
    public Battle_RoleSys mRoleSys;
    public EffectSystem m_effectSys;
    public SkillSystem mSkillSys;
    public Battle_SceneSys mSceneSys;


    public AttackerSystem()
    { 
    
    }

    public void Init(BattleSystem _battle)
    {
        // Copies the four subsystem references from the battle; it must run before these fields
        // are read.
        m_effectSys = _battle.m_effectSys;
        mRoleSys = _battle.mRoleSys;
        mSkillSys = _battle.mSkillSys;
        mSceneSys = _battle.mSceneSys;
    }

    public void Destory()
    {        
    }

    //tile one recover
    public void StartRecoverOne(Unit _User, int _value,bool isShowUI)
    {
        // Dead units are not healed, and no recover event is sent.
        if (_User.isDead)
        {
            return;
        }
        // _value is a percent of max HP: _value 20 with d_maxHP 500 gives 0.2 * 500 = 100 HP.
        float temp = (float)_value / 100f;

        //恢复血量
        temp = temp * (float)_User.mRoleData.d_maxHP;
        //取得当前血量
        int curHp = _User.mRoleData.d_curHP;
        curHp += (int)temp;
        // Clamps to max HP. The event's mValue still carries the full amount, so at 450/500 HP a
        // 100 heal applies 50 but reports 100.
        if (curHp >= _User.mRoleData.d_maxHP)
        {
            curHp = _User.mRoleData.d_maxHP;
        }
        _User.mRoleData.d_curHP = curHp;

        EP_Unit ep = new EP_Unit();
        ep._mUnit = _User;
        ep.mValue = (int)temp;
        // The UI flag is passed to listeners as 1 or 0 in mValue1.
        ep.mValue1 = isShowUI? 1:0;
        _User.BroadcastEvent(EventMSG_Key.Unit_State_Recover, ep);
    }

    /// <summary>
    /// This overload adds _value as a flat HP amount. The int cast drops the fraction, so 12.9 adds
    /// 12; clamping and the event match the percent overload.
    /// </summary>
    public void StartRecoverOne(Unit _User, float _value, bool isShowUI)
    {
        if (_User.isDead)
        {
            return;
        }
        //取得当前血量
        int curHp = _User.mRoleData.d_curHP;
        curHp += (int)_value;
        if (curHp >= _User.mRoleData.d_maxHP)
        {
            curHp = _User.mRoleData.d_maxHP;
        }
        _User.mRoleData.d_curHP = curHp;

        EP_Unit ep = new EP_Unit();
        ep._mUnit = _User;
        ep.mValue = (int)_value;
        ep.mValue1 = isShowUI ? 1 : 0;
        _User.BroadcastEvent(EventMSG_Key.Unit_State_Recover, ep);
    }

    public void StartAttackerOne(AttackParam _Attack_param)
    {
        // Invincible targets (d_unHurt) skip damage, hit effect and state change. CellMove sets
        // this flag while a unit walks home after breaking away.
        if (_Attack_param.mBeAttacker.mRoleData.d_unHurt)
        {
            //被攻击单位无敌
            return;
        }

        //伤害计算
        DamageCount(_Attack_param.mAttacker, _Attack_param.mBeAttacker, _Attack_param.mSkilldata);


        //播放受击特效
        UnityEngine.RaycastHit curhit = PlayHitEffect(_Attack_param.mAttackCollider, _Attack_param.mBeHiterCollider.mUnit, _Attack_param.mSkilldata);

        //处理攻击效果表现 包括buff 技能 
        ConvertUnitState(_Attack_param.mAttacker, _Attack_param.mBeAttacker, _Attack_param.mSkilldata, _Attack_param.mAtkdata, curhit);
    }

    /// <summary>
    /// 应用buff
    /// </summary>
    /// <param name="_attacker"></param>
    /// <param name="_attacked"></param>
    private void DealBuff(Unit _form, Unit _hit, SkillData _skill, ATKPropertyData _atkdata, UnityEngine.RaycastHit _Rayhit)
    {
        BuffEnum tmpEnum = (BuffEnum)_atkdata.buffid;
    }

    private void ConvertUnitState(Unit _form, Unit _hit, SkillData _skill, ATKPropertyData _atkdata, UnityEngine.RaycastHit _Rayhit)
    {
        UnitRole tmpAttacker = _form as UnitRole;

        // A buff id of 0 means no buff. Then only a NormalHit skill can cause an injure reaction;
        // other use types end here with no state change.
        if (_atkdata.buffid == 0)
        {
            if (_skill.mUseType == EnumSkillUseType.NormalHit)
            {
                //看是不是攻击者是不是boss
                if (_form.mRoleData.d_superArmor == BuffSuperArmorTypeEnum.Boss)
                {
                    // A Boss-armored attacker always makes the target flinch, whatever the
                    // target's d_sa_NormalHit_break flag is.
                    _hit.mMachine.ConvertStateInjure(InjureTypeEnum.Normal, _form, _atkdata);
                }
                else if (!_hit.mRoleData.d_sa_NormalHit_break)
                {
                    // Otherwise the target flinches only when its d_sa_NormalHit_break is false.
                    _hit.mMachine.ConvertStateInjure(InjureTypeEnum.Normal, _form, _atkdata);
                }
            }

            return;
        }

        // A nonzero buff id goes to DealBuff instead, so no injure reaction is started on this
        // path.
        DealBuff(_form, _hit, _skill, _atkdata, _Rayhit);
    }

    /// <summary>
    /// 计算伤害
    /// </summary>
    /// <param name="_form"></param>
    /// <param name="_hit"></param>
    /// <returns></returns>
    private void DamageCount(Unit _form, Unit _hit, SkillData _skill)
    {
        //关键数据计算公式

        SkillUpgradeData upgradedata = _skill.upgrade_data;

        float mFormAttack = (float)_form.mRoleData.d_Attack;
        float mHitDef = (float)_hit.mRoleData.def;


        // Base damage is A*A/(A+D). With attack 100 and defence 50 it is 10000/150 ≈ 66.7; with
        // defence 0 it equals the attack.
        float damge = mFormAttack * mFormAttack / (mFormAttack + mHitDef);

        float random = UnityEngine.Random.Range(0.0f, 1.0f);
        bool isAddJine = false;

        float mulTiple = 0f;
        // damgeType 1 treats eVal as a percent multiplier: eVal 150 turns 66.7 into 100. Any other
        // type adds eVal flat, giving 216.7.
        if(_skill.data.damgeType == 1)
        {
            mulTiple = (float)upgradedata.eVal / 100f;
            damge = damge * mulTiple;
        }
        else
        {
            damge = damge + (float)upgradedata.eVal;
        }

        // The variance factor lies in [0.95, 1.05], so 100 becomes between 95 and 105.
        float tmpRandom = 1f + (UnityEngine.Random.Range(0f, 0.1f) - 0.05f);

        damge = damge * tmpRandom;

        // Every hit that gets this far costs at least 1 HP.
        if (damge < 1.0)
        {
            damge = 1.0f;
        }
        // The int cast truncates, so 99.8 removes 99 HP.
        _hit.mRoleData.d_curHP -= (int)damge;


        // HP is floored at 0 here, but this method does not switch the target to Dead.
        if (_hit.mRoleData.d_curHP <= 0)
        {
            _hit.mRoleData.d_curHP = 0;
        }

        EP_Unit ep = new EP_Unit();
        ep._mUnit = _hit;
        ep.mValue =(int)damge;
        // mValue1 is 0 here because isAddJine stays false. The attacker travels in mOtherUnit.
        ep.mValue1 = isAddJine ? 1 : 0;
        ep.mOtherUnit = _form;
        _hit.BroadcastEvent(EventMSG_Key.Unit_State_Injure, ep);
    }

    private void HandleDead(Unit attacker, Unit _beAttackUnit, UnityEngine.RaycastHit _hit)
    {
        // The Dead state carries the killer and the raycast hit so the state machine can use them.
        var st = new USPD_Dead(EnumUnitState.Dead);
        st.mHit = _hit;
        st.mAttacker = attacker;
        _beAttackUnit.mMachine.ConvertState(st);
    }

    /// <param name="_unit">_unit持有者</param>
    /// <param name="_buff">具体buff</param>
    public void DotAttackerOne(Unit _unit, UBuffContainer _buff)
    {
        UnitRoleDynamicData rdd = _unit.mRoleData;
        int valueType = _buff.mAtkData.bufftype;
        float tmp = (float)_buff.mAtkData.buffValue1;
        // bufftype 1 multiplies buffValue1 directly by max HP, with no division by 100: 0.05 with
        // d_maxHP 1000 gives 50 per tick. Other types deal buffValue1 as flat damage.
        if (valueType == 1)//percent
        {
            tmp = rdd.d_maxHP * tmp;
        }
        //一开始并不是同一个时间作用 有时差--- 一起扣了
        if (_buff.mBuffEnum == BuffEnum.Poison || _buff.mBuffEnum == BuffEnum.Wounded)
        {
            // Only Poison and Wounded deal damage; other buffs pass through with no effect. HP may
            // go below zero here; the check below uses <= 0.
            rdd.d_curHP -= (int)tmp;
            EP_Unit ep = new EP_Unit();
            ep._mUnit = _unit;
            ep.mValue = (int)tmp;
            ep.mValue1 = 0;
            ep.mOtherUnit = null;
            _unit.BroadcastEvent(EventMSG_Key.Unit_State_Injure, ep);
            if (rdd.d_curHP <= 0)
            {
                // A damage-over-time kill has no impact point, so an empty RaycastHit is passed.
                // The killer is the buff's source, which is null for self-cast buffs.
                HandleDead(_buff.mFrom, _unit, new RaycastHit());
            }
        }
    }

    public void UnitUseBuffSkill(Unit _unit, SkillData _container)
    {
        // Dead units cannot start a self buff.
        if (_unit.isDead)
        {
            return;
        }
        UnitHandleBuffSkill(_unit, _container);
    }

    //处理Unit自己使用自己技能
    private void UnitHandleBuffSkill(Unit _unit, SkillData _skill)
    {
        // The skill's upgrade data names an ATK property row; that row's buffid selects both the
        // BuffEnum and the BuffData row.
        int atkid = _skill.upgrade_data.ATKpro;
        ATKPropertyData atkdata = ATKPropertyDataList.GetATKpropertiesDataByID(atkid);

        BuffEnum benum = (BuffEnum)atkdata.buffid;

        if (benum == BuffEnum.None)
        {
            return;
        }
        BuffData buffdata = BuffDataList.GetBuffDataByID(atkdata.buffid);

        UStateContinueBuffBase tmpusd = null;
        // isBuff 1 gives an attribute buff state. For isBuff 5, Invincible gets an attribute-func
        // state; CDDown and other isBuff values leave tmpusd null, so nothing is added.
        if (buffdata.isBuff == 1)
        {
            USContinue_Buff_Attribute tmpusd1 = new USContinue_Buff_Attribute();
            tmpusd = tmpusd1;
        }
        else if (buffdata.isBuff == 5)
        {
            switch (benum)
            {
                case BuffEnum.Invincible:
                    USContinue_Buff_AttributeFunc tmpusd2 = new USContinue_Buff_AttributeFunc();
                    tmpusd = tmpusd2;
                    break;
                case BuffEnum.CDDown:
                    break;
                default:
                    Debug.LogError(" unknowe BufferEnum... must deal.");
                    break;
            }
        }

        if (tmpusd != null)
        {
            // The container is filled and then Init is called. Next it is added to the continuing
            // state, and that state is added to the unit's machine.
            var buffcat = new UBuffContainer();
            buffcat.mBuffEnum = benum;
            buffcat.mData = buffdata;
            buffcat.mSkillData = _skill;
            buffcat.mAtkData = atkdata;
            //此处为空
            buffcat.mFrom = null;
            //技能启动没有攻击技能
            buffcat.Init();
            tmpusd.AddBuff(buffcat);
            _unit.mMachine.AddContinueState(tmpusd);

        }
    }

    /// <summary>
    /// Plays the hit effect and returns the contact hit. Only one of the two happens, depending on
    /// whether _target is null.
    /// </summary>
    public RaycastHit PlayHitEffect(UnitColliderEventMono _self, Unit _target, SkillData _skill)
    {
        //计算击中 点
        //2 hit物件所触碰物体 射线的方向即为 碰撞体位置的方向

        //射线方向，射线原点
        Vector3 tmpdire = Vector3.zero;
        Vector3 tmpOriginPos = Vector3.zero;
        UnityEngine.RaycastHit curhit;
        curhit = new  RaycastHit();
        // Without a target, a ray is cast from the own collider toward the last touched collider,
        // both raised by 1 unit, for up to 50 units. If the positions coincide, Normalize leaves a
        // zero direction.
        if (_target == null)
        {
            Vector3 originPos = _self.GetComponent<Collider>().transform.position;
            originPos.y = originPos.y + 1;


            Vector3 touchPos = _self.mLastCollider.transform.position;
            touchPos.y = touchPos.y + 1;

            Vector3 direction = touchPos - originPos;
            direction.Normalize();

            Ray cehckray = new UnityEngine.Ray(originPos, direction);


            RaycastHit[] checkhitArray = Physics.RaycastAll(cehckray, 50f);
           
            for (int ii = 0; ii < checkhitArray.Length; ii++)
            {
                // Takes the first entry in the RaycastAll array whose collider is the touched one.
                // If none matches, curhit stays a default RaycastHit.
                if (checkhitArray[ii].collider == _self.mLastCollider)
                {
                    tmpOriginPos = checkhitArray[ii].point;
                    tmpdire = direction;
                    curhit = checkhitArray[ii];
                    break;
                }
            }
        }

        else
        {
            // With a target, the effect is placed at the target's body, the direction stays zero
            // and the returned hit stays default.
            tmpOriginPos = _target.bodyObj.transform.position;
        }

        if (_target != null)
        {
            // The effect is only played when a target exists, so the raycast branch returns a hit
            // but shows nothing.
            _target.mEffect.ShootOneHitEffect(_skill, tmpOriginPos, tmpdire, _target.mRoot);
        }

       return curhit;
    }

    /// <summary>
    /// 发生不瞑地
    /// </summary>
    /// <param name="_pos"></param>
    /// <param name="_outPos"></param>
    /// <returns></returns>
    private bool GenerateBooldGround(Vector3 _pos, out Vector3 _outPos)
    {
        int tmpRan = UnityEngine.Random.Range(0, 100);
        // Range(0, 100) on ints returns 0–99, so values 0–14 give a 15% chance of asking
        // GraphTools for a road point.
        if (tmpRan < 15)
        {

            UnityEngine.RaycastHit newhit;

            if (GraphTools.GetRoadColliderPos(_pos, out newhit))
            {
                _outPos = newhit.point;
                return true;
            }
        }
        // When the roll fails or no road point is found, the result is Vector3.zero and false.
        _outPos = Vector3.zero;
        return false;
    }
}
