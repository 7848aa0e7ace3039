/*
 * Keeps a UI element over a world object. On every FixedUpdate it copies the target's point from
 * WindowManager.worldToScreenPoint into the element's anchoredPosition, and it does nothing while
 * no target is set.
 */
using UnityEngine;

[RequireComponent(typeof(RectTransform))]
public class BindUIAnchorForWorldTargetBhvr : MonoBehaviour
{
    public GameObject mWorldTargetGo;

    private RectTransform mRectTrans;

    // Use this for initialization
    void Start()
    {
        mRectTrans = this.GetComponent<RectTransform>();
    }

    void FixedUpdate()
    {
        SyncPosition();
    }

    void SyncPosition()
    {
        if (mWorldTargetGo == null)
        {
            return;
        }
        Vector3 screenPos = WindowManager.worldToScreenPoint(mWorldTargetGo.transform.position);
        mRectTrans.anchoredPosition = screenPos;
    }
}
