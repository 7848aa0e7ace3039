/*
 * Base battle unit that ties a scene GameObject to per-unit helpers. Initial builds role data,
 * animation, state machine, attacker, effects, buffs, skills and AI around the root. UpdateEx
 * ticks these helpers each frame while the unit is active, and Destory tears them down and hides
 * the root. Skill use, injury and death are requested by building a state payload and handing it
 * to the state machine. ComputeRadius places head and body markers and derives a collision radius
 * from the root's colliders.
 */
using pvp3;
using System;
using System.Collections.Generic;
using UnityEngine;

public class Unit : UnitBase
{
	/// <summary>
	/// Set only by ComputeRadius; it stays 0 until that runs.
	/// </summary>
	protected float mRadius;

	private bool mIsMainRole;

	/// <summary>
	/// The root's world position, captured in Destory just before the root is hidden.
	/// </summary>
	public Vector3 diePos;

	public int atkPos;

	public int batpos;

	public GameObject mRoot;

	public AnimationMgr mAnimator;

	public UnitEffect mEffect;

	public UnitBuff meft_buff;

	public UnitStateMachine mMachine;

	public UnitAttacker mAttacker;

	public UnitRoleDynamicData mRoleData;

	public UnitSkill mSkill;

	public AIBase mAI;

	protected GameObject mHeadPos;

	protected GameObject mBodyPos;

	public PvpRolePOD rolePos;

	public Dictionary<AnimStateEnum, GameObject> StateEffectDict;

	public bool isMainRole
	{
		get
		{
			return this.mIsMainRole;
		}
		set
		{
			this.mIsMainRole = value;
		}
	}

	/// <summary>
	/// Must run before anything else on the unit, because mCamp, isDead, state and SetPause all
	/// dereference objects created here.
	/// </summary>
	public virtual void Initial(GameObject _obj, EffectSystem _eftsys, PvpRolePOD rolePos, int id = -1)
	{
		if (id == -1)
		{
			// An id of -1 only logs an error; setup continues and mID is still set to -1.
			UnityEngine.Debug.LogError("the unit id can not be -1");
		}
		this.mID = id;
		this.mRoot = _obj;
		this.mRoot.gameObject.SetActive(true);
		this.rolePos = rolePos;
		this.StateEffectDict = new Dictionary<AnimStateEnum, GameObject>();
		this.mRoleData = new UnitRoleDynamicData();
		this.mAnimator = new AnimationMgr(this);
		this.mMachine = new UnitStateMachine(this);
		// The machine is put into idle animation right after it is created, before the attacker,
		// effect, buff and skill helpers exist.
		this.mMachine.ConvertStateAnimation(EnumUnitState.idle);
		this.mAttacker = new UnitAttacker();
		this.mAttacker.SetUnit(this);
		this.mEffect = new UnitEffect();
		this.mEffect.SetUnit(this, _eftsys);
		this.meft_buff = new UnitBuff();
		this.meft_buff.SetUnit(this);
		this.mSkill = new UnitSkill();
		this.mSkill.SetUnit(this);
		this.mAI = new AIBase();
		this.isAvtive = true;
	}

