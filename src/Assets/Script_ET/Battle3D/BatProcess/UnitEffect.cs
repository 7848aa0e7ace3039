/*
 * Spawns and places the visual effects of one battle unit. Each entry point gets an effect id from
 * a skill or a caller, has EffectSystem.Generater create the object, and uses GetHandPos to pick a
 * hang point from the effect's hangType. Depending on the effect's data, it also sets up flight, a
 * trigger hit box and HP/buff updates. The pause flag is shared by every effect this class
 * creates. SetUnit must run before any other call, because each method reads mUnit and mEffectSys.
 */
using System.Collections.Generic;
using UnityEngine;
using quabenix.evtdise;
public class UnitEffect
{
    public Unit mUnit;
    /// <summary>
    /// Found lazily by GetHandPos on the first call under the unit root, then cached; only the
    /// Root_Move_Rotation hang type reads it.
    /// </summary>
    UnitActionMono mActmono;
    EffectSystem mEffectSys;
    /// <summary>
    /// Applied to each effect as it is created, so effects spawned while the unit is paused also
    /// start paused.
    /// </summary>
    bool misPause;

    public UnitEffect()
    {
    }

    public void SetUnit(Unit _unit, EffectSystem _eftsys)
    {
        mUnit = _unit;
        mEffectSys = _eftsys;
        misPause = false;
    }
    public void Destory()
    {
    }
    /// <summary>
    /// Plays a skill's release or flight effect at a world position, taking ids from the skill's
    /// base data. There is no hang point and no pause setup. A hit box is added only when the
    /// spawned object has an EffectMono.
    /// </summary>
    public void ShootOneEffectAtPos(SkillData _skill, EffectPlayTypeEnum _type, Vector3 _pos)
    {
        int releaseEffectId = 0;
        switch (_type)
        {
            case EffectPlayTypeEnum.ReleseEffect:
                releaseEffectId = _skill.data.releaseEftid;
                break;
            case EffectPlayTypeEnum.AttackEffect:
                releaseEffectId = _skill.data.flyEftid;
                break;
            case EffectPlayTypeEnum.HitEffect:
                Debug.LogError("wrong effect interface: ShootOneEffect!");
                return;
            default:
                releaseEffectId = _skill.data.releaseEftid;
                break;
        }
        // In this method an id of 0 means the skill has no such effect, so nothing is spawned.
        if (releaseEffectId == 0)
        {
            return;
        }
        GameObject nowEffect = mEffectSys.Generater(_pos, releaseEffectId, null);
        if (nowEffect != null)
        {
            EffectMono effectmono = nowEffect.GetComponent<EffectMono>();
            if (effectmono != null)
            {
                EffectData _effectData = EffectDataList.GetEffectByID(releaseEffectId);
                CreateEffectHitBox(effectmono, _effectData, _skill);
            }
        }
    }
    /// <summary>
    /// Plays a release or attack effect for a skill, taking ids from the war skill record. Hit
    /// effects go through ShootOneHitEffect instead. Returns the spawned object, or null when
    /// nothing was created.
    /// </summary>
    public GameObject ShootOneEffect(SkillData _skill, GameObject _target, EffectPlayTypeEnum _type,Unit beHitUnit =null,bool isAttack = true)
    {
        int releaseEffectId = 22;
        switch (_type)
        {
            case EffectPlayTypeEnum.ReleseEffect:
                releaseEffectId = _skill.skill.releaseEftId;
                break;
            case EffectPlayTypeEnum.AttackEffect:
                releaseEffectId = _skill.skill.attackEftId;
                break;
            case EffectPlayTypeEnum.HitEffect:
                Debug.LogError("wrong effect interface: ShootOneEffect!");
                return null;
            default:
                releaseEffectId = _skill.data.releaseEftid;
                break;
        }
        // -1 marks a missing effect. A release effect just returns null. An attack effect logs the
        // error and still goes on with id -1.
        if (releaseEffectId == -1)
        {
            if (_type == EffectPlayTypeEnum.AttackEffect)
            {
                Debug.LogError("fatal error: attack effect id can not be -1");
            }
            else
            {
                return null;
            }
        }
        EffectData _effectData = EffectDataList.GetEffectByID(releaseEffectId);

        GameObject nowEffect = mEffectSys.Generater(Vector3.zero, releaseEffectId,null);
        if (nowEffect == null)
        {
            return null;
        }
        // Appends the hero's soldier name, "->" and the target's name (empty without a target) so
        // the spawned object can be told apart in the scene.
        nowEffect.name = nowEffect.name + BattleSystem.mPreData.getRandomSoldierTs(_skill.skill.skillSD.heroId).name + "->" + (_target != null ? _target.name : string.Empty);
        EffectMono effectmono = nowEffect.getOrAddComponent<EffectMono>();
        effectmono.eftData = _effectData;
        bool _out = false;
        bool isdirforward = false;
        GameObject _rootPos = null;
        GameObject uiHitIdPos = null;
        // Without a target, uiHitIdPos stays null, so any flight set up below gets a null
        // destination.
        if (_target == null)
        {
            _rootPos = GetHandPos((EffectHangTypeEnum)_effectData.hangType, out _out, out isdirforward);
        }
        else
        {
            _rootPos = GetHandPos((EffectHangTypeEnum)_effectData.hangType, out _out, out isdirforward, _target);
            uiHitIdPos = _target.FindScriptInChild<Transform>("uiPos_hit").gameObject;
        }
        // Attaching to the hang point first sets the start position; "out" effects are then moved
        // under the shared effect root, and Transform.parent keeps their world position, so they
        // no longer move with the unit.
        GraphTools.ResetTransformParent(effectmono.transform, _rootPos.transform);
        if(isdirforward)
        {
            UnitRole pColliderUnit = mUnit as UnitRole;
            effectmono.transform.forward = pColliderUnit.mUnitAction.RotationTF.forward;
        }
        if(_out)
        {
            effectmono.transform.parent = mEffectSys.mEffectRoot.transform;
            effectmono.transform.localScale = Vector3.one;
        }
        effectmono.mUnit = mUnit;
        // flyAction picks the flight: 0 none, 1 and 2 follow the target's "uiPos_hit" point at
        // flySpeed, 3 links the hang point to that hit point. Other values only log.
        int flyAction = _effectData.flyAction;
        // Logs a configuration error for a normal attack whose projectile has flyAction 0. The
        // effect is still spawned.
        if (_skill.skill.isNormalAttack && _type == EffectPlayTypeEnum.AttackEffect && flyAction == 0)
        {
            Debug.LogError("普通攻击的弹道特效不能的flyAction参数不能为 0，否则不会加减血");
        }
        
        ////////////////////开始设置飞行道具/////////////
        switch (flyAction)
        {
            case 0:
                break;
            case 1:
                {
                    effectmono.SetEffectFollow(uiHitIdPos, (float)_effectData.flySpeed);
                }
                break;
            case 2:
                {
                    effectmono.SetEffectFollow(uiHitIdPos, (float)_effectData.flySpeed);
                }
                break;
            case 3:
                {
                    effectmono.SetEffectConnectTarget(_rootPos, uiHitIdPos);
                }
                break;
            default:
                Debug.LogError("unknowe effect flyaction :" + _effectData.flyAction);
                break;
        }
        // With isAttack false the effect is only visual and no trigger box is registered with the
        // attacker.
        if (isAttack)
        {
            CreateEffectHitBox(effectmono, _effectData, _skill, beHitUnit);
        }
        SetEffectFllowPause(effectmono);
        return nowEffect;
    }
    /// <summary>
    /// Applies the war skill's HP and buff results, then spawns its hit effect on the target. The
    /// results are applied first, so they happen even when hitEftId is negative or spawning fails.
    /// </summary>
    public GameObject ShootOneHitEffect(SkillData _skill,Vector3 _vPos,Vector3 _forward,GameObject _target)
    {
        Dictionary<int, List<UnitPlayer>> allPlayers = BattleSystem.instance.mRoleSys.allPlayerDic;
        // FightCtr reports whether this war skill's results were already shown; that check keeps
        // them from being applied twice.
        if (!SingletonEx<FightCtr>.instance.isShowDoneCurWarSkill(_skill.skill))
        {
            updateHPAndBuff(_skill.skill);
        }

        int effectHitId = _skill.skill.hitEftId;
        if (effectHitId < 0)
        {
            return null;
        }
        GameObject hitEffect = mEffectSys.Generater(Vector3.zero, effectHitId, null);
        if (hitEffect == null)
        {
            return null;
        }
        EffectMono effectmono = hitEffect.GetComponent<EffectMono>();
        if (effectmono == null)
        {
            return null;
        }
        EffectData _effectData = EffectDataList.GetEffectByID(effectHitId);
        bool _out = false;
        bool isdirforward = false;
        GameObject _rootPos = GetHandPos((EffectHangTypeEnum)_effectData.hangType, out _out, out isdirforward, _target);
        GraphTools.ResetTransformParent(effectmono.transform, _rootPos.transform);
        if (_out)
        {
            effectmono.transform.parent = mEffectSys.mEffectRoot.transform;
        }
        // Collider_Pos effects ignore the hang point's placement and use the given contact
        // position and facing.
        if (_effectData.hangType == (int)EffectHangTypeEnum.Collider_Pos)
        {
            effectmono.transform.position = _vPos;
            effectmono.transform.forward = _forward;
        }
        effectmono.mUnit = mUnit;
        SetEffectFllowPause(effectmono);
        return hitEffect;
    }
    /// <summary>
    /// Spawns a free-standing unit effect by id, optionally hung on a target. Returns null when the
    /// object or its config is missing.
    /// </summary>
    public GameObject createUnitEffect(int effectId, GameObject target=null)
    {
        GameObject effectObj = mEffectSys.Generater(Vector3.zero, effectId, null);
        EffectData effectdata = EffectDataList.GetEffectByID(effectId);
        if (effectdata == null || effectObj == null)
        {
            return null;
        }

        bool _out = false;
        bool isdirforward = false;
        EffectMono effectmono = effectObj.getOrAddComponent<EffectMono>();
        effectmono.eftData = effectdata;
        GameObject effectPivot = GetHandPos((EffectHangTypeEnum)effectdata.hangType, out _out, out isdirforward,target);
        GraphTools.ResetTransformParent(effectmono.transform, effectPivot.transform);
        if (_out)
        {
            effectmono.transform.parent = mEffectSys.mEffectRoot.transform;
        }
        effectmono.mUnit = mUnit;
        SetEffectFllowPause(effectmono);
        return effectObj;
    }

