/*
 * Defines the parameters for entering the main city state and the state itself. A caller stores a
 * MainStateParam in Main.Singleton.Param. onEnter reads it, using -1, false or empty defaults when
 * none is set, and then clears it. Entering the state reports pending role info to the SDK, sets
 * up the scene, opens the main city HUD window and requests newbie info. It also checks comments,
 * sends the client-init-finish request once per run, raises events 101122 and 101272 and checks
 * for new configuration. Leaving the state closes the HUD window.
 */
using UnityEngine;

/// <summary>
/// 主地图状态参数
/// </summary>
public class MainStateParam
{
    public string WindowName;
    public bool IsInTask;
    public bool showMissionDetail;
    public int FromCityId = -1;
    public int MissionId = -1;

    /// <summary>
    /// A value of -1 for fromId or missionId means none; showDetail defaults to true.
    /// </summary>
    public static MainStateParam create(string name = null, bool isInTask = false, int fromId = -1, int missionId = -1, bool showDetail = true)
    {
        MainStateParam param = new MainStateParam();
        param.WindowName = name;
        param.IsInTask = isInTask;
        param.FromCityId = fromId;
        param.MissionId = missionId;
        param.showMissionDetail = showDetail;
        return param;
    }
}

/// <summary>
/// 主地图状态
/// </summary>
public class GameMainState : GameBaseState
{
    private static bool mIsShowAD = false;

    /// <summary>
    /// Static, so it survives leaving and re-entering the state; reqClientInitFinish is sent only
    /// on the first entry after startup.
    /// </summary>
    private static bool mIsReqInit = false;

    private static bool isFightShowed;

    /// <summary>
    /// Raises the enter event.
    /// </summary>
    public override void onEnter(object obj)
    {
        // Consumes the flag that ResCharacterInfo sets, reporting role info with false and
        // resetting the flag so later entries skip this call.
        if (SingletonTemplate<CharacterService>.Singleton.IsResetCharacterInfo)
        {
            Debug.LogWarning("GameMainState设置角色信息： " + false);
            SingletonTemplate<QuickSDKMgr>.Singleton.setGameRoleInfo(false);
            SingletonTemplate<CharacterService>.Singleton.IsResetCharacterInfo = false;
        }
        SingletonTemplate<WindowManager>.Singleton.close("XtraMark");
        string winName = string.Empty;
        int fromId = -1;
        bool isInTask = false;
        int missionId = -1;
        bool showDetail = true;
        // Without a parameter the defaults above stay in place; a non-null Param of another type
        // makes this cast throw.
        if (Main.Singleton.Param != null)
        {
            MainStateParam param = (MainStateParam)Main.Singleton.Param;
            fromId = param.FromCityId;

            winName = param.WindowName;
            isInTask = param.IsInTask;
            missionId = param.MissionId;
            showDetail = param.showMissionDetail;
        }

        createNPC();

        SingletonTemplate<EnvironmentService>.Singleton.createOtherPlayer();
        placeMainPlayer(fromId);
        
        if( !string.IsNullOrEmpty(winName) && !SingletonTemplate<WindowManager>.Singleton.hasWindowOnLayer(UILayer.Guide) )
        {
        }
        
        SingletonTemplate<WindowManager>.Singleton.openRoot(WinNames.MainCityMain, null, UILayout.Center, UILayer.HUD); 
        if (isInTask)
        {
            BaseWindow window = SingletonTemplate<WindowManager>.Singleton.getWindow(WinNames.MainCityMain);
        }
        else if (missionId != -1)
        {
           
        }


        SingletonTemplate<NewbieService>.Singleton.reqNewbieInfo();
        // Cleared after reading, so a later entry with no new parameter falls back to the
        // defaults.
        Main.Singleton.Param = null;

        SingletonTemplate<CommentService>.Singleton.checkComment();

        if (!mIsReqInit)
        {
            mIsReqInit = true;
            SingletonTemplate<CharacterService>.Singleton.reqClientInitFinish();
        }

        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(101122);

        NewConfLoader.checkNewConf(null);

        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(101272);
    }

    private void placeMainPlayer(int fromId)
    {
        
    }

    private void createNPC()
    {
        
    }

    private void createMainPlayer()
    {
        
    }

    /// <summary>
    /// Updates the logic.
    /// </summary>
    public override void onUpdate()
    {
        
    }

    /// <summary>
    /// Raises the leave event.
    /// </summary>
    public override void onLeave(int stateID)
    {
        // Closes the HUD window that onEnter opened as root.
        SingletonTemplate<WindowManager>.Singleton.close(WinNames.MainCityMain);
    }

    public override int getStateId()
    {
        return (int)FsmConst.GameMainState;
    }
}
