/*
 * 全局枚举
 */
public enum UICameraEnum
{
    None = 0,

    Camera_MainUI = 1,

    Camera_TipUI = 2,

    Camera_3D = 3,

    /// <summary>
    /// Every member here carries an explicit value, so reordering these lines does not change which
    /// camera the integer 4 or any other integer maps to.
    /// </summary>
    camera_map = 4,
}
/// <summary>
/// None takes 0, so a default-initialised field of this type reads as None. Player_near_Shooter (2)
/// and Player_near_Shooter_SLG (3) are distinct values, so an equality test against one never
/// matches the other.
/// </summary>
public enum UAttackNorEnum
{
    None = 0,

    //玩家角色 近战
    Player_near_fighter = 1,

    //玩家角色 远程
    Player_near_Shooter = 2,
    //玩家角色 远程 SLG
    Player_near_Shooter_SLG = 3,
    //玩家角色 法师
    Player_near_Magic = 4,

}
/// <summary>
/// None is 0 and is the default value. Shooter and Tower are the only other values, 1 and 2.
/// </summary>
public enum UnitJobEnum
{
    None = 0,
    Shooter = 1,
    Tower = 2,
}
/// <summary>
/// No member has an explicit value, so OnClick is 0 and OnToggle is 1. Inserting a member above
/// them would renumber both.
/// </summary>
public enum WinEventType {
    // 按下或点击
    OnClick,
    // 状态改变
    OnToggle
}
/// <summary>
/// No member is 0, so default(TileMenuButtonType) is an unnamed value, and Enum.IsDefined returns
/// false for it.
/// </summary>
public enum TileMenuButtonType {

    //进入城市
    EnterCity = 1,

    //建造
    ToBuild = 2,

    //战令
    ZhanLing = 3,

    //镇压
    ZhenYa = 4,

    //采集
    CaiJi = 5,

    //演习
    YanXi = 6,

    //派遣
    PaiQian = 7,

    //驻守
    ZhuShou = 8,

    //标记
    BiaoJi = 9,

    //取消标记
    CancelBiaoJi = 10,

    //放弃
    FangQi = 11,

    //取消放弃
    CancelFangQi = 12,

    //联盟标记
    UnionBiaoJi = 13,

    //取消联盟标记
    CancelUnionBiaoJi = 14,

    //宣战
    declareWar = 28,

    //探索
    tansuo = 29,

    /// <summary>
    /// Numbering jumps from CancelUnionBiaoJi (14) to declareWar (28). Any integer from 15 to 27
    /// cast to this type is a value with no name, and its ToString is just the digits.
    /// </summary>
    jielue = 30,
};
/// <summary>
/// Values are implicit from 0, in the order written: OnClick 0, OnDown 1, OnEnter 2, OnExit 3, OnUp
/// 4, OnSelect 5, OnUpdateSelect 6.
/// </summary>
public enum UIEventType {

    OnClick,
    // 按下或点击
    OnDown,
    // 进入
    OnEnter,
    // 退出
    OnExit,
    // 放开
    OnUp,
    // 选中状态改变,
    OnSelect,

    OnUpdateSelect,
}
/// <summary>
/// Implicit numbering gives Click 0, Enter 1, Exit 2, Down 3, Up 4, Drag 5, EndDrag 6, BeginDrag 7
/// and Drop 8. EndDrag sits before BeginDrag, so ordering by value does not follow the order in
/// which a drag happens.
/// </summary>
public enum ZUIEventType
{
    //点击事件
    Click,
    // 进入
    Enter,
    // 退出
    Exit,
    // 按下
    Down,
    // 放开
    Up,

    Drag,

    EndDrag,

    BeginDrag,

