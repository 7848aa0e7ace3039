/*
 * Opens the black list scene and, on onBlackListChanged, rebuilds the list only while a view has
 * registered itself and its root still exists.
 */
using Message;
using UnityEngine;

public class BlackListCtr : Controller<BlackListCtr>
{
    public BlackListView view;
    public override void initService()
    {
        base.initService();
        GlobalED.addListener(EventId.onBlackListChanged, blackChanged);
    }

    public void openBlackListView()
    {
        Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_BlackList, typeof(SceneNormal));
    }

    void blackChanged(BaseEvent evt = null)
    {
        if (view != null && view.RootObject != null)
        {
            view.showBlackList();
        }
    }
}
