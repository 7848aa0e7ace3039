/*
 * Drives a battle unit's movement and facing on each physics step according to the current
 * MoveType. Setters such as SetMoveToPos, SetTargetFllow or SetOnlyMove pick the mode, store a
 * target point or transform, an optional end callback and a time budget, and set misMove;
 * FixedUpdate then dispatches to the matching handler. Handlers turn the child transform holding
 * the Animator or Animation toward the target and move the body, mostly through
 * Rigidbody.MovePosition. Point moves stop within mMoveEndDistance on the ground plane with
 * callback 0, or when the time budget runs out with callback 1; SetPause stops all handling.
 */
using System;
using UnityEngine;

public class UnitActionMono : MonoBehaviour
{
    /// <summary>
    /// Units per second, applied per physics step through fiexeddeltaTime.
    /// </summary>
    float mMoveSpeed = 5;
    /// <summary>
    /// Arrival radius for point moves.
    /// </summary>
    float mMoveEndDistance = 0.1f;
    /// <summary>
    /// Multiplies the angle gap each step, so turning eases toward the target.
    /// </summary>
    public float mRotationSpeed = 10;

    private Vector3 mTarget;
    private Vector3 mTargetDirection;

    bool misMove;
    float mTempRepelSpeed;
    /// <summary>
    /// Called with 0 on arrival and 1 on timeout.
    /// </summary>
    Event_Void_Int mEndCallBack;
    /// <summary>
    /// Turning is applied to this child, the one carrying the Animator or else the Animation,
    /// rather than to the root.
    /// </summary>
    private Transform mRotationTF;
    public Transform RotationTF
    {
        get { return mRotationTF; }
    }

    /// <summary>
    /// Target transform for the Follow, Face and AnimationSync modes.
    /// </summary>
    private Transform mFollowPos;

    void Awake()
    {
        mTargetDirection = transform.forward;

        mMoveType = UnitActionMono.MoveType.None;

        Animator myAni =  ToolsEx.FindScriptInChild<Animator>(this.gameObject);
        if (myAni == null)
        {
            mRotationTF = ToolsEx.FindScriptInChild<Animation>(this.gameObject).transform;
        }
        else
        {
            mRotationTF = myAni.transform;
        }
        mIsPause = false;
    }
    void Start()
    {
        Collider mycollider = GetComponent<Collider>();
        GraphTools.SetPhysicMaterialZero(mycollider);
    }

    public float Speed
    {
        get { return mMoveSpeed; }
        set { mMoveSpeed = value; }
    }

    public enum MoveType
    {
        None,
        MovePos,
        MovePosUnder,
        MovePosUnderFind,
        Follow,
        AnimationSync,
        Forward,
        Face,
        Show,                        // 不移动
        OnlyMove,
    }

    
    public MoveType mMoveType;
    /// <summary>
    /// Time budget for a point move, counted down in HandleTimeCountIsEnd.
    /// </summary>
    float mMoveLeftTime;

    bool mIsPause;

    public void SetPause(bool isPause)
    {
        mIsPause = isPause;

        // Sleeping the Rigidbody halts its physics while paused; WakeUp resumes it.
        if (GetComponent<Rigidbody>() != null)
        {
            if (mIsPause)
            {
                GetComponent<Rigidbody>().Sleep();
            }
            else
            {
                GetComponent<Rigidbody>().WakeUp();
            }
        }
    }
    /// <summary>
    /// Snaps the facing at once around the vertical axis, unlike the gradual turns of the move
    /// handlers; does nothing when there is no Rigidbody.
    /// </summary>
    public void SetForward(Vector3 _target)
    {
        if (GetComponent<Rigidbody>() == null)
        {
            return;
        }

        Vector3 targetDir = _target - transform.position;
        targetDir.y = 0;
        targetDir.Normalize();

        float dlt = GraphTools.AngleAroundAxis(this.mRotationTF.forward, targetDir, Vector3.up);
        Quaternion q = this.mRotationTF.rotation;
        q.eulerAngles += Vector3.up * dlt;
        this.mRotationTF.rotation = q;
    }
    public void SetShow()
    {
        mMoveType = MoveType.Show;
    }
    /// <summary>
    /// Moves the transform directly by the given offset with no collision check.
    /// </summary>
    public void Telesport(Vector3 _Direction, float _distance)
    {
        Vector3 myPos = transform.position;

        myPos += _Direction * _distance;
        transform.position = myPos;
    }

