/*
 * Single-column vertical list: cells stack downward from BeginOffset with CellSpace gaps, and
 * EndOffset pads below the last cell. display swaps pooled instances in and out as the list
 * scrolls.
 */
using UnityEngine;

public class SampleVerticalContainer : SampleContainer
{
    public float CellSpace;
    public float BeginOffset;
    public float EndOffset;
    protected override void setAnchor()
    {
        Scroll.vertical = true;
        Scroll.horizontal = false;
        // Content and cells are anchored at the top centre, so x 0 in a cell rect means
        // horizontally centred.
        RtContent.anchorMin = new Vector2(0.5f, 1f);
        RtContent.anchorMax = new Vector2(0.5f, 1f);
        RtContent.pivot = new Vector2(0.5f, 1f);

        foreach (var cell in mCells)
        {
            cell.setAnchor(new Vector2(0.5f, 1f), new Vector2(0.5f, 1f), new Vector2(0.5f, 1f));
        }
    }

    public override void display()
    {
        var maskRect = new Rect(
            0f,
            (RtContent.sizeDelta.y - MaskContent.sizeDelta.y) * (1f - Scroll.verticalNormalizedPosition),
            MaskContent.sizeDelta.x,
            MaskContent.sizeDelta.y
            );
        foreach (var cell in mCells)
        {
            cell.display(maskRect, RtContent);
        }
    }

    public override void setDatas(System.Collections.Generic.List<SampleCell> cells)
    {
        base.setDatas(cells);
        Vector2 pos = Vector2.zero;
        Vector2 bk = Vector2.zero;
        // With BeginOffset 20, CellSpace 10 and cells 60 high, y positions are 20, 90, 160 and so
        // on.
        for(int i=0;i<cells.Count;i++)
        {
            if (i == 0)
            {
                pos += Vector2.up * BeginOffset;
            }
            cells[i].setRect(pos);
            if (i == cells.Count - 1)
            {
                // Content width is the last cell's width; height is the last cell's bottom plus
                // EndOffset.
                bk += pos;
                bk += cells[i].getSize();
                bk += Vector2.up * EndOffset;
            }
            else
            {
                pos += Vector2.up * (cells[i].getSize().y + CellSpace);
            }
        }
        RtContent.sizeDelta = bk;
    }

    protected override void moveToIndex(int index)
    {
        Vector2 pos = mCells[index].getPos();
        // Scrolls so the cell's top, minus BeginOffset, is at the top, capped at the maximum
        // scroll distance.
        pos.y = Mathf.Min(pos.y - BeginOffset,  Mathf.Max(0f, RtContent.sizeDelta.y - MaskContent.sizeDelta.y));
        RtContent.anchoredPosition = new Vector2(-pos.x, pos.y);
    }
}
