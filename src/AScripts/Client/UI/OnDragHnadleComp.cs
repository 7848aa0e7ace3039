/*
 * Forwards Unity EventSystem drag-begin and drag-end notifications to two optional Action fields.
 * Each one is invoked only when it is set, so other code can react to a drag without subclassing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;
public class OnDragHnadleComp : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
    public Action begionDragHandle;
    public Action endDragHandle;

    #region IBeginDragHandler implementation

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (begionDragHandle != null)
        {
            begionDragHandle();
        }
    }

    #endregion

    #region IEndDragHandler implementation

    public void OnEndDrag(PointerEventData eventData)
    {
        if (endDragHandle != null)
        {
            endDragHandle();
        }
    }
    #endregion
}
