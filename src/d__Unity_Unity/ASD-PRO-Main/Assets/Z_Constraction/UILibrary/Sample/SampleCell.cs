/*
 * Represents one item of a scrolling list as data plus a layout rectangle, and creates its
 * on-screen GameObject only while that rectangle overlaps the visible mask area. A container first
 * calls init (directly or through create), then setPool and setIndex. During layout it calls
 * setAnchor and setRect, and after that it calls display on each scroll change. display pops an
 * instance from the shared SamplePool when the cell comes into view and pushes it back when it
 * leaves. The instance is filled through an optional SampleCellMono on it and, for window-style
 * cells, through a SampleWindowCell that receives the extra data array.
 */
using System;
using UnityEngine;

public class SampleCell{
    /// <summary>
    /// Layout rectangle in content space, with y growing downward from the content's top edge; set
    /// by setRect and tested against the mask in display.
    /// </summary>
    Rect mRect;
    object mObjData;
    object[] mObjDatas;
    GameObject mObjPrefab;
    GameObject mObjInstance;
    SamplePool mPool;
    /// <summary>
    /// Pool key: the prefab's instance ID, so instances of different prefabs never share a stack.
    /// </summary>
    int mType;
    /// <summary>
    /// Explicit size from init; when null, getSize falls back to the prefab's sizeDelta.
    /// </summary>
    Vector2?mSize = null;
    int mIndex = 0;
    private SampleWindowCell mWinCell=null;

    // 对象被移除后是否直接push进对象池
    private bool mShouldPush = true;

    public SampleCell()
    {
    }

    public void display(Rect maskRect,RectTransform parent)
    {
        // Rect.Overlaps is strict, so a cell that only touches the mask edge counts as out of
        // view.
        if (mRect.Overlaps(maskRect))
        {
            // An instance that is already held is left untouched; rebinding new data to it goes
            // through refreshIfVisible.
            if (mObjInstance == null)
            {
                mObjInstance = mPool.pop(mType, mObjPrefab);
                (mObjInstance.transform as RectTransform).SetParent(parent, false);
                (mObjInstance.transform as RectTransform).anchoredPosition = new Vector2(mRect.x, -mRect.y);

                if (!mObjInstance.activeSelf)
                {
                    mObjInstance.SetActive(true);
                }
                var mono = mObjInstance.GetComponent<SampleCellMono>();
                if (mono != null)
                {
                    mono.sampleBaseInit(mObjData);
                    mono.setIndex(mIndex);
                }
                if (null != mWinCell)
                { 
                    mWinCell.show(mObjInstance,  mObjDatas);
                }
            }   
        }
        else
        {
            // With mShouldPush false, an off-screen instance stays attached and active until the
            // cell scrolls back in or clear runs.
            if (mShouldPush && mObjInstance!= null)
            {
                if (mObjInstance.activeSelf)
                {
                    mObjInstance.SetActive(false);
                }
                // Deactivated before pushing so pooled objects stay hidden until they are popped
                // again.
                mPool.push(mType, mObjInstance);
                mObjInstance = null;
                if (null != mWinCell)
                {
                    mWinCell.onHide();
                }
            }
        }
    }

    public void refreshIfVisible()
    {
        if (mObjInstance == null) { return; }
        var mono = mObjInstance.GetComponent<SampleCellMono>();
        if (mono != null)
        {
            mono.sampleBaseInit(mObjData);
            mono.setIndex(mIndex);
        }
        if (null != mWinCell)
        {
            mWinCell.refreshIfVisible();
        }
    }

    public object getData()
    {
        return mObjData;
    }

    public object[] getDatas()
    {
        return mObjDatas;
    }

    public void init(GameObject prefab,object data,Vector2? size = null)
    {
        mObjPrefab = prefab;
        mObjData = data;
        mSize = size;
        mType = mObjPrefab.GetInstanceID();
    }

    public void setDatas(params object[] datas)
    {
        mObjDatas = datas;
    }

    public Vector2 getSize()
    {
        if (mSize != null && mSize.HasValue)
        {
            return mSize.Value;
        }
        return (mObjPrefab.transform as RectTransform).sizeDelta;
    }

    public void setRect(Vector2 point)
    {
        // Width and height come from getSize; for example, a 200x80 prefab placed at (0, 120)
        // gives a rect spanning y 120 to 200.
        mRect = new Rect(point.x,point.y,getSize().x,getSize().y);
    }

    public void clear()
    {
        // Ends the window cell, returns the instance to the pool and drops data, prefab and size,
        // but keeps the extra data array and index; init must run again before the cell is laid
        // out.
        if (null != mWinCell)
        {
            mWinCell.onDestroy();
            mWinCell = null;
        }
        if (mObjInstance != null)
        {
            if (mObjInstance.activeSelf)
            {
                mObjInstance.SetActive(false);
            }
            mPool.push(mType, mObjInstance);
            mObjInstance = null;
        }
        mObjData = null;
        mObjPrefab = null;
        mSize = null;
    }

    public void setPool(SamplePool pool)
    {
        mPool = pool;
    }

    public void setAnchor(Vector2 anchorMin,Vector2 anchorMax,Vector2 pivot)
    {
        // Changes the prefab object itself, so every cell sharing this prefab and every instance
        // instantiated from it afterwards gets these anchors.
        var rt = mObjPrefab.transform as RectTransform;
        rt.anchorMin = anchorMin;
        rt.anchorMax = anchorMax;
        rt.pivot = pivot;
    }

    public Vector2 getPos()
    {
        return mRect.position;
    }

    public static SampleCell create(GameObject prefab,object data,Vector2? size = null)
    {
        var cell = new SampleCell();
        cell.init(prefab, data,size);
        return cell;
    }
    public static SampleCell create<T>(GameObject prefab, BaseWindow window, Vector2? size = null, params object[] datas) where T : SampleWindowCell, new()
    {
        var cell = new SampleCell();
        cell.init(prefab,null,size);
        cell.setDatas(datas);
        // The window cell is bound to the owning window and receives the instance and the data
        // array each time the cell is shown.
        cell.mWinCell = (SampleWindowCell)BaseWindowCell.create<T>(window);
        return cell;
    }

    public bool getDisplayState()
    {
        // True only while an instance is held and active.
        if (mObjInstance == null)
        {
            return false;
        }
        if (!mObjInstance.activeSelf)
        {
            return false;
        }
        return true;
    }

    public int getIndex()
    {
        return mIndex;
    }

    public void setIndex(int index)
    {
        mIndex = index;
    }

    public void setShouldPush(bool flag = false)
    {
        mShouldPush = flag;
    }
}
