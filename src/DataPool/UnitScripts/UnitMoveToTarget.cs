/*
 * Moves a unit in a straight horizontal line toward a target point at a fixed speed each physics
 * step, then stops and runs the callback once the unit is within mMoveEndDistance of it. SetTarget
 * fixes the direction once, so the unit does not re-aim if it is pushed off its line. The
 * rigidbody's velocity is zeroed on every step, so MovePosition is the only thing that moves it.
 */
using UnityEngine;

public class UnitMoveToTarget : MonoBehaviour
{

	public float mMoveSpeed= 5;

	float mOrgMoveSpeed;

	public  float mMoveEndDistance = 0.2f;


	public Vector3 mTarget;

	Vector3 mTargetDirection;

	bool misMove =false;

	Event_Void mEndCallBack;

	CharacterController mCaractControll;
	// Use this for initialization
	void Awake()
	{
		mOrgMoveSpeed = mMoveSpeed;

		mTargetDirection = this.transform.forward;
	}

	void Start()
	{
		mCaractControll = this.GetComponent<CharacterController>();
		this.GetComponent<Rigidbody>().sleepVelocity = 0f;

	}


	public void SetTarget(Vector3 _Target,Event_Void _callback)
	{
		mTarget = _Target;

		mTargetDirection = mTarget- this.transform.position;
		mTargetDirection.y = 0;

		mTargetDirection.Normalize();

		float mDistance = Vector3.Distance(mTarget,this.transform.position);


		misMove= true;

		mEndCallBack = _callback;


	}
	public void StopMove()
	{
		misMove = false;
	}
	void FixedUpdate()
	{
		UpdateMove();
	}

	void UpdateMove()
	{

		// Runs even while idle, so leftover physics velocity never carries the unit away between
		// moves.
		this.GetComponent<Rigidbody>().velocity = Vector3.zero;

		if (!misMove)
		{
			return;
		}


		Vector3 mPos = this.transform.position;

		mPos += mTargetDirection * mMoveSpeed * Time.fixedDeltaTime;


		this.GetComponent<Rigidbody>().MovePosition ( mPos );


		// The target's own height is used, so only the horizontal gap counts: at (1,0,1) with a
		// target at (1,5,1.1) the distance is 0.1, which ends the move under the default 0.2.
		mPos= new Vector3(this.transform.position.x, mTarget.y, this.transform.position.z);
		float mDistance = Vector3.Distance(mPos,mTarget);

		if ( mDistance <= mMoveEndDistance )
		{
			misMove = false;

			if (mEndCallBack != null)
			{
				mEndCallBack();
			}
		}
	}

}
