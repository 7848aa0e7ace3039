/*
 * Holds the share list from the server and sends share-list and share-operation requests. The
 * response handlers are public methods, and initService adds no message receivers for them.
 */
using System.Collections.Generic;
using Message;

public class ShareService : BaseService<ShareService>
{
    public List<ShareInfo> mShareInfo;

    public string mTitle;
    public string mDesc;

    public ShareService()
    {

    }

    public override void clear(BaseEvent evt)
    {
        base.clear(evt);
        if (mShareInfo != null)
        {
            mShareInfo.Clear();
        }
    }

    public override void initService()
    {
        base.initService();
    }

    /// <summary>
    /// Replaces mShareInfo with the response's list object; clear later empties that same list in
    /// place.
    /// </summary>
    public void resShareList(RMessage msg)
    {
        var response = msg.deserialize<ResShareList>();
        mShareInfo = response.list;
    }

    public void resShareOpration(RMessage msg)
    {
        var response = msg.deserialize<ResShareOpration>();
    }

    public void reqShareList()
    {
        var req = new ReqShareList();
        sendMessage(req);
    }

    public void reqShareOpration(int index, ReqShareOpration.ShareOpration operation)
    {
        var req = new ReqShareOpration();
        req.index = index;
        req.opration = operation;
        sendMessage(req);
    }
}