    public void SetPos(Vector3 _Target)
    {
        transform.position = _Target;
    }

    /// <summary>
    /// Follow has no arrival test; it chases until another mode is set or StopMove is called.
    /// </summary>
    public void SetTargetFllow(Transform _Target, Event_Void_Int _callback)
    {
        mMoveType = MoveType.Follow;
        mFollowPos = _Target;
        mEndCallBack = _callback;
        misMove = true;
    }

    public void SetTargetFace(Transform _Target)
    {
        mMoveType = MoveType.Face;
        mFollowPos = _Target;
        misMove = true;
    }

    public void SetOnlyMove(Vector3 _Target)
    {
        mMoveType = MoveType.OnlyMove;
        mTarget = _Target;
        mTargetDirection = mTarget - transform.position;
        mTargetDirection.y = 0;
        mTargetDirection.Normalize();

        float dlt = Vector3.Distance(mTarget, transform.position);
        // Example: 10 units at speed 5 gives 2 s plus 0.25 s margin, so the move times out after
        // 2.25 s of battle time.
        mMoveLeftTime = dlt / mMoveSpeed;
        mMoveLeftTime += 0.25f;
        misMove = true;

        // This mode clears any earlier callback, so nothing is notified when it ends.
        mEndCallBack = null;
    }
    public void SetMoveToPos(Vector3 _Target, Event_Void_Int _callback)
    {
        mMoveType = MoveType.MovePos;
        mTarget = _Target;
        mTargetDirection = mTarget - transform.position;
        mTargetDirection.y = 0;
        mTargetDirection.Normalize();

        float dlt = Vector3.Distance(mTarget, transform.position);
        mMoveLeftTime = dlt / mMoveSpeed;
        mMoveLeftTime += 0.25f;
        misMove = true;

        mEndCallBack = _callback;
    }


    /// <summary>
    /// Unlike the other point moves, the vertical part of the direction is kept, so the unit can
    /// move up or down toward the target.
    /// </summary>
    public void SetPathFindMovePos(Vector3 _Target, Event_Void_Int _callback)
    {
        mMoveType = MoveType.MovePosUnderFind;

        mTarget = _Target;
        mTargetDirection = mTarget - transform.position;
        mTargetDirection.Normalize();

        float dlt = Vector3.Distance(mTarget, transform.position);
        mMoveLeftTime = dlt / mMoveSpeed;
        mMoveLeftTime += 0.25f;
        misMove = true;

        mEndCallBack = _callback;
    }

    /// <summary>
    /// This mode moves the transform directly and snaps its height to the road collider instead of
    /// using the Rigidbody.
    /// </summary>
    public void SetMoveToPosUnderGround(Vector3 _Target, Event_Void_Int _callback)
    {
        mMoveType = MoveType.MovePosUnder;

        mTarget = _Target;
        mTargetDirection = mTarget - transform.position;
        mTargetDirection.y = 0;
        mTargetDirection.Normalize();

        float dlt = Vector3.Distance(mTarget, transform.position);
        mMoveLeftTime = dlt / mMoveSpeed;
        mMoveLeftTime += 0.25f;
        misMove = true;

        mEndCallBack = _callback;
    }

