/*
 * A UI carousel over this object's children, driven by a float slider value whose rounded value
 * selects the centred item. moveSlider places each child along one axis from its distance to that
 * value and pushes non-centred items back in z. Dragging moves the slider by pointer delta,
 * clicking steps it by one, and ending a drag snaps it to the nearest integer. When the centred
 * index changes, OnChangeCurrentItem fires at once and OnMoveComplete fires after the move tween.
 * Layout reads children by index up to photosCount, so photosCount must not exceed the child
 * count.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System;
using DG.Tweening;

public class CoverFlow : MonoBehaviour, IDragHandler, IBeginDragHandler, IPointerClickHandler, IEndDragHandler
{
    public Action<GameObject, GameObject> OnChangeCurrentItem;
    public Action<GameObject, GameObject> OnMoveComplete;
    List<GameObject> photos = new List<GameObject>();
    //是否无限滚动
    private bool isElastic = true;

    //记录图片总数
    private int photosCount = 9;
    //拖拽到最中间的图片index
    public int currentIndex = -1;
    public int previousIndex = -1;
    //图片间的间隔值
    public float margin_Gap = 30f;
    public float margin_Z = 3f;

    public float item_Gap = 1f;
    public float item_Z = 15f;

    public Texture2D refMask;

    private float m_sliderValue = 4;

    //旋转角度
    public float rotate;
    public float duration = 0.5f;

    public enum FlowDirection
    {
        Horizontal,
        Vertical
    }

    public FlowDirection flowDirection;

    //指定超出边界多少个图片
    public int beyondCount = 2;

    public void changeSliderValue(float sliderValue)
    {
        // During elastic dragging the value may overshoot by beyondCount items, e.g. 5 children
        // and beyondCount 2 allow −2 to 6. setSliderValue's 0–4 clamp then pulls it back.
        m_sliderValue = Mathf.Clamp(sliderValue, -beyondCount, transform.childCount - 1 + beyondCount);
        moveSlider(m_sliderValue, false);
    }

    public void setSliderValue(float sliderValue)
    {
        m_sliderValue = Mathf.Clamp(sliderValue, 0, transform.childCount - 1);

        moveSlider(m_sliderValue, false);

    }

    void Start()
    {
        inits();
    }


    /// <summary>
    /// 初始化
    /// </summary>
    public void initWithPhotos(List<GameObject> photos)
    {
        // The given objects are appended as children, but layout goes by child index, so any
        // existing children come before them.
        this.photos.Clear();
        for (int i = 0; i < photos.Count; i++)
        {
            GameObject photo = photos[i];
            this.photos.Add(photo);

            photo.transform.SetParent(transform);
            photo.transform.localScale = Vector3.one;
            photo.transform.localPosition = Vector3.zero;
        }

        photosCount = photos.Count;
        setSliderValue(0);

    }

    public void inits()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).localScale = Vector3.one;
            transform.GetChild(i).localPosition = Vector3.zero;
        }
        photosCount = transform.childCount;
        setSliderValue(0);

    }

    /// <summary>
    /// 滑动从当前页到指定页位置
    /// </summary>
    /// <param name="id">Identifier.</param>
    void moveSlider(float id, bool isChange)
    {
        // The rounded slider value is the current index. When it changes, the old one is kept in
        // previousIndex for the callbacks.
        int i = Mathf.RoundToInt(id);
        bool changeIndex = false;
        if (currentIndex != i)
        {
            UnityEngine.Debug.Log("!!!!!!!!" + currentIndex + ";" + Mathf.RoundToInt(id));
            previousIndex = currentIndex;
            currentIndex = i;
            changeIndex = true;
        }


        for (int n = 0; n < (int)photosCount; n++)
        {
            float cx = 0;
            float cz = 0;
            float cry = 0;
            int z = Mathf.RoundToInt(id);
            // Depth grows by margin_Z per unit of distance from the slider value. Items other than
            // the rounded one also get item_Z. For example, at id 2.0 item 0 gets 15 + 2·3 = 21
            // and item 2 gets 0. At id 2.3, item 2 gets 15 + 0.3·3 − 15 = 0.9.
            float tempOffsetItemZ = z == n ? item_Z : 0;
            //----------旋转角度---------------------------

            if (n < id)
            {
                cz = item_Z + (id - n) * margin_Z - tempOffsetItemZ;
                //左边的物体
                cry = -rotate;

            }
            else if (n > id)
            {
                cz = item_Z + (n - id) * margin_Z - tempOffsetItemZ;

                //右边的物体
                cry = rotate;

            }
            else
            {
                cx = cx;
                cz = 0;
                cry = 0;
            }
            GameObject photo = transform.GetChild(n).gameObject;
            //偏移大小计算
            Rect rect = photo.GetComponent<RectTransform>().rect;
            // width * (Side / Screen.width)
            float itemWidth = rect.width * Screen.width / this.gameObject.GetComponent<RectTransform>().rect.width;
            // The spacing is based on the item's own rect width in local units.
            itemWidth = photo.GetComponent<RectTransform>().rect.width;
            // Each item sits one width per unit of distance, plus an extra eighth of a width per
            // whole index. For example, width 200, id 1.5 and n 3 give 300 + 50 = 350. The (int)
            // cast truncates toward zero, so −1.5 becomes −1.
            cx = itemWidth * 1 * (n - id) + itemWidth * (n - (int)id) / 8f;
            //通过调整z轴的大小来作出前后层级，调整x轴移动图片进入中间
            Vector3 eular = photo.transform.eulerAngles;
            //----------------------------------
            Tweener tween = null;
            if (flowDirection == FlowDirection.Horizontal)
            {
                // 调整这个临时的GameObject的位置  
                float cY = photo.transform.localPosition.y;
                // When isChange is true the item is placed instantly; otherwise it tweens over
                // duration. Every caller in this class passes false.
                if (isChange)
                {
                    photo.transform.localPosition = new Vector3(cx, cY, cz);
                }
                else
                {
                    tween = photo.transform.DOLocalMove(new Vector2(cx, cY), duration);
                }
            }
            else
            {
                float cX = photo.transform.localPosition.x;
                // In vertical mode the computed offset goes into y and x is kept.
                if (isChange)
                {
                    photo.transform.localPosition = new Vector3(cX, cx, cz);
                }
                else
                {
                    tween = photo.transform.DOLocalMove(new Vector3(cX, cx, cz), duration);
                 
                }
            }
            // Callbacks fire only on an index change. previousGo stays null when previousIndex is
            // out of range, such as −1 on the first layout.
            if (n == currentIndex)
            {
                GameObject previousGo = null;
                if (previousIndex >= 0 && previousIndex <= transform.childCount - 1)
                {
                    previousGo = transform.GetChild(previousIndex).gameObject;
                }
                if (changeIndex)
                {
                    if (OnChangeCurrentItem != null) { OnChangeCurrentItem(photo, previousGo); }
                    if (OnMoveComplete != null)
                    {
                        if (tween != null)
                        {
                            tween.OnComplete(() => { OnMoveComplete(photo, previousGo); });
                        }
                        else
                        {
                            OnMoveComplete(photo, previousGo);
                        }
                    }
                }
            }
        }

    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // isDrag is set in OnBeginDrag and cleared in OnEndDrag.
        if (isDrag)
        {
            return;
        }
        Vector2 sreenPos = eventData.position;
        Vector2 result;
        RectTransform rt = transform.GetComponent<RectTransform>();
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(rt, sreenPos, Camera.main, out result))
        {
            Debug.Log("1!!!!!!!!!!!!!!!:" + Camera.main.name);
        }
        // If the point conversion fails, result is zero. Mathf.Sign(0) is 1, so the carousel steps
        // forward. Otherwise the side of the pivot that was clicked picks +1 or −1.
        float direct = flowDirection == FlowDirection.Horizontal ? Mathf.Sign(result.x) : Mathf.Sign(result.y);
        setSliderValue(m_sliderValue + direct);
    }

    //内部使用
    bool isDrag = false;
    //——————ondrag Events
    public void OnBeginDrag(PointerEventData eventData)
    {
        isDrag = true;

    }

    public void OnDrag(PointerEventData eventData)
    {
        Vector2 pos = eventData.position;
        float speed = 1;
        float dis = 1;

        if (flowDirection == FlowDirection.Horizontal)
        {
            Rect rect = transform.GetComponent<RectTransform>().rect;
            // The drag divisor is the rect size times m_speed. For example, width 1000 and m_speed
            // 0.2 give 200, so a 100-pixel drag to the right lowers the slider by 0.5.
            speed = rect.width * this.m_speed;
            dis = eventData.delta.x;
        }
        else
        {
            speed = transform.GetComponent<RectTransform>().rect.height * this.m_speed;
            dis = eventData.delta.y;
        }

        if (isElastic)
        {
            changeSliderValue(m_sliderValue - (dis / speed));
        }
        else
        {
            setSliderValue(m_sliderValue - (dis / speed));
        }

    }

    public void OnEndDrag(PointerEventData eventData)
    {

        // Snapping to the nearest integer also applies the strict 0 to childCount−1 clamp, undoing
        // any elastic overshoot.
        setSliderValue(Mathf.RoundToInt(m_sliderValue));
        isDrag = false;
    }

    public float m_speed = 0.2f;


}