	/// <summary>
	/// Marks the unit inactive first so UpdateEx stops ticking it, then destroys each helper that
	/// exists. Every helper is null-checked, so a unit whose Initial did not finish can still be
	/// torn down.
	/// </summary>
	public virtual void Destory()
	{
		this.isAvtive = false;
		if (this.mAI != null)
		{
			this.mAI.Destory();
		}
		if (this.mAttacker != null)
		{
			this.mAttacker.Destory();
		}
		if (this.mEffect != null)
		{
			this.mEffect.Destory();
		}
		if (this.meft_buff != null)
		{
			this.meft_buff.Destory();
		}
		if (this.mMachine != null)
		{
			this.mMachine.Destory();
		}
		if (this.mAnimator != null)
		{
			this.mAnimator.Destory();
		}
		if (this.mSkill != null)
		{
			this.mSkill.Destory();
		}
		// After this line, reading mCamp throws, since the property goes through mRoleData.
		this.mRoleData = null;
		if (this.mRoot != null)
		{
			// The position is read before SetActive(false), so diePos holds where the unit stood.
			this.diePos = this.mRoot.transform.position;
			this.mRoot.SetActive(false);
		}
		if (this.StateEffectDict != null)
		{
			using (Dictionary<AnimStateEnum, GameObject>.KeyCollection.Enumerator enumerator = this.StateEffectDict.Keys.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					AnimStateEnum current = enumerator.Current;
					// destroyStateEffect never removes dictionary entries, so calling it while
					// enumerating the keys does not modify the collection.
					this.destroyStateEffect(current);
				}
			}
		}
	}

	/// <summary>
	/// Ticks the AI, attacker, animator, skills and then the state machine, in that order. Nothing
	/// runs once isAvtive is false.
	/// </summary>
	public virtual void UpdateEx()
	{
		if (!this.isAvtive)
		{
			return;
		}
		if (this.mAI != null)
		{
			this.mAI.UpdateEx();
		}
		if (this.mAttacker != null)
		{
			this.mAttacker.Update();
		}
		if (this.mAnimator != null)
		{
			this.mAnimator.UpdateEx();
		}
		if (this.mSkill != null)
		{
			this.mSkill.UpdateEx();
		}
		if (this.mMachine != null)
		{
			this.mMachine.Update();
		}
	}

	/// <summary>
	/// Needs mAnimator and mEffect, so it throws if called before Initial.
	/// </summary>
	public virtual void SetPause(bool _Pause)
	{
		this.isPause = _Pause;
		this.mAnimator.SetPause(_Pause);
		this.mEffect.SetPause(_Pause);
	}

	public CampEnum mCamp
	{
		get
		{
			return this.mRoleData.mCamp;
		}
		set
		{
			this.mRoleData.mCamp = value;
		}
	}

	public float Radius
	{
		get
		{
			return this.mRadius;
		}
	}

	/// <summary>
	/// Derived from the machine's current state rather than stored, so it throws before Initial.
	/// </summary>
	public bool isDead
	{
		get
		{
			return this.mMachine.CurrentStateEnum == EnumUnitState.Dead;
		}
	}

	public EnumUnitState state
	{
		get
		{
			return this.mMachine.CurrentStateEnum;
		}
	}

	public GameObject headObj
	{
		get
		{
			return this.mHeadPos;
		}
	}

	public GameObject bodyObj
	{
		get
		{
			return this.mBodyPos;
		}
	}

	/// <summary>
	/// Builds a Normal injure payload with the given unit as its source and asks the machine to
	/// switch to the injure state.
	/// </summary>
	public void testConverToInjure(Unit from)
	{
		USPD_Injure uspd_Injure = new USPD_Injure(EnumUnitState.injure);
		uspd_Injure.mtype = InjureTypeEnum.Normal;
		uspd_Injure.mFrom = from;
		this.mMachine.ConvertState(uspd_Injure);
	}

	public void testConvertToDead()
	{
		USPD_Dead uSPD_Dead = new USPD_Dead(EnumUnitState.Dead);
		uSPD_Dead.mHit = default(RaycastHit);
		this.mMachine.ConvertState(uSPD_Dead);
	}

	/// <summary>
	/// Disables the root's collider and gravity where present, then removes every listener on this
	/// unit, so later broadcasts to it reach no one.
	/// </summary>
	public void UnitDead()
	{
		Collider component = this.mRoot.GetComponent<Collider>();
		if (component != null)
		{
			component.enabled = false;
		}
		if (this.mRoot.gameObject.GetComponent<Rigidbody>() != null)
		{
			this.mRoot.gameObject.GetComponent<Rigidbody>().useGravity = false;
		}
		this.mEventCollector.ClearAll();
	}

	/// <summary>
	/// Recreates the head and body marker children at the given local heights, replacing any
	/// earlier ones, and then sets mRadius. The root must have a CapsuleCollider or a BoxCollider;
	/// with neither, the box branch dereferences null.
	/// </summary>
	protected void ComputeRadius(float _bodyh, float _headh)
	{
		if (this.mHeadPos != null)
		{
			UnityEngine.Object.Destroy(this.mHeadPos);
		}
		if (this.mBodyPos != null)
		{
			UnityEngine.Object.Destroy(this.mBodyPos);
		}
		this.mHeadPos = new GameObject();
		this.mHeadPos.name = "HeadPos";
		GraphTools.ResetTransformParent(this.mHeadPos.transform, this.mRoot.transform);
		this.mBodyPos = new GameObject();
		this.mBodyPos.name = "BodyPos";
		GraphTools.ResetTransformParent(this.mBodyPos.transform, this.mRoot.transform);
		this.mHeadPos.transform.localPosition = new Vector3(0f, _headh, 0f);
		this.mBodyPos.transform.localPosition = new Vector3(0f, _bodyh, 0f);
		// Buff effect positions are reset only after the new markers are placed.
		this.meft_buff.ResetBuffEffectPos();
		Collider[] components = this.mRoot.GetComponents<Collider>();
		CapsuleCollider capsuleCollider = null;
		BoxCollider boxCollider = null;
		for (int i = 0; i < components.Length; i++)
		{
			Collider collider = components[i];
			CapsuleCollider capsuleCollider2 = collider as CapsuleCollider;
			if (capsuleCollider2 != null)
			{
				capsuleCollider = capsuleCollider2;
			}
			BoxCollider boxCollider2 = collider as BoxCollider;
			if (boxCollider2 != null)
			{
				boxCollider = boxCollider2;
			}
		}
		// When both colliders exist the capsule is destroyed. Destroy takes effect at the end of
		// the frame, so the capsule's radius is still read below.
		if (capsuleCollider != null && boxCollider != null)
		{
			UnityEngine.Object.Destroy(capsuleCollider);
		}
		if (capsuleCollider != null)
		{
			this.mRadius = capsuleCollider.radius;
		}
		else
		{
			// The radius is the distance from (half width, 0) to (0, half height). For example, a
			// 0.5 by 1 box gives the square root of 0.25² + 0.5², about 0.559.
			Vector2 v = new Vector2(boxCollider.size.x * 0.5f, 0f);
			Vector2 v2 = new Vector2(0f, boxCollider.size.y * 0.5f);
			this.mRadius = Vector2.Distance(v, v2);
		}
	}

	/// <summary>
	/// Returns false if the machine refuses skill_Attack or if mSkill.UseSkill returns null. On
	/// success the cooldown is set before the skill is confirmed, and the object is passed on as
	/// the release target.
	/// </summary>
	public bool UseSkill(SkillBaseData _data, GameObject _Obj)
	{
		EnumUnitState currentStateEnum = this.mMachine.CurrentStateEnum;
		if (!this.mMachine.TestStateCanPass(EnumUnitState.skill_Attack, false))
		{
			return false;
		}
		SkillData skillData = this.mSkill.UseSkill(_data);
		if (skillData != null)
		{
			this.mSkill.SetSkillCD(skillData);
			this.UseSkillConfirm(skillData, _Obj);
			return true;
		}
		return false;
	}

	public bool UseSkill(SkillBaseData _data)
	{
		EnumUnitState currentStateEnum = this.mMachine.CurrentStateEnum;
		if (!this.mMachine.TestStateCanPass(EnumUnitState.skill_Attack, false))
		{
			return false;
		}
		SkillData skillData = this.mSkill.UseSkill(_data);
		if (skillData != null)
		{
			this.mSkill.SetSkillCD(skillData);
			this.UseSkillConfirm(skillData, null);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Skills whose animState is 0 or below skip the state machine and go straight to the battle
	/// attack system as buff skills. All other skills enter skill_Attack with their container and a
	/// target that may be null.
	/// </summary>
	private void UseSkillConfirm(SkillData _container, GameObject _target)
	{
		if (_container.data.animState <= 0)
		{
			BattleSystem.instance.mAttackSys.UnitUseBuffSkill(this, _container);
			return;
		}
		USPD_Skill uSPD_Skill = new USPD_Skill(EnumUnitState.skill_Attack);
		uSPD_Skill.mSkillContainer = _container;
		uSPD_Skill.mReleseTaget = _target;
		this.mMachine.ConvertState(uSPD_Skill);
	}

	/// <summary>
	/// Picks an effect id from the role bean: idle uses idleEft, die uses dieEft, walk and run
	/// always use 17, and every other state uses none. The effect is created once per state and
	/// cached. Later calls reuse the cached effect and reset its transform.
	/// </summary>
	public void addStateEffect(AnimStateEnum state)
	{
		if (this.rolePos == null || this.rolePos.roleBean == null)
		{
			return;
		}
		int num = -1;
		switch (state)
		{
		case AnimStateEnum.idle:
			num = this.rolePos.roleBean.idleEft;
			break;
		case AnimStateEnum.fightIdle:
			break;
		case AnimStateEnum.walk:
			num = this.rolePos.roleBean.walkEft;
			num = 17;
			break;
		case AnimStateEnum.run:
			num = this.rolePos.roleBean.walkEft;
			num = 17;
			break;
		case AnimStateEnum.beHitBack:
			break;
		default:
			switch (state)
			{
			case AnimStateEnum.all:
			case AnimStateEnum.None:
			case AnimStateEnum.injured:
				break;
			case AnimStateEnum.die:
				num = this.rolePos.roleBean.dieEft;
				break;
			case AnimStateEnum.attack1:
			case AnimStateEnum.attack2:
				break;
			default:
				break;
			}
			break;
		}
		// A negative id, including the -1 default, means this state has no effect.
		if (num < 0)
		{
			return;
		}
		GameObject obj = null;
		if (!this.StateEffectDict.ContainsKey(state))
		{
			obj = this.mEffect.createUnitEffect(num, null);
			this.StateEffectDict[state] = obj;
		}
		else
		{
			obj = this.StateEffectDict[state];
		}
		if (obj != null)
		{
			obj.transform.ResetTransfrom();
		}
	}

	/// <summary>
	/// Destroys the cached effect immediately rather than at the end of the frame, and keeps its
	/// dictionary entry.
	/// </summary>
	public void destroyStateEffect(AnimStateEnum state)
	{
		if (this.StateEffectDict.ContainsKey(state))
		{
			GameObject obj = this.StateEffectDict[state];
			if (obj != null)
			{
				UnityEngine.Object.DestroyImmediate(obj);
			}
		}
	}
}