    public void SetMoveForwardMore(float _time, Event_Void_Int _callback)     // 向前一直飞
 {
        mMoveType = MoveType.MovePos;
        Vector3 fd = this.mRotationTF.forward;
        fd.y = 0;
        fd.Normalize();

        // The target is placed 1000 units ahead, so the move normally ends when _time runs out,
        // with callback 1.
        Vector3 targetPos = fd * 1000 + transform.position;
        mTarget = targetPos;
        mTargetDirection = mTarget - transform.position;
        mTargetDirection.y = 0;
        mTargetDirection.Normalize();
        mMoveLeftTime = _time;
        misMove = true;

        mEndCallBack = _callback;
    }
    public void SetTargetAnimationSync(Transform _Target)
    {
        mMoveType = MoveType.AnimationSync;
        mFollowPos = _Target;
        mEndCallBack = null;
        misMove = true;
    }
    /// <summary>
    /// With mode None, FixedUpdate only clamps the Rigidbody velocity.
    /// </summary>
    public void StopMove()
    {
        misMove = false;
        mMoveType = MoveType.None;
    }

    /// <summary>
    /// Casts down from one unit above the body; while anything is hit the position is remembered,
    /// and on the first step with nothing below the body is put back to the last remembered
    /// position.
    /// </summary>
    private void CountPositionTestMove()
    {
        if (GetComponent<Rigidbody>() == null)
        {
            return;
        }

        bool hitroad = false;
       
        Vector3 srcPos = GetComponent<Rigidbody>().position;
        srcPos.y +=1;

        RaycastHit[] hitsTemp = Physics.RaycastAll(srcPos, Vector3.down, 100, ~LayerMask.NameToLayer("Road_collider"));

        if (hitsTemp.Length > 0)
        {
            hitroad = true;
        }

        if (hitroad)
        {
            {
                mLastCanMove = true;
                Vector3 myPos = GetComponent<Rigidbody>().position;
                mLastPos = new Vector3(myPos.x, myPos.y, myPos.z);
            }
        }
        else
        {
            if (mLastCanMove)
            {
                GetComponent<Rigidbody>().position = mLastPos;
            }
            mLastCanMove = false;
        }
    }

    /// <summary>
    /// True while the last check found ground below, so the restore happens once per loss of
    /// ground.
    /// </summary>
    bool mLastCanMove;
    Vector3 mLastPos;

    void FixedUpdate()
    {
        if (mIsPause)
        {
            return;
        }

        // Most modes first run HandleRigidbody so that MovePosition is the only horizontal motion;
        // MovePosUnder skips it because it moves the transform directly, and Show does nothing at
        // all.
        switch (mMoveType)
        {
            case MoveType.None:
                HandleRigidbody();
                SetAnimationStatePos();
                break;
            case MoveType.MovePos:
                HandleRigidbody();
                HandleMovePos();
                SetAnimationStatePos();
                break;
            case MoveType.MovePosUnderFind:
                HandleRigidbody();
                HandleMovePosFind();
                SetAnimationStatePos();
                break;
            case MoveType.MovePosUnder:
                HandleMovePosAttachGround();
                SetAnimationStatePos();
                break;
            case MoveType.Follow:
                HandleRigidbody();
                HandleMoveFollow();
                SetAnimationStatePos();
                break;
            case MoveType.AnimationSync:
                HandleRigidbody();
                HandleAnimationSync();
                break;
            case MoveType.Forward:
                HandleRigidbody();
                HandleForwardMove();
                SetAnimationStatePos();
                break;
            case MoveType.Face:
                HandleRigidbody();
                HandleFaceTarget();
                SetAnimationStatePos();
                break;
            case MoveType.OnlyMove:
                HandleRigidbody();
                HandleOnlyMove();
                SetAnimationStatePos();
                break;
            case MoveType.Show:
                break;
            default:
                Debug.LogError(" unknowe Movetype: must deal.");
                break;
        }
    }

    void SetAnimationStatePos()
    {
    }

    /// <summary>
    /// Pushes along mTargetDirection and decays the speed by six times its value per second; e.g.
    /// speed 10 with a 0.02 step moves 0.2 and leaves 8.8.
    /// </summary>
    void HandleRepelMove()
    {
        if (!misMove)
        {
            return;
        }

        if (GetComponent<Rigidbody>() == null)
        {
            return;
        }

        Vector3 moveto = transform.position;

        moveto += mTargetDirection * mTempRepelSpeed * TimeInfoMgrBattle.fiexeddeltaTime;

        GetComponent<Rigidbody>().MovePosition(moveto);
        mTempRepelSpeed -= TimeInfoMgrBattle.fiexeddeltaTime * mTempRepelSpeed * 6;
    }

