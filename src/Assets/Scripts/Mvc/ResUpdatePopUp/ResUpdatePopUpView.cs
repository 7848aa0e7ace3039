/*
 * Confirmation popup for a resource update. On load it registers on its controller, hides the lock
 * screen and listens for two global events: 101268 supplies the Yes-button callback and 101269
 * supplies the description text. Pressing Yes runs the stored callback, pops the scene and shows
 * the lock screen again. OnDestroy removes the listeners and clears the references.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResUpdatePopUpView : UIView<ResUpdatePopUpView>
{
    //GUI Property
    public Transform ui_PanelContent;
    public Text ui_TxtDes;
    public Text ui_TxtTitle;
    public Button ui_BtnQueding;
    public Button ui_BtnQuxiao;
    public Button ui_BtnYes;
    public Text ui_TxtQueding;
    public Text ui_TxtQuxiao;
    public Text ui_TxtYes;

    resUpdateCallBack mQueding;
    resUpdateCallBack mQuxiao;
    resUpdateCallBack mYes;

    protected override void OnLoadCompleted()
    {
        base.OnLoadCompleted();
        AutoSetGoProperty(this);

        SingletonEx<ResUpdatePopUpCtr>.instance.view = this;
        Debug.LogError("....................");
        RootObject.SetActive(true);
        GlobalED.Singleton.ED.addListener(101268, onSetYesAction);
        GlobalED.Singleton.ED.addListener(101269, onSetTextString);
        ui_BtnYes.onClick.AddListener(onYesCallBack);
        ui_TxtTitle.text = BeanFactory.getLanguageContent(20001);
        SingletonEx<Common_SecCtr>.instance.view.hideLockSreen();
    }

    void onSetYesAction(BaseEvent e)
    {
        // Data of any other type is ignored, so the previous callback stays in place.
        if (e.Data is resUpdateCallBack)
        {
            setYesAction((resUpdateCallBack)e.Data);
        }
    }

    void onSetTextString(BaseEvent e)
    {
        if (e.Data is string)
        {
            ui_TxtDes.text = (string)e.Data;
        }
    }

    public void setYesAction(resUpdateCallBack callback)
    {
        mYes = callback;
    }

    /// <summary>
    /// Without a stored callback, Yes only shows the lock screen and the popup stays open.
    /// </summary>
    void onYesCallBack()
    {
        if (mYes != null)
        {
            mYes();
            Singleton<SceneManagerEx>.instance.PopScene();
        }
        SingletonEx<Common_SecCtr>.instance.view.showLockScreen(true, true);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        GlobalED.Singleton.ED.removeListener(101268, onSetYesAction);
        GlobalED.Singleton.ED.removeListener(101269, onSetTextString);
        ui_BtnYes.onClick.RemoveListener(onYesCallBack);
        ui_TxtDes = null;
        ui_TxtTitle = null;
        ui_TxtQueding = null;
        ui_TxtQuxiao = null;
        ui_TxtYes = null;
        ui_BtnQueding = null;
        ui_BtnQuxiao = null;
        ui_BtnYes = null;
        mQueding = null;
        mQuxiao = null;
        mYes = null;
    }
}
