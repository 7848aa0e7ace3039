/*
 * Enabling or disabling the component toggles automatic layout. SetLayoutAndClose runs the four
 * layout passes once, inputs before placement, then disables the component, leaving children where
 * they were placed.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 网格布局: AutoLayout 打开时跟着子物体变化排版; SetLayoutAndClose 排一次后关掉自动排版 (列表填好后省掉每帧排版)
/// </summary>
public class ZUIGridLayoutGroup : GridLayoutGroup
{
    public bool AutoLayout
    {
        get { return enabled; }
        set { enabled = value; }
    }

    public void SetLayoutAndClose()
    {
        CalculateLayoutInputHorizontal();
        CalculateLayoutInputVertical();
        SetLayoutHorizontal();
        SetLayoutVertical();
        AutoLayout = false;
    }
}
