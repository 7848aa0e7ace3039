/*
 * Shows the resource update loading screen: a progress slider with a percentage label, plus texts
 * for the server resource version and the app version. Widgets are found by child name when
 * components are cached and are released on clear. While the window listens, one global event
 * moves the progress bar and another refreshes the version texts. onShow also fills the version
 * texts once, so they are set before any event arrives.
 */
using System;
using Config;
using Data.Beans;
using Data.DAO;
using UnityEngine.UI;
public class UpdateLoadingWindow : BaseWindow
{
    private Slider mProgress;
    private Text mText;

    private Text mTxtResVerInService;
    private Text mTxtResVerInClient;
    private Text mTxtAppVer;

    public UpdateLoadingWindow(string winname)
        : base(winname)
    {

    }

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mProgress = this.getChild("ImageSlider").GetComponent<Slider>();
        mText = this.getChild("ProgressText").GetComponent<Text>();
        mTxtResVerInService = this.getChild("txtResVerInService").GetComponent<Text>();
        mTxtResVerInClient = this.getChild("txtResVerInClient").GetComponent<Text>();
        mTxtAppVer = this.getChild("txtAppVer").GetComponent<Text>();
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mProgress = null;
        mText = null;
        mTxtResVerInService = null;
        mTxtResVerInClient = null;
        mTxtAppVer = null;
    }

    protected override void onShow()
    {
        base.onShow();
        onVersionInfoUpdated();
    }

    protected override void addListeners()
    {
        base.addListeners();
        GlobalED.Singleton.ED.addListener(101187, onLoadingProgressChanged);
        GlobalED.Singleton.ED.addListener(101188, onVersionInfoUpdated);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        GlobalED.Singleton.ED.removeListener(101187, onLoadingProgressChanged);
        GlobalED.Singleton.ED.removeListener(101188, onVersionInfoUpdated);
    }

    private void onLoadingProgressChanged(BaseEvent obj)
    {
        // The event data must be a boxed float, since unboxing any other numeric type throws
        // InvalidCastException; the slider clamps it to its range and the label reads the clamped
        // value.
        mProgress.value = (float) obj.Data;
        // The percentage is truncated, not rounded: a value of 0.456 gives "45%".
        mText.text = string.Format("{0}%", (int) (mProgress.value*100));
    }

    /// <summary>
    /// The optional argument lets onShow call this directly without an event.
    /// </summary>
    private void onVersionInfoUpdated(BaseEvent e=null)
    {
        var serverList = CommonCtr.instance.Model.getServerList();
        mTxtResVerInService.text = string.Format(BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_20667)), serverList.ResourceVersion);
        // The client resource version text is cleared rather than filled.
        mTxtResVerInClient.text = string.Empty;
        mTxtAppVer.text = string.Format(BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_20668)), GameConfig.VersionConfig.AppVer);

    }
}
