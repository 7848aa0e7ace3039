/*
 * Single-row horizontal list: cells sit left to right at y 0, separated by CellSpace, with
 * BeginOffset before the first and EndOffset after the last. display hides and shows pooled
 * instances as the scroll position changes.
 */
using UnityEngine;

public class SampleHorizonContainer:SampleContainer
{
    public float CellSpace;
    public float BeginOffset;
    public float EndOffset;

    protected override void setAnchor()
    {
        Scroll.vertical = false;
        Scroll.horizontal = true;
        RtContent.anchorMin = new Vector2(0f, 1f);
        RtContent.anchorMax = new Vector2(0f, 1f);
        RtContent.pivot = new Vector2(0f, 1f);

        foreach(var cell in mCells)
        {
            cell.setAnchor(new Vector2(0f, 1f), new Vector2(0f, 1f), new Vector2(0f, 1f));
        }
    }

    public override void display()
    {
        var size = RtContent.sizeDelta;
        // x = (content width - mask width) * horizontalNormalizedPosition, so position 0 shows the
        // left edge.
        var maskRect = new Rect(
            (size.x - MaskContent.sizeDelta.x) * Scroll.horizontalNormalizedPosition,
            0,
            MaskContent.sizeDelta.x,
            MaskContent.sizeDelta.y
            );
        foreach(var cell in mCells)
        {
            cell.display(maskRect,RtContent);
        }
    }

    public override void setDatas(System.Collections.Generic.List<SampleCell> cells)
    {
        base.setDatas(cells);
        Vector2 pos = Vector2.zero;
        Vector2 bk = Vector2.zero;
        // With BeginOffset 10, CellSpace 5 and cells 100 wide, x positions are 10, 115, 220 and so
        // on.
        for(int i=0;i<cells.Count;i++)
        {
            if (i == 0)
            {
                pos += Vector2.right * BeginOffset;
            }
            cells[i].setRect(pos);
            if (i == cells.Count - 1)
            {
                // Content size is the last cell's end plus EndOffset; the height is just the last
                // cell's height.
                bk += pos;
                bk += cells[i].getSize();
                bk += Vector2.right * EndOffset;
            }
            else
            {
                pos += Vector2.right * (cells[i].getSize().x + CellSpace);
            }
        }
        RtContent.sizeDelta = bk;
    }

    protected override void moveToIndex(int index)
    {
        Vector2 pos = mCells[index].getPos();
        // Caps x at the maximum scroll distance: content 1000 and mask 400 turn a cell at x 800
        // into 600, which gives anchored x -600. BeginOffset is not subtracted here.
        pos.x = Mathf.Min(pos.x,  Mathf.Max(0f, RtContent.sizeDelta.x - MaskContent.sizeDelta.x));
        Vector2 finalPos = new Vector2(-pos.x, pos.y);
        RtContent.anchoredPosition = finalPos;
    }
}
