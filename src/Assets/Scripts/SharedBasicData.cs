/*
 * Turns one battle skill result into display data and defines per-unit state-machine states.
 * c_WarSkillEffect takes a WarSkillEffect, resolves its config beans and the release, bullet and
 * hit effect ids, then walks its nested effects and buffs depth-first. It wraps each qualifying
 * entry in a WarEffectData, which builds a rich-text description and an hp value. updateHpInfo
 * then turns the entries whose buffValueType is 1 into HP_evt records keyed by battle position.
 * The remaining classes pair a UStatePreData, whose ExecuteCreate builds and seeds a state, with a
 * UStateExeBase state that acts in EnterState, CombineConvert_FSM, Update and ExitState.
 */
using UnityEngine;
using System;
using Data.Beans;
using System.Collections.Generic;
using Message;

/// <summary>
/// One resolved effect or buff of a skill result, carrying a colored description and an hp amount.
/// The constructor sets the links and the battle position first, then calls updateData, which
/// derives every other field from them.
/// </summary>
public class WarEffectData
{
    public string desc;
    public WarSkillEffect effect;
    public BuffHandleTypeEnum buffHandleType;
    /// <summary>
    /// Looked up from triggerSkill.id and may be null; trigger descriptions of value type 2 then
    /// show a placeholder instead of the skill name.
    /// </summary>
    public t_skillBean triggerSkillBean;
    /// <summary>
    /// Effect value scaled down by 100, so a stored 250 becomes 2.5; for effect id 8 it comes from
    /// the first nested effect instead.
    /// </summary>
    public float eValue;
    public float hp;
    /// <summary>
    /// Stays -1 until updateData finds a battle buff config, and is never set for effect id 8;
    /// updateHpInfo only reacts to the value 1.
    /// </summary>
    public int buffValueType;
    /// <summary>
    /// Battle position of the hero the effect applies to, read once at construction.
    /// </summary>
    public int batPos;
    public WarSkillEffect triggerSkill;
    public WarEffectData(WarSkillEffect triggerSkill, WarSkillEffect effect, BuffHandleTypeEnum buffHandleType)
    {
        this.triggerSkill = triggerSkill;
        // Resolved before updateData runs, because the trigger branch reads the skill name from
        // it.
        this.triggerSkillBean = BeanFactory.getSkillBean(triggerSkill.id);
        this.effect = effect;
        this.buffHandleType = buffHandleType;
        // The hero must exist in the fight model, since its pos is read directly.
        WarHero role = SingletonEx<FightCtr>.instance.Model.GetWarHeroByID(effect.heroId);
        batPos = role.pos;
        // Runs last, because it reads effect, buffHandleType and triggerSkillBean, which are all
        // set above.
        updateData();
    }
    /// <summary>
    /// Recomputes desc, eValue, buffValueType and, for signed values, hp from the effect and its
    /// battle buff config. desc is reset to null first, so a call that finds no config or no text
    /// leaves no stale description; hp is only written in the value-type-1 paths and otherwise
    /// keeps its previous value (0 on a new object).
    /// </summary>
    public void updateData()
    {
        desc = null;
        // The 100.0f divisor forces floating division: 250 gives 2.5, not 2.
        eValue = effect.eValue / 100.0f;
        if(effect.id == 8)
        {
            if (!effect.effects.isNone())
            {
                // Effect id 8 takes its value from its first child when it has one; otherwise the
                // effect's own scaled value stays.
                eValue = effect.effects[0].eValue / 100.0f;
            }
            
        }
        // For effect id 8 the config id is encoded in eValue and read back by integer division:
        // 30250 / 100 gives 302. Any other effect uses its own id.
        int effectId = effect.id == 8 ? effect.eValue / 100 : effect.id;
        t_battle_buffBean eftBean = null;
        buffValueType = -1;
        eftBean = BeanFactory.getBattleBuffBean(effectId);
        // Effect id 8 never sets buffValueType, so it stays -1 and such entries are skipped by
        // updateHpInfo.
        if (effect.id != 8 && eftBean != null)
        {
            buffValueType = eftBean.type;
        }
        // Without a battle buff config there is no text to build, so desc stays null.
        if (eftBean == null)
            return;
 
        BuffHandleTypeEnum buffHandleType = this.buffHandleType;
        // trigger builds the text from the trigger* config fields, obtain builds it from the
        // obtainDesc format string, and any other handle type leaves desc null.
        switch(buffHandleType)
        {
            case BuffHandleTypeEnum.trigger:
                string descStr = eftBean.triggerDesc;
                string valueStr = string.Empty;
                int valueType = eftBean.triggerDescType;
                string valueColor = eftBean.triggerValueColor;
                // triggerDescType selects the value text: 0 and 3 give none, 1 gives a signed
                // number, and 2 gives the triggering skill's name.
                switch(valueType)
                {
                    case 0:
                        valueStr = string.Empty;
                        break;
                    case 1:
                        valueStr = eValue.ToString();
                        // Only strictly positive values get an explicit plus sign: 2.5 becomes
                        // "+2.5", -3 stays "-3", and 0 stays "0".
                        if (eValue != 0 && eValue > 0)
                        {
                            valueStr = "+" + eValue.ToString();
                        }
                        // Recomputed from the raw effect with the same rule as eValue above, so
                        // here hp equals eValue.
                        hp = effect.id == 8 ? (effect.effects.isNone() ? 0 : effect.effects[0].eValue / 100.0f) : effect.eValue / 100.0f;
                        // Overrides the configured color: green for zero or more, red for
                        // negative. ToHtmlStringRGB returns hex without '#', which setTextColor
                        // adds.
                        valueColor = ColorUtility.ToHtmlStringRGB(eValue >= 0 ? Color.green : Color.red);
                
                        break;
                    case 2:
                        if(triggerSkillBean != null)
                        {
                            valueStr = triggerSkillBean.name;
                        }
                        else
                        {
                            valueStr = "errorSkill";
                        }
                        break;
                    case 3:
                        valueStr = string.Empty;
                        break;
                }
                // An empty value stays empty after coloring, so value types 0 and 3 end up showing
                // the description alone.
                valueStr = setTextColor(valueStr, valueColor);
                descStr = setTextColor(descStr, eftBean.triggerTextColor);
                // triggerValuePos 1 puts the value before the text and 2 puts it after; any other
                // value drops the value text.
                if(!descStr.isNullOrEmpty() || !valueStr.isNullOrEmpty())
                {
                    if (eftBean.triggerValuePos == 1)
                    {
                        desc = valueStr + descStr;
                    }
                    else if(eftBean.triggerValuePos == 2)
                    {
                        desc = descStr + valueStr;
                    }
                    else
                    {
                        desc = descStr;
                    }

                }


                break;
            case BuffHandleTypeEnum.obtain:
                // obtainDesc is a format string; {0} receives the colored value and {1} the round
                // count.
                string content = eftBean.obtainDesc;
                if (!content.isNullOrEmpty())
                {
                    t_skillEffectBean eftCfg = BeanFactory.getSkillEffectBeanByEftId(effectId);
                    // The round text is the effect config's time when it is positive; time 3 gives
                    // "3", and 0 gives an empty string.
                    string round = eftCfg.time > 0 ? eftCfg.time.ToString() : string.Empty;
                    string mEValue = this.eValue.ToString();
                    // Effect id 8 with no children formats {0} as an empty string.
                    if(effect.id == 8)
                    {
                        if( effect.effects == null || effect.effects.Count <= 0 )
                        {
                            mEValue = string.Empty;
                        }
                    }
                    string mColorStr = eftBean.obtainValueColor;
                    // Only buffValueType 1 changes the value text and color; other types keep the
                    // plain eValue and the configured color. For effect id 8 the type is -1, so no
                    // case matches.
                    switch (buffValueType)
                    {
                        case 0:

                            break;
                        case 1:
                            WarHero targetHero = SingletonEx<FightCtr>.instance.Model.GetWarHeroByID(effect.heroId);
                            if (eValue != 0 && eValue > 0)
                            {
                                mEValue = "+" + eValue.ToString();
                            }
                            // Same hp rule as the trigger branch, with an explicit null check on
                            // the child list.
                            hp = effect.id == 8 ? (effect.effects == null || effect.effects.Count <= 0 ? 0 : effect.effects[0].eValue / 100.0f) : effect.eValue / 100.0f;
                            mColorStr = ColorUtility.ToHtmlStringRGB(eValue >= 0 ? Color.green : Color.red);
                            break;
                        case 2:

                            break;
                        case 3:

                            break;
                        case 4:

                            break;
                        case 5:

                            break;
                        case 6:

                            break;
                        case 7:

                            break;
                        case 8:

                            break;
                        case 9:
                   
                            break;
                    }
                    mEValue = setTextColor(mEValue, mColorStr);
                    // string.Format throws FormatException if the config text references an index
                    // above {1}, because only two arguments are passed.
                    desc = string.Format( content , mEValue , round);
                    // Wraps the whole sentence in an outer color tag, so the colored value tag
                    // ends up nested inside it.
                    desc = setTextColor(desc, eftBean.obtainValueColor);
                }

                break;
            default:


                break;
        }
        if(desc != null)
        {
            if(desc.Contains("miss"))
            {
                Debug.LogError("");
            }
        }
        
    }
    /// <summary>
    /// Wraps non-empty text in a Unity rich-text color tag and returns an empty string for null or
    /// empty text, so callers can test the result for emptiness. A missing color falls back to
    /// white, "FFFFFF". A space is inserted before the closing tag, so "+2" with green becomes
    /// "&lt;color=#00FF00&gt;+2 &lt;/color&gt;".
    /// </summary>
    public string setTextColor(string txt, string colorStr)
    {
        if (!txt.isNullOrEmpty())
        {
            string mColorStr = colorStr;
            if (mColorStr.isNullOrEmpty()) mColorStr = ColorUtility.ToHtmlStringRGB(Color.white);

            string result = string.Format("<color=#{0}>" +txt + " </color>", mColorStr);
            return result;
        }
        return string.Empty;
    }

}

