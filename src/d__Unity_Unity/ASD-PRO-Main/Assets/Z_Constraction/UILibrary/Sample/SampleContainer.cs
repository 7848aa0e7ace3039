/*
 * Base MonoBehaviour for virtualized scroll lists: it wires a ScrollRect so that every scroll
 * change calls display, and it holds the cell list and one SamplePool shared by all its cells.
 * Subclasses supply setAnchor, the positioning in their setDatas override, display and
 * moveToIndex. setDatas here swaps in a new cell list, clears the old cells so their instances
 * return to the pool, and numbers the new cells. setDatas instantiates nothing; instances appear
 * only when display runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class SampleContainer:MonoBehaviour{

    public RectTransform MaskContent;
    public ScrollRect Scroll;
    public RectTransform RtContent;
    protected List<SampleCell> mCells;
    protected SamplePool mPool = new SamplePool();

    /// <summary>
    /// Unset references default to this object's RectTransform and ScrollRect, and to its first
    /// child as content.
    /// </summary>
    void Awake()
    {
        if (MaskContent == null)
        {
            MaskContent = GetComponent<RectTransform>();
        }
        if (Scroll == null)
        {
            Scroll = GetComponent<ScrollRect>();
        }
        if (RtContent == null)
        {
            RtContent = this.transform.GetChild(0).GetComponent<RectTransform>();
        }
        if (Scroll.content == null)
        {
            Scroll.content = RtContent;
        }
        Scroll.onValueChanged.AddListener(onScrollChanged);
    }

    void OnDestroy()
    {
        MaskContent = null;
        Scroll = null;
        RtContent = null;
        mCells = null;
        mPool = null;
    }

    void onScrollChanged(Vector2 vec)
    {
        if (mCells == null)
        {
            return;
        }
        display();
    }

    protected virtual void setAnchor()
    {

    }

    public virtual void display()
    {
        
    }

    public virtual void setDatas(List<SampleCell> cells)
    {
        // Same list reference: clearing and reindexing are skipped, though subclass overrides
        // still rerun their layout after this returns.
        if (mCells == cells)
        {
            return;
        }
        if (mCells != null)
        {
            foreach (var cell in mCells)
            {
                cell.clear();
            }
        }
        mCells = cells;
        int index = 0;
        foreach(var cell in mCells)
        {
            cell.setPool(mPool);
            cell.setIndex(index++);
        }
        // Runs after pool and index are assigned and before the override computes positions.
        setAnchor();
    }

    public virtual void setDatas(GameObject mCellSample, IList dataList)
    {
        //创建cell的实例
        var cellList = new List<SampleCell>();
        foreach(var data in dataList)
        {
            var cell = new SampleCell();
            cell.init(mCellSample, data);
            cellList.Add(cell);
        }
        // Virtual call, so the subclass override lays out the new cells.
        setDatas(cellList);
    }

    public void goToIndex(int index)
    {
        // mCells must already be set by setDatas; out-of-range indices are ignored.
        if (index < 0 || index >= mCells.Count)
        {
            return;
        }
        moveToIndex(index);
        display();
    }

    protected virtual void moveToIndex(int index)
    {

    }

    public virtual void gotoOffset(float offset)
    {
        
    }

    public virtual float getOffset()
    {
        return 0f;
    }

    public void stopMovement()
    {
        Scroll.StopMovement();
    }
}
