/// <summary>
/// KOI SDK功能类型
/// </summary>
public enum FuncTypeIOS    // SMPC_FuncType
{
    /// <summary>
    /// Numbering starts at 1 with no 0 member, so default(FuncTypeIOS) matches no named function.
    /// </summary>
    SMPC_QUICK_SDK_FUNC_TYPE_PAUSED_GAME = 1,              // SMPC_PauseGame
    /// <summary>
    /// 显示用户中心
    /// </summary>
    SMPC_QUICK_SDK_FUNC_TYPE_ENTER_USER_CENTER = 2,        // UC
    /// <summary>
    /// 显示论坛
    /// </summary>
    SMPC_QUICK_SDK_FUNC_TYPE_ENTER_BBS = 3,                // BBS
    /// <summary>
    /// 调用网址
    /// </summary>
    SMPC_QUICK_SDK_FUNC_TYPE_OPEN_URL = 4,                 // OpenUrl
    /// <summary>
    /// 显示工具栏
    /// </summary>
    SMPC_QUICK_SDK_FUNC_TYPE_SHOW_TOOLBAR = 5,             // SMPC_ShowToolBar
    /// <summary>
    /// 隐藏工具栏
    /// </summary>
    SMPC_QUICK_SDK_FUNC_TYPE_HIDE_TOOLBAR = 6,             // SMPC_HideToolBar
}