/// <summary>
/// Client-side view of one WarSkillEffect. The constructor resolves beans by record type, collects
/// the WarEffectData list and then derives hpInfo from it; that order matters, because updateHpInfo
/// reads effects.
/// </summary>
public class c_WarSkillEffect
{

    public WarSkillEffect skillSD;
    public List<HP_evt> hpInfo;
    public WarSkillEffectTypeEnum type;
    /// <summary>
    /// -1 means no effect id has been chosen; updateSkill only sets this for skill 1000000.
    /// </summary>
    public int releaseEftId = -1;
    public int attackEftId = -1;
    public int hitEftId = -1;
    public t_skillBean bean;
    /// <summary>
    /// The release effect data, used only as a fallback source for the hit effect id.
    /// </summary>
    EffectData eftData;
    public EffectData attackEftData;
    public EffectData hitEffectData;
    public WarHero releaseRole;
    /// <summary>
    /// Rebuilt from scratch by each call to updateNoRoundTimeEffects.
    /// </summary>
    public List<WarEffectData> effects;
    public t_skillEffectBean eftBean;
    public BuffHandleTypeEnum buffhandleType;
    public PvpRolePOD eftRole;
    public c_WarSkillEffect(WarSkillEffect skill)
    {
        effects = new List<WarEffectData>();
        skillSD = skill;
        // The raw type is cast directly; a value other than skill or effect resolves no beans, but
        // effects and hpInfo are still built.
        type = (WarSkillEffectTypeEnum)skill.type;
        switch (type)
        {
            case WarSkillEffectTypeEnum.skill:
                updateSkill();


                break;
            case WarSkillEffectTypeEnum.effect:
                updateSkillEffect();
                break;

        }
        updateNoRoundTimeEffects();
        updateHpInfo();
    }
    /// <summary>
    /// True when the skill bean is the 1000000 skill or the effect config has doAttack set to 1;
    /// updateSkillEffect uses this to load the 1000000 skill bean and the soldier's attack effects.
    /// </summary>
    public bool isNormalAttack
    {
        get
        {
            return (this.bean != null && this.bean.t_id == 1000000) || (this.eftBean != null && this.eftBean.doAttack == 1);
        }
    }
    /// <summary>
    /// Picks the visuals for a skill record. The attack id defaults to the bean's eftId; skill
    /// 1000000 takes its release and bullet ids from the releasing soldier's config instead.
    /// </summary>
    public void updateSkill()
    {
        this.bean = BeanFactory.getSkillBean(skillSD.id);
        releaseRole = SingletonEx<FightCtr>.instance.Model.GetWarHeroByID(skillSD.heroId);
        t_soldierBean releaseSoldier = BeanFactory.getSoldierBean(releaseRole.soldierCId);
        if (releaseRole == null)
        {
            Debug.LogError("Fetal error: 找不到技能释放者");
        }
        if (bean != null)
        {
            
            attackEftId = bean.eftId;
            if (skillSD.id == 1000000)
            {
                releaseEftId = releaseSoldier.attack1Eft;
                attackEftId = releaseSoldier.bulletEft;
            }
            // For any other skill releaseEftId is still -1 here, so eftData is not loaded.
            if (releaseEftId >= 0)
            {
                eftData = EffectDataList.GetEffectByID(releaseEftId);
            }
            attackEftData = EffectDataList.GetEffectByID(attackEftId);
            hitEftId = -1;
            // Hit id preference: the bullet effect's hitEftId when it is positive, otherwise the
            // release effect's hitEftId, otherwise -1. For example, bullet hitEftId 0 and release
            // hitEftId 45 give 45.
            if(attackEftData != null && attackEftData.hitEftId >0)
            {
                hitEftId = attackEftData.hitEftId;
            }
            else if (eftData != null)
            {
                hitEftId = eftData.hitEftId;
            }
            
            // Looked up even when hitEftId is -1.
            hitEffectData = EffectDataList.GetEffectByID(hitEftId);
        }
        
    }
    /// <summary>
    /// For effect records, loads the effect config except for ids 8 and 9, which therefore keep a
    /// null eftBean. It then fetches the hero's pre-battle role data, and for normal attacks sets
    /// only the release and bullet ids, without loading their effect data.
    /// </summary>
    public void updateSkillEffect()
    {
        if (skillSD.id != 9 && skillSD.id != 8)
        {
            this.eftBean = BeanFactory.getSkillEffectBeanByEftId(skillSD.id);
        }
        this.eftRole = BattleSystem.mPreData.getRolePod(skillSD.heroId);
        // On a fresh object bean is still null here, so this depends on the effect config's
        // doAttack flag alone.
        if (isNormalAttack)
        {
            this.bean = BeanFactory.getSkillBean(1000000);
            releaseRole = SingletonEx<FightCtr>.instance.Model.GetWarHeroByID(skillSD.heroId);
            t_soldierBean releaseSoldier = BeanFactory.getSoldierBean(releaseRole.soldierCId);
            if (releaseRole == null)
            {
                Debug.LogError("Fetal error: 找不到技能释放者");
            }
            releaseEftId = releaseSoldier.attack1Eft;
            attackEftId = releaseSoldier.bulletEft;
        }

    }
    /// <summary>
    /// Clearing first means repeated calls rebuild the list without duplicating entries. The root
    /// goes first when it is type 2, then its descendants in depth-first order.
    /// </summary>
    public void updateNoRoundTimeEffects()
    {
        effects.Clear();
        addTriggerEffectSelf(skillSD, skillSD);
        getNoRoundTimeEffects(this.skillSD);
    }
    /// <summary>
    /// Recursively adds the direct effects and buffs of triggerEffect, then walks into children.
    /// Type 2 id 129 is skipped entirely here, and addHpInfo handles its first child separately.
    /// Both lists must be non-null, because they are iterated directly.
    /// </summary>
    public void getNoRoundTimeEffects(WarSkillEffect triggerEffect)
    {
        if (triggerEffect.type == 2 && triggerEffect.id == 129)
        {
            return;
        }
        addTriggerEffects(triggerEffect, triggerEffect.effects, BuffHandleTypeEnum.trigger);
        addTriggerEffects(triggerEffect, triggerEffect.buffs, BuffHandleTypeEnum.trigger);
        // Effect children are walked whenever either of their lists exists, even if both are
        // empty; this only adds nothing.
        foreach (WarSkillEffect item in triggerEffect.effects)
        {
            if (item.effects != null || item.buffs != null)
            {
                getNoRoundTimeEffects(item);
            }
        }
        foreach (WarSkillEffect item in triggerEffect.buffs)
        {
            // A buff child is walked only when it has non-empty lists and a config with needTime
            // 0. A buff with no config is still added by addTriggerEffects, but its children are
            // not walked.
            if ((item.effects != null && item.effects.Count > 0) || (item.buffs != null && item.buffs.Count > 0))
            {
                t_skillEffectBean eftBean = BeanFactory.getSkillEffectBeanByEftId(item.id);
                if (eftBean != null && eftBean.needTime == 0)
                {
                    getNoRoundTimeEffects(item);
                }
            }
            
        }
    }
    /// <summary>
    /// Only a type 2 record is recorded for itself, and it is always recorded as a trigger.
    /// </summary>
    public void addTriggerEffectSelf(WarSkillEffect triggerSkill, WarSkillEffect item)
    {
        if (item.type == 2)
        {
            WarEffectData data = new WarEffectData(triggerSkill, item, BuffHandleTypeEnum.trigger);
            effects.Add(data);
        }
    }
    /// <summary>
    /// Wraps each item whose config is missing or has needTime 0. Effect id 8 is forced to obtain
    /// handling, and every other id takes the passed type, which is trigger from both callers.
    /// </summary>
    public void addTriggerEffects(WarSkillEffect triggerSkill, List<WarSkillEffect> efts, BuffHandleTypeEnum type)
    {
        foreach (WarSkillEffect item in efts)
        {
            BuffHandleTypeEnum mType = (BuffHandleTypeEnum)(item.id != 8 ? type : BuffHandleTypeEnum.obtain);
            t_skillEffectBean eftBean = BeanFactory.getSkillEffectBeanByEftId(item.id);
            if (eftBean == null || eftBean.needTime == 0)
            {
                WarEffectData data = new WarEffectData(triggerSkill, item, mType);
                effects.Add(data);
            }
            
        }
    }
    /// <summary>
    /// Creates the list lazily and clears it, so each call reflects the current effects list.
    /// Entries are processed in list order, which matters because id 129 entries add onto HP_evt
    /// records already present.
    /// </summary>
    public void updateHpInfo()
    {
        if (hpInfo == null)
        {
            hpInfo = new List<HP_evt>();
        }
        hpInfo.Clear();
        foreach (WarEffectData item in effects)
        {
            switch (item.buffValueType)
            {
                case 0:
                    break;
                case 1:
                    addHpInfo(item);
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    break;
                case 5:
                    break;
                case 6:
                    break;
                case 7:
                    break;
                case 8:
                    break;
                case 9:
                    break;
                default:
                    break ;
            }
        }
    }
    /// <summary>
    /// Records hp only for effects whose beSucess is 0. A normal effect appends a new HP_evt at its
    /// hero's position with hp truncated toward zero, so -12.7 becomes -12. Effect id 129 adds its
    /// first child's hp as crit to the first existing record at that child's position; if no record
    /// matches, nothing is recorded.
    /// </summary>
    public void addHpInfo(WarEffectData item)
    {
        if (item.effect.beSucess == 0)
        {
            WarHero role = SingletonEx<FightCtr>.instance.Model.GetWarHeroByID(item.effect.heroId);
            if (item.effect.id == 129)
            {
                if (!item.effect.effects.isNone())
                {
                    WarSkillEffect celiEft = item.effect.effects[0];
                    WarHero celiRole = SingletonEx<FightCtr>.instance.Model.GetWarHeroByID(celiEft.heroId);
                    // Built only to compute the child's hp. hp stays 0 unless the child's config
                    // takes the trigger value-type-1 path.
                    WarEffectData celiData = new WarEffectData(item.effect, celiEft, BuffHandleTypeEnum.trigger);
                    for (int i = 0; i < hpInfo.Count; i++)
                    {
                        if (hpInfo[i].batPos == celiRole.pos)
                        {
                            hpInfo[i].addHp((int)celiData.hp, HPType.crit);
                            break;
                        }
                    }
                }
            }
            else
            {
                HP_evt sd = new HP_evt(role.pos, (int)item.hp);
                hpInfo.Add(sd);

            }
        }
    }
}
/// <summary>
/// 动画状态的预数据
/// </summary>
public class USPD_Animation : UStatePreData
{
    public USPD_Animation(EnumUnitState _state) : base(_state)
    {
    }

