/*
 * Adds movement to Unit. Initial reuses or attaches a UnitActionMono and a collider event
 * component that points back at this unit, then builds a root for follow points under the action's
 * rotation transform. Moves go either straight to UnitActionMono or through the state machine as
 * move payloads. Player units get twelve points on a radius-2 arc, which GetFollowObj chooses
 * from.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UnitRole : Unit
{
	private List<int> _mEquips = new List<int>();

	public UnitActionMono mUnitAction;

	private List<GameObject> mLocationList;

	private GameObject mLocationRoot;

	protected bool mIsSolid;

	public bool isSolid
	{
		get
		{
			return this.mIsSolid;
		}
	}

	public override void Initial(GameObject _obj, EffectSystem _eftsys, PvpRolePOD rolePos, int id = -1)
	{
		// The base runs first, so mRoot exists before components are looked up on it.
		base.Initial(_obj, _eftsys, rolePos, id);
		this.rolePos = rolePos;
		this.mLocationList = new List<GameObject>();
		this.mUnitAction = this.mRoot.GetComponent<UnitActionMono>();
		if (this.mUnitAction == null)
		{
			this.mUnitAction = this.mRoot.AddComponent<UnitActionMono>();
		}
		UnitColliderEventMono unitColliderEventMono = this.mRoot.GetComponent<UnitColliderEventMono>();
		if (unitColliderEventMono == null)
		{
			unitColliderEventMono = this.mRoot.AddComponent<UnitColliderEventMono>();
		}
		unitColliderEventMono.mUnit = this;
		unitColliderEventMono.mType = ColliderEventType.Unit;
		this.mLocationRoot = new GameObject();
		this.mLocationRoot.name = "mLocationRoot";
		// Parented to RotationTF, so the follow points turn with that transform.
		GraphTools.ResetTransformParent(this.mLocationRoot.transform, this.mUnitAction.RotationTF);
		this.ProduceLocation();
	}

	public virtual void Nor_Attack(TargetPackage _Geter)
	{
	}

	public override void UpdateEx()
	{
		base.UpdateEx();
	}

	public override void SetPause(bool _Pause)
	{
		base.SetPause(_Pause);
		this.mUnitAction.SetPause(_Pause);
	}

	public override void Destory()
	{
		base.Destory();
	}

	/// <summary>
	/// Only UnitPlayer gets points. A 120 degree arc is split into 6 steps of 20 degrees at radius
	/// 2, and 0.017453292 converts degrees to radians. The first loop places Pos0 to Pos5 on +x
	/// from 120 down to 20 degrees, so Pos0 sits at (1.732, 0, -1) and Pos5 at (0.684, 0, 1.879).
	/// The second loop mirrors them on -x from 20 up to 120 degrees as Pos6 to Pos11.
	/// </summary>
	private void ProduceLocation()
	{
		if (this is UnitPlayer)
		{
			float num = 120f;
			int num2 = 6;
			int num3 = 2;
			float num4 = 0.017453292f;
			int num5 = 0;
			float num6 = (float)num / (float)num2;
			for (int i = num2; i > 0; i--)
			{
				float num7 = num6 * (float)i;
				num7 *= num4;
				float num8 = Mathf.Sin(num7) * (float)num3;
				float num9 = Mathf.Cos(num7) * (float)num3;
				GameObject gameObject = new GameObject();
				gameObject.name = "Pos" + num5++;
				GraphTools.ResetTransformParent(gameObject.transform, this.mLocationRoot.transform);
				Vector3 localPosition = new Vector3(num8, 0f, num9);
				gameObject.transform.localPosition = localPosition;
				this.mLocationList.Add(gameObject);
			}
			for (int j = 0; j < num2; j++)
			{
				float num7 = num6 * (float)(j + 1);
				num7 *= num4;
				float num10 = Mathf.Sin(num7) * (float)num3;
				float num11 = Mathf.Cos(num7) * (float)num3;
				GameObject gameObject2 = new GameObject();
				gameObject2.name = "Pos" + num5++;
				GraphTools.ResetTransformParent(gameObject2.transform, this.mLocationRoot.transform);
				Vector3 localPosition2 = new Vector3(-num10, 0f, num11);
				gameObject2.transform.localPosition = localPosition2;
				this.mLocationList.Add(gameObject2);
			}
		}
	}

	/// <summary>
	/// Sets both the base and the current move speed, while SetMoveSpeed below changes only the
	/// current one and leaves moveSpeed as it was.
	/// </summary>
	public void SetOrgMoveSpeed(float _speed)
	{
		this.mRoleData.moveSpeed = _speed;
		this.mRoleData.d_moveSpeed = _speed;
		this.mUnitAction.Speed = _speed;
	}

	public void SetMoveSpeed(float _speed)
	{
		this.mRoleData.d_moveSpeed = _speed;
		this.mUnitAction.Speed = _speed;
	}

	/// <summary>
	/// Tries the points in random order without repeats and returns the first whose world position
	/// passes GetRoadColliderPos. Returns null when there are no points, as for non-player roles,
	/// or when none pass.
	/// </summary>
	public GameObject GetFollowObj()
	{
		if (this.mLocationList.Count <= 0)
		{
			return null;
		}
		List<int> list = new List<int>();
		for (int i = 0; i < this.mLocationList.Count; i++)
		{
			list.Add(i);
		}
		while (list.Count > 0)
		{
			int index = UnityEngine.Random.Range(0, list.Count);
			int index2 = list[index];
			list.RemoveAt(index);
			Vector3 position = this.mLocationList[index2].transform.position;
			RaycastHit raycastHit;
			if (GraphTools.GetRoadColliderPos(position, out raycastHit))
			{
				return this.mLocationList[index2];
			}
		}
		return null;
	}

	public void MoveAt(Vector3 _pos)
	{
		// Places the unit at once through UnitActionMono, bypassing the state machine, unlike
		// MoveTo.
		this.mUnitAction.SetPos(_pos);
	}

	public void MoveTo(Vector3 _pos)
	{
		USPD_Move uSPD_Move = new USPD_Move(EnumUnitState.Move);
		uSPD_Move.mMoveType = MoveTypeEnum.MoveTo;
		uSPD_Move.mMovePos = _pos;
		this.mMachine.ConvertState(uSPD_Move);
	}

	public void MoveToOnControlStick(Vector3 _pos)
	{
		USPD_Move uSPD_Move = new USPD_Move(EnumUnitState.Move);
		// Uses the under-ground move type and clears mIsNeedMoveMore, unlike MoveTo.
		uSPD_Move.mMoveType = MoveTypeEnum.MoveToUnderGround;
		uSPD_Move.mMovePos = _pos;
		uSPD_Move.mIsNeedMoveMore = false;
		this.mMachine.ConvertState(uSPD_Move);
	}

	public void FollowTo(Unit _Unit)
	{
		if (_Unit == null || _Unit.mRoot == null)
		{
			return;
		}
		USPD_Move uSPD_Move = new USPD_Move(EnumUnitState.Move);
		uSPD_Move.mMoveType = MoveTypeEnum.MoveTo;
		// The target's position is copied once here, so the move does not track the target
		// afterward.
		uSPD_Move.mMovePos = _Unit.mRoot.transform.position;
		this.mMachine.ConvertState(uSPD_Move);
	}

	public void RingFollow(Unit _Unit)
	{
	}

	public void ShowEft(int id)
	{
		this.mEffect.ShootOneEffect(id);
	}
}