    /// <summary>
    /// Order matters: every HP event goes to the UI first, then each buff effect, and
    /// ShowWarSkillEnd runs last to close the skill's display.
    /// </summary>
    public void updateHPAndBuff(c_WarSkillEffect skill)
    {
        foreach (HP_evt hpEvent in skill.hpInfo)
        {
            SingletonEx<FightCtr>.instance.handleRound_UI_HP(hpEvent);
        }
        if (skill.effects.Count >= 2)
        {
            Debug.LogError("");
        }
        foreach (WarEffectData eff in skill.effects)
        {
            SingletonEx<FightCtr>.instance.handleBatProcess(EvtId.round_ui_buff, eff);
        }
        SingletonEx<FightCtr>.instance.ShowWarSkillEnd(skill);
    }

    /// <summary>
    /// Spawns an effect by raw id on this unit, with no skill, flight or hit box. An id of 0 is
    /// rejected as a configuration error.
    /// </summary>
    public GameObject ShootOneEffect(int _effectid)
    {
        if (_effectid == 0)
        {
            Debug.LogError(" config error. _effectid :" + _effectid + " is not correct effect id");
            return null;
        }
        GameObject eftplay = mEffectSys.Generater(Vector3.zero, _effectid, null);
        if (eftplay == null)
        {
            return null;
        }
        EffectMono effectmono = eftplay.GetComponent<EffectMono>();
        if (effectmono == null)
        {
            return null;
        }
        EffectData _effectData = EffectDataList.GetEffectByID(_effectid);


        bool _out = false;
        bool isdirforward = false;

        GameObject _rootPos = GetHandPos((EffectHangTypeEnum)_effectData.hangType, out _out, out isdirforward);
        // When no hang point is found, ResetTransformParent gets null instead of the hang point.
        if (_rootPos != null)
        {
            GraphTools.ResetTransformParent(effectmono.transform, _rootPos.transform);
        }
        else
        {
            GraphTools.ResetTransformParent(effectmono.transform, null);
        }
        if (isdirforward)
        {
            UnitRole pColliderUnit = mUnit as UnitRole;
            effectmono.transform.forward = pColliderUnit.mUnitAction.RotationTF.forward;
        }
        if (_out)
        {
            effectmono.transform.parent = mEffectSys.mEffectRoot.transform;
        }
        effectmono.mUnit = mUnit;
        SetEffectFllowPause(effectmono);
        return eftplay;
    }


