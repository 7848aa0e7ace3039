/// <summary>第二层常驻界面 (Scene_Common_Sec, CommonView 的开场淡出后打开) 的控制器</summary>
public class Common_SecCtr : Controller<Common_SecCtr>
{
    public Common_SecView view;
}
