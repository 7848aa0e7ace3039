/*
 * Slides a panel (moveContent) up and down inside contentList, toggled by a button with an eased
 * tween. ReSize works out the hidden and shown y positions from the rect heights and stores them
 * in hideX and showX. Hide and Show snap to them at once, while ShowFunction and HideFunction
 * animate with DOLocalMoveY. All paths share the showing and tweening flags: clicks are ignored
 * while tweening is true, and OnTweenComplete clears it. Update snaps the panel shut when
 * HideWhenInactive is set and another UI object is selected or a popup is open. stepbegin snaps
 * bottom instances open, and a button-driven open dispatches several global events.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class MaincityZhankaiShejiao :  BaseBehaviour
{
    public bool IsMainBottom;               //是不是主界面底部的收缩功能按钮
    public bool FromRight = true;
    public UIScrollRectEx contentList;      //内容列表
    public GameObject moveContent;          //移动的内容
    public Button ShrinkBtn;                //收缩按钮
    public float aniTime = 1f;              //收缩动画时间
    public float Space;                     //左右空边
    public bool FirstHideOrShow = true;     //最初是否是收缩状态
    public bool HideWhenInactive;           //非激活状态下点击其他区域，是否收缩
    private bool tweening = false;          //是否在动画中
    /// <summary>
    /// Set at the start of an animated move, so during a tween it holds the target state.
    /// </summary>
    private bool showing = false;           //是否正在显示
    private float hideX;                    //隐藏时的位置
    private float showX;                    //显示时的位置
    private Tweener tween;                  //动画
	// Use this for initialization
	void Start () {
        if (ShrinkBtn != null)
        {
            ShrinkBtn.onClick.AddListener(OnShrinkClicked);
        }
        SingletonTemplate<GlobalED>.Singleton.ED.addListener((int)eventID.stepbegin, onStepBegin);
        ReSize();
        // showing is false here, so ReSize first snaps the panel hidden; FirstHideOrShow then
        // picks the starting state.
        if (FirstHideOrShow) { Hide(); }
        else { Show(); }
	}

    void onStepBegin(BaseEvent evt)
    {
        if (IsMainBottom)
        {
            // Only bottom instances react; they open by snapping, without the events that a button
            // open sends.
            if (!showing) { Show(); }
        }
    }
	/// <summary>
	/// 大小改变时调用
	/// </summary>
	public void ReSize()
    {
        if (contentList != null)
        {
            contentList.ReListChildern();
            contentList.Reposition(true, true);
            contentList.ScrollAble = false;
        }
        if (FromRight)
        {
            // These are y values despite the field names. Example: contentList height 500 and
            // moveContent height 300 give hideX = 500 and showX = 200.
            hideX = contentList.GetComponent<RectTransform>().rect.height;
            showX = contentList.GetComponent<RectTransform>().rect.height - moveContent.GetComponent<RectTransform>().rect.height;
        }
        else
        {
            // Example: moveContent height 300 gives hidden at y = 0 and shown at y = 300, so the
            // panel moves by its own height.
            hideX = 0;
            showX = moveContent.GetComponent<RectTransform>().rect.height;
        }
        // Re-applies the current state at the new positions and kills any running tween.
        if (showing) { Show(); }
        else { Hide(); }
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    void Hide()
    {
        if (tween != null) { tween.Kill(); }
        showing = false;
        tweening = false;
        Vector3 temp = moveContent.transform.localPosition;
        // Only y changes; x and z keep their current values.
        temp.y = hideX;
        moveContent.transform.localPosition = temp;
        if (contentList != null)
        {
            // In the hidden state the image and mask are both on.
            contentList.GetComponent<Image>().enabled = true;
            contentList.GetComponent<Mask>().enabled = true;
        }
    }

    /// <summary>
    /// 显示
    /// </summary>
    void Show()
    {
        if (tween != null) { tween.Kill(); }
        showing = true;
        tweening = false;
        Vector3 temp = moveContent.transform.localPosition;
        temp.y = showX;
        moveContent.transform.localPosition = temp;
        if (contentList != null)
        {
            // In the shown state the image and mask are both off.
            contentList.GetComponent<Image>().enabled = false;
            contentList.GetComponent<Mask>().enabled = false;
        }
    }

    /// <summary>
    /// 动画展开
    /// </summary>
    public void ShowFunction()
    {
        tweening = true;
        // Sends event 5000017 with the text "14+178" built by the format call.
        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(5000017, string.Format("{0}+{1}", 14, 178));
        contentList.GetComponent<Mask>().enabled = true;
        // OutBack overshoots the shown y before settling. After this open the image and mask stay
        // enabled.
        tween = moveContent.transform.DOLocalMoveY(showX, aniTime).OnComplete(OnTweenComplete).SetEase(Ease.OutBack);
        showing = true;
        if (contentList != null)
        {
            contentList.GetComponent<Image>().enabled = true;
            contentList.GetComponent<Mask>().enabled = true;
        }
    }

    /// <summary>
    /// 动画收起
    /// </summary>
    public void HideFunction()
    {
        tweening = true;
        contentList.GetComponent<Mask>().enabled = true;
        // showing turns false at the start, so Update's auto-hide no longer applies during the
        // close.
        tween = moveContent.transform.DOLocalMoveY(hideX, aniTime).OnComplete(OnTweenComplete).SetEase(Ease.InBack);
        showing = false;
    }

    void Update()
    {
        if (HideWhenInactive && showing)
        {
            if (Input.touchCount > 0 || Input.GetMouseButtonUp(0))
            {
                // Skips the shrink button itself so that its own click toggles through
                // OnShrinkClicked.
                if (EventSystem.current.IsPointerOverGameObject() && EventSystem.current.currentSelectedGameObject != null && EventSystem.current.currentSelectedGameObject != ShrinkBtn.gameObject)
                {
                    Hide();
                }
            }
        }
        if (HideWhenInactive && showing)
        {
            // An open popup-layer window snaps the panel shut, checked every frame.
            if (SingletonTemplate<WindowManager>.Singleton.hasWindowOnLayer(UILayer.Popup))
            {
                Hide();
            }
        }
    }

    /// <summary>
    /// 动画完成回调
    /// </summary>
    private void OnTweenComplete()
    {
        tweening = false;
        // Only a finished close turns the image and mask back on.
        if (contentList != null && showing == false)
        {
            contentList.GetComponent<Image>().enabled = true;
            contentList.GetComponent<Mask>().enabled = true;
        }
    }

    void OnShrinkClicked()
    {
        // Clicks during a tween are dropped, so an animation is never reversed halfway.
        if (tweening) { return; }
        if (showing)
        {
            HideFunction();
        }
        else
        {
            ShowFunction();
            // These two dispatches happen only on button-driven opens, after ShowFunction has
            // started the tween.
            SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(5000017, 15);
            SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent((int)eventID.FunctionOpen, 178);
        }
    }
    protected override void OnDestroy()
    {
        // The tween is killed and the listener removed before the base cleanup.
        if (tween != null) { tween.Kill(); }
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener((int)eventID.stepbegin, onStepBegin);
        base.OnDestroy();
    }
}
