/*
 * Turns a unit about world up toward a target point on each physics step. SetTarget stores the
 * flattened direction once and starts turning. UpdateDirection adds the signed angle to that
 * direction, times speed and the battle fixed step, to the yaw. The turn slows as the angle
 * shrinks and never switches itself off, so only Stop ends it.
 */
using UnityEngine;
public class UnitRotationToTarget : MonoBehaviour
{
	
	public float mRotationSpeed = 5;

	float mOrgRotationSpeed;
	public Vector3 mTarget;

	Vector3 mTargetDirection;

	bool misMove = false;
	// Use this for initialization
	void Awake()
	{
		mOrgRotationSpeed = mRotationSpeed;

	}
	
	public void SetTarget(Vector3 _Target)
	{
		mTarget = _Target;
		
		mTargetDirection = mTarget - this.transform.position;
		mTargetDirection.y = 0;
		
		mTargetDirection.Normalize();
		
		float mDistance = Vector3.Distance(mTarget,this.transform.position);
		
		misMove = true;
		
	}
	public void Stop()
	{
		misMove = false;
	}
	
	void FixedUpdate()
	{
		UpdateDirection();
	}
	
	void UpdateDirection()
	{
		
		if (!misMove)
		{
			return;
		}


		float mAngle = AngleAroundAxis(this.transform.forward, mTargetDirection, Vector3.up);
		Quaternion mRor = this.transform.rotation;
		// Example: 90 degrees off, speed 5, step 0.02 gives a 9 degree turn this step; a larger
		// product than 1 per step would overshoot.
		mRor.eulerAngles += Vector3.up * mAngle * mRotationSpeed * TimeInfoMgrBattle.fiexeddeltaTime;

		this.transform.rotation = mRor;
	}


	static float AngleAroundAxis (Vector3 dirA, Vector3 dirB, Vector3 axis) {
		// Project A and B onto the plane orthogonal target axis
		dirA = dirA - Vector3.Project(dirA, axis);
		dirB = dirB - Vector3.Project(dirB, axis);
		
		// Find (positive) angle between A and B
		float angle = Vector3.Angle(dirA, dirB);
		
		// Return angle multiplied with 1 or -1
		return angle * (Vector3.Dot(axis, Vector3.Cross(dirA, dirB)) < 0 ? -1:1);
	}


}
