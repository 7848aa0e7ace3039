/*
 * Coordinates the mail screen. It keeps the current mail type in a lazily created model and opens
 * the screen by pushing a scene. It relays data-manager events and cell clicks to the view, which
 * stores itself in the view field when it loads. Event handlers act only when the event's mail
 * type matches the model's type and the view's root object still exists. It also builds the
 * requests for viewing mail and claiming attachments, and formats topic, preview and time text for
 * the view and the list cells.
 */
using UnityEngine;
using Message;
public class MailMainCtr : Controller<MailMainCtr>
{
    public MailMainView view;

    private MailMainModel _model;


    public MailMainCtr()
    {

    }

    public override void initService()
    {
        base.initService();
        // Listeners are added here, so refreshSelectData and addNewMail receive nothing until
        // initService has run.
        GlobalED.addListener(EventId.MailRefreshView, refreshSelectData);
        GlobalED.addListener(EventId.NewMailRefresh, addNewMail);
    }

    #region 属性
    public MailMainModel Model
    {
        get
        {
            // Created on first access; MailMainView.onCloseClick replaces it with a fresh model,
            // which resets the type to receive.
            if (_model == null)
                _model = new MailMainModel();
            return _model;
        }
        set { _model = value; }
    }

    public void closeView()
    {
        if(view != null && view.RootObject != null)
        {
            view.onCloseClick();
        }
    }
    public void openMailMainView(EnumMailType type = EnumMailType.receive)
    {
        // The type is stored before the scene push so the view can read it when it sets its
        // starting tab.
        Model._type = type;
		Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_MailMain, typeof(SceneNormal));
    }
    #endregion

    #region 事件
    private void refreshSelectData(BaseEvent evt = null)
    {
        if(evt != null && evt.Data != null)
        {
            // Event data is expected to be a boxed EnumMailType; refreshes for a type other than
            // the one shown are ignored.
            EnumMailType type = (EnumMailType)evt.Data;
            if (type != Model._type)
                return;
            if(view != null && view.RootObject != null)
            {
                view.reFreshSelectData();
            }
        }
    }

    private void addNewMail(BaseEvent evt = null)
    {
        if (evt != null && evt.Data != null)
        {
            // Event data is the new mail's uid as a boxed long; the mail is dropped if DataMgr has
            // no entry for it or if it belongs to another type.
            long uid = (long)evt.Data;
            Message.MailInfo info = SingletonEx<DataMgr>.instance.getMailById(uid);
            if (info == null)
                return;
            if (info.type != Model._type)
                return;
            if (view != null && view.RootObject != null)
            {
                view.addNewMailToList(info);
            }
        }
    }
    #endregion
    #region 协议
    public void reqViewMail(long mailId)
    {
        Message.ReqViewMail req = new Message.ReqViewMail();
        req.mailId = mailId;
        this.sendMessage(req);
    }

    public void reqMailGetAward(long mailId)
    {
        Message.ReqMailGetAward req = new Message.ReqMailGetAward();
        req.mailId = mailId;
        this.sendMessage(req);
    }
    //查看用户所在军团的简易信息
    public void reqUnionSimpleMember(long unionId)
    {
        Message.ReqUnionSimpleMember req = new Message.ReqUnionSimpleMember();
        req.unionId = unionId;
        this.sendMessage(req);
    }
    //查看用户所在军团的简易信息
    private void resUnionSimpleMember(RMessage msg)
    {
        Message.ResUnionSimpleMember res = msg.deserialize<Message.ResUnionSimpleMember>();
        if (view != null && view.RootObject != null)
        {

        }
    }
    #endregion
    #region CS事件（由MailMainView 转到MailMainCtr 传到服务器，或接收服务器消息，调用MailMainView）
    public void oneMailClicked(long mailId)
    {
        if (view != null && view.RootObject != null)
        {
            view.mailcellClick(mailId);
        }
    }
    #endregion

    #region 数据处理
    public string getContentStr(Message.MailInfo info,bool isSimple = false)
    {
        string str = info.mailContent.getServerToClientStr();
        if(isSimple)
        {
           str = ToolsEx.removeColorStr(str);
           // Preview rule: text longer than 15 characters is cut to its first 10 plus "...". A
           // 20-character body shows as 13 characters, while a body of 15 or fewer characters
           // stays whole.
           if(str.Length > 15)
           {
               str = str.Substring(0,10) + "...";
           }
        }
        return str;
    }
    public string getSendmailTimeTxt(Message.MailInfo mailInfo)
    {
        string str = ToolsEx.getTimeStr(mailInfo.mailTime);
        return str;
    }
    public string getTopicstr(Message.MailInfo info)
    {
        string str = string.Empty;
        // receive and system share the same template, and system fills it with a fixed language
        // string. Any type not matched here uses CName, or a fallback string when CName is null or
        // empty.
        if(info.type == EnumMailType.receive)
        {
            str = string.Format(BeanFactory.getLanguageContent(19804001), (info.SName));
        }
        else if(info.type == EnumMailType.group)
        {
            str = string.Format(BeanFactory.getLanguageContent(19804002), (info.SName));
        }
        else if(info.type == EnumMailType.system)
        {
            str = string.Format(BeanFactory.getLanguageContent(19804001), BeanFactory.getLanguageContent(20166));
        }
        else
        {
            str = string.Format(BeanFactory.getLanguageContent(20164), !string.IsNullOrEmpty(info.CName) ? info.CName : BeanFactory.getLanguageContent(20167));
        }
        return str;
    }
    #endregion

}
public class MailMainModel
{
    /// <summary>
    /// Defaults to receive; MailMainView maps it to tab index _type - 1.
    /// </summary>
    public EnumMailType _type;
    public MailMainModel()
    {
        _type = EnumMailType.receive;
    }
}
