/*
 * Player unit built on UnitRole. Its Initial override adds a field-of-view continue state, swaps
 * in a player skill component and AIPlayer, and makes the rigidbody kinematic without gravity.
 * init then sets the battle position, camp, box collider, radius and idle effect. Attacks go to
 * the state machine as near-attack payloads.
 */
using UnityEngine;

public class UnitPlayer : UnitRole
{
	public UnitSkillPlayer mSkillPlayer;

	private c_WarSkillEffect skill;

	public Transform GetTransform
	{
		get
		{
			if (this.mRoot != null)
			{
				return this.mRoot.transform;
			}
			return null;
		}
	}

	public c_WarSkillEffect Skill
	{
		get
		{
			return this.skill;
		}
		set
		{
			this.skill = value;
			// The setter also stores the skill on normal hit skill 0, so it needs the mSkillPlayer
			// created in Initial.
			SkillData normalHitSkill = this.mSkillPlayer.GetNormalHitSkill(0);
			normalHitSkill.skill = this.skill;
		}
	}

	public void init(GameObject obj, EffectSystem eftSys, PvpRolePOD rolePos, int id = -1)
	{
		// Initial is virtual, so this runs UnitPlayer's override, which chains through UnitRole
		// and Unit.
		this.Initial(obj, eftSys, rolePos, id);
		this.batpos = rolePos.batpos;
		// A batpos of 0 or below is the left camp; for example, 0 gives left and 3 gives right.
		this.mCamp = ((this.batpos <= 0) ? CampEnum.left : CampEnum.right);
		// The Rigidbody is present here because Initial adds one when it is missing.
		this.mRoot.GetComponent<Rigidbody>().mass = 1000f;
		this.addBoxCollider();
		this.addStateEffect(AnimStateEnum.idle);
	}

	/// <summary>
	/// Adds a 0.5 by 1 by 0.5 box only if the root has none, then places the body and head markers
	/// at 1.521 and 1.6. With that box and no capsule, mRadius comes out at about 0.559.
	/// </summary>
	public void addBoxCollider()
	{
		BoxCollider boxCollider = this.mRoot.gameObject.GetComponent<BoxCollider>();
		if (boxCollider == null)
		{
			boxCollider = this.mRoot.gameObject.AddComponent<BoxCollider>();
			boxCollider.size = new Vector3(0.5f, 1f, 0.5f);
			boxCollider.center = Vector3.zero;
		}
		Transform transform = this.mRoot.transform.FindChild(this.rolePos.name);
		this.ComputeRadius(1.521f, 1.6f);
	}

	public override void Initial(GameObject _obj, EffectSystem _eftsys, PvpRolePOD rolePos, int id = -1)
	{
		base.Initial(_obj, _eftsys, rolePos, id);
		USContinue_FieldOfView uScontinue_FieldOfView = new USContinue_FieldOfView();
		uScontinue_FieldOfView.distance = 10.11f;
		this.mMachine.AddContinueState(uScontinue_FieldOfView);
		this.mSkillPlayer = new UnitSkillPlayer();
		this.mSkillPlayer.SetUnit(this);
		// mSkillPlayer and mSkill now refer to the same object, which replaces the UnitSkill built
		// by the base class.
		this.mSkill = this.mSkillPlayer;
		this.mAI = new AIPlayer();
		this.mAI.Initial(this);
		Rigidbody rigidbody = this.mRoot.gameObject.GetComponent<Rigidbody>();
		if (rigidbody == null)
		{
			rigidbody = this.mRoot.gameObject.AddComponent<Rigidbody>();
		}
		// Kinematic and gravity-free, so neither forces nor gravity move the body.
		rigidbody.collisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;
		rigidbody.useGravity = false;
		rigidbody.isKinematic = true;
		this.mUnitAction.mRotationSpeed = 45f;
	}

	public override void UpdateEx()
	{
		base.UpdateEx();
	}

	public override void Destory()
	{
		base.Destory();
	}

	public override void Nor_Attack(TargetPackage _tgt)
	{
		USPD_Attack_Near uSPD_Attack_Near = new USPD_Attack_Near(EnumUnitState.nor_Attack);
		uSPD_Attack_Near.mAttackType = UAttackNorEnum.Player_near_Shooter;
		uSPD_Attack_Near.mTarget = _tgt;
		this.mMachine.ConvertState(uSPD_Attack_Near);
	}

	/// <summary>
	/// Same as Nor_Attack but with the SLG shooter attack type.
	/// </summary>
	public void Exe_Action(TargetPackage _tgt, int type)
	{
		USPD_Attack_Near uSPD_Attack_Near = new USPD_Attack_Near(EnumUnitState.nor_Attack);
		uSPD_Attack_Near.mAttackType = UAttackNorEnum.Player_near_Shooter_SLG;
		uSPD_Attack_Near.mTarget = _tgt;
		this.mMachine.ConvertState(uSPD_Attack_Near);
	}

	public void ReSetControlType(AIControlStateEnum _control)
	{
		// The cast holds only after Initial has set mAI to an AIPlayer.
		AIPlayer aIPlayer = this.mAI as AIPlayer;
		aIPlayer.SetControlType(_control);
	}

	public void UpdateRoleData(PreDataPlayer _predata)
	{
		this.mRoleData.maxHP = _predata.hp;
		this.mRoleData.Attack = _predata.damage;
		this.mRoleData.def = _predata.def;
		this.mRoleData.moveSpeed = _predata.speed;
		// Sets the base and current speed and pushes it to UnitActionMono before the role data is
		// reset.
		this.SetOrgMoveSpeed(_predata.speed);
		this.mRoleData.ReSetDynamicData();
		this.mRoleData.ResetValue();
	}
}
