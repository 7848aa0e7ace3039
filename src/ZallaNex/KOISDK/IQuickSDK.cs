using System;
using Data.Beans;
using System.Collections.Generic;
using ZallaNex;

/// <summary>
/// 快速SDK接口类（按KOI SDK为基础调整）
/// </summary>
public interface IQuickSDK
{
    //----------------------------
    //  基础接口
    //----------------------------

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="goName">响应SDK回调函数的gameObject</param>
    void initSDK(string goName);

    /// <summary>
    /// 复制到剪贴板
    /// </summary>
    /// <param name="content">要复制的内容</param>
    void copyToClipBoard(string content);

    /// <summary>
    /// 重新启动KOI SDK，以进行多渠道适配。
    /// </summary>
    void reInitSDK();

    /// <summary>
    /// 闪屏
    /// </summary>
    void showSplash();

    /// <summary>
    /// 登录
    /// </summary>
    void doLogin();

    /// <summary>
    /// 获取sid，只有非BL站渠道包 SDK有提供
    /// </summary>
    /// <returns></returns>
    string getSid();

    /// <summary>
    /// 退出登录
    /// </summary>
    /// <param name="purpose">退出登录的目的</param>
    void doLogout(LogoutPurpose purpose = LogoutPurpose.Normal);

    /// <summary>
    /// 支付接口
    /// </summary>
    /// <param name="serverID">游戏服务器ID，没有为空</param>
    /// <param name="serverName">服务器名称，没有为空</param>
    /// <param name="gameRoleName">角色名称，没有为空</param>
    /// <param name="gameRoleID">角色ID，没有为空</param>
    /// <param name="gameUserBalance">角色余额，没有为空</param>
    /// <param name="vipLvel">角色VIP等级，没有为空</param>
    /// <param name="gameUserLevel">角色等级，没有为空</param>
    /// <param name="partyName">角色所在帮派，没有为空</param>
    /// <param name="goodsID">商品ID</param>
    /// <param name="goodsName">商品名称</param>
    /// <param name="goodsDesc">商品描述</param>
    /// <param name="cpOrderID">订单ID</param>
    /// <param name="price">商品单价</param>
    /// <param name="count">购买数量</param>
    /// <param name="amount">总价</param>
    /// <param name="callbackUrl">游戏回调地址</param>
    /// <param name="extrasParam">游戏扩展信息（仅渠道PPS和魅族平台需要传递此参数）</param>
    /// <param name="quantifier">单价商品。如：个、瓶、把、单等（仅渠道PPS平台需要传递此参数）</param>
    void doPay(string serverID, string serverName, string gameRoleName, string gameRoleID, string gameUserBalance, string vipLvel, string gameUserLevel, string partyName, 
               string goodsID, string goodsName, string goodsDesc, string cpOrderID, float price, int count, float amount, string callbackUrl, string extrasParam, String quantifier);

    /// <summary>
    /// This overload takes grouped role and order objects instead of the long parameter list of the
    /// other doPay.
    /// </summary>
    void doPay(GameRoleInfo roleInfo, OrderInfo orderInfo);

    /// <summary>
    /// 退出游戏，只有非BL站渠道包 SDK有提供
    /// </summary>
    void doQuit();

    /// <summary>
    /// 获取渠道类型
    /// </summary>
    /// <returns>渠道类型</returns>
    int getChannelType();

    /// <summary>
    /// 获取SDK用户UID，后台验证sessionid需要玩家SDK账号的uid （如果渠道SDK支持uid, 则必填）
    /// </summary>
    /// <returns>SDK用户UID</returns>
    string getSDKuid();

    /// <summary>
    /// 获取设备信息
    /// </summary>
    /// <returns>设备信息</returns>
    string getDeviceInfo();

    /// <summary>
    /// 获取屏幕信息
    /// </summary>
    /// <returns>屏幕信息</returns>
    MobileInfo getMobileInfo();

    /// <summary>
    /// 去除闪屏
    /// </summary>
    void removeLogoView();

    /// <summary>
    /// 角色创建、升级调用
    /// </summary>
    /// <param name="serverID">游戏服务器ID，没有为空</param>
    /// <param name="serverName">服务器名称，没有为空</param>
    /// <param name="gameRoleName">角色名称，没有为空</param>
    /// <param name="gameRoleID">角色ID，没有为空</param>
    /// <param name="gameUserBalance">角色余额，没有为空</param>
    /// <param name="vipLvel">角色VIP等级，没有为空</param>
    /// <param name="gameUserLevel">角色等级，没有为空</param>
    /// <param name="partyName">角色所在帮派，没有为空</param>
    void setGameRoleInfo(string serverID, string serverName, string gameRoleName, string gameRoleID, string gameUserBalance, string vipLvel, string gameUserLevel, string partyName, bool isNew);

    /// <summary>
    /// This is the grouped counterpart of the string-based setGameRoleInfo. isNew stays a separate
    /// argument because the same call serves both role creation and level-up.
    /// </summary>
    void setGameRoleInfo(GameRoleInfo info, bool isNew);

    /// <summary>
    /// 退出游戏
    /// </summary>
    void onExit();

    void onPause();

    bool isLogin();

    /// <summary>
    /// 添加推送通知
    /// </summary>
    /// <param name="extraList">推送通知的列表</param>
    void addNotification(List<t_notifyBean> extraList);

    /// <summary>
    /// 清除推送
    /// </summary>
    void clearNotification();

    /// <summary>
    /// 取消推送
    /// </summary>
    /// <param name="idList">需要取消推送通知的id列表</param>
    void cancelNotifications(List<int> idList);

    /// <summary>
    /// 显示工具栏
    /// </summary>
    /// <param name="pos">工具栏位置</param>
    void showToolbar(TOOLBAR_POS pos);

    /// <summary>
    /// 隐藏工具栏
    /// </summary>
    void hideToolbar();

    /// <summary>
    /// 更新安装，只有非BL站渠道包 SDK有提供
    /// </summary>
    /// <param name="url">更新安装包的url</param>
    /// <param name="appVersion">更新安装包的版本</param>
    void updateApplication(string url, string appVersion);

    /// <summary>
    /// 打开渠道用户中心的接口
    /// </summary>
    CallFunRes enterUserCenter();

    /// <summary>
    /// 打开渠道客服中心的接口
    /// </summary>
    CallFunRes enterCustomerCenter();

    /// <summary>
    /// 打开渠道社区的接口
    /// </summary>
    CallFunRes enterBBS();

    /// <summary>
    /// 获取基础数据校验码
    /// </summary>
    string getMainDataCode();

    /// <summary>
    /// 获取内部存储路径
    /// </summary>
    string getInternalStoragePath();

    /// <summary>
    /// 截屏
    /// </summary>
    void takeSave();

}
