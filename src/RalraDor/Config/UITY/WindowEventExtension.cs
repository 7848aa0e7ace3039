/*
 * Extension methods on GameObject that bind button and toggle events and set common UI state such
 * as text, sprites, gray-out and anchored position. The click methods act only on a Button that is
 * already present, while several setters fetch or add the component they need, so calling them on
 * a bare object adds that component.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public static class WindowEventExtension
{
	/// <summary>
	/// Handles only OnClick, and only when a Button is already present; otherwise it does nothing.
	/// With clearOld true the button's runtime listeners are removed first, so this call becomes
	/// the only one added at runtime.
	/// </summary>
	public static void addListener(this GameObject obj, WinEventType type, UnityAction call, bool clearOld = true)
	{
		Button btn = null;
		switch (type)
		{
		case WinEventType.OnClick:
			btn = obj.GetComponent<Button>();
			if (null != btn)
			{
				if (clearOld)
				{
					btn.onClick.RemoveAllListeners();
				}
				btn.onClick.AddListener(call);
			}
			break;
		}
	}
	
	/// <summary>
	/// Removes only this exact delegate from OnClick.
	/// </summary>
	public static void removeListener(this GameObject obj, WinEventType type, UnityAction call)
	{
		Button btn = null;
		switch (type)
		{
		case WinEventType.OnClick:
			btn = obj.GetComponent<Button>();
			if (null != btn)
			{
				btn.onClick.RemoveListener(call);
			}
			break;
		}
	}

	/// <summary>
	/// Handles only OnToggle and adds a Toggle if one is missing; clearOld works as it does for
	/// clicks.
	/// </summary>
	public static void addListener(this GameObject obj, WinEventType type, UnityAction<bool> call, bool clearOld = true)
	{
		Toggle toggle;
		switch (type)
		{
		case WinEventType.OnToggle:
			toggle = obj.getOrAddComponent<Toggle>() as Toggle;
			if (null != toggle)
			{
				if (clearOld)
				{
					toggle.onValueChanged.RemoveAllListeners();
				}
				toggle.onValueChanged.AddListener(call);
			}
			break;
		}
	}

	public static void setInteractable(this GameObject obj, bool interactable)
	{
		obj.getOrAddComponent<Selectable>().interactable = interactable;
	}
    public static void setEnable(this GameObject obj, bool enable)
    {
        obj.getOrAddComponent<Selectable>().enabled = enable;
    }

    public static void setToggle(this GameObject obj, bool isOn=true)
    {
        obj.getOrAddComponent<Toggle>().isOn = isOn;
    }

	public static void setText(this GameObject obj ,string text)
	{
		Text textComponent = obj.getOrAddComponent<Text>() as Text;
		if (null != textComponent)
		{
			textComponent.text = text;
		}
	}

	/// <summary>
	/// The default -1 makes the call do nothing; any other id is resolved to text through
	/// BeanFactory.
	/// </summary>
	public static void setText(this GameObject obj , int languageId = -1)
	{
        if (languageId == -1)
            return;
        Text textComponent = obj.getOrAddComponent<Text>() as Text;
		if (null != textComponent)
		{
			textComponent.text = BeanFactory.getLanguageContent(languageId);
		}
	}
	
	public static void setSprite(this GameObject obj, Sprite sprite)
	{
		Image image = obj.getOrAddComponent<Image>()	as Image;
		if (null != image)
		{
			image.sprite = sprite;
		}
	}

	/// <summary>
	/// 使图片能根据原图大小进行显示
	/// </summary>
	/// <param name="obj">Object.</param>
	public static void setNativeSize(this GameObject obj)
	{
		// No null check, so the object must carry a Graphic such as an Image or a Text.
		Graphic graphic = obj.GetComponent<Graphic>();
		graphic.SetNativeSize();
	}

    public static void setToGray(this GameObject obj, bool flag)
    {
        ToolsExEVDATO.GraphicGreyToggle(obj.GetComponent<Graphic>(), flag);
    }

    /// <summary>
    /// Grays or restores every active T on the object and its children through
    /// ToolsExEVDATO.GraphicGreyToggle.
    /// </summary>
    public static void setToGrayIncludeChilds <T>(this GameObject obj, bool flag) where T : Graphic
    {
        T[] graphArr = obj.GetComponentsInChildren<T>();
        for(int i = 0 ;i < graphArr.Length; ++i)
        {
            ToolsExEVDATO.GraphicGreyToggle(graphArr[i], flag);
        }
    }

    /// <summary>
    /// 文本置灰
    /// 1.假如传入false，且text里没有格式，设置会失败
    /// 2.文本已带有color标记开头或结尾时，不会再置灰
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="isGray">是否置灰</param>
    public static void setTextToGrayIncludeChilds(this GameObject obj, bool isGray = true)
    {
        // 用Unity的颜色表达灰色，也即Color.gray，再从其中计算出Rgba的Hex值，方便后面的格式化
        string hexGray = ColorUtility.ToHtmlStringRGBA(Color.gray);
        // 开始标记
        string beginTag = string.Format("<color=#{0}>", hexGray);
        // 结束标记
        string endTag = "</color>";
        // 开始标记的长度
        int beginTagLen = beginTag.Length;
        // 结束标记的长度
        int endTagLen = endTag.Length;
        // 所有的文本
        Text[] graphArr = obj.GetComponentsInChildren<Text>();
        // Wraps or unwraps the text of every active Text under the object. Graying turns "Hi" into
        // beginTag + "Hi" + "</color>", and is skipped if the text already starts with beginTag or
        // ends with any "</color>". Restoring needs both tags and cuts beginTagLen characters from
        // the front and 8 from the end, which gives back "Hi".
        for (int i = 0; i < graphArr.Length; ++i)
        {
            if (isGray)
            {
                // 如果已经带有灰色的开始标记或结束标记，则不再处理
                if (graphArr[i].text.StartsWith(beginTag) || graphArr[i].text.EndsWith(endTag)) continue;
                graphArr[i].text = string.Format("<color=#{0}>" + graphArr[i].text + endTag, hexGray);
            }
            else
            {
                // 如果已经没有了灰色的格式，则不再处理
                if (!graphArr[i].text.StartsWith(beginTag) || !graphArr[i].text.EndsWith(endTag)) continue;
                // 去除字符串头和尾，中间即为原始内容
                graphArr[i].text = graphArr[i].text.Substring(beginTagLen, graphArr[i].text.Length - (beginTagLen + endTagLen));
            }
        }
    }

    public static void setAnchorPosition(this GameObject obj, Vector3 position)
	{
		RectTransform rectTran = (obj.transform as RectTransform);
		if (rectTran == null)
			return;
		// The Vector3 is converted to a Vector2, so z is dropped; objects without a RectTransform
		// are ignored.
		rectTran.anchoredPosition = position;
	}

    public static void getImage()
    { }
}
