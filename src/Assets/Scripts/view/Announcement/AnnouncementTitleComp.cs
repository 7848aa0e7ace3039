/*
 * Backs one title cell in the announcement list. DoStart binds the cell's UI, shows the notice
 * title and points the button at the controller. refreshAnnounceSelectStatus switches the
 * background sprite depending on whether this cell's notice is the selected one.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.Events;


public class AnnouncementTitleComp : ComponentEx
{

    public Text ui_AnnouncementText;
    private GameObject curGo;
    private NoticeJsonData _data;
    public AnnouncementTitleComp()
    {
        
    }

    public void DoStart(GameObject go, NoticeJsonData data)
    {
        this.AutoSetGoProperty<AnnouncementTitleComp>(this, go);
        this._data = data;
        this.curGo = go;
        this.ui_AnnouncementText.text = this._data.title;
        // Existing listeners are removed first, so a cell started again does not send the
        // selection twice.
        go.GetComponent<Button>().onClick.RemoveAllListeners();
        go.GetComponent<Button>().onClick.AddListener(this.selectAnnounce);
    }

    private void selectAnnounce()
    {
        SingletonEx<AnnouncementCtr>.instance.refreshCurAnnounce(this._data);
    }

    public void refreshAnnounceSelectStatus(NoticeJsonData curdata)
    {
        // Notices are matched by index, not by reference. One sprite marks the matching cell and
        // another marks all the rest.
        if(curdata.index == this._data.index)
        {
            Res.Singleton.SetImageSprite(this.curGo.GetComponent<Image>(), "gonggao_beijing1");
        }
        else
        {
            Res.Singleton.SetImageSprite(this.curGo.GetComponent<Image>(), "gonggao_beijing2");
        }
    }

}
