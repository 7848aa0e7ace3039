/// <summary>
/// Controller singleton that holds the ResUpdatePopUpView, which the view assigns on load.
/// </summary>
public class ResUpdatePopUpCtr : Controller<ResUpdatePopUpCtr>
{
    public ResUpdatePopUpView view;
}
