/*
 * Code-entry window that binds its fields in Awake. On confirm it sends non-empty input to
 * CDKService and closes. Empty input leaves the window open with nothing sent.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIWindowCDKInput
    : BaseWindowBehavior
{
    public InputField ui_InputField;
    public Button ui_btnClose;
    public Button ui_btnConfirm;

    public override void Awake()
    {
        base.Awake();
        this.AutoSetUIProperty<UIWindowCDKInput>(this);
        ui_btnClose.onClick.AddListener(closeWindow);
        ui_btnConfirm.onClick.AddListener(onConfirm);
        
    }
    
    public void onConfirm()
    {
        if(ui_InputField.text.isNullOrEmpty())
        {
            return;
        }

        CDKService.Singleton.reqCDKeySubmit(ui_InputField.text);
        // The window closes right after the request is made, without waiting for a reply.
        closeWindow();
    }
}
