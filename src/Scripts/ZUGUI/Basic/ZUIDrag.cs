/*
 * Lets a UI Image be dragged as a floating copy. OnBeginDrag creates or obtains DraggingObj, puts
 * it on top of the nearest Canvas and moves it to the pointer. OnDrag keeps it under the pointer,
 * and OnEndDrag destroys it, disables One2OneDrop and invokes onComplateOrCancel. ZUIDrop reads
 * CustomData and DraggingObj while a drag is in progress. Disabling, destroying or pausing the app
 * performs the same cleanup and callback.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 拖动组件
/// </summary>
[RequireComponent(typeof(Image))]
public class ZUIDrag : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    /// <summary>
    /// 拖拽的面板
    /// </summary>
    private RectTransform m_DraggingPlane;
    /// <summary>
    /// 拖拽物
    /// </summary>
    [HideInInspector]
    public GameObject DraggingObj;
    /// <summary>
    /// 拖拽物样式
    /// </summary>
    [HideInInspector]
    public Sprite DraggingSprite;
    /// <summary>
    /// 拖拽物体自定义数据
    /// </summary>
    [HideInInspector]
    public object CustomData;

    /// <summary>
    /// 动态设置被拖动物体的样式
    /// </summary>
    /// <returns></returns>
    public delegate GameObject DglDraggingObjCall();
    /// <summary>
    /// Optional factory for the dragged object; whatever it returns is parented to the canvas and
    /// destroyed when the drag ends.
    /// </summary>
    public DglDraggingObjCall draggingObjCall;
    /// <summary>
    /// 拖动完成回调方法
    /// </summary>
    public UnityAction onComplateOrCancel;
    /// <summary>
    /// 是否只存在一对一的拖动放置
    /// </summary>
    public Graphic One2OneDrop=null;
    /// <summary>
    /// 允许在任何面板上拖动
    /// </summary>
    public bool dragOnSurfaces = true;
    void Start()
    {

    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (!enabled) return;
        // The Canvas is searched from this object upward; without one, no drag object is made and
        // no later positioning happens.
        var canvas = FindInParents<Canvas>(gameObject);
        if (canvas == null)
            return;

        if (DraggingSprite == null)
        {
            // Falls back to this object's own sprite, which the required Image guarantees; the
            // cached sprite is reused for later drags until cleanup clears it.
            DraggingSprite = GetComponent<Image>().sprite;
        }
        if (draggingObjCall != null)
        {
            DraggingObj = draggingObjCall();
        }
        if (DraggingObj == null)
        {
            DraggingObj = new GameObject("drag");
            DraggingObj.AddComponent<Image>().sprite = DraggingSprite;
        }
        // worldPositionStays false keeps the object's local values, and SetAsLastSibling makes it
        // render above the canvas's other children.
        DraggingObj.transform.SetParent(canvas.transform, false);
        DraggingObj.transform.SetAsLastSibling();
        // IgnoreRaycast is added to every drag object, including one returned by draggingObjCall.
        DraggingObj.AddComponent<IgnoreRaycast>();

        if (dragOnSurfaces)
            m_DraggingPlane = transform as RectTransform;
        else
            m_DraggingPlane = canvas.transform as RectTransform;

        if (One2OneDrop != null)
            One2OneDrop.enabled = true;
        SetDraggedPosition(eventData);
    }


    public void OnDrag(PointerEventData data)
    {
        if (!enabled) return;

        if (DraggingObj != null)
            SetDraggedPosition(data);
    }

    private void SetDraggedPosition(PointerEventData data)
    {
        if (!enabled) return;
        // With dragOnSurfaces, the plane follows whatever UI element is under the pointer, so the
        // copy takes that element's rotation.
        if (dragOnSurfaces && data.pointerEnter != null && data.pointerEnter.transform as RectTransform != null)
            m_DraggingPlane = data.pointerEnter.transform as RectTransform;

        var rt = DraggingObj.GetComponent<RectTransform>();
        Vector3 globalMousePos;
        // Projects the screen point onto the plane's world plane using the press camera; if the
        // ray misses, the copy stays where it was.
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(m_DraggingPlane, data.position, data.pressEventCamera, out globalMousePos))
        {
            rt.position = globalMousePos;
            rt.rotation = m_DraggingPlane.rotation;
        }
    }


    public void OnEndDrag(PointerEventData eventData)
    {
        if (!enabled) return;
        // After DestroyImmediate, DraggingObj compares equal to null, so the next OnBeginDrag
        // builds or requests a new object.
        if (DraggingObj != null)
            DestroyImmediate(DraggingObj);
        if (One2OneDrop != null)
            One2OneDrop.enabled = false;
        if (onComplateOrCancel != null)
            onComplateOrCancel();
    }
    /// <summary>
    /// 在切换过场景之后删除所有。防止报错。
    /// </summary>
    void OnDestroy()
    {
        if (DraggingObj != null)
            Destroy(DraggingObj);

        m_DraggingPlane = null;
        DraggingObj = null;
        DraggingSprite = null;
        if (One2OneDrop != null)
            One2OneDrop.enabled = false;
        if (onComplateOrCancel != null)
            onComplateOrCancel();
    }
    /// <summary>
    /// Runs whenever the component is disabled, including when ZUIDragDirection turns it off, so
    /// onComplateOrCancel can fire with no drag in progress.
    /// </summary>
    void OnDisable()
    {
        if (DraggingObj != null)
            DestroyImmediate(DraggingObj);

        m_DraggingPlane = null;
        DraggingObj = null;
        DraggingSprite = null;
        if (One2OneDrop != null)
            One2OneDrop.enabled = false;
        if (onComplateOrCancel != null)
            onComplateOrCancel();
    }

    void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            if (DraggingObj != null)
                DestroyImmediate(DraggingObj);

            m_DraggingPlane = null;
            DraggingObj = null;
            DraggingSprite = null;
            if (One2OneDrop != null)
                One2OneDrop.enabled = false;
            if (onComplateOrCancel != null)
                onComplateOrCancel();
        }
    }


    /// <summary>
    /// 查找父容器
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="go"></param>
    /// <returns></returns>
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        // Checks go itself first, then each parent up to the root; returns null when go is null or
        // no level has a T.
        if (go == null) return null;
        var comp = go.GetComponent<T>();

        if (comp != null)
            return comp;

        Transform t = go.transform.parent;
        while (t != null && comp == null)
        {
            comp = t.gameObject.GetComponent<T>();
            t = t.parent;
        }
        return comp;
    }
}
