/// <summary>
/// Holds the lazily created model and the view that registers itself for the march dispatch screen.
/// setModel stores the target tile, title, handle type and text in the model before the view reads
/// them. reqMarchEvent builds a march request whose end time is the current time plus the travel
/// time, and sends it.
/// </summary>
public class PaibingCtr:Controller<PaibingCtr>
{
    public PaibingView view;
    PaibingModel _model;

    public PaibingModel model
    {
        get
        {
            // The model is created on first access, so view and callers that read it before
            // setModel get defaults rather than null.
            if (_model == null)
            {
                _model = new PaibingModel();
            }
            return _model;
        }
    }

    public void setModel(MapTile tile, string title = "", Message.MarchHandleType type = Message.MarchHandleType.mapExpedition, string handleText = "")
    {
        model.setModel(tile, title, type, handleText);
    }

    public void isHideDetailTroopInfoView(bool isHide)
    {
        // Forwards only while a view exists and still has its root object, so a call made after
        // the screen is gone is ignored.
        if(view != null && view.RootObject != null)
        {
            view.isHideDetailTroopInfoView(isHide);
        }
    }

    public override void initService()
    {
    }

    public void reqMarchEvent(long userId, int startId, Message.Point starPoint, Message.Point endPoint,
                                      int troopId, long totalTime, Message.MarchHandleType type, long evtId = 0)
    {
        Message.ReqMarchEvent reqData = new Message.ReqMarchEvent();

        reqData.eventId = evtId;
        reqData.userId = userId;
        reqData.starId = startId;
        reqData.startPoint = starPoint;
        reqData.endPoint = endPoint;
        reqData.troopId = troopId; 
        reqData.startTime = TimeUtils.currentMilliseconds();
        // End time is start plus duration in milliseconds, e.g. a start of 1000000 with totalTime
        // 30000 gives an end time of 1030000.
        reqData.endTime = reqData.startTime + totalTime;
        reqData.type = type;
        
        sendMessage<Message.ReqMarchEvent>(reqData);
    }
}