    /// <summary>
    /// Same push as HandleRepelMove but without slowing down.
    /// </summary>
    void HandleMoveBack()
    {
        if (!misMove)
        {
            return;
        }

        if (GetComponent<Rigidbody>() == null)
        {
            return;
        }

        Vector3 moveto = transform.position;

        moveto += mTargetDirection * mTempRepelSpeed * TimeInfoMgrBattle.fiexeddeltaTime;

        GetComponent<Rigidbody>().MovePosition(moveto);
    }

    void HandleForwardMove()
    {
        if (!misMove)
        {
            return;
        }

        HandleAction(this.mRotationTF.forward);
    }

    /// <summary>
    /// Zeroes horizontal velocity and any upward velocity, keeping only falling, so gravity still
    /// acts while drift and bounce are removed.
    /// </summary>
    void HandleRigidbody()
    {
        if (GetComponent<Rigidbody>() == null)
        {
            return;
        }

        Vector3 v3 = GetComponent<Rigidbody>().velocity;
        v3.x = 0;
        v3.z = 0;
        if (v3.y > 0)
        {
            v3.y = 0;
        }
        GetComponent<Rigidbody>().velocity = v3;
    }


    /// <summary>
    /// Casts upward; when something lies more than 0.1 above the unit, the unit is raised 0.2 on
    /// this call.
    /// </summary>
    void HandleAttachGroundBlew()
    {
        RaycastHit hit;
        Vector3 mpos = transform.position;

        // fire out ray.
        bool isHitTop = Physics.Raycast(transform.position, Vector3.up, out hit, 100, ~LayerMask.NameToLayer("Road_collider"));

        if (isHitTop)
        {
            Vector3 direction;

            Vector3 know = hit.point;
            if (know.y - transform.position.y > 0.1f)
            {
                direction = hit.point;
                mpos.y += 0.2f;

                transform.position = mpos;
            }
        }

    }

    void HandleMovePosAttachGround()
    {
        if (!misMove)
        {
            return;
        }

        // The direction is recomputed every step so the unit keeps tracking the target as it
        // turns.
        mTargetDirection = mTarget - transform.position;
        mTargetDirection.y = 0;
        mTargetDirection.Normalize();

        float dlt = GraphTools.AngleAroundAxis(this.mRotationTF.forward, mTargetDirection, Vector3.up);
        Quaternion q = this.mRotationTF.rotation;
        // Example: a 90° gap with rotation speed 10 and a 0.02 step turns 18° this step, leaving
        // 72° for the next.
        q.eulerAngles += Vector3.up * dlt * mRotationSpeed * TimeInfoMgrBattle.fiexeddeltaTime;

        this.mRotationTF.rotation = q;
        Vector3 moveto = transform.position;
        moveto += mTargetDirection * mMoveSpeed * TimeInfoMgrBattle.fiexeddeltaTime;
        RaycastHit rchit;
        // If no road lies under the next position, the unit stays put this step; the time budget
        // can still end the move.
        if (GraphTools.GetRoadColliderPos(moveto, out rchit))
        {
            moveto.y = rchit.point.y;
        }
        else
        {
            moveto = transform.position;
        }
        transform.position = moveto;

        {
            Vector3 myPos = transform.position;
            float dis = Vector3.Distance(myPos, mTarget);

            {
                // On both arrival and timeout the unit is snapped exactly onto mTarget before the
                // callback.
                if (dis <= mMoveEndDistance)
                {

                    misMove = false;
                    transform.position = mTarget;

                    if (mEndCallBack != null)
                    {
                        mEndCallBack(0);
                    }
                }
                else if (HandleTimeCountIsEnd())
                {
                    misMove = false;
                    transform.position = mTarget;

                    if (mEndCallBack != null)
                    {
                        mEndCallBack(1);
                    }
                }
            }
        }
    }



