/*
 * Builds the compose-mail popup and decides who a mail goes to from the model it shares with
 * SendMailCtr: a nonzero union id sends to the whole union, otherwise the typed name is used. The
 * union button requests the member list, and the reply reaches showMeberList, which fills a panel
 * of name cells. Picking a name or the all-members row writes the model through oneNameClick,
 * which hides the panel and refreshes the name field. Closing replaces the model with a fresh one,
 * so the next opening starts empty.
 */
using System.Collections.Generic;

using Message;
using UnityEngine;
using UnityEngine.UI;

public class SendMailView : UIView<SendMailView>
{
    public Transform ui_SendMailView;

    public Transform ui_ContentImage;
    public Button ui_ContentPanel;
    public Button ui_CloseBtn;

    public Text ui_TitleText;

    public Text ui_ReceiveTitle;
    public InputField ui_InputFieldName;
    public Button ui_LianmengBtn;
    public Text ui_LianmengBtnTxt;
    public InputField ui_InputFieldContent;
    public Text ui_PlaceholderContent;
    public Button ui_SendBtn;
    public Text ui_SendBtnTxt;

    public Button ui_LianMengPanel;
    public Transform ui_AllUserImage;
    public Text ui_ALlUserTxt;
    public Text ui_LmTitle;
    public Transform ui_NameListPanel;
    public Transform ui_NameCell;
    public Transform ui_NameListContent;

    PopUpViewComp comp;

    protected override void OnLoadCompleted()
    {
        base.OnLoadCompleted();

        AutoSetGoProperty(this);

        SingletonEx<SendMailCtr>.instance.view = this;


        RootObject.SetActive(true);
        ui_SendMailView.gameObject.getComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;

        ui_ContentPanel.onClick.AddListener(onCloseClick);
        ui_CloseBtn.onClick.AddListener(onCloseClick);


        ui_TitleText.text = BeanFactory.getLanguageContent(20173);
        ui_ReceiveTitle.text = BeanFactory.getLanguageContent(20168);
        ui_LianmengBtn.onClick.AddListener(showLianmengPanel);
        ui_LianmengBtnTxt.text = BeanFactory.getLanguageContent(10088);
        var temp_nameComp = new InputfieldComp();
        temp_nameComp.DoStart(ui_InputFieldName.gameObject, ui_InputFieldName.placeholder.GetComponent<Text>());
        // The name and content fields get their length limits from configuration through
        // InputfieldComp helpers.
        temp_nameComp.limitLength = BeanFactory.getAnythingBean(183).value;
        ui_PlaceholderContent.text = BeanFactory.getLanguageContent(20155);
        ui_SendBtn.onClick.AddListener(sendMailBtnClick);
        ui_SendBtnTxt.text = BeanFactory.getLanguageContent(20174);
        var temp_contentComp = new InputfieldComp();
        temp_contentComp.DoStart(ui_InputFieldContent.gameObject, ui_PlaceholderContent);
        temp_contentComp.limitLength = BeanFactory.getAnythingBean(190).value;
        ui_InputFieldContent.lineType = InputField.LineType.MultiLineSubmit;

        ui_LianMengPanel.gameObject.SetActive(false);
        ui_LianMengPanel.onClick.AddListener(hideLianmengPanel);

        ui_ALlUserTxt.text = BeanFactory.getLanguageContent(20175);
        ui_ALlUserTxt.gameObject.getOrAddComponent<Button>().onClick.AddListener(allUserClick);
        ui_LmTitle.text = BeanFactory.getLanguageContent(20176);
        ui_NameCell.gameObject.SetActive(false);

        // The union button is hidden when a recipient was passed in or when the user has no union.
        if (!string.IsNullOrEmpty(SendMailCtr.instance.Model._userName) || DataMgr.instance.user.myUnion.unionId <= 0)
        {
            ui_LianmengBtn.gameObject.SetActive(false);
        }
        else
        {
            ui_LianmengBtn.gameObject.SetActive(true);
        }

        // Prefills the content from the model; it is empty unless openWriteMailView supplied text.
        ui_InputFieldContent.text = SendMailCtr.instance.Model._content;

        showContentPanel();

        comp = new PopUpViewComp();
        comp.DoStart(ui_ContentImage.gameObject);

    }

