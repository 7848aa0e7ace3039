/*
 * Shows a spinning loading indicator that overlapping requests share. Each ShowLoading(true) adds
 * one to a count and each ShowLoading(false) removes one. The root is hidden only when the count
 * falls to zero or below.
 */
using UnityEngine;

public class LoadingCircle
{
    public LoadingCircle(GameObject root, Transform loadingSprite)
    {
        mRoot = root;
        mRoot.SetActive(false);
        ui_loadingSprite = loadingSprite;
    }

    public void ResetCircel()
    {
        // The count is zeroed first, so the ShowLoading(false) below takes it to -1, hides the
        // circle if it is visible, and is then clamped back to 0.
        mCircleNum = 0;
        ui_loadingSprite.transform.localRotation =Quaternion.identity;
        ShowLoading(false);
    }

    public void ShowLoading(bool v)
    {
        if (v)
        {
            mCircleNum++;
            if (!mCircleVisable)
            {
                mRoot.SetActive(true);                
                 
                // Added only when the circle goes from hidden to visible. Each call turns the
                // sprite -20 degrees about z and returns whether the circle has since been hidden.
                FramefuncManager.Add(new FrameFunc(delegate
                {                        
                    ui_loadingSprite.Rotate(new Vector3(0.0f, 0.0f, -20f));  
                    return !mCircleVisable;
                }));
                mCircleVisable = true;
            }
        }
        else
        {
            mCircleNum--;
            // Example: two shows and one hide leave the count at 1, so the circle stays up until
            // the second hide.
            if (mCircleNum <= 0 && mCircleVisable)
            {
                mRoot.SetActive(false);
                mCircleVisable = false;
            }
        }

        if (mCircleNum < 0)
        {
            Debug.Log("mCircleNum: " + mCircleNum);
            mCircleNum = 0;
        }
    }

    private GameObject mRoot;

    private int mCircleNum;

    private bool mCircleVisable;

    private Transform ui_loadingSprite;
}
