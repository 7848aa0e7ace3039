/*
 * Listens for event 101189 and, when CharacterService reports that a sync is needed, opens a
 * single-button popup whose button callback is onUpdate. init registers the listener, and
 * checkNewConf can also be called directly with no event.
 */
using UnityEngine;
using Data.Containers;
using Message;

public class NewConfLoader
{
    /// <summary>
    /// Guards init so the listener is added only once, however many times init is called.
    /// </summary>
    private static bool inited = false;
    public static void init()
    {
        if (!inited)
        {
            inited = true;
            GlobalED.Singleton.ED.addListener(101189, checkNewConf);
        }
    }

    public static void checkNewConf(BaseEvent evt = null)
    {
        // When no sync is needed, the event is ignored and no popup appears.
        if (CharacterService.Singleton.needSync)
        {
            CommonCtr.instance.ShowThirdView<string>(
            BeanFactory.getLanguageContent(20001),
                BeanFactory.getLanguageContent(10151),
                PopupType.SingleBtn,
                null,
                onUpdate);
        }
    }

    private static void onUpdate()
    {
        UnityEngine.Debug.LogError("TODO 更新abcd");
    }
    

    private static void onUpdateEnd(BaseEvent evt)
    {
        WindowManager.Singleton.close("LoadingScreen");
        GlobalED.Singleton.ED.removeListener(101207, onUpdateEnd);
        GlobalED.Singleton.ED.dispatchEvent(101200, null);
        ConfLoader.Singleton.init("123456");
        GameDataManager.Instance.loadAll();
        ConfLoader.Singleton.kill();
        CharacterService.Singleton.clearNeedSync();
    }
}
