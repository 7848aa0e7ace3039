/*
 * Represents one row of the mail list. DoStart binds the UI fields and hooks the background
 * button. display caches a MailInfo and sets the read, attachment, sender, preview and time
 * visuals from it. A click forwards the cached uid to MailMainCtr, which passes it to
 * MailMainView.mailcellClick. That method calls setSelected on every cell, which swaps the
 * background sprites and requests a view of an unread selected mail.
 */
using UnityEngine;
using UnityEngine.UI;
public class MailCellComponet : ComponentEx
{
    public Button ui_backGround;
    public Image ui_ReadImage;
    public Image ui_AwardImage;
    public Text ui_CellTitle;
    public Text ui_UserName;
    public Text ui_CellContent;
    public Text ui_CellTime;
    private Message.MailInfo _info;
	public void DoStart(GameObject go)
	{
		this.AutoSetGoProperty (this, go);
        // DoStart must run before display, and display must run before setSelected, which reads
        // _info without a null check.
        ui_backGround.onClick.AddListener(clicked);	
	}

    public void display(Message.MailInfo data)
    {
        _info = data;

        if (_info.isRead)
        {
            SingletonTemplate<Res>.Singleton.SetImageSprite(ui_ReadImage, "youjian_yidu");
        }
        else
        {
            SingletonTemplate<Res>.Singleton.SetImageSprite(ui_ReadImage, "youjian_weidu");
        }

        // The attachment icon is hidden for mail without items; otherwise its sprite shows whether
        // the items were claimed.
        if (_info.items.Count == 0)
        {
            ui_AwardImage.gameObject.SetActive(false);
        }
        else
        {
            ui_AwardImage.gameObject.SetActive(true);
            if (_info.isGet)
            {
                SingletonTemplate<Res>.Singleton.SetImageSprite(ui_AwardImage, "youjian_lingqu");
            }
            else
            {
                SingletonTemplate<Res>.Singleton.SetImageSprite(ui_AwardImage, "youjian_weilingqu");
            }
        }

        // send mail shows CName under its own title; every other type shows SName.
        if (_info.type == Message.EnumMailType.send)
        {
            ui_CellTitle.text = BeanFactory.getLanguageContent(20168);
            ui_UserName.text = _info.CName;
        }
        else
        {
            ui_CellTitle.text = BeanFactory.getLanguageContent(20169);
            ui_UserName.text = _info.SName;
        }
        ui_CellContent.text = SingletonEx<MailMainCtr>.instance.getContentStr(_info, true);
        ui_CellTime.text = SingletonEx<MailMainCtr>.instance.getSendmailTimeTxt(_info);
    }

    public void clicked()
    {
        // Clicks before display has run are ignored.
        if (_info != null)
        {
            SingletonEx<MailMainCtr>.instance.oneMailClicked(_info.uId);
        }
    }
    public void setSelected(long mailId)
    {
        if (mailId == _info.uId)
        {
            SingletonTemplate<Res>.Singleton.SetImageSprite((ui_backGround as Button).GetComponent<Image>(),"youjian_beijing2");
            // Each selection of a cached mail that is still unread sends the request again, until
            // display receives data with isRead set.
            if (!_info.isRead)
            {
                SingletonEx<MailMainCtr>.instance.reqViewMail(_info.uId);
            }
        }
        else
        {
            SingletonTemplate<Res>.Singleton.SetImageSprite((ui_backGround as Button).GetComponent<Image>(), "youjian_beijing1");
        }
    }
}