    Drop
};
/// <summary>
/// None has no explicit value and comes first, so it is 0, just below the explicit 1 of PVPIn.
/// </summary>
public enum TimeCountDownTypeEnum
{
    None,
    PVPIn = 1,
    PVPOut = 2,
    NormalFight = 3,

}
/// <summary>
/// Values are implicit: SDKBuildIn_First 0, SDKBuildIn 1, Need 2, NoNeed 3, QuickSDK 4. The default
/// value of this type is therefore SDKBuildIn_First, not a neutral member.
/// </summary>
public enum SplashType
{
    SDKBuildIn_First,
    SDKBuildIn,
    Need,
    NoNeed,
    QuickSDK
}
/// <summary>
/// Implicit values run None 0, Force 1, Self 2, Break 3. The default is None.
/// </summary>
public enum StateExitEnum
{
    //无状态退出
    None,
    //强制退出
    Force,
    //自身退出
    Self,
    //由其他状态推出
    Break
}
/// <summary>
/// Values are implicit from 0 in the order written, so None is 0, UseItem is 5 and NotSkip is 8.
/// </summary>
public enum TriggerTypeEnum { None, Button, Level, Scene, View, UseItem, Story, Task, NotSkip }
/// <summary>
/// Values are implicit: normal 0, decompose 1, unableDecompose 2, heroStudy 3.
/// </summary>
public enum SkillDetailHandle { normal, decompose, unableDecompose, heroStudy }
//服务器返回码定义
public enum ServerResultEnum
{
    // 成功
    CODE_SUC = 0,
    //服务器异常
    CODE_SERVER_EXCEPTION = 100001,
    //未登录
    CODE_HAVENT_LOGIN = 100002,
    //重连失败：不是这个session或数据错误
    CODE_RECONNECT_FAIL_NO_THIS_OLD_SESSION = 100003,
    //账号在其他地方登陆
    CODE_RELOGIN_BY_OTHER = 100004,
    //客户端版本号错误
    CODE_CLIENT_EDITION_ERROR = 100005,
    //系统已满，无法连接
    CODE_SYS_FULL_CONNECTION = 100006,
    //系统拒绝连接
    CODE_SYS_REFUSE_CONNECTION = 100007,
    //操作不存在
    CODE_CMD_EXEC_OP_ERROR_CMD = 100008,
    //参数为空
    CODE_INVOKE_PARAM_ERR = 100009,
    //跨服错误
    CODE_ACROSS_ERROR = 100010,
    //请求过快
    CODE_MSG_QUICKLY = 100011,
    //登陆state
    CODE_LOGIN_INVALID = 100012,
    /// <summary>
    /// Codes are grouped by their leading digits: 100xxx general, 101xxx registration, 102xxx
    /// login, 103xxx player actions, 105xxx depot, and so on up to 119xxx. Within each group the
    /// last three digits count up from 001. An integer that has no member here, such as 101013,
    /// still casts to this type but has no name.
    /// </summary>
    CODE_SERVERID_ERROR = 100013,
    CODE_INNER_CALLBACK_ING = 100014,
    CODE_INTERFACE_OLD = 100015,
    CODE_LOGINING = 100016,
    CODE_CAN_NOT_TEST = 100017,
    CODE_CAN_NOT_LOGIN = 100018,
    CODE_OUT_OF_TIME = 100019,
    /// <summary>
    /// CODE_ALREADY_GET (100020) is the last general code. The next value is 101001, so 100021 to
    /// 101000 are unnamed.
    /// </summary>
    CODE_ALREADY_GET = 100020,
    /**
     * 用户注册：1－开始
     */
    //登陆开始：用户名为空
    CODE_REG_FAIL_NO_NAME = 101001,
    //登陆开始：密码为空
    CODE_REG_FAIL_NO_PSD = 101002,
    //登陆开始：用户名为格式错误
    CODE_REG_ERR_NAME_ERR = 101003,
    //登陆开始：密码格式错误
    CODE_REG_ERR_PSD_ERR = 101004,
    //登陆开始，用户名已存在
    CODE_REG_ERR_SAME_NAME = 101005,
    //注册参数错误
    CODE_REG_PARAM_ERR = 101006,
    //注册过程发生错误
    CODE_REG_ERR = 101007,
    //密码长度问题
    CODE_REG_PWD_LENGTH = 101008,
    //注册2次密码不一致
    CODE_REG_DOUBLE_PWD = 101009,
    //这个设备已经注册过游客，不能再注册游客
    CODE_REG_NOT_MYPHONE = 101010,
    //IMEI错误
    CODE_REG_IMEI_ERR = 101011,
    //IMEI已经使用
    CODE_REG_IMEI_USED = 101012,
    //对应的用户名帐号数据出错！无法绑定！
    CODE_REG_BIND_UNAME_ERR = 101014,
    //已经绑定过账号
    CODE_REG_ALREADY_BINDED = 101015,
    //mac地址为空
    CODE_REG_MAC_NULL = 101016,
    /**
     * 用户登陆
     */
    //登陆开始：用户名为空
    CODE_LOGIN_NO_NAME = 102001,
    //登陆开始：密码为空
    CODE_LOGIN_NO_PSD = 102002,
    //登陆开始：这个用户不存在
    CODE_LOGIN_NO_USR = 102003,
    //密码错误
    CODE_LOGIN_PSD_ERR = 102004,
    //用户已经登陆
    CODE_LOGIN_ALREADY_LOGIN = 102005,
    //登陆过快
    CODE_LOGIN_LOGIN_TOO_FAST = 102006,
    //该用户名下不存在该角色
    CODE_LOGIN_LOAD_PLAYER_NO_PLAYER = 102007,
    //创建角色不存在用户
    CODE_LOGIN_CREATE_USER_NOT_EXISTS = 102008,
    //创建角色已经存在该角色
    CODE_LOGIN_CREATE_PLAYER_ALREADY_EXISTS = 102009,
    //登录过程参数错误
    CODE_LOGIN_PARAM_ERR = 102010,
    //重命名已经存在相同名称
    CODE_LOGIN_CREATE_PLAYER_SAME_NAME = 102011,
    //创建角色英雄id参数错误
    CODE_LOGIN_CREATE_PLAYER_NOT_HERO_CID = 102012,
    //账号被封禁
    CODE_LOGIN_PLAYER_STOCK = 102013,
    //用户名包含限制文字
    CODE_LOGIN_PLAYER_NAME_ERR = 102014,
    //用户名包含限制文字
    CODE_LOGIN_USR_NAME_ERR = 102015,
    //账号被冻结
    CODE_LOGIN_PLAYER_FROZEN = 102016,
    //该账号在其他服登陆
    CODE_OTHER_SERVER_LOGIN = 102017,
    //登陆过程超时，需要重新登陆
    CODE_LOGIN_SESSION_TIMEOUT = 102018,
    //昵称长度不符合要求
    CODE_LOGIN_PLAYER_NAME_LENGTH_ERR = 102019,
    //角色只能有唯一一个，品控保证
    CODE_LOGIN_PLAYER_MORE_THAN_ONE = 102020,
    /// <summary>
    /// CODE_LOGIN_USR_PWD_ERR (102021) closes the login block. The player block below starts at
    /// 103001 and skips 103003 to 103005 and 103012 to 103014.
    /// </summary>
    CODE_LOGIN_USR_PWD_ERR = 102021,
    /**
     * 玩家操作
     */
    //元宝不足
    CODE_PLAYER_OP_TREAUSRE_MINUS = 103001,
    //铜钱不足
    CODE_PLAYER_OP_MONEY_MINUS = 103002,
    //功能类型不存在
    CODE_PLAYER_OP_NO_FUNCTIONTYPE = 103006,
    //消耗类型不存在
    CODE_PLAYER_OP_NO_COST_TYPE = 103007,
    //玩家被禁言
    CODE_PLAYER_OP_BAKSPEAK = 103008,
    //mana不足
    CODE_PLAYER_OP_POWER_MINUS = 103009,
    //玩家等级不能达到
    CODE_PLAYER_OP_LEVEL_MINUS = 103010,
    //背包空格子不足
    CODE_PLAYER_OP_DEPOT_MINUS = 103011,
    //mana满，补充无效
    CODE_PLAYER_OP_POWER_ENOUGH = 103015,
    /**
     * 副本
     */
    CODE_PLAYER_GATE_NOT_EXIST = 104001,
    //地图等级不满足（未解锁)
    CODE_PLAYER_GATE_NOT_UNLOCK = 104002,
    //副本次数不够
    CODE_PLAYER_GATE_NOT_TIMES = 104003,
    //背包查询出错，goodsType不正确
    CODE_DEPOT_OP_TYPES_ERR = 105001,
    //空物品
    CODE_DEPOT_OP_GOODS_NIL = 105002,
    //移除不存在的物品，出现错误
    CODE_DEPOT_OP_REMOVE_FAIL = 105003,
    //物品参数错误
    CODE_DEPOT_OP_GOODSNUM_ERR = 105004,
    //物品数量太多--已经很友好了，太暴力了
    CODE_DEPOT_OP_GOODSNUM_2_MUCH = 105005,
    //小格子，背包要满了
    CODE_DEPOT_OP_ADD_CAPACITY_ERR_S = 105006,
    //大格子，背包要满了
    CODE_DEPOT_OP_ADD_CAPACITY_ERR_B = 105007,
    //背包格子扩展位置错误
    CODE_DEPOT_OP_CAPACITY_INDEX_ERR = 105008,
    //背包空间不足
    CODE_DEPOT_OP_CAPACITY_NOT_ENOUGH = 105009,
    //物品不是装备
    CODE_DEPOT_OP_GOODS_IS_NOT_EQUIP = 105010,
    //物品不是在背包
    CODE_DEPOT_OP_GOODS_IS_NOT_IN_BAG = 105011,
    //物品未被装备
    CODE_DEPOT_OP_GOODS_IS_NOT_EQUIPED = 105012,
    //装备等级不满足
    CODE_DEPOT_OP_EQUIP_LV_NOT_ENOUGHT = 105013,
    //该装备与人物职业不符合
    CODE_DEPOT_OP_EQUIP_JOB_ERR = 105014,
    //背包物品不能放到仓库里面
    CODE_DEPOT_OP_CAN_NOT_SOCKET_GOODS_IN_WH = 105015,
    //顺序编号错误
    CODE_DEPOT_OP_SOCKET_INDEX_ERR = 105016,
    //有已经开过的孔
    CODE_DEPOT_OP_CONT_REPLACE_SOCKET = 105017,
    //金刚钻数目不足
    CODE_DEPOT_OP_JGZ_NUM_NOT_ENOUGHT = 105018,
    //这里有已经开过的孔，不能重复开启
    CODE_DEPOT_OP_CONT_REOPEN_SOCKET = 105019,
    //宝石配置ID是错误的
    CODE_DEPOT_OP_GEM_ID_ERR = 105020,
    //宝石数目不足
    CODE_DEPOT_OP_GEM_NOT_ENOUGHT = 105021,
    //装备强化等级满了，不能再强化了
    CODE_DEPOT_OP_CANT_STENGTHEN_LV_MAX = 105022,
    //装备强化失败--炸装备
    CODE_DEPOT_OP_STENGTHEN_FAIL = 105023,
    //强化石数目不足
    CODE_DEPOT_OP_LUCKY_GEM_NOT_ENOUGHT = 105024,
    //强化石编号错误
    CODE_DEPOT_OP_LUCKY_GEM_IDS_ERR = 105025,
    //装备不能被分解
    CODE_DEPOT_OP_CANT_DECOMPOSE = 105026,
    //装备已经被装备了，不能分解
    CODE_DEPOT_OP_CANT_DECOMPOSE_EQUIPED = 105027,
    //装备孔上有宝石，不能分解
    CODE_DEPOT_OP_CANT_DECOMPOSE_HAVE_GEM = 105028,
    //替换宝石数量不足
    CODE_DEPOT_OP_REPLACE_GEM_NOT_ENOUGH = 105029,
    //替代属性不能为空
    CODE_DEPOT_OP_NO_REPLACE_ATTS_REPLACE = 105030,
    //没有配方
    CODE_DEPOT_OP_NO_FORMULA = 105031,
    //合成原材料不足
    CODE_DEPOT_OP_COMBINE_METRALS_NOT_ENOUGHT = 105032,
    //合成数量错误
    CODE_DEPOT_OP_COMBINE_NUM_ERR = 105033,
    //转换资源不足
    CODE_DEPOT_OP_TRANS_NOT_ENOUGHT = 105034,
    //转换品质等级错误，现在只支持3级
    CODE_DEPOT_OP_TRANS_TYPE_ERR = 105035,
    //该物品类型不允许使用
    CODE_DEPOT_OP_GANT_USE_GOODS_TYPE = 105036,
    //金币不足
    CODE_DEPOT_OP_GKEY_NOT_ENOUGHT = 105037,
    //buff不能同时生效
    CODE_DEPOT_OP_BUFF_CANT_ADD = 105038,
    //不是勋章
    CODE_DEPOT_OP_ISNOT_RUNES = 105039,
    //身上已存在勋章
    CODE_DEPOT_OP_HAS_SAME_TYPE_RUNES = 105040,
    //勋章不足，无法合成
    CODE_DEPOT_OP_CANT_COMBINE = 105041,
    //不能装备该装备
    CODE_DEPOT_OP_CANT_TAKE_EQUIP = 105042,
    //孔上有宝石，不能开始
    CODE_DEPOT_OP_CONT_REMOVE_GEM = 105043,
    //开启的孔的数目越界
    CODE_DEPOT_OP_GEM_SOCKET_MAX = 105044,
    //这个孔不能镶嵌宝石
    CODE_DEPOT_OP_GEM_SOCKET_NOT_OPEN = 105045,
    //已经有宝石了，该孔不能镶嵌
    CODE_DEPOT_OP_GEM_SOCKET_HAS_GEM = 105046,
    //宝石类型错误
    CODE_DEPOT_OP_GEM_TYPE_ERR = 105047,
    //该物品已经过期了
    CODE_DEPOT_OP_GOODS_EXPIRED = 105048,
    //没配方，什么都得不到了
    CODE_DEPOT_OP_NOT_HAVE_FORMULA = 105049,
    //学习过配方了
    CODE_DEPOT_OP_LEARNED_FORMULA = 105050,
    //该装备不能重铸
    CODE_DEPOT_OP_EQUIP_CANT_RECALC = 105051,
    //不能把任务物品放到仓库
    CODE_DEPOT_OP_CANT_PUT_TSK_GOODS_2WH = 105052,
    //任务道具不能出售
    CODE_DEPOT_OP_CANT_SELL_TSK_GOODS = 105053,
    //保存的宝石编号错误
    CODE_DEPOT_OP_SAVE_GEM_IDS_ERR = 105054,
    /// <summary>
    /// Depot codes run without gaps from 105001 up to 105072.
    /// </summary>
    CODE_DEPOT_OP_SAVE_GEM_NOT_ENOUGHT = 105055,
    CODE_DEPOT_OP_LV_NOT_ENOUGHT = 105056,
    //没有附魔属性
    CODE_DEPOT_OP_HAVE_NOT_ENCHANT = 105057,
    //没有该附魔属性
    CODE_DEPOT_OP_ENCHANT_NOT_EXISTS = 105058,
    //属性达到了最高等级
    CODE_DEPOT_OP_ENCHANT_LV_MAX = 105059,
    //祝福度不足
    CODE_DEPOT_OP_ENCHANT_EXP_NOT_ENOUGHT = 105060,
    //物品不是附魔卷轴
    CODE_DEPOT_OP_ISNOT_ENCHANT_SCROLL = 105061,
    //附魔卷轴与装备部位不对应
    CODE_DEPOT_OP_ENCHANT_SCROLL_PART_ERR = 105062,
    //占据重复属性
    CODE_DEPOT_OP_ENCHANT_SCROLL_DUP = 105063,
    //配方不匹配
    CODE_DEPOT_OP_FORMULA_ERR = 105064,
    /// <summary>
    /// From 105065 on, the depot codes carry no comments, so their numbers are the only way to tell
    /// them apart in a raw server result.
    /// </summary>
    CODE_DEPOT_OP_MAX_LV = 105065,
    CODE_DEPOT_OP_NEED_STRENGTH_STONE = 105066,
    CODE_DEPOT_OP_GEM_FULL = 105067,
    CODE_DEPOT_OP_GEM_NOT_EXIST = 105068,
    CODE_DEPOT_OP_TAKEOUT_GEM_NOT_ENOUGH = 105069,
    CODE_DEPOT_OP_PET_FRAG_NOT_ENOUGH = 105070,
    CODE_DEPOT_OP_SPACE_NOT_ENOUGH = 105071,
    CODE_DEPOT_OP_NOT_ENOUGH = 105072,
    /**
     * 副本
     */
    //关卡不存在
    CODE_GATE_NO_INFO = 106001,
    //关卡检验错误
    CODE_GATE_CHECK_ERROR = 106002,
    /**
     * 技能错误
     */
    //等级不满足，不能升级技能
    CODE_SKILL_NEED_LV = 107001,
    //身上元宝不能升级技能
    CODE_SKILL_NEED_COST = 107002,
    //升级次数有限制
    CODE_SKILL_NEED_TIMES = 107003,
    /**
     * 任务系统
     */
    //任务未完成
    CODE_TASK_NOT_FINISH = 108001,
    /**
     * 好友系统
     */
    //好友操作：添加好友，玩家名为空
    CODE_FRIEND_OP_NOT_USERNAME = 109001,
    //好友不存在
    CODE_FRIEND_OP_NOT_FRIEND = 109002,
    //已经是好友了
    CODE_FRIEND_OP_YES_FRIEND = 109003,
    //不是对方好友
    CODE_FRIEND_OP_NOT_ADD_FRIEND = 109004,
    //源玩家不是目标玩家好友
    CODE_FRIEND_OP_NOT_ADD_MY = 109005,
    //自己没有屏蔽这位好友
    CODE_FRIEND_OP_NOT_SHIELD_MY = 109006,
    //目标玩家已经被屏蔽了！
    CODE_FRIEND_OP_SHIELDED_PLAYER = 109007,
    //目标玩家不在屏蔽列表中
    CODE_FRIEND_OP_NOT_SHILED_PLAYER = 109008,
    //说该玩家不在屏蔽列表中
    CODE_FRIEND_OP_NOT_SHIELDED = 109009,
    //已经申请过，等待对方同意。
    CODE_FRIEND_OP_ALREADY_APPLIED = 109010,
    //自己没有申请过对方好友
    CODE_FRIEND_OP_NOT_APPLIED = 109011,
    //好友不在线，不能赠送
    CODE_FRIEND_OP_NOT_ONLINE = 109012,
    //已经赠送过，不能重复赠送
    CODE_FRIEND_OP_ZHUFU_SEND = 109013,
    //发送的玩家不存在
    CODE_FRIEND_OP_ZHUFU_NOT_EXIST = 109014,
    //接受的玩家赠送记录满了
    CODE_FRIEND_OP_ZHUFU_REC_FULL = 109015,
    // 对方好友数达到上限
    CODE_FRIEND_OP_TGT_FRIEND_FULL = 109016,
    /**
     * 邮件系统
     */
    //邮件系统操作，发送邮件，但玩家为空
    CODE_MAIL_OP_NOT_USERNAME = 110001,
    /**
     * PVP系统
     */
    CODE_PVP_OP_TIMES_NEED = 111001,
    /// <summary>
    /// PVP results take 111001 to 111003 with no gaps.
    /// </summary>
    CODE_PVP_OP_CAN_NOT_FIGHT_SELF = 111002,
    CODE_PVP_OP_CAN_NOT_BUY_PVP_TIMES = 111003,
    /**
     * 宠物系统
     */
    //宠物灵丹不足(一次)
    CODE_PET_OP_SPIRIT_STONE_NOT_ENOUGH = 112001,
    //宠物灵丹不足(小灵丹)
    CODE_PET_OP_FOOD_NOT_ENOUGH = 112002,
    //缺少配置
    CODE_PET_OP_CFG_ERR = 112003,
    //连续金币喂养上限
    CODE_PET_OP_GOLD_FEED_LIMIT = 112004,
    //宠物碎片不存在或为零
    CODE_PET_OP_FRAGMENT_NIL = 112005,
    //宠物不是战斗位
    CODE_PET_OP_NOT_FIGHT = 112006,
    //品质对应等级限制
    CODE_PET_QUALITY_LIMIT_LV = 112007,
    //连续金币培养员上限
    CODE_PET_OP_GOLD_CLEANUP_LIMIT = 112008,
    //免费喂食金币数量不足
    CODE_PET_FREE_FEED_NUM_LIMIT = 112009,