    /// <summary>
    /// Every branch selects the idle animation; only injure is non-looping, and all other states
    /// loop.
    /// </summary>
    public override UStateExeBase ExecuteCreate()
    {
        UState_Animation s = new UState_Animation(mStateC);
        bool isLoop = false;
        switch (mStateEnum)
        {
            case EnumUnitState.idle:
                s.mAnimation = AnimStateEnum.idle;
                isLoop = true;
                break;
            case EnumUnitState.injure:
                s.mAnimation = AnimStateEnum.idle;
                isLoop = false;
                break;
            case EnumUnitState.Move:
                s.mAnimation = AnimStateEnum.idle;
                isLoop = true;
                break;
            case EnumUnitState.RunAway:
                s.mAnimation = AnimStateEnum.idle;
                isLoop = true;
                break;
            default:
                s.mAnimation = AnimStateEnum.idle;
                isLoop = true;
                break;
        }
        s.mIsLoop = isLoop;
        return s;
    }
}

/// <summary>
/// 一般的动画播放
/// </summary>
public class UState_Animation : UStateExeBase
{
    public bool mIsLoop;
    public AnimStateEnum mAnimation;
    public UState_Animation(UnitStateWeight _ex) : base(_ex)
    {
    }

    /// <summary>
    /// Plays the chosen animation with a fade and no completion callback.
    /// </summary>
    public override void EnterState()
    {
        mUnit.mAnimator.PlayAnimationFade(mAnimation, null);
    }

