/*
 * Keeps the CDK reward list sent by the server and sends key-submit, claim-one and claim-all
 * requests. Each CDKeyRewardInfo reply replaces the list's contents and raises global event 101112
 * so listeners can re-read Awards.
 */
using System.Collections.Generic;

using Message;

public class CDKService : BaseService<CDKService>
{
    public List<CDKeyRewardInfo.Reward> Awards { get; private set; }

    public CDKService()
    {
        Awards = new List<CDKeyRewardInfo.Reward>();
    }

    public override void initService()
    {
        addMsgReceiver<CDKeyRewardInfo>(resCDKeyRewardInfo);
    }

    public override void clear(BaseEvent evt)
    {
        base.clear(evt);
        if (Awards != null)
        {
            Awards.Clear();
        }
    }

    public void reqCDKeySubmit(string key)
    {
        var msg = new CDKeySubmit();
        msg.cdkey = key;

        sendMessage(msg);
    }

    public void reqGetOneReward(int index)
    {
        var msg = new GetOneReward();
        msg.index = index;

        sendMessage(msg);
    }

    public void reqGetAllReward()
    {
        var msg = new GetAllReward();

        sendMessage(msg);
    }

    private void resCDKeyRewardInfo(RMessage msg)
    {
        var message = msg.deserialize<CDKeyRewardInfo>();
        // The list is cleared and refilled rather than replaced, so callers that hold the Awards
        // reference see the new contents.
        Awards.Clear();
        Awards.AddRange(message.reward);
        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(101112);
    }
}
