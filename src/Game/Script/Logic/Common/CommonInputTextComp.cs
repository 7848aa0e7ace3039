/*
 * Shows a popup for entering text. DoStart binds the UI fields and hides the object. show then
 * sets the placeholder and character limit, passes the object's transform and title to
 * CommonCtr.showThirdView, and binds the middle button so a press sends the field's current text
 * to the stored callback.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class CommonInputTextComp : ComponentEx
{
    public InputField ui_CommonInputField;
    public Text ui_InputPlaceholder;
    public Button ui_MiddleButton;
    UnityAction<string> callback;
    public void DoStart(GameObject go)
    {
        this.AutoSetGoProperty(this, go);
        gameObject.SetActive(false);
    }
    /// <summary>
    /// 显示修改框
    /// </summary>
    /// <param name="charLimit">0为无限制</param>
    public void show(string title,string placeholderStr,UnityAction<string> callBackHandle,int charLimit=0)
    {
        callback = callBackHandle;
        ui_InputPlaceholder.text = placeholderStr;
        ui_CommonInputField.characterLimit = charLimit;
        gameObject.SetActive(true);
        var obj = SingletonEx<CommonCtr>.instance.showThirdView(gameObject.transform, title);
        obj.setType(PopupType.Custom, null, null, null, null);
        // Clearing the listeners first stops repeated show calls from stacking handlers, so one
        // press runs the callback once.
        ui_MiddleButton.onClick.RemoveAllListeners();
        ui_MiddleButton.onClick.AddListener(onbtnClick);
    }
    /// <summary>
    /// 获取输入内容
    /// </summary>
    public string getInputStr()
    {
        return ui_CommonInputField.text;
    }
    public void onbtnClick()
    {
        if (callback != null)
            callback(ui_CommonInputField.text);
    }
}
