/*
 * Connects the personal info screen to server messages. The view stores itself in view when it
 * loads. reqPersonalRank sends a rank request, and the reply handler registered in initService
 * passes the rank to the view. The other methods forward refresh calls, and each does nothing
 * while no view is set.
 */
using Message;

public class PersonalInfoCtr : Controller<PersonalInfoCtr>
{
    public PersonalInfoView view;

    public override void initService()
    {
        //获取排名之后回调
        this.addMsgReceiver<ResPersonalRank>(rsPersonalRank);
    }

    //刷新领地信息
    public void refreshTerritory()
    {
        if (view != null)
        {
            view.refreshLingdiPanel();
        }
    }
    //编辑简介完成
    public void onModifySuc()
    {
        if (view != null)
            view.onModifySuc();
    }

    //资源面板赋值
    public void refreshResPanel(ResResourceBonus res)
    {
        if (view != null)
        {
            view.displayResPanel(res);
        }
    }

    //请求获取个人排名
    public void reqPersonalRank()
    {
        ReqPersonalRank personalRank = new ReqPersonalRank();
        this.sendMessage(personalRank);
    }

    //回复个人排名
    public void rsPersonalRank(RMessage msg)
    {
        ResPersonalRank personalRank = msg.deserialize<ResPersonalRank>();
        // The RootObject check drops a rank reply that arrives when the view exists but its UI
        // object is null.
        if (view != null && view.RootObject != null)
        {
            view.updateRank(personalRank.rank);
        }
    }
}