    /// <summary>
    /// Moves the root to where the animated child has drifted, checked against air colliders, then
    /// zeroes the child's local position so the two coincide again, and finally turns toward
    /// mFollowPos if one is set.
    /// </summary>
    void HandleAnimationSync()
    {
        if (!misMove)
        {
            return;
        }

        if (GetComponent<Rigidbody>() != null)
        {
            Vector3 aniPos = mRotationTF.transform.position;
            Vector3 srcPos = this.gameObject.transform.position;

            Vector3 moveto = CountPositionCollider(srcPos, aniPos);

            GetComponent<Rigidbody>().MovePosition(moveto);
            mRotationTF.transform.localPosition = Vector3.zero;
        }

        if (mFollowPos != null)
        {
            string myName = this.gameObject.name;
            string sonNmae = this.mFollowPos.gameObject.name;

            mTargetDirection = mFollowPos.position - transform.position;
            mTargetDirection.y = 0;
            mTargetDirection.Normalize();

            float dlt = GraphTools.AngleAroundAxis(this.mRotationTF.forward, mTargetDirection, Vector3.up);
            Quaternion q = this.mRotationTF.rotation;
            q.eulerAngles += Vector3.up * dlt * mRotationSpeed * TimeInfoMgrBattle.fiexeddeltaTime;

            this.mRotationTF.rotation = q;
        }
    }

    /// <summary>
    /// Moves shorter than 0.2 pass unchecked. Longer ones cast horizontally from 0.25 above the
    /// start, and the nearest hit on the air collider layer gives a point one unit back from it.
    /// That point is used only if it lies within 1 of the wanted position; e.g. moving 3 units with
    /// a wall at 2 gives a point 2 from the target, so the unit stays where it is.
    /// </summary>
    Vector3 CountPositionCollider(Vector3 _nowPos, Vector3 _movePos)
    {
        float dlt = Vector3.Distance(_nowPos, _movePos);
        if (dlt > 0.2f)
        {
            int _LayerID = LayerMask.NameToLayer(StrFixed.Layer_air_collider);

            Vector3 dir = _movePos - _nowPos;
            dir.y = 0;
            dir.Normalize();

            Vector3 tempPos = _nowPos;
            tempPos.y += 0.25f;

            RaycastHit[] hits = Physics.RaycastAll(tempPos, dir, dlt, ~_LayerID);
            RaycastHit mHit = new RaycastHit();
            float mMinDis = 99999;

            for (int i = 0; i < hits.Length; i++)
            {
                if (hits[i].collider.gameObject.layer == _LayerID)
                {
                    float _dlt = Vector3.Distance(hits[i].point, _nowPos);
                    if (mMinDis > _dlt)
                    {
                        mMinDis = _dlt;
                        mHit = hits[i];
                    }
                }
            }
            // 99999 acts as the no-hit marker.
            if (mMinDis < 99999)
            {
                Vector3 mHitOut = mHit.point;
                mHitOut -= dir * 1;
                if (Vector3.Distance(mHitOut, _movePos) > 1)
                {
                    return _nowPos;
                }
                return mHitOut;
            }
        }

        return _movePos;
    }

    void HandleMovePos()
    {
        if (!misMove)
        {
            return;
        }

        // always forward
        mTargetDirection = mTarget - transform.position;
        mTargetDirection.y = 0;
        mTargetDirection.Normalize();

        // The unit moves at full speed along the target direction while its facing is still
        // turning toward it.
        HandleAction(mTargetDirection);

        {
            Vector3 myPos = transform.position;
            Vector3 destPos = mTarget;
            // Heights are dropped so uneven ground cannot keep the unit from counting as arrived.
            myPos.y = 0;
            destPos.y = 0;
            float dis = Vector3.Distance(myPos, destPos);

            {
                if (dis <= mMoveEndDistance)
                {

                    misMove = false;

                    if (mEndCallBack != null)
                    {
                        mEndCallBack(0);
                    }
                }
                else if (HandleTimeCountIsEnd())
                {
                    misMove = false;
                    if (mEndCallBack != null)
                    {
                        mEndCallBack(1);
                    }
                }
            }
        }
    }

