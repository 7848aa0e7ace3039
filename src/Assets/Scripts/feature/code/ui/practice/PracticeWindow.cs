/*
 * Shows a practice guide as pages that slide sideways inside a mask, with page tags and previous
 * and next buttons. cacheComponents finds the buttons, mask and tags by path, and onShow collects
 * each child of the mask as a page and derives the slide speed from the first page's width. A
 * button click wraps the page index, places the next page one width beside the current one and
 * sets a target position. onUpdate moves the mask toward that target for mSmoothTime seconds, then
 * snaps to it. During a slide MaskToggle turns the mask on and shows every page; at rest it hides
 * all pages but the current one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PracticeWindow : BaseWindow
{
    /// <summary>
    /// Slide length in seconds; the speed is set so one page width is covered in this time.
    /// </summary>
    private const float mSmoothTime = 1.0f;
    private GameObject mCloseBtn;
    private GameObject mLeftBtn;
    private GameObject mRightBtn;
    private Transform mMask;
    private Mask mMaskComponent;
    private Image mMaskImg;
    private List<PracticePage> mPageTag = new List<PracticePage>();
    private int mCurPage = 0;
    private int mPageCount = 0;
    private float mContentWidth = 0;
    private float mSmoothSpeed = 0;
    private float mCurSmoothTime = 0;
    private List<Transform> mContents;
    private bool mIsSmooth = false;
    private Vector2 mSmoothPos;
    /// <summary>
    /// Points to the most recently constructed instance.
    /// </summary>
    public static PracticeWindow mSingleton;

    public PracticeWindow(string name) : base(name)
    {
        mSingleton = this;
    }

    protected override void onShow()
    {
        base.onShow();
        mContents = new List<Transform>();
        // Page order is the child order under the mask, and mCurPage indexes both this list and
        // mPageTag.
        mPageCount = mMask.childCount;
        for (int i = 0; i < mPageCount; i++)
        {
            mContents.Add(mMask.GetChild(i));
        }
        if (mPageCount > 0)
        {
            mContentWidth = mContents[0].rectTransform().rect.width;
        }
        // For example, a width of 800 with a 1 second slide gives 800 units per second.
        mSmoothSpeed = mContentWidth / mSmoothTime;
        SetPageState(true);
        // At rest the mask is off and only the current page stays active.
        MaskToggle(false);
    }

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mCloseBtn = getChild("ImgFrame/ButtonClose").gameObject;
        mLeftBtn = getChild("ImgFrame/PreBtn").gameObject;
        mRightBtn = getChild("ImgFrame/NextBtn").gameObject;
        mMask = getChild("ImgFrame/Content/Mask");
        mMaskComponent = getChild("ImgFrame/Content").GetComponent<Mask>();
        mMaskImg = getChild("ImgFrame/Content").GetComponent<Image>();
        // The tags are collected in hierarchy order, and clearComponents empties the list so
        // caching again does not duplicate them.
        mPageTag.AddRange(getChild("ImgFrame/PageTag").GetComponentsInChildren<PracticePage>());
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mCloseBtn = null;
        mLeftBtn = null;
        mRightBtn = null;
        mMask = null;
        mMaskImg = null;
        mMaskComponent = null;
        mPageTag.Clear();
        // Resetting these makes the next show start on page 0 with no slide running.
        mCurPage = 0;
        mIsSmooth = false;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addUIEventListeners(mCloseBtn, OnCloseBtnClick, UIEventType.OnClick);
        addUIEventListeners(mLeftBtn, OnLeftBtnClick, UIEventType.OnClick);
        addUIEventListeners(mRightBtn, OnRightBtnClick, UIEventType.OnClick);
    }

    private void SetPageState(bool state)
    {
        mPageTag[mCurPage].SetState(state);
    }

    private void OnCloseBtnClick(GameObject go, BaseEventData evt)
    {
        onClose();
    }

    public override void onUpdate(float deltaTime)
    {
        base.onUpdate(deltaTime);
        if (mIsSmooth)
        {
            Vector2 pos = mMask.rectTransform().anchoredPosition;
            // The step follows frame time, e.g. 800 units per second at 0.016 seconds moves 12.8
            // units.
            float step = mSmoothSpeed * deltaTime;
            if (mSmoothPos.x > pos.x)
            {
                pos.x += step;
            }
            else if (mSmoothPos.x < pos.x)
            {
                pos.x -= step;
            }
            mCurSmoothTime -= deltaTime;
            // The slide ends on time rather than on distance, and the snap to mSmoothPos removes
            // any overshoot from the per-frame steps.
            if (mCurSmoothTime <= 0f)
            {
                mMask.rectTransform().anchoredPosition = mSmoothPos;
                mIsSmooth = false;
                MaskToggle(false);
            }
            else
            {
                mMask.rectTransform().anchoredPosition = pos;
            }
        }
    }

    private void OnLeftBtnClick(GameObject go, BaseEventData evt)
    {
        // Clicks are ignored while a slide is running or when there are fewer than two pages.
        if (mIsSmooth || mContents.Count < 2)
        {
            return;
        }
        Vector3 pos = mContents[mCurPage].localPosition;
        SetPageState(false);
        MaskToggle(true);
        mCurPage--;
        if (mCurPage < 0)
        {
            // Going left from page 0 wraps to the last page.
            mCurPage = mPageCount - 1;
        }
        SetPageState(true);
        Transform next = mContents[mCurPage];
        // With the current page at x 0 and width 800, the next page goes to x -800 and the mask's
        // target moves 800 to the right, so that page slides into view.
        pos.x -= mContentWidth;
        next.localPosition = pos;
        mSmoothPos = mMask.rectTransform().anchoredPosition;
        mSmoothPos.x += mContentWidth;
        mIsSmooth = true;
        mCurSmoothTime = mSmoothTime;
    }

    private void OnRightBtnClick(GameObject go, BaseEventData evt)
    {
        // This dispatch comes before the guard, so it fires even when the click is ignored; the
        // payload is the string "129+147".
        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(5000016, 129 + "+" + 147);
        if (mIsSmooth || mContents.Count < 2)
        {
            return;
        }
        Vector3 pos = mContents[mCurPage].localPosition;
        SetPageState(false);
        MaskToggle(true);
        mCurPage++;
        if (mCurPage == mPageCount)
        {
            // Going right from the last page wraps to page 0.
            mCurPage = 0;
        }
        SetPageState(true);
        Transform next = mContents[mCurPage];
        // Mirror of the left case: the next page sits one width to the right and the mask's target
        // moves one width to the left.
        pos.x += mContentWidth;
        next.localPosition = pos;
        mSmoothPos = mMask.rectTransform().anchoredPosition;
        mSmoothPos.x -= mContentWidth;
        mIsSmooth = true;
        mCurSmoothTime = mSmoothTime;
    }

    private void MaskToggle(bool flag)
    {
        mMaskImg.enabled = flag;
        mMaskComponent.enabled = flag;
        for (int i = 0; i < mPageCount; i++)
        {
            if (i != mCurPage)
            {
                // The current page is never touched here, so it stays visible in both states.
                mContents[i].gameObject.SetActive(flag);
            }
        }
    }
}
