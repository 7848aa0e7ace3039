/*
 * Component for the CDK redemption panel. DoStart binds its UI fields from the panel object.
 * origin_Start fills the texts, sets up the input field with its placeholder and connects the
 * confirm button. Confirming sends a non-empty key through ActivityCtr, and an empty field shows a
 * notice instead.
 */
using UnityEngine;

using UnityEngine.UI;
public class CDKComp : ComponentEx
{

    public Text ui_CDKTitle;
    public Transform ui_InputFieldSearch;
    public Button ui_SDKSureBtn;
    public Text ui_SDKSureTxt;
    public Text ui_CDKInfo;
    public Text ui_Placeholder;
    public CDKComp()
    {

    }

    public void DoStart(GameObject go)
    {
        this.AutoSetGoProperty<CDKComp>(this, go);
    }

    public override void origin_Start(params object[] param)
    {
        base.origin_Start(param);
        this.ui_CDKTitle.text = BeanFactory.getLanguageContent(10380);
        this.ui_CDKInfo.text =BeanFactory.getLanguageContent(19801086);
        this.ui_Placeholder.text = BeanFactory.getLanguageContent(19801088);
        this.ui_SDKSureTxt.text = BeanFactory.getLanguageContent(10381);

        InputfieldComp inputfiled = new InputfieldComp();
        inputfiled.DoStart(this.ui_InputFieldSearch.gameObject, this.ui_Placeholder);

        // Removing before adding keeps one onSure handler even if origin_Start runs more than
        // once.
        this.ui_SDKSureBtn.onClick.RemoveListener(this.onSure);
        this.ui_SDKSureBtn.onClick.AddListener(this.onSure);
    }

    private void onSure()
    {
        // Only a null or empty field counts as missing, so a key made only of spaces is still
        // sent.
        if(!this.ui_InputFieldSearch.GetComponent<InputField>().text.isNullOrEmpty())
        {
            SingletonEx<ActivityCtr>.instance.reqUseCDKey(this.ui_InputFieldSearch.GetComponent<InputField>().text);
        }
        else
        {
            // The empty-input notice reuses the same language entry as the placeholder.
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(19801088), 2.0f, true);
        }
    }
}
