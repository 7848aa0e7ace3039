/*
 * Edit panel for creating or changing a map mark. DoStart binds the widgets once, hides the panel,
 * and makes a click on its root take the cancel path. display loads a mark into the title, star,
 * coordinate, name field and type tabs, then starts the popup. Confirming writes the name and tab
 * back into the same mark object and sends an add or modify request; the panel then hides through
 * the same close path as cancel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Data.Beans;
using Message;

public class ModifyMapMarkComp : ComponentEx
{
    public Transform ui_Content;
    public Text ui_TitleTxt;
    public Text ui_StarTitle;
    public Text ui_StarTxt;
    public Text ui_PointTitle;
    public Text ui_PointTxt;
    public InputField ui_InputFieldMarkName;
    public Text ui_Placeholder;
    public Text ui_InputTip;
    public Text ui_TipTxt;
    public ZUITable ui_TogPanel;
    public Text ui_NormalMarkTogTxt;
    public Text ui_GoodMarkTogTxt;
    public Text ui_BadMarkTogTxt;
    public Button ui_SureBtn;
    public Text ui_SureBtnTxt;

    PopUpViewComp comp;

    Message.MapMark _mark;

    /// <summary>
    /// addtow_common_mapmark_comp
    /// </summary>
    public void DoStart(GameObject go)
    {
        this.AutoSetGoProperty(this, go);
        go.SetActive(false);

        go.getOrAddComponent<Button>().onClick.AddListener(hidethisPanel);

        ui_StarTitle.text = BeanFactory.getLanguageContent(20048);
        ui_PointTitle.text = BeanFactory.getLanguageContent(20091);
        ui_Placeholder.text = BeanFactory.getLanguageContent(20155);
        ui_InputTip.text = BeanFactory.getLanguageContent(20204);
        ui_TipTxt.text = BeanFactory.getLanguageContent(20205);
        ui_NormalMarkTogTxt.text = BeanFactory.getLanguageContent(20198);
        ui_GoodMarkTogTxt.text = BeanFactory.getLanguageContent(20199);
        ui_BadMarkTogTxt.text = BeanFactory.getLanguageContent(20200);

        ui_SureBtnTxt.text = BeanFactory.getLanguageContent(30011);
        ui_SureBtn.onClick.AddListener(sureClick);

        //inputfield
        ui_InputFieldMarkName.placeholder.GetComponent<Text>().text = BeanFactory.getLanguageContent(20155);
        InputfieldComp inputFiled = new InputfieldComp();
        inputFiled.DoStart(ui_InputFieldMarkName.gameObject, null);
        // InputfieldComp limits the mark name to a length read from a config bean.
        inputFiled.limitLength = BeanFactory.getAnythingBean(185).value;

        comp = new PopUpViewComp();
    }

    public void display(Message.MapMark mark)
    {
        _mark = mark;
        gameObject.SetActive(true);
        // uId 0 means a new mark, so the title switches between the create text and the edit text.
        ui_TitleTxt.text = _mark.uId == 0 ? BeanFactory.getLanguageContent(20206) : BeanFactory.getLanguageContent(20207);

        t_starDesBean starInfo = BeanFactory.getStarDesBean(_mark.starId);
        ui_StarTxt.text = starInfo != null ? starInfo.name : string.Empty;
        ui_PointTxt.text = _mark.pos.x + "," + _mark.pos.y;

        ui_InputFieldMarkName.text = _mark.name;

        // These tabs have no "all" entry, so the tab index equals the enum value, unlike the list
        // view where tabs are offset by one.
        ui_TogPanel.SetCurrentIndex((int)_mark.type);

        comp.DoStart(ui_Content.gameObject);
    }

    /// <summary>
    /// 取消、保存 隐藏当前modify面板
    /// </summary>
    void hidethisPanel()
    {
        comp.onCloseCurScene(popUpViewClose);
    }

    private void popUpViewClose()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 确定点击
    /// </summary>
    void sureClick()
    {
        if (_mark != null)
        {
            _mark.name = ui_InputFieldMarkName.text;
            // The mark passed to display is changed in place before it is sent.
            _mark.type = (Message.MapMarkTypeEnum)ui_TogPanel.CurrentIndex;
            Message.DataHandleType type = Message.DataHandleType.modify;
            // uId 0 means the mark arrived unsaved, so it is added; any other id is modified.
            if (_mark.uId == 0)
            { 
                //新建
                type = Message.DataHandleType.add;
            }
            else
            {
                //修改
                type = Message.DataHandleType.modify;
            }

            SingletonEx<MapMarkCtr>.instance.reqMapMark(_mark,type);
        }

        // This runs even when no mark was shown, so confirming always closes the panel.
        hidethisPanel();
    }
}
