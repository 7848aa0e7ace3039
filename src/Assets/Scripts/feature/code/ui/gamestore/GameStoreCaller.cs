/// <summary>
/// Opens or refreshes the "GameStore" window only after two replies have arrived: the mall info and
/// the pay item list. openStore keeps the target tab and parent window in static fields and resets
/// a reply counter before sending both requests. Each callback raises the counter, and whichever
/// reply comes second calls showStore. showStore hides the connecting indicator, then refreshes an
/// open store window, opens it as a root popup, or opens it as a child of the saved parent.
/// </summary>
public class GameStoreCaller
{
    private static int index = 0;
    private static BaseWindow window = null;
    private static int backLen = 0;

    public static void openStore(BaseWindow parentWindow = null, int gotoIndex = 0)
    {
        ConnectingService.show(true);
        index = gotoIndex;
        window = parentWindow;
        // The counter is shared by both callbacks and reset here, so a new openStore call starts
        // counting to 2 again.
        backLen = 0;
        SingletonTemplate<MallService>.Singleton.reqMallInfo(onMallMsgBack);
        SingletonTemplate<ChargeService>.Singleton.reqPayItem(onPayMsgBack);
    }

    //处理返回值
    private static void onPayMsgBack()
    {
        backLen++;
        if (backLen == 2)
        {
            showStore();
        }
    }

    private static void onMallMsgBack()
    {
        backLen++;
        if (backLen == 2)
        {
            showStore();
        }
    }

    private static void showStore()
    {

        ConnectingService.hide();

        // An already open store only switches to the requested tab instead of opening a second
        // window.
        if (SingletonTemplate<WindowManager>.Singleton.isWindowOpen("GameStore"))
        {
            SingletonTemplate<WindowManager>.Singleton.getWindow("GameStore").refresh(index);
        }
        else if (window == null)
        {
            SingletonTemplate<WindowManager>.Singleton.openRoot("GameStore", index, UILayout.Center, UILayer.Popup);
        }
        else
        {
            window.openChildWindow("GameStore", index, UILayout.Center);
        }
    }
}
