/*
 * Runs the compose-mail flow. It keeps the recipient and draft in a shared model, pushes the
 * send-mail scene, and sends member-list and send-mail requests. Replies arrive through receivers
 * registered in initService. They reach the view only while it is registered and its root object
 * exists. The view reads and writes the same model, so fields set before opening, or by a name
 * click, decide who the mail goes to.
 */
using Message;

using UnityEngine;

public class SendMailCtr : Controller<SendMailCtr>
{
	public SendMailView view;

    public override void initService()
    {
        base.initService();
        this.addMsgReceiver<ResSendMail>(resSendMail);
        this.addMsgReceiver<ResUnionSimpleMember>(resUnionSimpleMember);
    }

	private SendMailModel _model;
    /// <summary>
    /// Created on first read; the view swaps in a fresh instance on close to clear the draft.
    /// </summary>
    public SendMailModel Model 
    {
        get
        {
            if (_model == null)
            {
              _model = new SendMailModel();  
            }
            return _model;
        }
        set
        {
            _model = value;
        }
    }

    public void openWriteMailView(string userName = "", long unionId = 0, string content = "")
    {
        Model._userName = userName;
        Model._unionId = unionId;
        Model._content = content;

  		SceneManagerEx.instance.PushScene(StrFixedScene.Scene_SendMail,typeof(SceneNormal));
    }

    public void reqUnionSimpleMember(long unionId)
    {
        ReqUnionSimpleMember _send = new ReqUnionSimpleMember();
        _send.unionId = unionId;
        sendMessage(_send);
    }

    void resUnionSimpleMember(RMessage msg)
    {
        ResUnionSimpleMember _rev = msg.deserialize<ResUnionSimpleMember>();

        if(view != null && view.RootObject != null)
        {
            view.showMeberList(_rev.nameList);
        }
    }

    public void reqSendMail(long unionId, string userName, string content)
    {
        ReqSendMail _send = new ReqSendMail();
        _send.userName = userName;
        _send.unionId = unionId;
        _send.content = content;
        sendMessage(_send);
    }

    void resSendMail(RMessage msg)
    {
        ResSendMail _rev = msg.deserialize<ResSendMail>();
        // Only a zero result closes the view; any other result leaves the draft open.
        if(_rev.res == 0)
        {
            if(view != null && view.RootObject != null)
            {
                view.onCloseClick();
            }
        }
    }

    /// <summary>
    /// Member name cells pass unionId 0, which selects a single recipient; a nonzero id turns the
    /// mail into a union mail.
    /// </summary>
    public void oneNameClick(string name, long unionId = 0)
    {
        if(view != null && view.RootObject != null)
        {
            Model._userName = name;
            Model._unionId = unionId;
            view.hideLianmengPanel();
            view.showContentPanel();
        }
    }
}

public class SendMailModel
{
    public string _userName;
    public long _unionId;
    public string _content;
    public SendMailModel()
    {
        _userName = string.Empty;
        _unionId = 0;
        _content = string.Empty;
    }
}
