/*
 * Drives the announcement screen. The controller holds the selected notice in a lazily created
 * model, opens the announcement scene and can start a notice download first. It reacts to a
 * finished download by clearing the new-announcement flag and broadcasting that change. The view
 * registers itself in the view field, and title clicks come back through refreshCurAnnounce.
 */
using UnityEngine;
using Newbie;

public class AnnouncementModel
{
    public NoticeJsonData curdata;



    public GameObject obj;
}

public class AnnouncementCtr : Controller<AnnouncementCtr>
{
    #region ui

    public AnnouncementView view;
    #endregion
    private AnnouncementModel _model;
    public AnnouncementModel Model
    {
        get
        {
            if (_model == null)
            {
                _model = new AnnouncementModel();
            }

            return _model;
        }

        set
        {
            _model = value;
        }
    }

    public override void initService()
    {
        base.initService();
        GlobalED.addListener(EventId.announceDownSuc, this.downAnnounceSucCB);
    }

    public void refreshCurAnnounce(NoticeJsonData curSelectAnnounce)
    {
        // Picking the notice that is already shown does nothing. This compare expects
        // Model.curdata to be set, which displayView does whenever it builds at least one title.
        if (curSelectAnnounce.index == SingletonEx<AnnouncementCtr>.instance.Model.curdata.index)
        {
            return;
        }
        // Without a live view the selection is not stored either.
        if (this.view != null)
        {
			SingletonEx<AnnouncementCtr>.instance.Model.curdata = curSelectAnnounce;
            this.view.displayCurAnnounce(curSelectAnnounce);
            this.view.displayAnnounInfo(curSelectAnnounce);

        }
    }


	public void openAnnounceView(bool needDown = false)
	{
		if(needDown)
		{
			// When asked, the download starts before the scene is pushed. Its success event then
			// refreshes the open view.
			NoticeDownLoader.Singleton.startDownLoad();
        }
        Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_Announcement, typeof(SceneNormal));

    }

    public void downAnnounceSucCB(BaseEvent evt)
    {
        SingletonEx<DataMgr>.instance.hasNewAnnounce = false;
        GlobalED.dispatchEvent(EventId.newAnnounceNotcie, null);
    }
}
