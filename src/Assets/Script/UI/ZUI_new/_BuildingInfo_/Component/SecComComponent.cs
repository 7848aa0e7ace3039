/*
 * Binds the back button on a secondary screen so that clicking it pops the current scene from the
 * scene manager.
 */
using ZyGames.Framework.Game.Component;
using UnityEngine.UI;
using ZyGames.Framework.Game.Component.UIInterface;
using UnityEngine;
using ZyGames.Framework.Event;
public class SecComComponent : ComponentEx
{
    public Button ui_BackButton = null;
    public void DoStart(GameObject go)
    {
        AutoSetGoProperty(this, go);
        ui_BackButton.onClick.AddListener(OnClose);
    }

    private void OnClose()
    {
        Singleton<SceneManagerEx>.instance.PopScene();
    }
}
