/*
 * Sends phone-record and refusal requests to the server, and opens PhoneRecorder whenever a
 * ResRecordPhone message arrives. initService registers that handler.
 */
using Message;

/// <summary>
/// 玩家手机号码记录
/// </summary>
public class PhoneRecordService : BaseService<PhoneRecordService>
{
    public PhoneRecordService()
    {
    }

    public override void initService()
    {
        base.initService();
        addMsgReceiver<ResRecordPhone>(resRecordPhone);
    }

    private void resRecordPhone(RMessage msg)
    {
        PhoneRecorder.show();
    }

    /// <summary>
    /// The phone and qq strings go into the request unchanged.
    /// </summary>
    public void reqRecordPhone(string phone, string qq)
    {
        var req = new ReqRecordPhone();
        req.phoneNumber = phone;
        req.qqNumber = qq;
        sendMessage(req);
    }

    public void reqRefuseRecord()
    {
        var req = new ReqRefuseRecordPhone();
        sendMessage(req);
    }
}
