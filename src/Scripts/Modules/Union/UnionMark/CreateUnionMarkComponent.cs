/*
 * Builds the dialog for creating a union map mark at a chosen star and point. DoStart wires
 * buttons, input length limits and label texts once; init then fills in a target, clears the
 * inputs and opens the pop-up. Confirming checks the mark count and the player's union rights,
 * then sends the create request through UnionMarkCtr. Cancel, a tap on the root object and most
 * confirm paths close through the pop-up component, which hides the object when its close
 * finishes.
 */
using DG.Tweening;
using Message;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class CreateUnionMarkComponent : ComponentEx
{
    [AutoAssign] public Transform ui_ContentPanel;
    [AutoAssign] public Text ui_TitleTxt;
    [AutoAssign] public Text ui_MarkTitle;
    [AutoAssign] public Text ui_MarkDesTitle;
    [AutoAssign] public InputField ui_InputFieldName;
    [AutoAssign] public InputField ui_InputFieldDes;
    [AutoAssign] public Text ui_TargTxt;
    [AutoAssign] public Text ui_pointTxt;
    [AutoAssign] public Button ui_CancelBtn;
    [AutoAssign] public Button ui_SureBtn;
    [AutoAssign] public Text ui_CancelBtnTxt;
    [AutoAssign] public Text ui_SureBtnTxt;


    /// <summary>
    /// Star, point and target name are kept by init so that onSureClicl can send them later.
    /// </summary>
    private int       _starId;
    private Point     _point;
    /// <summary>
    /// Also used as the mark name when the player leaves the name field empty.
    /// </summary>
    private string    _targName;//目标名称
    private PopUpViewComp comp;

    #region //初始化


    public void DoStart(GameObject go)
    {
        // Binds the AutoAssign fields to the children of go; every other step here depends on
        // them.
        this.AutoSetGoProperty(this, go, new object[0]);
        // A Button on the root object makes a tap outside the content panel cancel the dialog.
        gameObject.getOrAddComponent<Button>().onClick.AddListener(onCancelClick);
        ui_SureBtn.onClick.AddListener(onSureClicl);
        ui_CancelBtn.onClick.AddListener(onCancelClick);

        ui_InputFieldName.placeholder.GetComponent<Text>().text = BeanFactory.getLanguageContent(20306);
        InputfieldComp mNameCom = new InputfieldComp();
        mNameCom.DoStart(ui_InputFieldName.gameObject);
        // The name and description length limits come from config beans 186 and 187, not from the
        // InputField settings.
        mNameCom.limitLength = BeanFactory.getAnythingBean(186).value;

        ui_InputFieldDes.placeholder.GetComponent<Text>().text = BeanFactory.getLanguageContent(20305);
        InputfieldComp mDesCom = new InputfieldComp();
        mDesCom.DoStart(ui_InputFieldDes.gameObject);
        mDesCom.limitLength = BeanFactory.getAnythingBean(187).value;

        ui_TitleTxt.text      = BeanFactory.getLanguageContent(20088);//创建联盟标记
        ui_MarkTitle.text     = BeanFactory.getLanguageContent(20098);//标记名称：
        ui_MarkDesTitle.text  = BeanFactory.getLanguageContent(20099);//标记描述：
        ui_CancelBtnTxt.text  = BeanFactory.getLanguageContent(10060);//取消
        ui_SureBtnTxt.text    = BeanFactory.getLanguageContent(30011);//确定
        // Created here but only started in init, so init must follow DoStart.
        comp = new PopUpViewComp();
    }

    /// <summary>
    /// Call this each time the dialog opens; it resets both inputs so text from an earlier mark
    /// does not carry over.
    /// </summary>
    public void init(int starId,Point point,string targName)
    {
        _starId   = starId;
        _point    = point;
        _targName = targName;
        ui_TargTxt.text       = BeanFactory.getLanguageContent(20101)+targName;
        ui_pointTxt.text      = point.x + "," + point.y;
        ui_InputFieldName.text= string.Empty;
        ui_InputFieldDes.text = string.Empty;
        gameObject.SetActive(true);
        // Starts the pop-up on the content panel after the object is active.
        comp.DoStart(ui_ContentPanel.gameObject);
    }

    #endregion

    //确定
    public void onSureClicl()
    {
        //检查创建标记个数
        if (DataMgr.instance.user.myUnion.markInfoList.Count >= BeanFactory.getAnythingBean(70).value)
        {
            // The return skips the onCancelClick below, so the dialog stays open when the limit is
            // already reached.
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(20102), 2);
            return;
        }
        else
        {
            // A unionId of 0 means the player has no union; without the mark right no request is
            // sent and the dialog just closes.
            if (DataMgr.instance.user.myUnion.unionId != 0 && ToolsEx.hasUnionRight(ToolsEx.UnionRightType.mark))
            {
                string markName = ui_InputFieldName.text;
                if (string.IsNullOrEmpty(markName))
                {
                    markName = _targName;
                }

                // The last argument false marks this as a create; the detail panel sends true
                // through the same method to delete.
                SingletonEx<UnionMarkCtr>.instance.reqHandlerUnionMark(_starId, _point, markName, ui_InputFieldDes.text, false);

            }
            else
            {
                Debug.LogError("DataMgr.instance.user.myUnion.type=== " + DataMgr.instance.user.myUnion.unionJobType);
            }
        }
        // Runs after both a sent request and a refused one, so the dialog closes either way.
        onCancelClick();
    }

    //退出
    public void onCancelClick()
    {
        // Hides the object only from the pop-up's close callback, not right away.
        comp.onCloseCurScene(popUpViewClose);
    }

    private void popUpViewClose()
    {
        gameObject.SetActive(false);
    }
}
