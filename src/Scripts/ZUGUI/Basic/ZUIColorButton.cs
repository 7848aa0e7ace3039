/*
 * Tints a UI element's Image and Text colors by pointer state, and passes pointer events on to
 * optional callbacks. Awake collects a ZUITweenColor, obtained through getOrAddComponent, for each
 * target graphic. The targets are either every Image and Text in the hierarchy or only those on
 * this object. Awake then applies the normal or disabled colors at once. Press, release and exit
 * start tweens from the current color toward that state's color, while enter and click only invoke
 * callbacks. While Clickable is false, all five pointer handlers do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class ZUIColorButton : MonoBehaviour, IPointerUpHandler, IPointerEnterHandler, IPointerDownHandler, IPointerExitHandler, IPointerClickHandler{

	/// <summary>
	/// Parameterless callback type shared by the five public pointer hooks; each hook may stay null
	/// and is checked before it is invoked.
	/// </summary>
	public delegate void PointerCallBack();
	public PointerCallBack OnClick;
	public PointerCallBack OnEnter;
	public PointerCallBack OnExit;
	public PointerCallBack OnDown;
	public PointerCallBack OnUp;
    /// <summary>
    /// Easing method copied onto every tween each time ColorTweenTo starts it.
    /// </summary>
    public ZUITween.Method Method;

    //是否包含子图
    public bool ContainChildernImg = true;
    //是否包含文本
    public bool ContainChildernText;


    /// <summary>
    /// 是否需要点击事件
    /// </summary>
    public bool Clickable = true;

    /// <summary>
    /// 补间动画时间
    /// </summary>
    public float Duration = 0.1f;

    //对应状态的色值
    public Color ImgNormal = Color.white;
    /// <summary>
    /// The down and disabled tints are 200/255 gray, and the disabled ones also have 200/255 alpha,
    /// so disabled graphics become partly transparent.
    /// </summary>
    public Color ImgDown = new Color(200 / 255f, 200 / 255f, 200 / 255f);
    public Color ImgDisable = new Color(200 / 255f, 200 / 255f, 200 / 255f, 200 / 255f);
    public Color TextNormal = Color.white;
    public Color TextDown = Color.white;
    public Color TextDisable = new Color(200 / 255f, 200 / 255f, 200 / 255f, 200 / 255f);

    /// <summary>
    /// Filled once in Awake, so changing the Contain flags or adding children later does not update
    /// these lists, whereas ColorSetTo queries the hierarchy again on every call.
    /// </summary>
    private List<ZUITweenColor> imgTweens = new List<ZUITweenColor>();
    private List<ZUITweenColor> textTweens = new List<ZUITweenColor>();

    void Awake()
    {
        if (ContainChildernImg)
        {
            // GetComponentsInChildren includes this object's own Image and skips inactive
            // children, so the root graphic also gets a tween.
            var tmp = this.gameObject.GetComponentsInChildren<Image>();
            foreach (var item in tmp)
            {
                imgTweens.Add(GameObjectExtension.getOrAddComponent<ZUITweenColor>(item.gameObject));
            }
        }
        else
        {
            if (GetComponent<Image>() != null)
                imgTweens.Add(GameObjectExtension.getOrAddComponent<ZUITweenColor>(this.gameObject));
        }
        if (ContainChildernText)
        {
            var tmp = this.gameObject.GetComponentsInChildren<Text>();
            foreach (var item in tmp)
            {
                textTweens.Add(GameObjectExtension.getOrAddComponent<ZUITweenColor>(item.gameObject));
            }
        }
        else
        {
            if (GetComponent<Text>()!=null)
                textTweens.Add(GameObjectExtension.getOrAddComponent<ZUITweenColor>(this.gameObject));
        }
        // Applies colors instantly, without tweens, so the button starts in the normal or disabled
        // look.
        setClickable(Clickable);
    }

    /// <summary>
    /// Switching clickability snaps colors to state 1 (normal) or state 3 (disabled).
    /// </summary>
    public void setClickable(bool value)
    {
        Clickable = value;
        ColorSetTo(Clickable ? 1 : 3);
    }

    #region 事件触发接口
    public void OnPointerClick(PointerEventData eventData)
    {
        if (Clickable)
            if (OnClick != null)
            {
                OnClick();
            }
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        if (Clickable)
            if (OnEnter != null)
            {
                OnEnter();
            }
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        if (Clickable)
        {
            // Leaving restores the normal color, so a press dragged off the button does not stay
            // in the down color.
            ColorTweenTo(1);
            if (OnExit != null)
            {
                OnExit();
            }
        }
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        if (Clickable)
        {
            ColorTweenTo(2);
            if (OnDown != null)
            {
                OnDown();
            }
        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        if (Clickable)
        {
            ColorTweenTo(1);
            if (OnUp != null)
            {
                OnUp();
            }
        }
    }
    #endregion
    /// <summary>
    /// State codes: 2 picks the down colors, 3 picks the disabled colors, and any other value picks
    /// the normal colors. Colors are assigned directly to the graphics found now, not to the cached
    /// tween lists.
    /// </summary>
    private void ColorSetTo(int type) 
    {
        Color tmpImg = ImgNormal;
        Color tmpText = TextNormal;
        if (type == 2)
        {
            tmpImg = ImgDown;
            tmpText = TextDown;
        }
        else if (type == 3)
        {
            tmpImg = ImgDisable;
            tmpText = TextDisable;
        }

        if (ContainChildernImg)
        {
            var tmp = this.gameObject.GetComponentsInChildren<Image>();
            foreach (var item in tmp)
            {
                item.color = tmpImg;
            }
        }
        else
        {
            if (GetComponent<Image>() != null)
                GetComponent<Image>().color = tmpImg;
        }
        if (ContainChildernText)
        {
            var tmp = this.gameObject.GetComponentsInChildren<Text>();
            foreach (var item in tmp)
            {
                item.color = tmpText;
            }
        }
        else
        {
            if (GetComponent<Text>() != null)
                GetComponent<Text>().color = tmpText;
        }
    }

    private void ColorTweenTo(int type)
    {
        Color tmpImg = Color.white;
        Color tmpText = Color.white;
        if (ContainChildernImg)
        {
            var tmp = this.gameObject.GetComponentsInChildren<Image>();
            foreach (var item in tmp)
            {
                // The current image color is sampled from the first Image found; the self check
                // after the loop then replaces it with this object's own Image color, if there is
                // one.
                tmpImg = item.color;
                break;
            }
        }
        if (GetComponent<Image>() != null)
        {
            tmpImg = GetComponent<Image>().color;
        }

        if (ContainChildernText)
        {
            var tmp = this.gameObject.GetComponentsInChildren<Text>();
            foreach (var item in tmp)
            {
                // This loop has no break, so the last Text found wins unless this object has its
                // own Text.
                tmpText = item.color;
            }
        }
        if (GetComponent<Text>() != null)
        {
            tmpText = GetComponent<Text>().color;
        }
        Color tarImg = ImgNormal;
        Color tarText = TextNormal;
        if (type == 2)
        {
            tarImg = ImgDown;
            tarText = TextDown;
        }
        else if (type == 3)
        {
            tarImg = ImgDisable;
            tarText = TextDisable;
        }
        // Tweens are skipped only when both image and text already match. For example, releasing a
        // button that already shows ImgNormal and TextNormal starts nothing. With no Text found,
        // tmpText stays white, so white is compared.
        if (tarImg.Equals(tmpImg) && tmpText.Equals(tarText)) //如果颜色值相同就退出
        {
            return;
        }

        // Every tween gets the same from value, the one sampled color, rather than each graphic's
        // own color.
        foreach (var item in imgTweens)
        {
            item.from = tmpImg;
            item.to = tarImg;
            item.method = Method;
            item.Duration = Duration;
            item.Begin();
        }
        foreach (var item in textTweens)
        {
            item.from = tmpText;
            item.to = tarText;
            item.method = Method;
            item.Duration = Duration;
            item.Begin();
        }
    }


    /// <summary>
    /// Drops the callback references so subscribers are not held after the object is destroyed.
    /// </summary>
    void OnDestroy()
    {
        OnClick = null;
        OnDown = null;
        OnEnter = null;
        OnExit = null;
        OnClick = null;
    }
}