    /// <summary>
    /// Only effects with a nonzero hitType get a trigger. The trigger object is chosen in order: a
    /// LineRenderer's object, then an existing "effectcollider" child, and failing both a new
    /// hidden cube.
    /// </summary>
    void CreateEffectHitBox(EffectMono _effect, EffectData _effectdata, SkillData _skill, Unit beHitUnit = null)
    {
        if (_effectdata.hitType != 0)
        {
            Transform coliderTF = (Transform)_effect.gameObject.FindScriptInChild<Transform>("effectcollider");
            LineRenderer pLinerRender = _effect.gameObject.FindScriptSelf_Children<LineRenderer>();
            GameObject _targetObj = null;
            if (pLinerRender != null)
            {
                BoxCollider box = pLinerRender.gameObject.getOrAddComponent<BoxCollider>();
                box.isTrigger = true;
                _targetObj = pLinerRender.gameObject;
            }
            else if (coliderTF == null)
            {
                // The new cube copies the local rotation of a child named after the effect plus
                // "(Clone)", when that child exists. Its renderer is turned off so only its
                // trigger BoxCollider, sized from colliderSize, takes effect.
                Transform temp = _effect.transform.FindChild(_effect.eftData.name + "(Clone)");
                coliderTF = GameObject.CreatePrimitive(PrimitiveType.Cube).transform;
                coliderTF.gameObject.name = "boxCollider";
                BoxCollider box = coliderTF.gameObject.getOrAddComponent<BoxCollider>();
                box.isTrigger = true;
                _targetObj = coliderTF.gameObject;
                coliderTF.parent = _effect.transform;
                coliderTF.localPosition = new Vector3(0, 0, 0);
                coliderTF.localScale = Vector3.one;
                Renderer render = coliderTF.GetComponent<Renderer>();
                render.enabled = false;
                box.size = _effect.colliderSize;

                if (temp != null)
                {
                    coliderTF.localRotation = temp.localRotation;
                }
            }
            else
            {
                _targetObj = coliderTF.gameObject;
            }

            // The attacker is told about the effect, skill and optional intended victim before the
            // effect is given its collider object.
            mUnit.mAttacker.SetEffectAttack(_effect, _skill, _effectdata, beHitUnit);
            _effect.SetColliderGameObject(_targetObj);
        }
    }

