/*
 * Turns pointer events on a planet into two callbacks. clickHandle fires on a click made while no
 * drag is active, and dragHandle fires once every frame while a drag lasts, always with the latest
 * pointer position.
 */
using UnityEngine;
using System;
using UnityEngine.EventSystems;

public class XingQiuMapComp : MonoBehaviour,IEventSystemHandler, IDragHandler, IBeginDragHandler,IPointerClickHandler, IEndDragHandler
{

    public System.Action<Vector2> clickHandle; // 点击事件

	public System.Action<Vector2> dragHandle; // 拖拽事件


	private bool isDraging = false;

	private Vector2 pos = new Vector2 ();

	void Awake(){
	
	}


	public void OnPointerClick(PointerEventData data)
    {
        // A click that arrives while the drag flag is set is ignored.
        if (isDraging){
			return;
		}

		if (clickHandle != null) {
			clickHandle (data.position);
		}

	}


	public void OnBeginDrag (PointerEventData eventData)
	{
	    isDraging = true;

		pos = eventData.position;
	}

	public void OnDrag (PointerEventData eventData)
	{


		pos = eventData.position;

	}

	public void OnEndDrag (PointerEventData eventData)
	{
		isDraging = false;
	}


	// Update is called once per frame
	public void Update () {
		// Fires even when the pointer has not moved since the last frame, repeating the stored
		// position.
		if (isDraging) {
			if (dragHandle != null) {
				dragHandle (pos);
			}
		}
    }
 
}
