/// <summary>
/// KOI SDK功能类型
/// </summary>
public enum FuncType
{
    /// <summary>
    /// UNDEFIEND (0) is the default. These numbers do not match FuncTypeIOS (SHOW_TOOLBAR is 103
    /// here but 5 there), so never cast between the two enums.
    /// </summary>
    UNDEFIEND = 0,

    /// <summary>
    /// 论坛
    /// </summary>
    ENTER_BBS = 101,

    /// <summary>
    /// 渠道平台
    /// </summary>
    ENTER_PLATFORM = 102,

    /// <summary>
    /// 显示工具栏
    /// </summary>
    SHOW_TOOLBAR = 103,

    /// <summary>
    /// 隐藏工具栏
    /// </summary>
    HIDE_TOOLBAR = 104,

    /// <summary>
    /// 实名认证
    /// </summary>
    REAL_NAME_REGISTER = 105,

    /// <summary>
    /// 防沉迷查询
    /// </summary>
    ANTI_ADDICTION_QUERY = 106,

    /// <summary>
    /// 切换账号
    /// </summary>
    SWITCH_ACCOUNT = 107,
	
	/// <summary>
	/// 分享
	/// </summary>
	SHARE = 108, //分享
}
