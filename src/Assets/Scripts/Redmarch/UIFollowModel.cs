/*
 * Keeps a UI object placed over a 3D target. DoStart sets the target and snaps to it once.
 * LateUpdate re-projects it each frame while active and following. onRecycle, which also runs on
 * destroy, clears the target so LateUpdate does nothing.
 */
using UnityEngine;

public class UIFollowModel : BaseBehaviour
{
    public Transform uiPos;

    private bool mNeedFollow = true;
    private bool mNeedDestory = true;

    private float mScale = 1f;


    public void DoStart(GameObject followObj, bool needFollow = true, bool needDestory = true)
    {
        enabled = true;

        uiPos = followObj.transform;
        // A missing target is only logged. The position snap below is skipped, and LateUpdate will
        // exit early.
        if (uiPos == null)
        {
            Logger.err("there is no UI pos on modle");
        }

        mNeedFollow = needFollow;
        mNeedDestory = needDestory;
        if (mNeedFollow && uiPos != null)
        {
            gameObject.transform.setPosition3DTo2D(uiPos.position);
        }

    }


    /// <summary>
    /// Running in LateUpdate reads the target after this frame's Update-driven movement.
    /// </summary>
    protected void LateUpdate()
    {
        if (uiPos == null)
        {
            return;
        }
        if (gameObject.activeSelf)
        {
            if (mNeedFollow)
            {
                gameObject.transform.setPosition3DTo2D(uiPos.position);
            }
        }
    }


    protected override void OnDestroy()
    {
        onRecycle();
        base.OnDestroy();
    }

    public void onRecycle()
    {
        uiPos = null;
    }
}
