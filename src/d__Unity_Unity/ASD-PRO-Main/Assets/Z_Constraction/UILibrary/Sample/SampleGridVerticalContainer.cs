/*
 * Vertically scrolling grid like the row-based one, but without side margins and with separate
 * horizontal and vertical spacing. Cells fill rows of rowNum from x 0, and BeginOffset and
 * EndOffset pad the top and bottom. gotoOffset and getOffset read and set the scroll position as a
 * raw content y.
 */
using UnityEngine;

public class SampleGridVerticalContainer : SampleContainer
{
    public float CellSpaceX;
    public float CellSpaceY;
    public float BeginOffset;
    public float EndOffset;
    public int rowNum = 4;

    protected override void setAnchor()
    {
        Scroll.vertical = true;
        Scroll.horizontal = false;
        RtContent.anchorMin = new Vector2(0f, 1f);
        RtContent.anchorMax = new Vector2(0f, 1f);
        RtContent.pivot = new Vector2(0f, 1f);

        foreach (var cell in mCells)
        {
            cell.setAnchor(new Vector2(0f, 1f), new Vector2(0f, 1f), new Vector2(0f, 1f));
        }
    }

    public override void display()
    {
        // With content 1000 high and mask 400, verticalNormalizedPosition 1 gives y 0 (top) and 0
        // gives y 600 (bottom).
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
        int id = 1;
        // With rowNum 3, cells 100x50, CellSpaceX 8, CellSpaceY 12 and BeginOffset 10, cells 0 to
        // 2 sit at x 0, 108 and 216 on y 10, and cell 3 starts at (0, 72).
        for (int i = 0; i < cells.Count; i++)
        {
            if (i == 0)
            {
                pos += new Vector2(0, BeginOffset);
            }
            cells[i].setRect(pos);
            if (i == cells.Count - 1)
            {
                bk += pos;
                // Width is rowNum columns of the last cell's width plus the gaps: 300 + 16 = 316
                // in the example. Height is the last row's y + height + EndOffset.
                bk.x += cells[i].getSize().x * rowNum;
                bk.y += cells[i].getSize().y;
                bk += Vector2.up * EndOffset;
                bk += Vector2.right * CellSpaceX * (rowNum - 1);
            }
            else if (id % rowNum == 0)
            {
                pos += Vector2.up * (cells[i].getSize().y + CellSpaceY);
                pos.x = 0;
            }
            else
            {
                pos += Vector2.right * (cells[i].getSize().x + CellSpaceX);
            }
            ++id;
        }
        RtContent.sizeDelta = bk;
    }

    protected override void moveToIndex(int index)
    {
        // Rounds down to the row's first cell, e.g. 5 with rowNum 3 becomes 3, then caps y at the
        // maximum scroll distance.
        index = index-(index % rowNum);
        Vector2 pos = mCells[index].getPos();
        pos.y = Mathf.Min(pos.y - BeginOffset,  Mathf.Max(0f, RtContent.sizeDelta.y - MaskContent.sizeDelta.y));
        RtContent.anchoredPosition = new Vector2(-pos.x, pos.y);
    }
    public override void gotoOffset(float offset)
    {
        base.gotoOffset(offset);
        // Caps the offset at the maximum scroll distance: content 1000 and mask 400 turn 800 into
        // 600; x is kept.
        offset = Mathf.Min( offset,  Mathf.Max(0f, RtContent.sizeDelta.y - MaskContent.sizeDelta.y));
        RtContent.anchoredPosition = new Vector2(RtContent.anchoredPosition.x, offset);
    }
    public override float getOffset()
    {
        return RtContent.anchoredPosition.y;
    }
}
