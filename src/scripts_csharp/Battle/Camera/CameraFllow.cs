/*
 * Moves this object one twentieth of the remaining distance toward mFllowObj on each physics step
 * unless paused, so the follow eases and slows as the gap closes.
 */
using System;
using UnityEngine;


public class CameraFllow : MonoBehaviour
{
    public Transform mFllowObj;
    private bool mIsPause;

    public void SetPause(bool isPause)
    {
        mIsPause = isPause;
    }

    void FixedUpdate()
    {
        if (mIsPause)
        {
            return;
        }

        if (mFllowObj != null)
        {
            HandleAction();
        }
    }

    void HandleAction()
    {
        Vector3 myPos = transform.position;
        Vector3 targetPos = mFllowObj.position;
        

        float dlt = Vector3.Distance(myPos, targetPos);
        Vector3 dir = targetPos - myPos;
        dir.Normalize();

        // dir * dlt equals the full offset, so each step covers 5% of it; at 10 units away the
        // camera moves 0.5.
        myPos += dir * dlt * 0.05f;
 
        transform.position = myPos; 
    }
}