    /// <summary>
    /// Maps a hang type to an anchor object. _isOut means the caller should move the effect under
    /// the effect root after placing it. isDir means the caller may turn the effect to face the
    /// unit's rotation transform; only the ShootOneEffect overloads use it. Target types read
    /// _Root.
    /// </summary>
    GameObject GetHandPos(EffectHangTypeEnum _type, out bool _isOut, out bool isDir, GameObject _Root = null)
    {
        if (mActmono == null)
        {
            mActmono = mUnit.mRoot.FindScriptInChild<UnitActionMono>();
        }
        Transform _rootpos = null;
        _isOut = false;
        isDir = false;
        switch (_type)
        {
            case EffectHangTypeEnum.Root_Move:
                _rootpos = mUnit.mRoot.transform;
                isDir = true;
                break;
            case EffectHangTypeEnum.Root_Move_Rotation:
                _rootpos = mActmono.RotationTF;
                break;
            case EffectHangTypeEnum.Root_Out:
                _rootpos = mUnit.mRoot.transform;
                _isOut = true;
                isDir = true;
                break;
            case EffectHangTypeEnum.Hand_Move_Rotation:
                _rootpos = mUnit.mRoot.FindScriptInChild<Transform>("Dummy_hand_R");
                break;
            case EffectHangTypeEnum.Hand_Out:
                _rootpos = mUnit.mRoot.FindScriptInChild<Transform>("Dummy_hand_R");
                _isOut = true;
                isDir = true;
                break;
            case EffectHangTypeEnum.Weapon_Move_Rotation:

                _rootpos = mUnit.mRoot.FindScriptInChild<Transform>("Dummy_weapon_R");
                break;
            case EffectHangTypeEnum.Weapon_Out:
                _rootpos = mUnit.mRoot.FindScriptInChild<Transform>("Dummy_weapon_R");
                _isOut = true;
                isDir = true;
                break;
            case EffectHangTypeEnum.Target_Root_Out:
                if (_Root == null)
                {
                    Debug.LogError("挂接类型为8的条件必须有目标 fetal error!");
                }
                _rootpos = _Root.transform;
                _isOut = true;
                isDir = true;
                break;
            case EffectHangTypeEnum.Target_Root_Move:
                _rootpos = _Root.transform;
                break;
            case EffectHangTypeEnum.Collider_Pos:
                _rootpos = _Root.transform;
                _isOut = true;
                isDir = true;
                break;
            case EffectHangTypeEnum.Target_Root_Out_noRotation:
                _rootpos = _Root.transform;
                _isOut = true;
                break;
            case EffectHangTypeEnum.attack:
                _rootpos = mUnit.mRoot.FindScriptInChild<Transform>("uiPos_attack");

                break;
            case EffectHangTypeEnum.skill:
                _rootpos = mUnit.mRoot.FindScriptInChild<Transform>("uiPos_skill");

                break;
            case EffectHangTypeEnum.standby:
                _rootpos = mUnit.mRoot.FindScriptInChild<Transform>("uiPos_standby");

                break;
            case EffectHangTypeEnum.walk:
                _rootpos = mUnit.mRoot.FindScriptInChild<Transform>("uiPos_walk");

                break;
            case EffectHangTypeEnum.buff:
                _rootpos = mUnit.mRoot.FindScriptInChild<Transform>("uiPos_buff");

                break;
            case EffectHangTypeEnum.hit:
                _rootpos = mUnit.mRoot.FindScriptInChild<Transform>("uiPos_hit");

                break;
            case EffectHangTypeEnum.dead:
                _rootpos = mUnit.mRoot.FindScriptInChild<Transform>("uiPos_dead");
                break;
          case   EffectHangTypeEnum.attack_out:
                     _isOut = true;
                _rootpos = mUnit.mRoot.FindScriptInChild<Transform>("uiPos_attack");
              break;
            default:
                Debug.LogError("GetHandPos:Unmatch! : " + _type);
                _rootpos = mUnit.mRoot.transform;
                break;
        }
        // A missing named child, such as "Dummy_hand_R", falls back to the unit root, so callers
        // always get an object back.
        if (_rootpos == null)
        {
            _rootpos = mUnit.mRoot.transform;
        }
        return _rootpos.gameObject;

    }
    void SetEffectFllowPause(EffectMono _fllow)
    {
        _fllow.SetPause(misPause);
    }
    /// <summary>
    /// Stores the flag for effects created later and also passes it to the effect system for
    /// existing ones.
    /// </summary>
    public void SetPause(bool isPause)
    {
        misPause = isPause;
        mEffectSys.SetPause(isPause);
    }
}
