/*
 * Handles the CDK redemption exchange with the server. reqUseCDKey sends the entered key, and the
 * registered receiver decodes the reply.
 */
using UnityEngine;

using UnityEngine.Events;

using Newbie;


public class ActivityCtr : Controller<ActivityCtr>
{
    #region ui

    public ActivityView view;
    #endregion

    public override void initService()
    {
        base.initService();
        this.addMsgReceiver<Message.ResUseCDKey>(this.resUseCDKey);
    }

    public void reqUseCDKey(string cdkey)
    {
        Message.ReqUseCDKey msg = new Message.ReqUseCDKey();
        msg.cdkey = cdkey;
        this.sendMessage<Message.ReqUseCDKey>(msg);
    }

    public void resUseCDKey(RMessage msg)
    {
        Message.ResUseCDKey pbq = msg.deserialize<Message.ResUseCDKey>();
        // A non-zero result code doubles as a language-table id and is shown as a two-second
        // notice. Zero shows nothing.
        if (pbq.res != 0)
		{
			SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(pbq.res), 2.0f, true);
        }
    }
}
