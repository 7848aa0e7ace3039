/*
 * Share overlay for one mark. display builds a name(x,y) text, and each button hides the overlay,
 * closes the mark screen, then opens chat or a mail draft that carries that text. DoStart must run
 * before display, because it binds the widgets and starts the overlay hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class MapMarkShareComp : ComponentEx
{
    public Text ui_ShareTitle;
    public Button ui_LiaotianBtn;
    public Text ui_LiaotianBtnTxt;
    public Button ui_MailBtn;
    public Text ui_MailBtnTxt;
    public Button ui_GMailBtn;
    public Text ui_GMailBtnTxt;

    private string shareStr;

    public void DoStart(GameObject go)
    {
        this.AutoSetGoProperty(this, go);
        go.gameObject.SetActive(false);

        ui_ShareTitle.text = BeanFactory.getLanguageContent(20202);
        ui_LiaotianBtn.onClick.AddListener(liaotianClick);
        ui_LiaotianBtnTxt.text = BeanFactory.getLanguageContent(20203);
        ui_MailBtn.onClick.AddListener(mailClick);
        ui_MailBtnTxt.text = BeanFactory.getLanguageContent(20180);
        ui_GMailBtn.onClick.AddListener(GmailClick);
        ui_GMailBtnTxt.text = BeanFactory.getLanguageContent(20182);
    }

    /// <summary>
    /// 显示分享面板，并乘机分享文字
    /// </summary>
    public void display(string name,Message.Point point)
    {
        // The union mail button appears only when the player has the union send-mail right.
        ui_GMailBtn.gameObject.SetActive(ToolsEx.hasUnionRight(ToolsEx.UnionRightType.sendMail));
        // For the name Camp at (12, 34), the text is Camp(12,34).
        shareStr = name + "(" + point.x + "," + point.y + ")";
        gameObject.SetActive(true);
    }

    void liaotianClick()
    {
        gameObject.SetActive(false);
        SingletonEx<MapMarkCtr>.instance.closeView(delegate()
        {
            Singleton<SceneManagerEx>.instance.PopScene(StrFixedScene.Scene_MapMark);
            // shareStr is read when the callback runs, after the screen has closed, and holds
            // whatever display last set.
            SingletonEx<ChatCtr>.instance.openChatView(0, shareStr);
        });
    }

    void mailClick()
    {
        gameObject.SetActive(false);
        SingletonEx<MapMarkCtr>.instance.closeView(delegate()
        {
            Singleton<SceneManagerEx>.instance.PopScene(StrFixedScene.Scene_MapMark);
            SingletonEx<SendMailCtr>.instance.openWriteMailView(string.Empty, 0, shareStr);
        });
    }

    void GmailClick()
    {
        gameObject.SetActive(false);
        SingletonEx<MapMarkCtr>.instance.closeView(delegate()
        {
            Singleton<SceneManagerEx>.instance.PopScene(StrFixedScene.Scene_MapMark);
            // Works like mailClick, but passes the player's union id where mailClick passes 0.
            SingletonEx<SendMailCtr>.instance.openWriteMailView(string.Empty, SingletonEx<DataMgr>.instance.user.myUnion.unionId, shareStr);
        });
    }
}