    // 出战数量达到等级上限
    CODE_PET_FIGHT_NUM_LIMIT = 112010,
    // 未开启
    CODE_PET_NOT_OPEN = 112011,
    // 无法进行魂力操作
    CODE_PET_MAX_SOUL = 112012,
    // 传承对象没有或数量不足
    CODE_PET_CHUAN_CHENG_NO_TRE = 112013,

    // 宠物无法进行传承
    CODE_PET_CHUAN_CHENG_NO_CAN = 112014,
    /**
     * 用户签到
     */
    //已经签到过了
    CODE_REWARD_OP_HAD_SIGN = 113001,
    //签到配置错误
    CODE_REWARD_OP_DAY_SIGN_CFG_ERR = 113002,
    //连续签到 配置错误
    CODE_REWARD_OP_LIAN_XU_SIGN_CFG_ERR = 113003,
    //奖励已经全部领取了
    CODE_REWARD_OP_LIAN_XU_HAD_GET = 113004,
    //连续签到天数不足
    CODE_REWARD_OP_LIAN_XU_NOT_ENOUTH = 113005,
    /**
     * 膜拜系统 *
     */
    // 普通膜拜次数达到上限
    CODE_WORSHIP_NORMAL_TIMES_LIMIT = 114001,
    // 高级膜拜次数达到上限
    CODE_WORSHIP_GRAND_TIMES_LIMIT = 114002,
    /**
     * 开采奴隶
     */
    // 暂无奴隶
    CODE_MINE_CAN_NOT_HARRY = 115001,
    // 奴隶数量已达上限
    CODE_MINE_SLAVE_NUM_LIMIT = 115002,
    // 无矿
    CODE_MINE_NO_ITEMS = 115003,
    /**
     * 家族系统
     */
    //玩家繁荣度不满足
    CODE_FAMILY_LV_NEED = 116001,
    //玩家已经有家族
    CODE_FAMILY_ALREADY_IN = 116002,
    //家族名称不能为空
    CODE_FAMILY_NAME_IS_NULL = 116003,
    //家族名字无效
    CODE_FAMILY_NAME_IS_INVALID = 116004,
    //名称已经被使用
    CODE_FAMILY_NAME_IS_USED = 116005,
    //还没有加入家族
    CODE_FAMILY_NOT_JOINED = 116006,
    //已经有申请中的家族
    CODE_FAMILY_ALREADY_APPLIED = 116007,
    //已经加入其它家族
    CODE_FAMILY_ALREADY_IN_OTHER = 116008,
    /**
     * 累计登陆系统
     */
    //达成条件的日期不存在
    CODE_ACHIVE_DAY_NOT_EXSISTS = 117001,
    //不能领取未来几天的累积
    CODE_ACHIVE_CAN_NOT_GAIN_NEXT_DAY_ACHIVE = 117002,
    //目前还没有达成条件奖励
    CODE_ACHIVE_NOT_FINISH = 117003,
    /**
     * 礼品兑换验证系统
     */
    //兑换码不存在
    CODE_CDKEY_NOT_EXSISTS = 118001,
    //兑换码已使用
    CODE_CDKEY_IS_USED = 118002,
    //兑换类型已使用
    CODE_CDKEY_TYPE_IS_USED = 118003,
    /**
     * 红蓝系统
     */
    //出现了重复的关系
    CODE_EXISIT_BLANK_RELATION = 119001,
    //不能将自己加入黑名单
    CODE_CANT_ADD_SELF_BLANK_RELATION = 119002,
    //不存在该关系
    CODE_DONT_EXIST_BLANK_RELATION = 119003,
}
/// <summary>
/// The only member is GameServer at 0, which is also default(ServerType).
/// </summary>
public enum ServerType
{
    GameServer = 0,
}
/// <summary>
/// BeginNone (0) and EndNone (10) bracket the named systems, which fill 1 through 9 without gaps. A
/// system added before EndNone would need EndNone renumbered for it to stay one past the last
/// entry.
/// </summary>
public enum SystemName
{
    BeginNone = 0,
    XianJianDaHui = 1,
    DuoBao = 2,
    DuoRenFuBen = 3,
    QianCengTa = 4,
    DuoRenDuiJue = 5,
    RenWu = 6,
    YiXiuGe = 7,
    HuoDong = 8,
    LingChong = 9,
    EndNone = 10
}
/// <summary>
/// Values are implicit: CommonView 0, ItemView 1, EquipView 2.
/// </summary>
public enum ViewEnum
{ 
    CommonView,
    ItemView,
    EquipView
}
/// <summary>
/// Invalid is 0 and so is the default. The four real states take 1 to 4.
/// </summary>
public enum TaskStatus
{
    Invalid = 0,
    OverFinishGet = 1,
    OverFinishUnget = 2,
    OverUnfinish = 3,
    Unover = 4,
}
/// <summary>
/// Only titanium has an explicit value; each later member counts up by one from it. So crystal is
/// 2, H2 is 3, water is 4 and energy is 5, and no member is 0.
/// </summary>
public enum resType
{
    titanium = 1,   //钛金
    crystal,        //晶体
    H2,         //氢气
    water,          //水
    energy          //能量
}
/// <summary>
/// For res1 to res9 the value is 15 minus the digit; for example, res9 is 6 and res1 is 14. res10
/// breaks that pattern at 15, and barrier follows at 16.
/// </summary>
public enum mapTileType
{
    zhucheng = 0,
    fencheng = 1,
    chengqu = 2,
    bingzhan = 3,
    baolei = 4,
    shaosuo = 5,
    res9 = 6,
    res8 = 7,
    res7 = 8,
    res6 = 9,
    res5 = 10,
    res4 = 11,
    res3 = 12,
    res2 = 13,
    res1 = 14,
    res10 = 15,
    barrier = 16,
    /// <summary>
    /// cityZjd shares 0 with zhucheng, so the two compare equal. Enum.ToString on 0 may return
    /// either name, because .NET does not fix which alias it picks.
    /// </summary>
    cityZjd = zhucheng
};
/// <summary>
/// The callback takes no arguments and returns nothing, so a handler learns nothing from the call
/// itself about what finished loading.
/// </summary>
public delegate void resUpdateCallBack();		        // 创建资源加载完成后的回调

