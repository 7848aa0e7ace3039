/*
 * Only the most recent trigger entry is kept; each new entry overwrites the last, and exits are
 * not handled here.
 */
using UnityEngine;

/// <summary>挂在单位/特效上的碰撞事件组件: 记下所属单位与最后碰到的碰撞体</summary>
public class UnitColliderEventMono : MonoBehaviour
{
    public Unit mUnit;
    public ColliderEventType mType;
    public Collider mLastCollider;

    void OnTriggerEnter(Collider other)
    {
        mLastCollider = other;
    }
}
