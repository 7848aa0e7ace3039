/*
 * Controls an input field's placeholder and adds an optional length cap based on character width.
 * DoStart uses the given placeholder or finds a child named Placeholder. origin_Start finds the
 * InputField and its Text child and wires the click, select, value-change and end-edit handlers.
 * Those handlers turn the placeholder on or off. When limitLength is positive, they also truncate
 * the text so that each character above code 127 counts as two units and every other character
 * counts as one.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Profiling;
public class InputfieldComp : ComponentEx
{
    public Text PlaceholderEx;
    public InputField inputField;
    /// <summary>
    /// Measured in the width units used by setTrueLimitLengthText; zero or a negative value turns
    /// the cap off.
    /// </summary>
    public int limitLength = -1;//限制长度
    public Text textContent;

    public void DoStart(GameObject go, Text placeHolder = null)
    {
        this.AutoSetGoProperty(this, go);
        PlaceholderEx = placeHolder;
        if (PlaceholderEx == null)
        {
            var obj = ToolsEx.FindGameObject(go, "Placeholder");
            if (obj != null)
            {
                PlaceholderEx = obj.getComponent<Text>();
            }
        }
    }
    public override void origin_Start(params object[] param)
    {
        base.origin_Start(param);
        var tran = transform.gameObject.transform.FindChild("Text");
        if (tran != null)
        {
            textContent = tran.GetComponent<Text>();
        }
        var eventcomp = gameObject.getOrAddComponent<EventTriggerListener>();
        eventcomp.onClick = OnPointerClick;
        eventcomp.onSelect = onPointSelect;
        inputField = gameObject.GetComponent<InputField>();
        if (inputField != null)
        {
            // The built-in limit is cleared so that only the width-based cap in
            // setTrueLimitLengthText applies.
            inputField.characterLimit = 0;
            // Removing each handler before adding it keeps a repeated origin_Start from
            // registering it twice.
            inputField.onValueChanged.RemoveListener(inputValueChange);
            inputField.onValueChanged.AddListener(inputValueChange);
            inputField.onEndEdit.RemoveListener(OnEndEdit);
            inputField.onEndEdit.AddListener(OnEndEdit);

        }
    }

    public void OnPointerClick(GameObject go, BaseEventData eventData)
    {
        var input = go.GetComponent<InputField>();
        if (input != null)
        {
            setPlaceHolderEnable(false);
        }
    }
    public void onPointSelect(GameObject go, BaseEventData eventData)
    {
        var input = go.GetComponent<InputField>();
        if (input != null)
        {
            setPlaceHolderEnable(true);
        }
    }
    /// <summary>
    /// inputField对应内容改变
    /// </summary>
    public void inputValueChange(string value)
    {
        setPlaceHolderEnable(false);
        if (limitLength > 0)
        {
            setTrueLimitLengthText(value);
        }
    }
    /// <summary>
    /// inputfield结束编辑
    /// </summary>
    private void OnEndEdit(string text)
    {
        var comp = gameObject.GetComponent<InputField>();
        // Null or empty text brings the placeholder back; any other text hides it.
        if (text.Equals(string.Empty)|| StringExtension.isNullOrEmpty(text))
        {
            setPlaceHolderEnable(true);
        }
        else
        {
            setPlaceHolderEnable(false);
        }
        // Unlike inputValueChange, this path also requires textContent before it applies the cap.
        if (limitLength > 0 && textContent != null)
        {
            setTrueLimitLengthText(text);
        }
    }
    /// <summary>
    /// 获取中文个数
    /// </summary>
    public int chineseTextCount(string str)
    {
        int sum = 0;
        for (int i = 0; i < str.Length; i++)
        {
            // Any character above 127 is counted, not only Chinese ones, so "aé中" gives 2.
            if (str[i] > 127)
            {
                sum++;
            }
        }
        return sum;
    }

    public void setPlaceHolderEnable(bool isEnable)
    {
        if (PlaceholderEx != null)
        {
            PlaceholderEx.enabled = isEnable;
        }
    }
    public void setTrueLimitLengthText(string value)
    {
        // Text no longer than half the limit cannot exceed the limit even if every character is
        // double width, so it is skipped. For example, with a limit of 10, strings of 5 characters
        // or fewer are left alone.
        if (inputField != null && value != null && value.Length > limitLength * 0.5f)
        {
            int length = 0;
            for (int i = 0, len = value.Length; i < len; i++)
            {
                int strLen = 1;
                if (value[i] > 127)
                {
                    strLen = 2;
                }
                else
                {
                    strLen = 1;
                }
                // Trace with a limit of 5 and "ab中文": a and b bring the total to 2, 中 brings it to
                // 4, and 文 would bring it to 6, so the field is cut to "ab中".
                int totalLen = length + strLen;
                if (totalLen > limitLength)
                {
                    int backIndex = i - 1;
                    inputField.text = value.Substring(0, i);
                    break;
                }
                else
                {
                    length = totalLen;
                    // If the last character still fits, the whole string is written back
                    // unchanged.
                    if (i == len - 1)
                    {
                        inputField.text = value.Substring(0, i + 1);
                    }
                }
            }
        }
    }
}
