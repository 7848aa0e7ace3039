/*
 * Makes one tab of a ZUITable react to pointer events: the event that SelectType names calls
 * Select, and the one that UnSelectType names calls UnSelectLast. Select records this tab as the
 * table's CurrentTitle. UnSelectLast then unselects the previous tab, whose UnSelect moves
 * CurrentIndex to CurrentTitle, updates the panels and fires ChangeIndexCallback.
 * ZUITableTitleExtend adds behaviour to a title on the same GameObject through the OnSelect and
 * OnUnselect delegates.
 */
using UnityEngine;
using System;
using UnityEngine.EventSystems;
using UnityEngine.UI;

//被点击的tagpanel
public class ZUITableTitle : MonoBehaviour, IPointerUpHandler, IPointerEnterHandler, IPointerDownHandler, IPointerExitHandler, IPointerClickHandler
{
	public ZUITable Owner;
	
	//触发页签选中以及取消选中的操作类型
	public ButtonTrigger SelectType = ButtonTrigger.PointerDown;
	public ButtonTrigger UnSelectType = ButtonTrigger.PointerUp;
	
	public Action OnSelect;		//页签选中 回调函数
	public Action OnUnselect;	//页签取消选中 回调函数
	
	private bool mSelectAble = true;
	
	public bool SelectAble {
		get {
			return mSelectAble;
		}
		set {
			mSelectAble = value;
		}
	}
	
	void Awake ()
	{
		if (Owner == null) {
			Owner = GetComponentInParent<ZUITable> ();
		}
	}
	
	/// <summary>
	/// 当鼠标在同一个对象上按下并弹起时执行
	/// </summary>
	/// <param name="eventData"></param>
	public void OnPointerClick (PointerEventData eventData)
	{
		// Only non-positive pointer ids pass, which in Unity covers the mouse buttons (negative
		// ids) and the first touch (id 0).
		if (mSelectAble && eventData.pointerId <= 0) {
			if (SelectType == ButtonTrigger.PointerClick) {
				Select ();
			}
			if (UnSelectType == ButtonTrigger.PointerClick) {
				UnSelectLast ();
			}
		}
	}
	
	/// <summary>
	/// ///当鼠标放到对象上执行此函数，使用它要对象上有碰撞器 
	/// </summary>
	/// <param name="eventData"></param>
	public void OnPointerEnter (PointerEventData eventData)
	{
		if (mSelectAble && eventData.pointerId <= 0) {
			if (SelectType == ButtonTrigger.PointerEnter) {
				Select ();
			}
			if (UnSelectType == ButtonTrigger.PointerEnter) {
				UnSelectLast ();
			}
		}
	}
	
	
	/// <summary>
	/// 鼠标从对象上移开时执行，使用它要对象上有碰撞器 
	/// </summary>
	/// <param name="eventData"></param>
	public void OnPointerExit (PointerEventData eventData)
	{
		if (mSelectAble && eventData.pointerId <= 0) {
			if (SelectType == ButtonTrigger.PointerExit) {
				Select ();
			}
			if (UnSelectType == ButtonTrigger.PointerExit) {
				UnSelectLast ();
			}
		}
	}
	
	/// <summary>
	/// 当鼠标在对象上摁下的时候执行，使用它要对象上有碰撞器 
	/// </summary>
	/// <param name="eventData"></param>
	public void OnPointerDown (PointerEventData eventData)
	{
		if (mSelectAble && eventData.pointerId <= 0) {
			if (SelectType == ButtonTrigger.PointerDown) {
				Select ();
			}
			if (UnSelectType == ButtonTrigger.PointerDown) {
				UnSelectLast ();
			}
		}
	}
	
	/// <summary>
	/// 当鼠标弹起时执行此函数，使用它要对象上有碰撞器 
	/// </summary>
	/// <param name="eventData"></param>
	public void OnPointerUp (PointerEventData eventData)
	{
		if (mSelectAble && eventData.pointerId <= 0) {
            // The sound call runs on every accepted release, before either trigger check.
            SingletonBehaviour<AudioManager>.Singleton.PlayUIMusicById(7);
			if (SelectType == ButtonTrigger.PointerUp) {
				Select ();
			}
			if (UnSelectType == ButtonTrigger.PointerUp) {
				UnSelectLast ();
			}
		}
	}
	
	/// <summary>
	/// 选中页签
	/// </summary>
	public virtual void Select ()
	{
		if (Owner == null) {
			return;
		}
		// LastTitle is filled only when empty, so a repeated Select before UnSelectLast keeps the
		// tab that was current first.
		if (Owner.LastTitle == null) {
			Owner.LastTitle = Owner.CurrentTitle;
		}
		Owner.CurrentTitle = this;
		if (OnSelect != null) {
			OnSelect ();
		}
	}

	/// <summary>
	/// 取消选中页签
	/// </summary>
	public virtual void UnSelect ()
	{
		if (Owner == null) {
			return;
		}
		if (OnUnselect != null) {
			OnUnselect ();
		}
		// OnUnselect still runs while the table is locked; only the index sync, the panel update
		// and the callback are skipped.
		if (Owner.lockView) {
			return;
		}
		if (Owner.CurrentTitle != null) {
			Owner.SetCurrentTitle (Owner.CurrentTitle);
		}
		Owner.SetViewOfPanel ();
		if (Owner.ChangeIndexCallback != null) {
			Owner.ChangeIndexCallback (Owner.CurrentIndex);
		}
	}
	protected virtual void UnSelectLast ()
	{
		if (Owner == null) {
			return;
		}
		// With A current and B pressed under the default triggers, B.Select makes LastTitle A and
		// CurrentTitle B. On release, A.UnSelect sets CurrentIndex to B's index, shows B's panel
		// and fires ChangeIndexCallback, and then LastTitle becomes B. Pressing B again unselects
		// nothing but still fires onTapIndexCallBack.
		if (Owner.LastTitle != null && Owner.LastTitle != Owner.CurrentTitle) {
			Owner.LastTitle.UnSelect ();
		}
		Owner.LastTitle = Owner.CurrentTitle;
		if(Owner.onTapIndexCallBack!=null){
			Owner.onTapIndexCallBack(Owner.CurrentIndex);
			Debug.LogError("ddd:"+Owner.CurrentIndex);
		}
	}
	protected virtual void OnDestroy ()
	{
		Owner=null;
		OnSelect=null;
		OnUnselect=null;
	}
}

public class ZUITableTitleExtend : MonoBehaviour
{
	public ZUITableTitle Owner {
		get;
		private set;
	}
	protected virtual void Awake ()
	{
		// Hooks OnSelected and OnUnselected to a ZUITableTitle on the same GameObject; without
		// one, Owner stays null and the hooks never run.
		var title = GetComponent<ZUITableTitle> ();
		if (title != null) {
			title.OnSelect += OnSelected;
			title.OnUnselect += OnUnselected;
			Owner = title;
		}
	}
	public virtual void OnSelected ()
	{
		
	}
	public virtual void OnUnselected ()
	{
		
	}
	protected virtual void OnDestroy ()
	{
		Owner = null;
	}
}
