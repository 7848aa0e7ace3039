/*
 * Sends the text typed into the panel's input field as a GM request and clears the field; empty
 * text is ignored. The first Button found under the panel triggers the send. Only when there is no
 * button does finishing an edit send instead, so each input has one send path.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 主界面上的 GM 面板: 输入框里写 GM 命令 ("命令 参数"), 点按钮 (或输入结束) 交给 GMService 发出 (ReqGM)
/// </summary>
public class GMComponet : ComponentEx
{
    private InputField mInput;
    private Button mSendButton;

    public void DOStart(GameObject go)
    {
        this.AutoSetGoProperty(this, go);
    }

    public override void origin_Start(params object[] param)
    {
        base.origin_Start(param);
        mInput = gameObject.GetComponentInChildren<InputField>(true);
        mSendButton = gameObject.GetComponentInChildren<Button>(true);
        if (mSendButton != null)
        {
            mSendButton.onClick.AddListener(onSend);
        }
        else if (mInput != null)
        {
            mInput.onEndEdit.AddListener(text => onSend());
        }
    }

    private void onSend()
    {
        if (mInput == null || string.IsNullOrEmpty(mInput.text))
        {
            return;
        }
        SingletonTemplate<GMService>.Singleton.reqGm(mInput.text);
        mInput.text = string.Empty;
    }
}