    public override void ExitState()
    {
        
    }
}
/// <summary>
/// 被控状态
/// </summary>
public class UState_ControlBuff : UStateExeBase
{
    /// <summary>
    /// 当前进入的buff集合
    /// </summary>
    public UBuffContainer mBuffContainer;
    /// <summary>
    /// 处理中的buff
    /// </summary>
    private UBuffContainer mNowBuffContainer;
    /// <summary>
    /// Set in SetUnit, which must run before EnterState, because EnterAction dereferences it.
    /// </summary>
    private UnitRole mRole;
    /// <summary>
    /// Assigned by HandleContinueState_FSM; ExitAction needs it to have been set.
    /// </summary>
    private USContinue_Buff_Control mUSControlbuff;
    //要飞起来了
    bool misFly;
    Transform mFlyTans;
    Cures_LerpEx mSIUp;
    /// <summary>
    /// 当前处理buff
    /// </summary>
    /// <returns></returns>
    public UBuffContainer nowBuffContainer
    {
        get { return mNowBuffContainer; }
    }
    public UState_ControlBuff(UnitStateWeight _ex) : base(_ex)
    {
    }

    public override bool CheckConvert_FSM(UStatePreData _predata)
    {

        return base.CheckConvert_FSM(_predata);
    }

    /// <summary>
    /// Expects USPD_BuffControl data. A different container restarts the control handling via
    /// EnterAction, while the same container is ignored.
    /// </summary>
    public override void CombineConvert_FSM(UStatePreData _predata)
    {
        USPD_BuffControl d = _predata as USPD_BuffControl;
        if (d.mBuffContainer != mNowBuffContainer)
        {
            mNowBuffContainer = d.mBuffContainer;
            this.EnterAction();
        }
    }

