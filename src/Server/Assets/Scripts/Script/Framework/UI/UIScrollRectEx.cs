/*
 * Wraps a ScrollRect whose first child is the content, lays that content's children out as a grid
 * along one scroll axis, and hides children that fall outside the viewport. Initialize runs once,
 * lazily, from Awake or from any public member: it configures the ScrollRect, anchors the content,
 * adds a Mask, collects childList and does a first layout. Reposition computes each child's size
 * and anchored position and then sets or grows the content size. GotoOffset moves the content
 * along the scroll axis. Both end in onScrollChange, which fires the top and bottom callbacks and
 * toggles child visibility from world-space rect overlaps.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using System;

/// <summary>
/// Every member assumes child 0 of this transform is the content RectTransform.
/// </summary>
public class UIScrollRectEx : UnityEngine.MonoBehaviour {
    private bool inited = false;
    private ScrollRect scroll;
    private Transform contentView;

    /// <summary>
    /// Captured once from this RectTransform's sizeDelta during Initialize; resizeContent and
    /// resizeSelf cap sizes to it.
    /// </summary>
    public Vector2 viewSize;

    /// <summary>
    /// Caches child 0 on first read.
    /// </summary>
    public Transform ContentView {
        get {
            if (contentView == null) {
                contentView = transform.GetChild(0);
            }
            return contentView;
        }
    }

    public enum Deriction {
        Horizontal,
        Vertical
    }

    public UnityAction onScollTop;
    public UnityAction onScollBottom;

    #region public vars
    /// <summary>
    /// Picks the scroll axis and the layout: Vertical fills rows left to right from the top,
    /// Horizontal fills columns top to bottom from the left. The ScrollRect axes are set from it
    /// only once in Initialize, while Reposition reads it on every call.
    /// </summary>
    public Deriction deriction = Deriction.Vertical;
    public bool ShowBackground;
    /// <summary>
    /// Columns per row when Vertical, rows per column when Horizontal; it must be positive because
    /// Reposition divides the child count by it.
    /// </summary>
    public int columnOrRow = 1;
    public bool AutoListChildern = true;
    public bool AutoChildPivot = true;
    /// <summary>
    /// A negative cell size means each child keeps its own rect size; zero or more forces that
    /// size, read as a fraction of this object's rect when PercentMode is set.
    /// </summary>
    public float CellWidth = -1;
    public float CellHeight = -1;
    public float CellSpace = 0;
    /// <summary>
    /// When set, CellSpace, BeginOffset, EndOffset and non-negative cell sizes are fractions of
    /// this object's rect rather than units.
    /// </summary>
    public bool PercentMode = false;
    /// <summary>
    /// Padding before the first row or column and after the last, added in Reposition.
    /// </summary>
    public float BeginOffset;
    public float EndOffset;
    /// <summary>
    /// When set, onScrollChange deactivates children that don't overlap the viewport and activates
    /// those that do.
    /// </summary>
    public bool DisableInvisileObj = true;
    #endregion

    #region 如果滑动也需要点击，那么滑动可能需要禁止一下
    /// <summary>
    /// Initializes first so the ScrollRect exists before its enabled flag is read or set.
    /// </summary>
    public bool ScrollAble {
        get {
            Initialize();
            return scroll.enabled;
        }
        set {
            Initialize();
            scroll.enabled = value;
        }
    }
    #endregion
    private void Awake() {
        Initialize();
    }
    /// <summary>
    /// Laid-out items in order; rebuilt from the content's children by ReListChildern and edited by
    /// AddItemAt and the Remove methods.
    /// </summary>
    private List<GameObject> childList = new List<GameObject>();
    /// <summary>
    /// inited is set before any work, so nested calls return at once; Reposition passes doRepos
    /// false so that the first layout does not run again nested inside itself.
    /// </summary>
    private void Initialize(bool doRepos = true) {
        if (inited)
            return;
        inited = true;
        scroll = this.gameObject.getOrAddComponent<ScrollRect>();
        scroll.content = transform.GetChild(0).GetComponent<RectTransform>();
        scroll.horizontal = deriction == Deriction.Horizontal;
        scroll.vertical = !scroll.horizontal;
        scroll.onValueChanged.AddListener(onScrollChange);
        viewSize = transform.GetComponent<RectTransform>().sizeDelta;
        RectTransform content = gameObject.transform.GetChild(0).GetComponent<RectTransform>();
        // Horizontal content is anchored at its left middle and vertical content at its top
        // center, which is the origin that Reposition measures child positions from.
        if (deriction == Deriction.Horizontal) {
            content.anchorMin = content.anchorMax = new Vector2(0, 0.5f);
            if (AutoChildPivot)
                content.pivot = new Vector2(0, 0.5f);
        } else if (deriction == Deriction.Vertical) {
            content.anchorMin = content.anchorMax = new Vector2(0.5f, 1);
            if (AutoChildPivot)
                content.pivot = new Vector2(0.5f, 1);
        }
        // The Mask clips children to this rect; ShowBackground decides whether its own graphic is
        // drawn.
        Mask mask = gameObject.getOrAddComponent<Mask>();
        mask.showMaskGraphic = ShowBackground;

        if (AutoListChildern) {
            ReListChildern();
        }

        if (doRepos) {
            Reposition();
        }
    }

    /// <summary>
    /// Reactivates every listed child, including ones the visibility check has hidden.
    /// </summary>
    public void EnableAllChildren() {
        foreach (GameObject item in childList) {
            if (item != null)
                item.SetActive(true);
        }
    }

    /// <summary>
    /// Rebuilds childList from the content's current children in sibling order, whether active or
    /// not.
    /// </summary>
    public void ReListChildern() {
        childList.Clear();
        foreach (Transform item in transform.GetChild(0)) {
            childList.Add(item.gameObject);
        }
    }

    /// <summary>
    /// Rebuilds the list and lays it out, then re-applies the content offset read after the layout,
    /// which clamps it to the new content size; it can also shrink this object to fit.
    /// </summary>
    public void reDisplay(bool resizeContent = false, bool rePosition = true, bool isResizeSelf = false) {
        ReListChildern();
        Reposition(resizeContent, rePosition);
        GotoOffset(GetOffset());
        if (isResizeSelf) {
            resizeSelf();
        }
    }

    /// <summary>
    /// 调整contentsize，根据里面元素的大小来调整大小，不超过viewsize
    /// </summary>
    public void resizeContent() {
        // Caps the content's size on the scroll axis at viewSize and sets the cross axis to
        // viewSize; e.g. Vertical with a content height of 250 and viewSize.y 400 keeps 250, while
        // a height of 900 becomes 400.
        Vector2 contsize = viewSize;
        switch (deriction) {
            case Deriction.Horizontal:
                var x = ContentView.GetComponent<RectTransform>().sizeDelta.x;
                x = x < viewSize.x ? x : viewSize.x;
                contsize = new Vector2(x, viewSize.y);
                break;
            case Deriction.Vertical:
                var y = ContentView.GetComponent<RectTransform>().sizeDelta.y;
                y = y < viewSize.y ? y : viewSize.y;
                contsize = new Vector2(viewSize.x, y);
                break;
        }
        ContentView.GetComponent<RectTransform>().sizeDelta = contsize;
    }

    /// <summary>
    /// 调整自身大小，根据里面元素的大小来调整大小，不超过viewsize
    /// </summary>
    public void resizeSelf() {
        // Does the same capping as resizeContent, but the result sizes this object instead of the
        // content.
        Vector2 contsize = viewSize;
        switch (deriction) {
            case Deriction.Horizontal:
                var x = ContentView.GetComponent<RectTransform>().sizeDelta.x;
                x = x < viewSize.x ? x : viewSize.x;
                contsize = new Vector2(x, viewSize.y);
                break;
            case Deriction.Vertical:
                var y = ContentView.GetComponent<RectTransform>().sizeDelta.y;
                y = y < viewSize.y ? y : viewSize.y;
                contsize = new Vector2(viewSize.x, y);
                break;
        }
        gameObject.GetComponent<RectTransform>().sizeDelta = contsize;
    }

    /// <summary>
    /// 排列list里所有的item
    /// </summary>
    /// <param name="resizeContent"></param>
    /// <param name="rePosition"></param>
    public void Reposition(bool resizeContent = false, bool rePosition = true) {
        // First drops destroyed or inactive entries from childList, where i-- keeps the loop on
        // the item that shifted into place, and resets the rest to the content origin; dropped
        // entries come back only through ReListChildern.
        Initialize(false);
        for (int i = 0; i < childList.Count; i++) {
            if (childList[i] == null || !childList[i].activeSelf) {
                childList.RemoveAt(i--);
                continue;
            }
            //还原位置
            childList[i].transform.localPosition = Vector3.zero;
        }
        RectTransform content = gameObject.transform.GetChild(0).GetComponent<RectTransform>();
        RectTransform contentTF = gameObject.GetComponent<RectTransform>();
        var rect = contentTF.rect;
        float wid = 0;
        float hei = 0;
        float itemWid = 0;
        float itemHei = 0;
        if (deriction == Deriction.Vertical)
            wid = content.sizeDelta.x;
        if (deriction == Deriction.Horizontal)
            hei = content.sizeDelta.y;
        // Vertical start and end padding, scaled by the viewport height in PercentMode.
        var upset = PercentMode ? BeginOffset * rect.height : BeginOffset;
        var downset = PercentMode ? EndOffset * rect.height : EndOffset;
        if (deriction == Deriction.Vertical) {
            var column = columnOrRow;
            // The row count rounds up; e.g. 7 children with columnOrRow 3 give 7/3 + 1 = 3 rows,
            // the last row holding one item.
            var row = childList.Count / columnOrRow + (childList.Count % columnOrRow > 0 ? 1 : 0);
            var bestWid = 0f;
            for (int i = 0; i < row; i++) {
                for (int j = 0; j < column; j++) {
                    if (i * column + j >= childList.Count) break;
                    var rectTF = childList[i * column + j].GetComponent<RectTransform>();
                    //更新最大宽度
                    wid = CellWidth >= 0 ? (PercentMode ? CellWidth * rect.width : CellWidth) : rectTF.rect.width;
                    // itemWid and itemHei come from the fixed cell size or from this child's rect;
                    // wid is then reused as the full row width, so 3 columns of 100 with CellSpace
                    // 10 give 320.
                    itemWid = wid;
                    itemHei = CellHeight >= 0 ? (PercentMode ? CellHeight * rect.height : CellHeight) : rectTF.rect.height;
                    wid = itemWid * column + (PercentMode ? CellSpace * rect.width : CellSpace) * (column - 1);
                    bestWid = Mathf.Max(bestWid, wid);

                    //定位
                    if (AutoChildPivot) {
                        rectTF.anchorMin = rectTF.anchorMax = rectTF.pivot = new Vector2(0.5f, 1);
                    }
                    rectTF.sizeDelta = new Vector2(itemWid, itemHei);
                    // Children are centered around the content's horizontal middle: with the
                    // numbers above, columns j = 0, 1 and 2 sit at x = -110, 0 and 110; y goes
                    // down by the height of the earlier rows plus the start padding.
                    rectTF.anchoredPosition = new Vector2(-wid / 2 + itemWid / 2 + (itemWid + (PercentMode ? CellSpace * rect.width : CellSpace)) * j,
                        -hei - upset);
                }
                // Each row advances hei by the itemHei of its last placed item plus one spacing.
                hei += itemHei;
                hei += PercentMode ? CellSpace * rect.height : CellSpace;
            }
            // hei now covers every row plus the end padding; the rePosition step below puts the
            // content's origin at the viewport's top center, e.g. a viewport pivot of (0.5, 0.5)
            // with height 400 gives (0, 200).
            hei += downset;

            //把content挪到顶部
            if (rePosition)
                content.transform.localPosition =
                    new Vector3(
                        rect.width * (0.5f - contentTF.pivot.x), rect.height * (1 - contentTF.pivot.y), 0);
            // resizeContent sets both axes to the measured row width and height; otherwise the
            // width is kept and the height only grows, never shrinks.
            if (resizeContent)
                content.sizeDelta = new Vector2(bestWid, hei);
            else
                content.sizeDelta = new Vector2(content.sizeDelta.x, Mathf.Max(hei, content.sizeDelta.y));
        } else if (deriction == Deriction.Horizontal) {
            // Horizontal padding, scaled by the viewport width in PercentMode.
            var left = PercentMode ? BeginOffset * rect.width : BeginOffset;
            var right = PercentMode ? EndOffset * rect.width : EndOffset;
            var row = columnOrRow;
            // The column count rounds up the same way as the vertical row count.
            var column = childList.Count / columnOrRow + (childList.Count % columnOrRow > 0 ? 1 : 0);
            var bestHei = 0f;
            var k = 0;
            for (int i = 0; i < column; i++) {
                for (int j = 0; j < row; j++) {
                    // k walks childList in order, filling each column from top to bottom before
                    // moving right.
                    if (k >= childList.Count) break;
                    var rectTF = childList[k].GetComponent<RectTransform>();
                    k++;
                    itemWid = CellWidth >= 0 ? (PercentMode ? CellWidth * rect.width : CellWidth) : rectTF.rect.width;
                    itemHei = CellHeight >= 0 ? (PercentMode ? CellHeight * rect.height : CellHeight) : rectTF.rect.height;
                    // hei is the column height for this item's size, and bestHei keeps the tallest
                    // one.
                    hei = itemHei * row + (PercentMode ? CellSpace * rect.height : CellSpace) * (row - 1);
                    bestHei = Mathf.Max(bestHei, hei);
                    if (AutoChildPivot) {
                        rectTF.anchorMin = rectTF.anchorMax = rectTF.pivot = new Vector2(0, 0.5f);
                    }
                    rectTF.sizeDelta = new Vector2(itemWid, itemHei);
                    var space = PercentMode ? CellSpace * rect.height : CellSpace;
                    // Rows are centered on the content's vertical middle: with row 2, itemHei 50
                    // and space 10, hetmp is 110, so j = 0 and 1 sit at y = 30 and -30.
                    var hetmp = (itemHei + space) * (row) - space;
                    var y = hetmp / 2 - itemHei / 2 -
                            (itemHei + space) * j;

                    // x is the width of the earlier columns plus the left padding; wid grows by
                    // one column after the inner loop, using the last item's width.
                    rectTF.anchoredPosition =
                        new Vector2(wid + left,
                            y);
                }
                wid += itemWid + (PercentMode ? CellSpace * rect.width : CellSpace);
            }
            // wid now spans every column plus the end padding; the rePosition step below puts the
            // content's origin at the viewport's left middle.
            wid += right;
            //把content挪到左部
            if (rePosition)
                content.transform.localPosition = new Vector3(
                    -rect.width * contentTF.pivot.x, rect.height * (0.5f - contentTF.pivot.y), 0);
            // resizeContent sets both axes; otherwise the height is kept and the width only grows.
            if (resizeContent)
                content.sizeDelta = new Vector2(wid, bestHei);
            else
                content.sizeDelta = new Vector2(Mathf.Max(wid, content.sizeDelta.x), content.sizeDelta.y);
        }
        //刷新可视物体
        onScrollChange(new Vector2(0.5f, 0.5f));
    }

    /// <summary>
    /// 添加指定的物体，自动放置到对应的位置上
    /// </summary>
    /// <param name="item"></param>
    /// <param name="index"></param>
    public void AddItemAt(GameObject item, int index = -1) {
        // Parents item under the content at the given sibling index and inserts it at the same
        // place in childList; it does no layout, so Reposition or reDisplay must follow.
        Initialize();
        // Any negative index appends to the end; indexes past the end are clamped to it.
        if (index < 0)
            index = childList.Count; //添加末尾
        index = Mathf.Clamp(index, 0, childList.Count);
        item.SetActive(true);
        // With worldPositionStays false, the item keeps its local values instead of having its
        // world position converted.
        item.transform.SetParent(transform.GetChild(0).transform, false);
        item.transform.SetSiblingIndex(index);
        childList.Insert(index, item);
    }

    /// <summary>
    /// 移除指定位置的物体
    /// </summary>
    /// <param name="index"></param>
    public void RemoveAt(int index) {
        // Out-of-range indexes are clamped, so a too-large index removes the last item; on an
        // empty list this does nothing.
        Initialize();
        if (childList.Count == 0)
            return;
        index = Mathf.Clamp(index, 0, childList.Count - 1);
        // Destroy takes effect at the end of the frame, so the object stays under the content
        // until then, while childList drops it at once.
        Destroy(childList[index]);
        childList.RemoveAt(index);
    }

    /// <summary>
    /// 移除指定的物体
    /// </summary>
    /// <param name="obj"></param>
    public void Remove(GameObject obj) {
        // Destroys obj only if it is in childList.
        Initialize();
        if (childList.Contains(obj)) {
            childList.Remove(obj);
            Destroy(obj);
        }
    }

    /// <summary>
    /// 移除所有物体
    /// </summary>
    public void RemoveAll() {
        // Destroys every listed child and empties the list; children not in childList are left in
        // place.
        foreach (GameObject obj in childList) {
            Destroy(obj);
        }
        childList.Clear();
    }

    public void StopMoving() {
        Initialize();
        GetComponent<ScrollRect>().StopMovement();
    }

    /// <summary>
    /// 获取当前content的偏移值
    /// </summary>
    /// <returns></returns>
    public float GetOffset() {
        // Returns the content's anchoredPosition on the scroll axis, the same value that
        // GotoOffset sets.
        Initialize();
        if (deriction == Deriction.Vertical) {
            return transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition.y;
        } else if (deriction == Deriction.Horizontal) {
            return transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition.x;
        }
        return 0;
    }

    /// <summary>
    /// 滚动到指定偏移值，正直向上滚动，负值向下滚动
    /// </summary>
    /// <param name="offset"></param>
    public void GotoOffset(float offset) {
        Initialize();
        // Stopping inertia first keeps the ScrollRect from moving the content away from the new
        // position.
        StopMoving();
        if (deriction == Deriction.Vertical) {
            var contenth = transform.GetChild(0).GetComponent<RectTransform>().rect.height;
            var viewh = GetComponent<RectTransform>().rect.height;
            // The offset is clamped to plus or minus the overflow; e.g. content 1000 high in a 400
            // viewport allows -600 to 600, and content shorter than the viewport allows only 0.
            var maxdelta = contenth - viewh;
            maxdelta = Mathf.Max(0, maxdelta);
            offset = Mathf.Clamp(offset, -maxdelta, maxdelta);
            RectTransform content = gameObject.transform.GetChild(0).GetComponent<RectTransform>();
            content.anchoredPosition = new Vector2(content.anchoredPosition.x, offset);
        } else if (deriction == Deriction.Horizontal) {
            var contentw = transform.GetChild(0).GetComponent<RectTransform>().rect.width;
            var vieww = GetComponent<RectTransform>().rect.width;
            var maxdelta = contentw - vieww;
            maxdelta = Mathf.Max(0, maxdelta);
            offset = Mathf.Clamp(offset, -maxdelta, maxdelta);
            RectTransform content = gameObject.transform.GetChild(0).GetComponent<RectTransform>();
            content.anchoredPosition = new Vector2(offset, content.anchoredPosition.y);
        }
        //刷新可视物体
        onScrollChange(new Vector2(0.5f, 0.5f));
    }

    /// <summary>
    /// 指定内容列表中的目标到可视区域到中间位置
    /// </summary>
    /// <param name="index"></param>
    public void goToIndex(int index) {
        // Scrolls by the negated local position of the item on the scroll axis; an index past the
        // end selects the last item, and a negative index or an empty list does nothing.
        float offset = 0;
        index = Mathf.Min(index, childList.Count - 1);
        if (index < 0) return;
        var obj = childList[index];
        if (deriction == Deriction.Vertical) {
            offset = -obj.transform.localPosition.y;
        } else if (deriction == Deriction.Horizontal) {
            offset = -obj.transform.localPosition.x;
        }
        GotoOffset(offset);
    }

    /// <summary>
    /// 定位到指定物体
    /// </summary>
    /// <param name="item"></param>
    public void goToItem(GameObject item) {
        // IndexOf gives -1 for an item that is not in the list, which goToIndex ignores.
        var index = childList.IndexOf(item);
        goToIndex(index);
    }
    /// <summary>
    /// Returns childList itself, so changes to it change what Reposition lays out.
    /// </summary>
    public List<GameObject> GetListObj() {
        Initialize();
        return childList;
    }
    /// <summary>
    /// Called by the ScrollRect with its normalized position and directly by Reposition and
    /// GotoOffset. A coordinate at or above 1 fires onScollTop and one at or below 0 fires
    /// onScollBottom; the (0.5, 0.5) passed internally fires neither and only refreshes visibility.
    /// </summary>
    void onScrollChange(Vector2 pos) {
        //每次滚动，迭代对应区域的物体，设置可见
        var trans = transform.GetChild(0);
        var transRt = trans.GetComponent<RectTransform>();
        var rt = transRt.rect;
        if (deriction == Deriction.Horizontal) {
            if (pos.x >= 1f && onScollTop != null) {
                onScollTop();
            }

            if (pos.x <= 0f && onScollBottom != null) {
                onScollBottom();
            }
        } else if (deriction == Deriction.Vertical) {
            if (pos.y >= 1f && onScollTop != null) {
                onScollTop();
            }

            if (pos.y <= 0f && onScollBottom != null) {
                onScollBottom();
            }
        }

        if (!DisableInvisileObj) return;
        //滑动区域
        RectTransform rect = GetComponent<RectTransform>();
        var worldRect = GetWorldRect(rect);

        foreach (GameObject item in childList) {
            if (item != null) {
                Rect itemRect = GetWorldRect(item.GetComponent<RectTransform>());
                // Overlaps with allowInverse true also matches rects of negative size; each listed
                // child is activated or deactivated by this test.
                var v = worldRect.Overlaps(itemRect, true);
                item.SetActive(v);
            }
        }
    }
    private CanvasScaler scaler;

    /// <summary>
    /// Builds a rect for the visibility test: it keeps the local rect size, places it at the world
    /// position divided by the parent CanvasScaler's x scale (treated as 1 if not positive), then
    /// moves it by pivot times size to the lower-left corner. The scaler is looked up once and
    /// cached.
    /// </summary>
    private Rect GetWorldRect(RectTransform rectTrans) {
        if (rectTrans == null)
            return new Rect();
        Rect rect = rectTrans.rect;
        rect.position = rectTrans.transform.position;
        if (scaler == null)
            scaler = GetComponentInParent<CanvasScaler>();
        if (scaler != null) {
            var scale = scaler.GetComponent<RectTransform>().localScale.x;
            scale = scale <= 0 ? 1 : scale;
            rect.position /= scale;
        }
        rect.position += new Vector2(-rectTrans.pivot.x * rect.width, -rectTrans.pivot.y * rect.height);
        return rect;
    }
    void OnDestroy() {
        childList.Clear();
    }
}