    void HandleMovePosFind()
    {
        if (!misMove)
        {
            return;
        }

        // always forward
        mTargetDirection = mTarget - transform.position;

        // Vertical component kept, so the unit moves in 3D while arrival is still judged on the
        // ground plane.
        mTargetDirection.Normalize();

        HandleAction(mTargetDirection);

        {
            Vector3 myPos = transform.position;
            Vector3 destPos = mTarget;
            myPos.y = 0;
            destPos.y = 0;
            float dis = Vector3.Distance(myPos, destPos);

            {
                if (dis <= mMoveEndDistance)
                {

                    misMove = false;

                    if (mEndCallBack != null)
                    {
                        mEndCallBack(0);
                    }
                }
                else if (HandleTimeCountIsEnd())
                {
                    misMove = false;
                    if (mEndCallBack != null)
                    {
                        mEndCallBack(1);
                    }
                }
            }
        }
    }



    /// <summary>
    /// Each call consumes one step of budget, so it must be called at most once per step; within
    /// FixedUpdate Unity's deltaTime equals the fixed step.
    /// </summary>
    bool HandleTimeCountIsEnd()
    {
        mMoveLeftTime -= TimeInfoMgrBattle.deltaTime;
        if (mMoveLeftTime <= 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Turns the rotation child part of the way, then moves the body at full speed along _Direction
    /// whatever the facing; without a Rigidbody only the turn happens.
    /// </summary>
    void HandleAction(Vector3 _Direction)
    {
        float dlt = GraphTools.AngleAroundAxis(this.mRotationTF.forward, _Direction, Vector3.up);
        Quaternion q = this.mRotationTF.rotation;
        q.eulerAngles += Vector3.up * dlt * mRotationSpeed * TimeInfoMgrBattle.fiexeddeltaTime;

        this.mRotationTF.rotation = q;

        if (GetComponent<Rigidbody>() == null)
        {
            return;
        }

        Vector3 moveto = transform.position;

        moveto += _Direction * mMoveSpeed * TimeInfoMgrBattle.fiexeddeltaTime;

        GetComponent<Rigidbody>().MovePosition(moveto);

    }

    void HandleMoveFollow()
    {
        if (!misMove || mFollowPos == null)
        {
            return;
        }

        mTargetDirection = mFollowPos.position - transform.position;
        mTargetDirection.y = 0;
        mTargetDirection.Normalize();

        HandleAction(mTargetDirection);
    }

    /// <summary>
    /// Turns toward the target without moving.
    /// </summary>
    void HandleFaceTarget()
    {
        if (!misMove || mFollowPos == null)
        {
            return;
        }

        mTargetDirection = mFollowPos.position - transform.position;
        mTargetDirection.y = 0;
        mTargetDirection.Normalize();

        float dlt = GraphTools.AngleAroundAxis(this.mRotationTF.forward, mTargetDirection, Vector3.up);
        Quaternion q = this.mRotationTF.rotation;
        q.eulerAngles += Vector3.up * dlt * mRotationSpeed * TimeInfoMgrBattle.fiexeddeltaTime;

        this.mRotationTF.rotation = q;
    }

    void HandleOnlyMove()
    {
        if (!misMove)
        {
            return;
        }

        mTargetDirection = mTarget - transform.position;
        mTargetDirection.y = 0;
        mTargetDirection.Normalize();

        Vector3 myPos = transform.position;
        Vector3 destPos = mTarget;
        myPos.y = 0;
        destPos.y = 0;
        float dis = Vector3.Distance(myPos, destPos);
        // The budget is only spent when the distance test fails, because || stops at the first
        // true operand.
        if (dis <= mMoveEndDistance || HandleTimeCountIsEnd())
        {
            misMove = false;
            return;
        }

        Vector3 moveto = transform.position;
        // Capping at the remaining distance prevents overshoot; e.g. a 0.2 step with 0.15 left
        // moves only 0.15. This mode never turns the unit.
        moveto += mTargetDirection * Mathf.Min(mMoveSpeed * TimeInfoMgrBattle.fiexeddeltaTime, dis);
        GetComponent<Rigidbody>().MovePosition(moveto);
    }


}