    public override bool CheckConvertContinue_FSM(UStateContinue _StateSustain)
    {
        return base.CheckConvertContinue_FSM(_StateSustain);
    }

    /// <summary>
    /// Registers as a continuing state, adopts the container passed in by ExecuteCreate as the
    /// current one, then runs the entry handling.
    /// </summary>
    public override void EnterState()
    {
        mMachine.ExeContinueState(this);
        mNowBuffContainer = mBuffContainer;
        EnterAction();
    }
    /// <summary>
    /// Passes the current container on to EndAction.
    /// </summary>
    public override void ExitState()
    {
        EndAction(mNowBuffContainer);
    }

    public override void HandleContinueState_FSM(UStateContinue _predata)
    {
        USContinue_Buff_Control predata = _predata as USContinue_Buff_Control;
        if (predata != null)
        {
            mUSControlbuff = predata;
        }
    }

    protected override void UnitAnimationEnd(string _str, string _str1)
    {
        if (mNowBuffContainer == null)
        {
            return;
        }

    }

    protected override void UnitAnimationColliderCallBack(string _str, string _str1, string _str2)
    {

    }

    public override void Destory()
    {
        base.Destory();
    }

    public override void SetUnit(Unit _unit)
    {
        base.SetUnit(_unit);
        mRole = mUnit as UnitRole;
    }
    /// <summary>
    /// 退出
    /// </summary>
    /// <param name="_buff"></param>
    public void ExitAction(UBuffContainer _buff)
    {

        // Movement is stopped before the continue state is told that control by this buff has
        // ended.
        mRole.mUnitAction.StopMove();
        mUSControlbuff.ControlBuffStateEnd(_buff);
    }
    /// <summary>
    /// buff某一项结束
    /// </summary>
    /// <param name="_buff"></param>
    public void EndAction(UBuffContainer _buff)
    {
        if (_buff.mBuffEnum != mNowBuffContainer.mBuffEnum)
            return;
    }

    /// <summary>
    /// 进入List 
    /// </summary>
    private void EnterAction()
    {
        
            // Stops movement and clears the fly flag, so a restarted control does not continue an
            // earlier flight.
            mRole.mUnitAction.StopMove();
        misFly = false;
        ATKPropertyData mAtk = mNowBuffContainer.mAtkData;
        
    }

    /// <summary>
    /// Starts a flight. The transform's position is written back as its localPosition with the
    /// height zeroed, and the curve is set from six x/y key pairs and started over _flyTime with a
    /// range of 0 to 2.
    /// </summary>
    private void SetFly(float _flyTime)
    {
        misFly = true;
        mFlyTans = mRole.mUnitAction.RotationTF;
        Vector3 tPos = mFlyTans.position;
        tPos.y = 0;
        mFlyTans.localPosition = tPos;
        mSIUp = new Cures_LerpEx();
        float[] xArr = new float[] { 0.15f, 0.4f, 0.5f, 0.6f, 0.85f, 1f };
        float[] yArr = new float[] { 0.8f, 0.9f, 1f, 0.9f, 0.15f, 0f };

        mSIUp.SetCurveType(xArr, yArr);
        mSIUp.Start(0, 2f, _flyTime);
    }

    /// <summary>
    /// Drops the flight transform back to height 0, if a flight was ever started.
    /// </summary>
    void EndFly()
    {
        if (mFlyTans != null)
        {
            Vector3 tPos = mFlyTans.position;
            tPos.y = 0;
            mFlyTans.localPosition = tPos;
        }
    }
    /// <summary>
    /// While flying, writes the curve's current value into the local height each frame; a value at
    /// or below 0 stops movement and clamps the height to 0.
    /// </summary>
    public override void Update()
    {
        base.Update();
        if (misFly)
        {
            bool isok = mSIUp.Update();
            float v = mSIUp.value;
            Vector3 tPos = mFlyTans.localPosition;
            tPos.y = v;
            if (tPos.y <= 0)
            {
                
                    mRole.mUnitAction.StopMove();
                tPos.y = 0;
            }
            mFlyTans.localPosition = tPos;
        }
    }
}
/// <summary>
/// buff控制预数据
/// </summary>
public class USPD_BuffControl : UStatePreData
{
    /// <summary>
    /// Handed to the created UState_ControlBuff as the container it starts with.
    /// </summary>
    public UBuffContainer mBuffContainer;

    public USPD_BuffControl(EnumUnitState _state) : base(_state)
    {
    }

    public override UStateExeBase ExecuteCreate()
    {
        UState_ControlBuff s = new UState_ControlBuff(mStateC);
        s.mBuffContainer = mBuffContainer;
        return s;
    }
}
/// <summary>
/// 死亡的预备数据
/// </summary>
public class USPD_Dead : UStatePreData
{
    /// <summary>
    /// 攻击方向
    /// </summary>
    public RaycastHit mHit;
    public Unit mAttacker;

    public int target;
    public int leftnum;

    public USPD_Dead(EnumUnitState _state) : base(_state)
    {
    }
    /// <summary>
    /// Copies the hit, attacker, target and leftnum into a new UState_Dead.
    /// </summary>
    public override UStateExeBase ExecuteCreate()
    {
        UState_Dead s = new UState_Dead(mStateC);
        s.mHit = mHit;
        s._attacker = mAttacker;
        s.target = target;
        s.leftnum = leftnum;
        return s;
    }

}
/// <summary>
/// 死亡的一套交互状态
/// </summary>
public class UState_Dead : UStateExeBase
{

    /// <summary>
    /// Forwarded as mValue and mValue1 in the event built by BeginDeadDealEvent.
    /// </summary>
    public int target;
    public int leftnum;
    /// <summary>
    /// 死亡类型
    /// </summary>
    public int mDeadType;
    public Unit _attacker;
    /// <summary>
    /// 碰撞参数
    /// </summary>
    public RaycastHit mHit;
    //真正死亡
    private bool isFinalDead;
    /// <summary>
    /// 假死的时间思考
    /// </summary>
    private float mLeftTime = 10f;
    public UState_Dead(UnitStateWeight _ex) : base(_ex)
    {
    }
    public override bool CheckConvert_FSM(UStatePreData _predata)
    {
        return base.CheckConvert_FSM(_predata);
    }

