/*
 * Relays animation event strings to two callbacks: OnEndEvent forwards to mCallBack and
 * OnAttackEvent to mColliderCallBack, each skipped when its callback is unset.
 */
using UnityEngine;

public class UnitAnimationEventMono : MonoBehaviour
{
    public Event_Void_str mCallBack;
    public Event_Void_str mColliderCallBack;

    void OnEndEvent(string _str)
    {
        if (mCallBack != null)
        {
            mCallBack(_str);
        }
    }

    public void OnAttackEvent(string str)
    {
        if (mColliderCallBack != null)
        {
            mColliderCallBack(str);
        }
    }
}
