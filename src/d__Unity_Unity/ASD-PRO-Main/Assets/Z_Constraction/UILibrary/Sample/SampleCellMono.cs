/*
 * Base behaviour for a list-item prefab: SampleCell calls sampleBaseInit with the cell's data each
 * time an instance is shown or refreshed, and subclasses fill the view in sampleInit after a
 * one-time cacheComponents and addListeners.
 */
using UnityEngine;

public class SampleCellMono : BaseBehaviour
{
    protected int mIndex;

    private object mOldData;

    private bool mHasCachedComponents;
    protected virtual void cacheComponents()
    {

    }

    protected virtual void addListeners()
    {

    }

    protected Transform getChild(string name)
    {
        return TransformExt.Find(name);
    }
    public void sampleBaseInit(object data)
    {
        var ignore = ignoreSameData();
        // With the default ignoreSameData, binding the same data reference again skips everything;
        // a first call with null data also returns here.
        if (ignore && mOldData == data)
        {
            return;
        }
        if (!mHasCachedComponents)
        {
            cacheComponents();
            addListeners();
            mHasCachedComponents = true;
        }
        mOldData = data;
        sampleInit(data);
    }
    public virtual void sampleInit(object data)
    {
        
    }

    public void setIndex(int index)
    {
        mIndex = index;
    }

    protected virtual bool ignoreSameData()
    {
        return true;
    }
}