    public void onCloseClick()
    {
        // Clears the recipient and draft before the close animation so later openings do not reuse
        // them.
        SendMailCtr.instance.Model = new SendMailModel();
        comp.onCloseCurScene(popUpViewClose);

    }
    void popUpViewClose()
    {
        SceneManagerEx.instance.PopScene(StrFixedScene.Scene_SendMail);
    }
    void sendMailBtnClick()
    {
        var _content = ui_InputFieldContent.text;

        // Checks run in order: empty content, then union mail, then a typed name that must not be
        // blacklisted; if none of these applies, a missing-recipient notice is shown.
        if (string.IsNullOrEmpty(_content))
        {
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(20177),2,true);
        }
        else
        {
            if (SendMailCtr.instance.Model._unionId != 0)
            {
                // A union mail sends an empty user name, so the request carries only the union id.
                SendMailCtr.instance.reqSendMail(SendMailCtr.instance.Model._unionId, string.Empty, _content);
            }
            else if (!string.IsNullOrEmpty(ui_InputFieldName.text))
            {
                if (DataMgr.instance.isInBlackListByName(ui_InputFieldName.text))
                {
                    SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(20188),2,true);
                    return;
                }
                SendMailCtr.instance.reqSendMail(0, ui_InputFieldName.text, _content);
            }
            else
            {
                SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(20178),2,true);
            }
        }

    }
    void allUserClick()
    {
        SendMailCtr.instance.oneNameClick(string.Empty, DataMgr.instance.user.myUnion.unionId);
    }
    public void showContentPanel()
    {
        // A union recipient replaces the name with a fixed label and disables the field, so the
        // name cannot be edited while the union is selected.
        if (SendMailCtr.instance.Model._unionId != 0)
        {
            ui_InputFieldName.text = BeanFactory.getLanguageContent(20179);
            ui_InputFieldName.enabled = false;
        }
        else if (!string.IsNullOrEmpty(SendMailCtr.instance.Model._userName))
        {
            ui_InputFieldName.text = SendMailCtr.instance.Model._userName;
            ui_InputFieldName.enabled = true;
        }
        else
        {
            ui_InputFieldName.text = string.Empty;
            ui_InputFieldName.enabled = true;
        }
    }

    void showLianmengPanel()
    {
        if (DataMgr.instance.user.myUnion.unionId > 0)
        {
            SendMailCtr.instance.reqUnionSimpleMember(DataMgr.instance.user.myUnion.unionId);
        }
        else
        {

            UnityEngine.Debug.LogError("没有联盟，不能点击");
        }
    }
    public void hideLianmengPanel()
    {
        ui_LianMengPanel.gameObject.SetActive(false);
    }
    public void showMeberList(List<string> list)
    {
        ui_LianMengPanel.gameObject.SetActive(true);

        var temp_width = ui_NameListPanel.GetComponent<RectTransform>().rect.width;
        // Members with the sendMail union right see the all-members row, and the list area is set
        // to a height of 360 instead of 420 to leave room for it; the width is kept.
        if (ToolsEx.hasUnionRight(ToolsEx.UnionRightType.sendMail))
        {
            ui_AllUserImage.gameObject.SetActive(true);
            ui_NameListPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(temp_width, 360);
        }
        else
        {
            ui_AllUserImage.gameObject.SetActive(false);
            ui_NameListPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(temp_width, 420);
        }


        // DestroyImmediate removes the child at once, so i-- keeps the index at 0 until every old
        // cell is gone; with three cells the loop runs three times.
        for (int i = 0; i < ui_NameListContent.childCount; i++)
        {
            Object.DestroyImmediate(ui_NameListContent.GetChild(i).gameObject);
            i--;
        }
        // The hidden ui_NameCell serves as the template; each copy is reset to unit scale and zero
        // position under the list content.
        foreach (var temp_name in list)
        {
            var temp_go = GameObject.Instantiate(ui_NameCell.gameObject);
            temp_go.SetActive(true);
            temp_go.transform.SetParent(ui_NameListContent);
            temp_go.transform.localScale = Vector3.one;
            temp_go.transform.localPosition = Vector3.zero;

            var temp_nameComp = new NameCellComponet();
            temp_nameComp.DoStart(temp_go, temp_name);
        }
    }
}

/// <summary>
/// Binds one member name cell: it shows the name and, on click, selects that member as a single
/// recipient with union id 0.
/// </summary>
public class NameCellComponet : ComponentEx
{
    public Button ui_NameBtn;
    public Text ui_NameTxt;
    string _name;
    public NameCellComponet()
    {
    }
    public void DoStart(GameObject go, string name)
    {
        this.AutoSetGoProperty(this, go);
        _name = name;
        ui_NameTxt.text = _name;
        ui_NameBtn.onClick.AddListener(clicked);
    }
    void clicked()
    {
        SendMailCtr.instance.oneNameClick(_name);
    }
}