/// <summary>
/// birthplace is 0 and is therefore the default value.
/// </summary>
public enum TroopStatusDisplayType
{
    /// <summary>
    /// 据点
    /// </summary>
    birthplace = 0,
    /// <summary>
    /// 驻外
    /// </summary>
    outstation = 1
}

/// <summary>
/// 技能触发类型
/// </summary>
public enum SkillTriggerType
{
    /// <summary>
    /// No member is 0, so default(SkillTriggerType) has no name.
    /// </summary>
    skills = 1,
    effects = 2,
    buffs = 3
}

/// <summary>
/// 技能模型类型
/// </summary>
public enum SkillModelType
{
    /// <summary>
    /// 能查询到技能的配置数据
    /// </summary>
    config = 0,

    /// <summary>
    /// 只能查询到技能ID数组
    /// </summary>
    skillPool = 1,

    /// <summary>
    /// 预留：有修改的技能数据
    /// </summary>
    userHeroSkill = 2
}

/// <summary>
/// boolType is 0, so an uninitialised field of this type reads as boolType. Every member has an
/// explicit value from 0 to 4.
/// </summary>
public enum valueTypeEnum
{
    boolType = 0,
    intType = 1,
    floatType = 2,
    doubleType = 3,
    stringType = 4
}

/// <summary>
/// skill (1) and effect (2) share their integers with skills and effects in SkillTriggerType.
/// Casting between the two types through int keeps those two meanings, but SkillTriggerType.buffs
/// (3) has no counterpart here.
/// </summary>
public enum WarSkillEffectTypeEnum {
    skill = 1,
    effect = 2
}

