/*
 * Carries the parameters of a move request. ExecuteCreate builds the matching move state from
 * mMoveType: MoveTo copies the position, type, follow unit and move-more flag into
 * UState_Move_Target, and MoveToUnderGround copies only the position and type into
 * UState_Move_TargetUnderGround.
 */
using System.Collections.Generic;
using UnityEngine;

public class USPD_Move : UStatePreData
{
    public MoveTypeEnum mMoveType;
    public List<Vector3> mMovePosList;
    public Vector3 mMovePos;
    public Transform mFllowTF;
    public Unit mFllowUnit;
    public bool mIsNeedMoveMore;

    public USPD_Move(EnumUnitState _state)
        : base(_state)
    {
    }

    public override UStateExeBase ExecuteCreate()
    {
        UStateExeBase _move = null;
        switch (mMoveType)
        {
            case MoveTypeEnum.MoveTo:
                _move = new UState_Move_Target(mStateC);
                UState_Move_Target _mt = _move as UState_Move_Target;
                _mt.mTarget = mMovePos;
                _mt.mType = mMoveType;
                _mt.mTargetUnit = mFllowUnit;
                _mt.mIsNeedMoveMore = mIsNeedMoveMore;
                break;
            case MoveTypeEnum.MoveToUnderGround:
                _move = new UState_Move_TargetUnderGround(mStateC);
                UState_Move_TargetUnderGround _tg = _move as UState_Move_TargetUnderGround;
                _tg.mTarget = mMovePos;
                _tg.mType = mMoveType;
                break;
            default:
                // Any other move type yields no state, so callers must handle a null result.
                return null;
        }
        return _move;
    }
}