    public override void HandleContinueState_FSM(UStateContinue _predata)
    {
    }

    /// <summary>
    /// Registers as continuing and resets the flag and timer, so re-entry restarts the 10-unit
    /// countdown. It then strips buff states. Only player units play the die animation, with a
    /// callback into UnitAnimationEnd; every unit gets the die state effect.
    /// </summary>
    public override void EnterState()
    {

        mMachine.ExeContinueState(this);
        isFinalDead = false ;
        mLeftTime = 10f;
        this.RemoveAllState();
        if (mUnit is UnitPlayer)
        {
            mUnit.mAnimator.PlayAnimationFade(AnimStateEnum.die, () => { UnitAnimationEnd(string.Empty, string.Empty); });
        }
        mUnit.addStateEffect(AnimStateEnum.die);
        
        
    }

    //删除自己的所有buff状态
    private void RemoveAllState()
    {
        // Nothing is done when the machine reports no continue states.
        List<UStateContinue> tempList = mUnit.mMachine.GetAllContinueState();
        if (tempList == null) return;
        for (int i = 0; i < tempList.Count; i++)
        {
            

            // Only buff continue states are forced out and removed. i-- re-checks the element that
            // shifted into slot i; with [A, B, C], where A and B are buffs, removing A at 0 brings
            // B to index 0, and B is checked next.
            UStateContinueBuffBase state = tempList[i] as UStateContinueBuffBase;
            if (state != null)
            {
                state.ForceOutState();
                tempList.RemoveAt(i);
                i--;
            }
        }
        // Sent with no payload so listeners refresh buff visuals after the removal.
        mUnit.BroadcastEvent(EventMSG_Key.Unit_Buff_UpdateEffect, null);
    }


    /// <summary>
    /// Removes the die state effect added in EnterState.
    /// </summary>
    public override void ExitState()
    {

        mUnit.destroyStateEffect(AnimStateEnum.die);
    }

    /// <summary>
    /// 死亡清除操作
    /// </summary>
    private void Clear()
    {
    }

    /// <summary>
    /// Only player units finish here: the final event is sent, then the unit is destroyed and its
    /// die effect removed.
    /// </summary>
    protected override void UnitAnimationEnd(string _str, string _str1)
    {
        if (mUnit is UnitPlayer)
        {
            FinalDeadDealEvent();
            mUnit.Destory();
            mUnit.destroyStateEffect(AnimStateEnum.die);
        }
    }

    /// <summary>
    /// Announces the death with the stored target, leftnum and attacker.
    /// </summary>
    private void BeginDeadDealEvent()
    {
        EP_Unit mClsEvent = new EP_Unit()
        {
            _mUnit = mUnit,
            mValue = target,
            mValue1 = leftnum,
            mOtherUnit = _attacker,
        };
        mUnit.BroadcastEvent(EventMSG_Key.Unit_State_Dead, mClsEvent);
    }

    /// <summary>
    /// Skipped once the state has ended. Otherwise it sets isFinalDead, so Update does not repeat
    /// it, and broadcasts the death event with values 1 and 0.
    /// </summary>
    private void FinalDeadDealEvent()
    {
        if (isEnd)
        {
            return;
        }
        Clear();
        mUnit.destroyStateEffect(AnimStateEnum.die);
        isFinalDead = true;
        EP_Unit mClsEvent = new EP_Unit()
        {
            _mUnit = mUnit,
            mValue = 1,
            mValue1 = 0,
            mOtherUnit = _attacker,
        };
        mUnit.BroadcastEvent(EventMSG_Key.Unit_State_Dead, mClsEvent);

    }


    /// <summary>
    /// Counts down by the battle delta each frame; with a delta of 0.02 the final death event fires
    /// after 500 updates, unless it has already fired.
    /// </summary>
    public override void Update()
    {
        base.Update();

        mLeftTime -= TimeInfoMgrBattle.deltaTime;
        if (mLeftTime <= 0 && !isFinalDead) //达到真假死的临界点
        {
            FinalDeadDealEvent();
        }
    }
}
/// <summary>
/// 受伤害的预备数据
/// </summary>
public class USPD_Injure : UStatePreData
{
    public InjureTypeEnum mtype;
    public ATKPropertyData mAtk;
    public Unit mFrom;
    public USPD_Injure(EnumUnitState _state) : base(_state)
    {
    }

    /// <summary>
    /// Copies the injury type, source unit and attack data into a new UState_Injure.
    /// </summary>
    public override UStateExeBase ExecuteCreate()
    {
        UState_Injure us = new UState_Injure(mStateC);
        us.mType = mtype;
        us.mFrom = mFrom;
        us.mAtk = mAtk;
        return us;
    }
}

public class UState_Injure : UStateExeBase
{
    public UnitRole mRole;
    public Unit mFrom;
    public InjureTypeEnum mType;
    public ATKPropertyData mAtk;
    public UState_Injure(UnitStateWeight _ex) : base(_ex)
    {
    }
    public override bool CheckConvert_FSM(UStatePreData _predata)
    {
        return base.CheckConvert_FSM(_predata);
    }

    /// <summary>
    /// Takes only the new injury type from the data; mFrom and mAtk keep their earlier values
    /// before the handling reruns.
    /// </summary>
    public override void CombineConvert_FSM(UStatePreData _predata)
    {
        USPD_Injure predata = _predata as USPD_Injure;
        mType = predata.mtype;
        HandleAction();
    }
    public override void EnterState()
    {
        mRole = mUnit as UnitRole;
        HandleAction();
    }
    /// <summary>
    /// A Normal injury marks the state ended at once. The role then turns toward the source's root
    /// when both exist, and the job's injured sound plays; mFrom must be set for the check to run.
    /// </summary>
    void HandleAction()
    {
        
        if (mType == InjureTypeEnum.Normal)
        {
            UnitAnimationEnd(string.Empty, string.Empty);
        }
        
        if (mRole.mUnitAction != null && mFrom.mRoot != null)
        {
            mRole.mUnitAction.SetForward(mFrom.mRoot.transform.position);
        }
        GraphTools.PlaySound((int)AudioType.HeroJob, mUnit.mJobEnum, AnimStateEnum.injured.ToString());
    }
    /// <summary>
    /// Stops movement started or held while injured.
    /// </summary>
    public override void ExitState()
    {
        mRole.mUnitAction.StopMove();
    }

