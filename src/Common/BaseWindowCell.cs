/*
 * Base for reusable parts of a window. A cell is made with create, which binds its owner
 * BaseWindow. show then binds it to a GameObject and data, and onHide or onDestroy unbinds it.
 * Subclass hooks run in the order cacheComponents, addListeners, onShow, and on hide
 * removeListeners, clearComponents.
 */
using UnityEngine;
using ZJJY;
/// <summary>
/// 窗口中的子部件
/// </summary>
public class BaseWindowCell
{
	
	protected RectTransform TransformExt;
	protected GameObject mObjRoot;
	protected BaseWindow mOwner;
    protected object[] mDatas;

    public void show(GameObject objRoot, params object[] datas)
    {
        // Hooks and owner registration run only when the root changes. The data check below
        // compares array references, so showing the same array again skips onShow.
        if (mObjRoot != objRoot)
        {
            mObjRoot = objRoot;
            TransformExt = mObjRoot.transform as RectTransform;
            cacheComponents();
            addListeners();
			mOwner.addCellEvent(onDestroy);
        }

        if (mDatas == datas)
        {
            return;
        }

        mDatas = datas;
        onShow();
    }

    public void refreshIfVisible()
    {
        if (mObjRoot != null)
        {
            onShow();
        }
    }

    public void onHide()
    {
        removeListeners();
        clearComponents();

        mObjRoot = null;
        mDatas = null;

		mOwner.removeCellEvent(onDestroy);

    }

    protected virtual void cacheComponents() { }
    protected virtual void clearComponents() { }
    protected virtual void addListeners() { }
    protected virtual void removeListeners() { }
    protected virtual void onShow() { }

    public static T create<T>(BaseWindow window) where T : BaseWindowCell,new()
    {
        T cell = new T();
        cell.mOwner = window;
        return cell;
    }
	
	public virtual void onDestroy()
	{
		onHide();
		mOwner = null;
	}
	
	protected Transform getChild(string path)
	{
		return TransformExt.Find(path);
		
	}

	public GameObject getObjRoot()
	{
		return mObjRoot;
	}
}
