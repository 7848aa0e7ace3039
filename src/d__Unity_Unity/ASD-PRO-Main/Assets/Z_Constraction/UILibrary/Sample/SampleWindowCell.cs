/*
 * Window-bound cell logic linked back to its SampleCell, so it can report whether that cell's
 * instance is shown and which index the cell has; onDestroy drops the link.
 */
using UnityEngine;

public class SampleWindowCell : BaseWindowCell
{
    private SampleCell mSampleCell = null;
    public bool getDisplayState()
    {
        return mSampleCell.getDisplayState();
    }

    public int getIndex()
    {
        return mSampleCell.getIndex();
    }

    public static T create<T>(BaseWindow window, SampleCell cell) where T : SampleWindowCell, new()
    {
        var inst = new T();
        inst.mOwner = window;
        inst.mSampleCell = cell;
        return inst;
    }

    public override void onDestroy()
    {
        base.onDestroy();
        mSampleCell = null;
    }
}