    protected override void UnitAnimationEnd(string _str, string _str1)
    {
        this.mIsEnd = true;
    }
}
/// <summary>
/// 移动的环绕行为
/// </summary>
public class UState_Move_RingFollow : UStateExeBase
{
    /// <summary>
    /// 跟随的目标
    /// </summary>
    public Unit mFollowTarget;
    /// <summary>
    /// Set in SetUnit, which must run before EnterState and Update.
    /// </summary>
    private UnitRole mRole;
    private UnitRole mFollowRole;
    /// <summary>
    /// 当前跟随点
    /// </summary>
    private GameObject mNowFollowObj;
    /// <summary>
    /// 0未处于移动状态   1移动中
    /// </summary>
    private int mState = 0;
    public UState_Move_RingFollow(UnitStateWeight _ex) : base(_ex)
    {
    }

    public override void CombineConvert_FSM(UStatePreData _predata)
    {
    }

    /// <summary>
    /// Ends immediately when the followed role offers no follow point; otherwise it starts
    /// following that point with the run animation.
    /// </summary>
    public override void EnterState()
    {
        mFollowRole = mFollowTarget as UnitRole;
        mNowFollowObj = mFollowRole.GetFollowObj();
        if (mNowFollowObj == null)
        {
            isEnd = true;
            return;
        }
        mState = 1;
        mRole.mUnitAction.SetTargetFllow(mNowFollowObj.transform, null);
        mRole.mAnimator.PlayAnimationFade(AnimStateEnum.run);
    }
    /// <summary>
    /// Distance bands: at 3 or less it stops once and idles; above 3 and up to 6 it restarts
    /// following once, with speed scaled by 1 + dis / 15, so speed 4 at distance 4.5 gives 5.2;
    /// beyond 6 it calls MoveAt on the follow point every frame without changing mState.
    /// </summary>
    public override void Update()
    {
        base.Update();
        float dis = Vector3.Distance(mRole.mRoot.transform.position, mFollowRole.mRoot.transform.position); 
        if (dis <=3)
        {
            if (mState != 0)
            {
                mState = 0;
                mRole.mUnitAction.StopMove();
                mRole.mAnimator.PlayAnimationFade(AnimStateEnum.idle);
            }
        }
        else if (dis <= 6)
        {
            if (mState != 1)
            {
                mNowFollowObj = mFollowRole.GetFollowObj();
                if (mNowFollowObj == null)
                {
                    isEnd = true;
                    return;
                }
                mState = 1;
                mRole.SetMoveSpeed(mRole.mRoleData.moveSpeed * (1 + dis / 15));
                mRole.mUnitAction.SetTargetFllow(mNowFollowObj.transform, null);
                mRole.mAnimator.PlayAnimationFade(AnimStateEnum.run);
            }
        }
        else
        {
            mNowFollowObj = mFollowRole.GetFollowObj();
            //直接移动到目标位置
            if (mNowFollowObj != null)
            {
               
                mRole.MoveAt(mNowFollowObj.transform.position);
            }

            
        }
    }

    /// <summary>
    /// Stops any move still in progress when the state is left.
    /// </summary>
    public override void ExitState()
    {
        
            mRole.mUnitAction.StopMove();
    }

    public override void SetUnit(Unit _unit)
    {
        base.SetUnit(_unit);
        mRole = mUnit as UnitRole;
    }

    void MoveEnd(int type)
    {
    }
}
/// <summary>
/// 移动到目标点
/// </summary>
public class UState_Move_Target : UStateExeBase
{
    /// <summary>
    /// 移动类型
    /// </summary>
    public MoveTypeEnum mType;
    /// <summary>
    /// 目标位置
    /// </summary>
    public Vector3 mTarget;
    /// <summary>
    /// When this unit dies, Update ends the state.
    /// </summary>
    public Unit mTargetUnit;
    public Transform mFllowTF;

    public UnitRole mRole;
    
    /// <summary>
    /// 移动结束之后是否需要再移动
    /// </summary>
    public bool mIsNeedMoveMore ;

    public UState_Move_Target(UnitStateWeight _ex) : base(_ex)
    {
    }

    /// <summary>
    /// Replaces the move type from new move data; only MoveTo re-targets the move, and other data
    /// types log an error.
    /// </summary>
    public override void CombineConvert_FSM(UStatePreData _predata)
    {
        USPD_Move predata =  _predata as USPD_Move;
        if (predata == null) { Debug.LogError("UState_Move_Target:CombineConvert失败！"); return; }
        mType = predata.mMoveType;
        if (mType == MoveTypeEnum.MoveTo)
        {
            mTarget = predata.mMovePos;
            mRole.mUnitAction.SetMoveToPos(mTarget, MoveEnd);
        }
    }
    /// <summary>
    /// mTarget must already be set for a MoveTo. The run animation and state effect start whatever
    /// the move type.
    /// </summary>
    public override void EnterState()
    {
        if (mType == MoveTypeEnum.MoveTo)
        {
            mRole.mUnitAction.SetMoveToPos(mTarget, MoveEnd);
        }
        mRole.mAnimator.PlayAnimationFade(AnimStateEnum.run);
        mRole.addStateEffect(AnimStateEnum.run);
    }
    /// <summary>
    /// Undoes EnterState: stops moving, restores animation speed 1 and removes the run effect.
    /// </summary>
    public override void ExitState()
    {
        mRole.mUnitAction.StopMove();
        mRole.mAnimator.SetSpeed(1);
        mRole.destroyStateEffect(AnimStateEnum.run);
    }

