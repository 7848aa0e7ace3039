/*
 * Keeps a unit's equipped skills and their cooldowns. SkillData wraps a skill's base and upgrade
 * config with a countdown that UpdateEx moves forward by the battle delta time. UnitSkill holds
 * the skill list and the one currently playing skill; the Unit_Skill_End event clears it. UseSkill
 * only checks that no skill is playing and the cooldown is over, and then returns the container.
 * SetSkillCD starts the cooldown and broadcasts the cost. SetUnit must come before adding skills.
 * UnitSkillPlayer also keeps normal hits in their own ordered list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using quabenix.evtdise;

public class SkillWeightAI
{
    public SkillData mSkill;
    public int mLifePercent;
    public int mCountLimit;
    public int mWeight;
}
public class SkillData
{
    public c_WarSkillEffect skill;
    SkillBaseData mData;
    SkillUpgradeData mUpgradeData;
    public EnumSkillUseType mUseType = EnumSkillUseType.NormalSkill;
    float mleftCD;
    /// <summary>
    /// True when the cooldown is finished and the skill can be used; it starts as true.
    /// </summary>
    bool mCDOver;

    public SkillData(SkillUpgradeData _UpgradeData)
    {
        mData = SkillBaseDataList.GetSkillBaseDataByID(_UpgradeData.bId);
        mUpgradeData = _UpgradeData;
        mUseType = EnumSkillUseType.NormalSkill;
        mleftCD = 0;
        mCDOver = true;
    }
    public SkillBaseData data
    {
        get
        {
            return mData;
        }
    }
    public SkillUpgradeData upgrade_data
    {
        get
        {
            return mUpgradeData;
        }
    }

    public bool CDOver
    {
        get
        {
            return mCDOver;
        }
    }
    public float CD
    {
        get
        {
            return mleftCD;
        }
    }
    public int CostVal
    {
        get
        {
            return mUpgradeData.cVal;
        }
    }
    /// <summary>
    /// Starts a countdown. Even SetCD(0) blocks the skill until the next UpdateEx tick sets CDOver
    /// again.
    /// </summary>
    public void SetCD(float _time)
    {
        mleftCD = _time;
        mCDOver = false;

    }
    /// <summary>
    /// Example: a cooldown of 3 with a delta of 0.5 reaches 0 on the sixth tick. A negative result
    /// is clamped to 0.
    /// </summary>
    public void UpdateEx()
    {
        if (!mCDOver)
        {
            mleftCD -= TimeInfoMgrBattle.deltaTime;
            if (mleftCD <= 0)
            {
                mleftCD = 0;
                mCDOver = true;
            }
        }
    }

    public void Destory()
    {
    }
}
public class UnitSkill
{
    protected Unit mUnit;
    protected List<SkillData> mSkillList;
    /// <summary>
    /// Set from outside through nowPlay; UseSkill never sets it. While it is non-null, UseSkill
    /// refuses every skill.
    /// </summary>
    protected SkillData mNowPlay;


    public UnitSkill()
    {

    }

    public SkillData nowPlay
    {
        get
        {
            return mNowPlay;
        }
        set
        {
            mNowPlay = value;
        }
    }
    public List<SkillData> allSkill
    {
        get
        {
            if (mSkillList == null)
            {
                mSkillList = new List<SkillData>();
            }
            return mSkillList;
        }
    }
    /// <summary>
    /// Matches by base id, so when the same id is added twice the first index is returned; -1 means
    /// not found.
    /// </summary>
    public int GetSkillIndex(SkillData _skill)
    {
        for (int i = 0; i < mSkillList.Count; i++)
        {
            if (mSkillList[i].data.id == _skill.data.id)
            {
                return i;
            }
        }
        return -1; ;
    }
    /// <summary>
    /// Replaces any earlier skill list and subscribes SkillEnd; Destory removes that subscription.
    /// </summary>
    public void SetUnit(Unit _unit)
    {
        mUnit = _unit;
        mSkillList = new List<SkillData>();
        mUnit.AddEventListen(EventMSG_Key.Unit_Skill_End, SkillEnd);
    }
    void SkillEnd(object _par)
    {
        mNowPlay = null;
    }
    public virtual SkillData AddSkillOwn(SkillData _Container, EnumSkillUseType _type)
    {
        AddSkillContainer(_Container, _type);
        return _Container;
    }
    public virtual SkillData AddSkillOwn(SkillUpgradeData _upData, EnumSkillUseType _type)
    {
        SkillData _itm = new SkillData(_upData);
        AddSkillContainer(_itm, _type);
        return _itm;
    }
    protected void AddSkillContainer(SkillData _skill, EnumSkillUseType _type)
    {
        _skill.mUseType = _type;
        mSkillList.Add(_skill);
    }
    /// <summary>
    /// Returns the equipped container only when no skill is playing and its cooldown is over. It
    /// starts no cooldown; the caller must call SetSkillCD.
    /// </summary>
    public SkillData UseSkill(SkillBaseData _data)
    {
        if (mNowPlay != null)
        {
            return null;
        }
        SkillData _containter = FindSkillContainer(_data);
        if (_containter == null)
        {
            Debug.LogError("Skill not equip:" + _data.name);
            return null;
        }
        if (!CheckSkillCanUse(_containter))
        {
            return null;
        }

        return _containter;
    }
    /// <summary>
    /// The broadcast carries the upgrade cost value in mValue and the cost type in mValue1 for
    /// listeners to charge.
    /// </summary>
    public void SetSkillCD(SkillData _container)
    {
        _container.SetCD((float)_container.upgrade_data.cd);
        CommonCD();

        EP_Unit _parm = new EP_Unit();
        _parm._mUnit = mUnit;
        _parm.mValue = _container.CostVal;
        _parm.mValue1 = _container.data.costType;
        mUnit.BroadcastEvent(EventMSG_Key.Unit_State_SkillValueCost, _parm);
    }
    void CommonCD()
    {
    }
    bool CheckSkillCanUse(SkillData _Container)
    {
        if (!_Container.CDOver)
        {
            return false;
        }
        return true;
    }
    public SkillData CanUseSkill(SkillData _container)
    {
        if (_container == null)
        {
            return null;
        }
        if (!CheckSkillCanUse(_container))
        {
            return null;
        }
        return _container;
    }
    /// <summary>
    /// Searches like GetSkillIndex, by base id with the first match winning.
    /// </summary>
    SkillData FindSkillContainer(SkillBaseData _data)
    {
        for (int i = 0; i < mSkillList.Count; i++)
        {
            if (_data.id == mSkillList[i].data.id)
            {
                return mSkillList[i];
            }

        }
        return null;
    }
  
    
 
    public void Destory()
    {
        mUnit.DeleteEventListen(EventMSG_Key.Unit_Skill_End, SkillEnd);
        for (int i = 0; i < mSkillList.Count; i++)
        {
            mSkillList[i].Destory();
        }
    }
    public void UpdateEx()
    {
        for (int i = 0; i < mSkillList.Count; i++)
        {
            mSkillList[i].UpdateEx();
        }
    }
}
public class UnitSkillPlayer : UnitSkill
{
    protected List<SkillData> mHitSkills;
    public UnitSkillPlayer()
    {
        mHitSkills = new List<SkillData>();
    }
    public SkillData GetNormalHitSkill(int index)
    {
        if (index < 0 || index >= mHitSkills.Count)
        {
            return null;
        }
        return mHitSkills[index];
    }
    public int GetNormalHitSkillCount()
    {
        return mHitSkills.Count;
    }
    /// <summary>
    /// Every skill goes into the main list. NormalHit skills also go into mHitSkills in the order
    /// they are added, and GetNormalHitSkill reads them by that index.
    /// </summary>
    public override SkillData AddSkillOwn(SkillData _Container, EnumSkillUseType _type)
    {
        base.AddSkillOwn(_Container, _type);
        AddSpecialSkill(_Container, _type);
        return _Container;
    }
    public override SkillData AddSkillOwn(SkillUpgradeData _upData, EnumSkillUseType _type)
    {
        SkillData _itm = new SkillData(_upData);
        AddSkillContainer(_itm, _type);
        AddSpecialSkill(_itm, _type);
        return _itm;
    }
    /// <summary>
    /// An unknown use type only logs; the skill stays in the main list.
    /// </summary>
    protected void AddSpecialSkill(SkillData _skill, EnumSkillUseType _type)
    {
        switch (_type)
        {
            case EnumSkillUseType.NormalSkill:
                break;

            case EnumSkillUseType.NormalHit:
                mHitSkills.Add(_skill);
                break;
            default:
                Debug.LogError(" SkillUseTypeEnum unknowe  must deal." + _type);
                break;
        }
    }
}
