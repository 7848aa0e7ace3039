/*
 * Shows another player's troop entry. DoStart binds the fields to a GameObject and makes the
 * Button on that object open the mail-writing view addressed to the event's player name. init then
 * picks sprite "1" or "2" by comparing union ids and fills in the title and player name.
 */
using UnityEngine;
using UnityEngine.UI;
using Message;

public class OtherTroopHeroInfo : ComponentEx {

    public Button ui_QitaWanjiaItem;
    public MarchEvtModel evt;
    public Text ui_WanjiaTitlaText;
    public Text ui_WanJiaNameText;
    private bool isFriend;

    public bool IsFriend
    {
        get
        {
            return this.isFriend;
        }
    }

    public void DoStart(GameObject go, MarchEvtModel evt)
    {
        AutoSetGoProperty(this, go);
        //按钮
        this.ui_QitaWanjiaItem = this.gameObject.GetComponent<Button>();
        // Removing before adding keeps a single handler when DoStart runs again on the same
        // object.
        this.ui_QitaWanjiaItem.onClick.RemoveListener(sendMailToPlayer);
        this.ui_QitaWanjiaItem.onClick.AddListener(sendMailToPlayer);
        this.init(evt);
    }

    private void init(MarchEvtModel evt)
    {
        this.evt = evt;
        string spriteName = string.Empty;
        // Only union id equality is checked here, so two ids of 0 also count as a friend.
        if (evt.evtSD.unionId == SingletonEx<DataMgr>.instance.user.myUnion.unionId)
        {
            this.isFriend = true;
            spriteName = "1";
        }
        else
        {
            this.isFriend = false;
            spriteName = "2";
        }
        Image spriteImage = this.gameObject.GetComponent<Image>();
        SingletonTemplate<Res>.Singleton.SetImageSprite(spriteImage, spriteName);
        this.ui_WanjiaTitlaText.text = BeanFactory.getLanguageContent(30001);
        this.ui_WanJiaNameText.text = evt.evtSD.userName;
    }
    public void sendMailToPlayer()
    {
        //发送邮件
        Debug.LogError("sendMailToPlayer");
        SingletonEx<SendMailCtr>.instance.openWriteMailView(evt.evtSD.userName, 0, string.Empty);
    }
}
