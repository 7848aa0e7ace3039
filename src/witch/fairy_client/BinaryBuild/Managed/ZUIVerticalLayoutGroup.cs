/*
 * Vertical layout group whose child placement can be switched off, so that children keep their
 * positions after a one-time layout.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.Serialization;

public class ZUIVerticalLayoutGroup : VerticalLayoutGroup
{
    public bool mAutoLayout = true;

    public bool AutoLayout
    {
        get
        {
            return mAutoLayout;
        }
        set
        {
            mAutoLayout = value;
        }
    }

    public override void SetLayoutHorizontal()
    {
        if(mAutoLayout)
            base.SetLayoutHorizontal();
    }

    public override void SetLayoutVertical()
    {
        if(mAutoLayout)
            base.SetLayoutVertical();
    }

    /// <summary>
    /// Computes sizes before placing, then calls the base setters directly, since the overrides
    /// would skip them once AutoLayout is false.
    /// </summary>
    public void SetLayoutAndClose()
    {
        CalculateLayoutInputHorizontal();
        CalculateLayoutInputVertical();
        base.SetLayoutHorizontal();
        base.SetLayoutVertical();
        mAutoLayout = false;
    }
}
