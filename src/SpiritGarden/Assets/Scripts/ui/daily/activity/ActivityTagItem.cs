/*
 * Activity tab label. Init sets its name, and a count badge is shown by showTip and hidden by
 * hideTip. The badge is a child named Image with a Text child under it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActivityTagItem : BaseWindowBehavior
{
    public Text ui_tagName;
    public Image ShowImg;

    private GameObject mObjTip;
    private Text mTxtTip;

    private void Awake()
    {

        // Both paths are looked up in Awake, so showTip and hideTip depend on these children
        // existing under this transform.
        mObjTip = transform.FindChild("Image").gameObject;
        mTxtTip = transform.FindChild("Image/Text").GetComponent<Text>();
    }
    public void Init(string name)
    {
        this.AutoSetUIProperty(this);
        ui_tagName.text = name;
    }

    public void showTip(int num)
    {
        mObjTip.SetActive(true);
        mTxtTip.text = num.ToString();
    }

    public void hideTip()
    {
        mObjTip.SetActive(false);
    }
}
