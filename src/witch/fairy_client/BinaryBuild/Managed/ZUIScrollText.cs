/*
 * Turns a Text into a view that scrolls on one axis inside a masked ScrollRect. Initailize runs
 * once, from Start or from whichever public method is called first, and wires the mask image, the
 * Mask and the ScrollRect with the Text as content. NotityTextChange then sizes the Text to its
 * preferred length. It also switches scrolling, mask and background on or off, depending on
 * whether the text overflows. Text set directly on ContentTxt needs a NotityTextChange call to be
 * resized.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZUIScrollText : MonoBehaviour
{
    public Text ContentTxt;

    public Image MaskRect;

    public UIScrollRectEx.Deriction Direction = UIScrollRectEx.Deriction.Vertical;

    public bool ShowBG = true;

    /// <summary>
    /// When true, text starts at the top (vertical) or left (horizontal) edge; when false, at the
    /// bottom or right.
    /// </summary>
    public bool Align_TopLeft1_BottomRight0 = true;

    public int Space = 3;

    /// <summary>
    /// If set, Start resizes the text once for what it already holds.
    /// </summary>
    public bool FixWhenStart = false;  

    /// <summary>
    /// Lets text shorter than the mask keep scrolling and masking instead of having them switched
    /// off.
    /// </summary>
    public bool SmallTxtScrollAble = false;

    private bool inited = false;

    private ScrollRect scroll;

    void Start()
    {
        Initailize();
        if (FixWhenStart)
        {
            NotityTextChange();
        }
    }

    void Initailize()
    {
        if (inited)
        {
            return;
        }
        inited = true;
        if (MaskRect == null)
        {
            MaskRect = gameObject.getOrAddComponent<Image>();
        }
        if (ContentTxt == null)
        {
            ContentTxt = GetComponentInChildren<Text>();
        }
        // showMaskGraphic decides whether the mask image itself is drawn, so ShowBG can hide the
        // background while the mask still clips.
        MaskRect.gameObject.getOrAddComponent<Mask>().showMaskGraphic = ShowBG;
        scroll = MaskRect.gameObject.getOrAddComponent<ScrollRect>();
        scroll.horizontal = Direction == UIScrollRectEx.Deriction.Horizontal;
        scroll.vertical = !scroll.horizontal;
        scroll.content = ContentTxt.rectTransform;
        // Stretching the text over the mask with zero sizeDelta makes sizeDelta mean size relative
        // to the mask, which NotityTextChange relies on; a pivot on the start edge makes extra
        // length grow away from it.
        if (ContentTxt.transform.IsChildOf(MaskRect.transform))
        {
            ContentTxt.rectTransform.anchorMax = new Vector2(1, 1);
            ContentTxt.rectTransform.anchorMin = new Vector2(0, 0);
            ContentTxt.rectTransform.anchoredPosition = Vector2.zero;
            ContentTxt.rectTransform.sizeDelta = Vector2.zero;
            if (Direction == UIScrollRectEx.Deriction.Horizontal)
            {
                if (Align_TopLeft1_BottomRight0)
                {
                    ContentTxt.rectTransform.pivot = new Vector2(0, 0.5f);
                }
                else
                {
                    ContentTxt.rectTransform.pivot = new Vector2(1, 0.5f);
                }
            }
            else if (Direction == UIScrollRectEx.Deriction.Vertical)
            {
                if (Align_TopLeft1_BottomRight0)
                {
                    ContentTxt.rectTransform.pivot = new Vector2(0.5f, 1);
                }
                else
                {
                    ContentTxt.rectTransform.pivot = new Vector2(0.5f, 0);
                }
            }
        }
        else
        {
            Debug.LogWarning("ContentTxt is better to be the child of MaskRect");
        }
    }

    public void NotityTextChange()
    {
        Initailize();
        if (Direction == UIScrollRectEx.Deriction.Vertical)
        {
            // With stretched anchors the height is mask height plus sizeDelta.y, so it becomes
            // preferredHeight + Space: a 250 high text in a 100 high mask with Space 3 gets
            // sizeDelta.y 153 and height 253, while a 50 high text gets -47 and height 53, which
            // fits.
            ContentTxt.rectTransform.sizeDelta = new Vector2(-Space, ContentTxt.preferredHeight - MaskRect.rectTransform.rect.height + Space);
            ContentTxt.rectTransform.sizeDelta = new Vector2(-Space, ContentTxt.preferredHeight - MaskRect.rectTransform.rect.height + Space);
            // Text that fits is reset to position zero, and its scrolling, mask and background
            // follow SmallTxtScrollAble and ShowBG.
            if (ContentTxt.rectTransform.rect.height <= MaskRect.rectTransform.rect.height)
            {
                MaskRect.gameObject.getOrAddComponent<ScrollRect>().normalizedPosition = Vector2.zero;
                MaskRect.gameObject.getOrAddComponent<ScrollRect>().enabled = SmallTxtScrollAble;
                MaskRect.gameObject.getOrAddComponent<Image>().enabled = ShowBG || SmallTxtScrollAble;
                MaskRect.gameObject.getOrAddComponent<Mask>().enabled = SmallTxtScrollAble;
            }
            else
            {
                MaskRect.gameObject.getOrAddComponent<ScrollRect>().enabled = true;
                MaskRect.gameObject.getOrAddComponent<Image>().enabled = true;
                MaskRect.gameObject.getOrAddComponent<Mask>().enabled = true;
            }
        }
        else if (Direction == UIScrollRectEx.Deriction.Horizontal)
        {
            ContentTxt.rectTransform.sizeDelta = new Vector2(ContentTxt.preferredWidth - MaskRect.rectTransform.rect.width + Space, -Space);
            ContentTxt.rectTransform.sizeDelta = new Vector2(ContentTxt.preferredWidth - MaskRect.rectTransform.rect.width + Space, -Space);
            if (ContentTxt.rectTransform.rect.width <= MaskRect.rectTransform.rect.width)
            {
                MaskRect.gameObject.getOrAddComponent<ScrollRect>().normalizedPosition = Vector2.zero;
                MaskRect.gameObject.getOrAddComponent<ScrollRect>().enabled = SmallTxtScrollAble;
                MaskRect.gameObject.getOrAddComponent<Image>().enabled = ShowBG || SmallTxtScrollAble;
                MaskRect.gameObject.getOrAddComponent<Mask>().enabled = SmallTxtScrollAble;
            }
            else
            {
                MaskRect.gameObject.getOrAddComponent<ScrollRect>().enabled = true;
                MaskRect.gameObject.getOrAddComponent<Image>().enabled = true;
                MaskRect.gameObject.getOrAddComponent<Mask>().enabled = true;
            }
        }
    }

    public void SetText(string text)
    {
        Initailize();
        ContentTxt.text = text;
        NotityTextChange();
    }

    /// <summary>
    /// 试用于方向为垂直的
    /// </summary>
    public void ShowBottom()
    {
        ShowNormalizedOffset(0);
    }

    /// <summary>
    /// 试用于方向为垂直的
    /// </summary>
    public void ShowTop()
    {
        ShowNormalizedOffset(1);
    }

    /// <summary>
    /// Both axes get the same value because only one axis scrolls; nothing happens while the
    /// ScrollRect is disabled, as it is for short text unless SmallTxtScrollAble is set.
    /// </summary>
    public void ShowNormalizedOffset(float percent)
    {
        Initailize();
        percent = Mathf.Clamp(percent, 0, 1);
        if (scroll.enabled)
        {
            scroll.normalizedPosition = new Vector2(percent, percent); 
        }
    }

    void OnDestroy()
    {
        ContentTxt = null;
        MaskRect = null;
    }
}