/// <summary>
/// After Base (100), values step by 200 from Nor_Action (200) to NotOps_Obstacle (1400). Enums
/// compare by their underlying int, so Obstacle (800) is less than Skill_Obstacle (1000), and
/// Skill_Obstacle is less than Control_Obstacle (1200).
/// </summary>
public enum UnitSateLayerEnum
{
    None = 0,
    Base = 100,
    Nor_Action = 200,
    Advance_Action = 400,
    Skill_Action = 600,
    Obstacle = 800,
    Skill_Obstacle = 1000,
    Control_Obstacle = 1200,
    NotOps_Obstacle = 1400,
    /// <summary>
    /// At 10000, Absolute is greater than every other member, and also greater than any unnamed
    /// value between 1400 and 10000.
    /// </summary>
    Absolute = 10000
}

/// <summary>
/// Right is 0 and so is the default layout.
/// </summary>
public enum UILayout
{
    Right = 0,
    Left = 1,
    Top = 2,
    Bottom = 3,
    Center = 4
}

/// <summary>
/// HUD is 0 and is the default. Hold (6) is the highest value.
/// </summary>
public enum UILayer
{
    HUD = 0,
    Popup = 1,
    Notice = 2,
    Loading = 3,
    Effect = 4,
    Guide = 5,
    Hold = 6 //占位   暂时作为2级游戏弹框使用
}
/// <summary>
/// No member is 0. Odd values are the LEFT positions and even values the RIGHT positions, paired by
/// row: TOP 1 and 2, MID 3 and 4, BOT 5 and 6.
/// </summary>
public enum TOOLBAR_POS{
SMPC_QUICK_SDK_TOOLBAR_TOP_LEFT=1,
SMPC_QUICK_SDK_TOOLBAR_TOP_RIGHT=2,
SMPC_QUICK_SDK_TOOLBAR_MID_LEFT=3,
SMPC_QUICK_SDK_TOOLBAR_MID_RIGHT=4,
SMPC_QUICK_SDK_TOOLBAR_BOT_LEFT=5,
SMPC_QUICK_SDK_TOOLBAR_BOT_RIGHT=6
};