    public override void SetUnit(Unit _unit)
    {
        base.SetUnit(_unit);
        mRole = mUnit as UnitRole;
    }


    /// <summary>
    /// Completion callback from SetMoveToPos. Both outcomes, 0 for arrival or any other value,
    /// break the current state, switch to the idle animation state, end this state and broadcast
    /// Unit_Move_End.
    /// </summary>
    void MoveEnd(int type)
    {
        mUnit.mMachine.BreakNowState();
        mMachine.ConvertStateAnimation(EnumUnitState.idle);
        if (type == 0)//到达
        { 
            mIsEnd = true;
            mUnit.BroadcastEvent(EventMSG_Key.Unit_Move_End, null);
        }
        else
        {
            mIsEnd = true;
            mUnit.BroadcastEvent(EventMSG_Key.Unit_Move_End, null);
        }
    }
    public override void Update()
    {
        base.Update();
       
            if (mTargetUnit != null && mTargetUnit.isDead)
            {
                mIsEnd = true;
            }
    }

    /// <summary>
    /// Plays the job's run sound on each animation collider event.
    /// </summary>
    protected override void UnitAnimationColliderCallBack(string _str, string _str1, string _str2)
    {
        GraphTools.PlaySound((int)AudioType.HeroJob, mUnit.mJobEnum, AnimStateEnum.run.ToString());
    }
}
/// <summary>
/// 移动到目标点
/// </summary>
public class UState_Move_TargetUnderGround : UStateExeBase
{
    /// <summary>
    /// 移动类型
    /// </summary>
    public MoveTypeEnum mType;
    /// <summary>
    /// 目标位置
    /// </summary>
    public Vector3 mTarget;
    public UnitRole mRole;
    public UState_Move_TargetUnderGround(UnitStateWeight _ex) : base(_ex)
    {
    }

    /// <summary>
    /// Only MoveToUnderGround data re-targets the move; any other data type logs an error.
    /// </summary>
    public override void CombineConvert_FSM(UStatePreData _predata)
    {
        USPD_Move predata = _predata as USPD_Move;
        if (predata != null)
        {
            mType = predata.mMoveType;
            if (mType == MoveTypeEnum.MoveToUnderGround)
            {
                mTarget = predata.mMovePos;
                mRole.mUnitAction.SetMoveToPosUnderGround(mTarget, MoveEnd);
            }
        }
        else { Debug.LogError("UState_Move_TargetUnderGround:CombineConvert失败！"); }
    }
    /// <summary>
    /// Starts the underground move toward mTarget whatever mType is.
    /// </summary>
    public override void EnterState()
    {
        mRole.mUnitAction.SetMoveToPosUnderGround(mTarget, MoveEnd);
        mRole.mAnimator.PlayAnimationFade(AnimStateEnum.run);
    }
    public override void ExitState()
    {
        mRole.mUnitAction.StopMove();
        mRole.mAnimator.SetSpeed(1);
    }

    public override void SetUnit(Unit _unit)
    {
        base.SetUnit(_unit);
        mRole = mUnit as UnitRole;
    }

    /// <summary>
    /// Unlike UState_Move_Target, ends without breaking the state or switching to idle; it only
    /// marks the end and broadcasts.
    /// </summary>
    void MoveEnd(int type)
    {
        mIsEnd = true;
        mUnit.BroadcastEvent(EventMSG_Key.Unit_Move_End, null);
    }

    protected override void UnitAnimationColliderCallBack(string _str, string _str1, string _str2)
    {
        GraphTools.PlaySound((int)AudioType.HeroJob, mUnit.mJobEnum, AnimStateEnum.run.ToString());
    }
}
/// <summary>
/// 朝向目标单位  不动  持续执行
/// </summary>
public class UState_NotMove_FaceTarget : UStateExeBase
{
    public Unit mTargetUnit;
    public UnitRole mRole;
    public UState_NotMove_FaceTarget(UnitStateWeight _ex) : base(_ex)
    {
    }

    /// <summary>
    /// New face data replaces the target and re-aims immediately; the target must have a root.
    /// </summary>
    public override void CombineConvert_FSM(UStatePreData _predata)
    {
        USPD_FaceTarget f = _predata as USPD_FaceTarget;
        if (f != null)
        {
            mTargetUnit = f.mTarget;
            mRole.mUnitAction.SetTargetFace(mTargetUnit.mRoot.transform);
            mRole.mAnimator.PlayAnimationFade(AnimStateEnum.idle);
        }
        else { Debug.LogError("UState_Move_Target:CombineConvert失败！"); return; }
    }
    public override void EnterState()
    {
        mRole.mUnitAction.SetTargetFace(mTargetUnit.mRoot.transform);
        mRole.mAnimator.PlayAnimationFade(AnimStateEnum.idle);
    }
    public override void ExitState()
    {
    }

    public override void SetUnit(Unit _unit)
    {
        base.SetUnit(_unit);
        mRole = mUnit as UnitRole;
    }

    /// <summary>
    /// Ends the state once the target is dead.
    /// </summary>
    public override void Update()
    {
        base.Update();
        if (mTargetUnit != null && mTargetUnit.isDead)
        {
            this.mIsEnd= true;
        }
    }

    protected override void UnitAnimationColliderCallBack(string _str, string _str1, string _str2)
    {
        GraphTools.PlaySound((int)AudioType.HeroJob, mUnit.mJobEnum, AnimStateEnum.run.ToString());
    }
}
public class USPD_FaceTarget : UStatePreData
{
    public Unit mTarget;
    public USPD_FaceTarget(EnumUnitState _state) : base(_state)
    {
    }
    /// <summary>
    /// Creates the facing state with the target to face; this pre-data sets nothing else.
    /// </summary>
    public override UStateExeBase ExecuteCreate()
    {
        
            UState_NotMove_FaceTarget ft = new UState_NotMove_FaceTarget(mStateC);
            ft.mTargetUnit = mTarget;
            return ft;
    }
}
