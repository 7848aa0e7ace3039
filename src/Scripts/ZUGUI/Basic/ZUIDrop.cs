/*
 * Receives drops from ZUIDrag. OnDrop passes the dragged component's CustomData to OnDropHandler,
 * and enter and exit report the ZUIDrag being dragged. Each handler finds the ZUIDrag through the
 * event's pointerDrag object and ignores the event unless that drag still has its DraggingObj.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ZUIDrop : MonoBehaviour,IDropHandler,IPointerEnterHandler,IPointerExitHandler
{
/// <summary>
/// 拖动放置结束的时候调用
/// </summary>
public System.Action<object> OnDropHandler;

public System.Action<ZUIDrag> OnDragEnter;
public System.Action<ZUIDrag> OnDragExit;
void Start()
{
}



public void OnDrop(PointerEventData data)
{
    object obj=getDropCustomData(data);
    if (obj == null)
    {Debug.LogError("拖动物没有自定义数据!");return;}

    if (OnDropHandler != null)
         OnDropHandler(obj);
}
public void OnPointerEnter(PointerEventData data)
{
    if (OnDragEnter != null)
    {
        ZUIDrag tmp= getDrag(data);
        if (tmp != null)
            OnDragEnter(tmp);
    }
}
public void OnPointerExit(PointerEventData data)
{
    if (OnDragExit != null)
    {
        ZUIDrag tmp = getDrag(data);
        if (tmp != null)
            OnDragExit(tmp);
    }
}

private ZUIDrag getDrag(PointerEventData data)
{
    var originalObj = data.pointerDrag;
    if (originalObj == null) return null;


    var uiDrag = originalObj.GetComponent<ZUIDrag>();
    if (uiDrag == null && originalObj.transform.parent != null)
        uiDrag = originalObj.transform.parent.GetComponentInChildren<ZUIDrag>();
    if (uiDrag == null) return null;

    if (uiDrag.DraggingObj == null) return null;
    return uiDrag;
}

private object getDropCustomData(PointerEventData data)
{
    ZUIDrag uiDrag = getDrag(data);
    if (uiDrag == null) return null;

    // A disabled ZUIDrag yields no data, so OnDrop logs an error instead of calling the handler.
    if (uiDrag.enabled == false)return null;

    object o = uiDrag.CustomData;
    if (o == null)return null;

    return o;
}

}
