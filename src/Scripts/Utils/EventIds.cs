/*
 * Integer event ids from 101000 to 101370 for input, battle, bag, guild, chat, network, login,
 * map, mail and union notifications. Every member carries an explicit number, so moving or
 * deleting a line never renumbers the others. Most numbers belong to one member, but a block near
 * the end gives second names to ids already defined, so two naming styles resolve to the same
 * number.
 */
using UnityEngine;

/// <summary>
/// The underlying type is int. A cast such as (EventId)101500 compiles and yields a value with no
/// name: its ToString prints just the digits, and Enum.IsDefined returns false for it, so the enum
/// does not check plain ints that are cast to it.
/// </summary>
public enum  EventId
{
    /// <summary>
    /// C# accepts a repeated number in an enum without warning, so a new member that reuses any
    /// value here would silently become indistinguishable from the older one to every listener.
    /// </summary>
    LeftMouseClicked    = 101000,
    RightMouseClicked   = 101001,
    DirectionHold       = 101002,
    FingerDown          = 101003,
    FingerUP            = 101004,


    /// <summary>
    /// Monster, Player, Boss and Other take 101005 to 101008 and are followed at once by the hero,
    /// pet and combo update ids at 101009 to 101011.
    /// </summary>
    Monster             = 101005,
    Player              = 101006,
    Boss                = 101007,
    Other               = 101008,
    UpdateHeroInfo      = 101009,
    UpdatePetInfo       = 101010,
    UpdateComboInfo     = 101011,   // 暂时没用

    /// <summary>
    /// Boss display and countdown ids take 101012 to 101016, just ahead of the skill, check-result
    /// and buff ids at 101017 to 101021.
    /// </summary>
    ShowBossName        = 101012,
    ShowBossTopHp       = 101013,
    HideBossTopHp       = 101014,
    BeginCountDown      = 101015,
    ShowVictoryCountDown = 101016,
    BattleUseSKill       = 101017,     //  战斗场景里使用技能
    BATTLE_BOSS_USE_BIG_SKILL = 101018,
    BattleCheckResult = 101019,
    BattleAddBuff = 101020,
    BattleRemoveBuff = 101021,

    FightPowerChange    = 101022,
    
    /// <summary>
    /// GuideEventId has a member with this same name at 5000018. The enums are separate types, so
    /// converting between them needs an explicit cast, and the numbers never match.
    /// </summary>
    SectionAnimationEnd = 101023,
    RefreshBoxState = 101024,

    UpdatePanelSpecialSkill = 101025,
    UpdatePanelNormalSkill = 101026,
    SelectedOneSkill       = 101027,


    /// <summary>
    /// Character creation results form a pair, with failure at 101028 first and success at 101029
    /// second.
    /// </summary>
    CreateCharFailed     = 101028,
    CreateCharSucceed    = 101029,

	PropertyChanged     = 101030,

	JumpTableIdx		= 101031,	// 跳转到指定的tab
	EnergePracticeTimeChanged = 101032,	// 精力修炼时间改变了

	/// <summary>
	/// Bag ids fill 101033 to 101043 with no gap, so a new bag id cannot go inside this run without
	/// taking a number already used by another feature.
	/// </summary>
	Package_Refresh				    = 101033,	    // 背包界面刷新
	Package_Strength_Succedd	    = 101034,	    // 强化成功
	Package_Refine_Succedd			= 101035,	    // 精炼成功
	Package_LingHunJiTanToggle	    = 101036,	    // 魂技装备选中
	BagItemUseSuccedd			    = 101037,	    // 使用道具后，背包里的道具改变了
	BagItemSelectChange			    = 101038,	    // 选中的道具列表发生设备改变
	BagItemQiangHuaXuanZe		    = 101039,	    // 强化卷轴选择
	BagItemQiangHuaQuXiaoXuanZe	    = 101040,	    // 强化卷轴取消选择
	QiangHuaXuanZeOK			    = 101041,	    // 强化卷轴确定
	BagNewEquipGet				    = 101042,	    // 获取新装备
    BagArranged                     = 101043,       // 背包整理

    AwakeInfoChanged                = 101044,

    FragmentScaleCountChange        = 101045,           // 出现副本进度变化

    /// <summary>
    /// Guild ids run unbroken from 101046 to 101062. GuildCureSuccess sits outside that run at
    /// 101171, so a range test over 101046 to 101062 would not include it.
    /// </summary>
    GuildCreated                    = 101046,           //帮会创建成功
    GuildInfoChanged                = 101047,           //帮会个人资料数据刷新
    GuildPrayReward                 = 101048,           //祈福获得奖励
    GuildUpdateShopItem             = 101049,           //帮会刷新商店列表
    GuildBuyItemSuccess             = 101050,           //帮会购买商店成功
    GuildDissolved                  = 101051,           //帮会解散
    GuildMembersChanged             = 101052,           //帮会成员列表刷新
    GuildListChanged                = 101053,           //帮会列表刷新

    GuildBuildLobbySuccess          = 101054,
    GuildBuildingUpdated            = 101055,
    GuildAuthorityChanged           = 101056,
    GuildPrayNumChanged             = 101057,
    GuildRankListChange              = 101058,
    GuildPetInfo                    = 101059,
    GuildImpeachStatus              = 101060,
    GuildImpeach                    = 101061,
    GuildImpeachDisagree            = 101062,

    // 神器相关事件
    ArtifactInfoChange                = 101063,         // 神器信息改变，写到这，以一组集合告知有变化
    /// <summary>
    /// ArtifactSpiritChange is 101064, one above ArtifactInfoChange. Artifact ids end at 101069,
    /// and assignment ids begin at 101070.
    /// </summary>
    ArtifactSpiritChange              = 101064,       // 神器之灵发生变化
    ArtifactExpChange                 = 101065,       // 神器经验变化
    ArtifactSpiritIndexChange         = 101066,     // 神器之灵所选位置记录发生变化
    ArtifactSpiritSelect              = 101067,         // 设定的神器之灵在列表中被选中的情况速度
    ArtifactHeChengResult             = 101068,        // 神器合成返回结果
    ArtifactBingJieBaoJi              = 101069,

    // 悬赏相关事件

    AssignmentUpdate                 = 101070,             // 悬赏信息状态的改变,一个小项悬赏状态变化
    /// <summary>
    /// With AssignmentUpdate at 101070 and AssignmentIntervalWithNPC at 101072, the assignment
    /// group is three consecutive ids.
    /// </summary>
    AssignmentAwarding               = 101071,	            //有悬赏任务完成，可以直接领取奖励
    AssignmentIntervalWithNPC        = 101072,

    // 好友系统事件
    FriendList_Refresh                = 101073,             // 刷新好友列表界面中的显示列表
    /// <summary>
    /// The friend-list refresh ids run 101073 to 101076, and each list has its own id.
    /// </summary>
    RecommendFriend_Refresh           = 101074,             // 刷新推荐好友列表
    ReceiveFriend_Refresh             = 101075,          // 刷新收到好友列表
    AddFriend_Refresh                 = 101076,           // 刷新添加好友界面

    // vip相关数据
    VIPInfoChanged                    = 101077,          // VIP等级改变

    // 商店相关事件

    ShopListChanged                    = 101078,              // 商店列表改变
    /// <summary>
    /// Shop and store ids share the run 101078 to 101082 under both prefixes, so searching for only
    /// one prefix finds part of the group.
    /// </summary>
    StoreNewItemChanged                = 101079,
    ShopLabelChanged                   = 101080,
    StoreJumpToEquip                   = 101081,
    ShopCompound                        = 101082,

    RedSpell                          = 101083,    // 弹出奖励

    // 结婚系统

    Capture_Synthesis_Refresh         = 101084,                // 期晶保管 / 合成页面数据改变
    /// <summary>
    /// Capture ids take 101084 to 101089, starting with the synthesis refresh and ending with the
    /// synthesis result.
    /// </summary>
    Capture_Peace_Time                = 101085,                 // 期晶保间(安全期）数据发生改变
    Capture_Players                   = 101086,                // 被抢亲数据发生改变(抢亲的玩家数据发生改变)
    Capture_Result                    = 101087,                   // 抢亲结果,0单数量不足,1多数量不足,2结婚
    Capture_Five_Result               = 101088,                 // 合成五行返回结果
    Capture_Synthesis_Result          = 101089,

    // 符文系统
    Rune_Refresh                   = 101090,                     // 符文页面刷新了
    Rune_Update_Succedd            = 101091,                     // 符文强化成功，刷新界面

	/// <summary>
	/// RuneQiangHuaXuanze at 101092 follows the two Rune_ ids at 101090 and 101091.
	/// </summary>
	RuneQiangHuaXuanze			   = 101092,
	Finished					   = 101093,                     // 副本界面导航完成
	Change_Practice				   = 101094,                     // 已指引修炼
	Star_Baoxiang                  = 101095,                     // 刷新评星宝箱

	Fame_Refresh				   = 101096,                     // 声望界面(刷新个人信息)
	Praise_Num					   = 101097,                     // 声望界面(刷新夸赞数)

	// 结婚系统
	Mentor_Info					   = 101098,                     // 拜师系统界面
	/// <summary>
	/// Mentor and engagement ids span 101098 to 101102. Each _Info id comes directly before its
	/// _Apply id, and Engagement_PlayerSuitor closes the run.
	/// </summary>
	Mentor_Apply				   = 101099,
	Engagement_Info				   = 101100,                     // 结婚系统界面
	Engagement_Apply			   = 101101,
	Engagement_PlayerSuitor		   = 101102,

	// 时装系统
	Fashion_Change				   = 101103,					// 时装替换
	/// <summary>
	/// Fashion ids take 101103 to 101106, and YXG_ ids follow at 101107 to 101111.
	/// </summary>
	Fashion_ResLock				   = 101104,					// 时装新锁激活
	Fashion_ResFumo				   = 101105,                    // 时装附魔成功
	Fashion_Selected			   = 101106,                    // 选中一个特装/附魔/继承
	
	// 英雄归队
	YXG_Fenjie					   = 101107,                    // 英雄归队界面分解触发
	YXG_Huanyuan				   = 101108,					// 英雄归队界面还原触发
	YXG_Select					   = 101109,					// 英雄归队界面选择项触发
    YXG_FJ0_HY1                    = 101110,                    // 英雄归队界面，当之前选择分解，转而选择还原时，要刷新当前界面中的分解数据
	YXG_AutoSelect				   = 101111,					// 英雄归队界面，当前索引所属的项的被选择状态发生改变

	/// <summary>
	/// CDK_Reward through Pet_Jiantou fill 101112 to 101116. Tower_Yindao at 101115 is far from the
	/// other Tower ids, which start at 101278.
	/// </summary>
	CDK_Reward			   = 101112,					// CDK奖励
	Pet_AutoSub_Battle	   = 101113,					// 自动出战
	Pet_Yindao			   = 101114,				// 新手引导
	Tower_Yindao			   = 101115,
	Pet_Jiantou			   = 101116,					// 剑头引导
	// 聊天
	Chat_Receive            = 101117,                   // 收聊天
	/// <summary>
	/// Chat counters come in pairs, with each Calculate id followed at once by its Changed id:
	/// TeamInfo 101119 and 101120, Siliao 101121 and 101122, Jiayuan 101123 and 101124, Guild
	/// 101125 and 101126, Kuafu 101127 and 101128.
	/// </summary>
	Chat_Count              = 101118,                   // 收聊天
	Chat_TeamInfoNumCalculate   = 101119,               // 统计未读队伍信息
	Chat_TeamInfoNumChanged     = 101120,               // 未读队伍信息改变
	Chat_SiliaoNumCalculate     = 101121,               // 统计未读私聊信息
	Chat_SiliaoNumChanged       = 101122,               // 未读私聊改变
	Chat_JiayuanNumCalculate    = 101123,               // 公司信息统计
	Chat_JiayuanNumChanged      = 101124,               // 公司信息个数改变
	Chat_GuildNumCalculate      = 101125,               // 公会信息统计
	Chat_GuildNumChanged        = 101126,               // 公会信息改变
	Chat_KuafuNumCaculate       = 101127,               // 跨服聊天信号统计
	Chat_KuafuNumChanged        = 101128,               // 跨服聊天信号改变
	Chat_PingbiList             = 101129,               // 刷新屏蔽列表

	Chat_Siliao                 = 101130,               // 私聊
	Chat_Notify					= 101131,				// 聊天界面帮助

	Chat_EmojiSelect			= 101132,					// 选择表情
	Chat_KuafuLight             = 101133,

	DestinationReached			= 101134,				// 目的地到达事件
	MonsterTriggerReached		= 101135,				// 怪物是否进入视野事件

	Net_Connected				= 101136,				// 主网连接成功
	Net_Disconnect				= 101137,				// 主服务器断开网络
	Net_ConnectFailed			= 101138,				// 主服务器网络连接失败
	Net_Error					= 101139,				// 主网络错误
	ClientResError				= 101140,			// 客户端资源错误
	/// <summary>
	/// Each _FS id equals its main-connection id plus 5, because ClientResError sits at 101140
	/// between the two runs. For example, Net_Connected 101136 pairs with Net_Connected_FS 101141,
	/// and Net_Error 101139 with Net_Error_FS 101144.
	/// </summary>
	Net_Connected_FS			= 101141,				// 副网络连接成功
	Net_Disconnect_FS			= 101142,				// 副网络断开
	Net_ConnectFailed_FS		= 101143,				// 副网络连接失败
	Net_Error_FS				= 101144,				// 副网络错误

	/// <summary>
	/// Download outcomes get three separate ids, 101145 to 101147, so a timeout is not reported
	/// under the failure id.
	/// </summary>
	WebDownload_Failed			= 101145,				// 网络下载失败
	WebDownload_Success		    = 101146,				// 网络下载成功
	WebDownload_TimeOut		    = 101147,				// 网络下载超时


	Player_Offline				= 101148,				// 玩家离线

	/// <summary>
	/// Pet battle ids take 101149 to 101153, and the general HP and MP change ids follow at 101154
	/// and 101155.
	/// </summary>
	BattlePetHPChange		    = 101149,				// 宠物血量变化
	BattlePetDead			    = 101150,				// 宠物死亡
	BattlePetAllDead		    = 101151,				// 宠物全部出战宠物死亡
	BattlePetChange			    = 101152,				// 宠物变换
	BattlePetRelive			    = 101153,				// 宠物复活

	BattleHPChange			    = 101154,				// 血量变化
	BattleMPChange			    = 101155,				// 怒气变化

	BattleDisruptingStart	    = 101156,				// 破霸者开始
	BattleDisruptingEnd		    = 101157,				// 破霸者结束

	BattleBossDisruptingReduce	= 101158,				// BOSS 破盾
	BattlePvpDisruptinReduce	= 101159,				// 请求破防

	/// <summary>
	/// Boss entry, boss death and monster death are 101160, 101161 and 101162, so a boss death does
	/// not arrive under the monster-death id.
	/// </summary>
	BattleBossEntry			    = 101160,				// Boss出生
	BattleBossDead			    = 101161,				// Boss死亡
	BattleMonsterDead		    = 101162,              // 怪死亡

	/// <summary>
	/// BattleAutoFight 101163, BattleAutoFightFalse 101164 and BattleRevertAutoFight 101165 are
	/// three separate ids, so switching auto fight off is its own id, not the same id with a false
	/// flag.
	/// </summary>
	BattleAutoFight			    = 101163,				// 战场自动战斗请求

	BattleAutoFightFalse		= 101164,				// 取消自动战斗请求
	BattleRevertAutoFight       = 101165,               // 恢复战斗发送给服务器

	BattleLuckDraw			    = 101166,				// 角色幸运翻牌

	BattleSilence			    = 101167,				// 角色封印状态解除
	BattleChangePlayer		    = 101168,				// 切换主控角色

	MissionReset			    = 101169,				// 重置副本
	MissionComplete			    = 101170,				// 副本完成

	GuildCureSuccess		    = 101171,
	/// <summary>
	/// BATTLE_UPDATE_FIGHT_POWER at 101172 and FightPowerChange at 101022 are two distinct ids, so
	/// a listener on one receives nothing raised under the other.
	/// </summary>
	BATTLE_UPDATE_FIGHT_POWER   = 101172,               // 战斗力更新

	BattleMainPlayerAngerMax	= 101173,               // 主操控角色怒气满了

	/// <summary>
	/// Scene and server-data load completion are separate ids at 101174 and 101175.
	/// </summary>
	SceneLoadFinish				= 101174,				// 场景下载完成
	ServiceLoadFinish			= 101175,				// 服务器数据载入完成

	SignInRes                   = 101176,				// 签到消息返回
	InvestmentReceive           = 101177,				// 投资领取
	InvestmentBuy               = 101178,				// 购买成功

	ArenaChallengeResult        = 101179,               // 也挑战的结束

	/// <summary>
	/// Slot ids take 101180 to 101183, and Activity_Pet and Activity_Slot follow at 101184 and
	/// 101185.
	/// </summary>
	SlotMachine					= 101180,               // 老虎机界面导航
	SlotSpin					= 101181,               // 老虎机界面Spin
	SlotRank					= 101182,               // 老虎机界面排名
	SlotBox						= 101183,				// 神秘宝箱
    Activity_Pet                = 101184,				// 活动使用宠物
	Activity_Slot				= 101185,               // 活动刷新老虎机
	RefineStarInfo				= 101186,				/// 精炼评星
	LoadingProgressChanged		= 101187,				// Loading界面进度改变了

	ResVersionUpdate			=101188,				// 游戏资源版本更新了
	NewConfEnable				=101189,

	// ==================跨服天梯================
	RTBattleInfoRes                             = 101190,           // 跨服天梯:服务器返回当前排名信息
	/// <summary>
	/// RT ids run 101190 to 101197, with PlayerDeadInRTBattle at 101195 inside the run despite its
	/// different prefix.
	/// </summary>
	RTBattleBeginRes                            = 101191,           // 跨服天梯:服务器返回开始战斗
	RTBattleMallRes                             = 101192,           // 跨服天梯:服务器返回商店信息
	RTBattleExchangeRes                         = 101193,           // 跨服天梯:服务器返回兑换结果
	RTBattleRefreshHonor                        = 101194,           // 跨服天梯:刷新功勋值
	PlayerDeadInRTBattle                        = 101195,           // 跨服天梯:玩家角色死亡
	RTBattleResultRes                       = 101196,               // 跨服天梯:战斗结果
	RTPVETriggerMonster                         = 101197,           // 跨服天梯:PVE

	/// <summary>
	/// The login, update and SDK ids fill 101198 to 101225 without a gap.
	/// </summary>
	LoginSucceed						        =101198,
	CharacterListBack					        =101199,
	LoadingScreenClose					        =101200,
	ActivationCodeFailure				=101201,					//激活码填写失败
	LoginCallBack						=101202,					//点击登录按钮
	UpdateResProgress					=101203,					//更新资源进度条
	HotUpdateResProgress			=101204,					//Push热更新进度条
	HotUpdateSize						=101205,					//热更新资源字节数，弹出提示框
	HotUpdateSingleDownload			=101206,					//用于下载LatestHotUpdate时的文件大小
	CheckUpdateFinish					=101207,
	StartGame							=101208,
	CharacterChange						=101209,
	OfflineReLogin						=101210,					//断线重连
	ReLoginSuccess						=101211,					//断线重连成功
	LoginQueueUpdate					=101212,
    UpdateGameStore						=101213,
	/// <summary>
	/// The QuickSDK ids are not consecutive: init complete and fail are 101214 and 101215, login is
	/// 101216, and logout is 101219 after CheckTokenFail and ServerExcption.
	/// </summary>
	QuickSDKInitCMP						=101214,					//QuickSDK初始化完成
	QuickSDKInitFail                    =101215,					//QuickSDK初始化失败
	QuickSDKLoginCMP                    =101216,					//QuickSDK登录完成
	CheckTokenFail						=101217,					//前端校验Token失败
	ServerExcption						=101218,					//服务器返回的异常，app已经关闭
	QuickSDKLogoutCMP                   =101219,					//QuickSDK登出完成
	AnnounceMentWinClose                =101220,					//公告窗口关闭事件
	WeiXinShareRes                      =101221,					//微信返回分享结果
	SpecailNotifies						=101222,
	LoginLogDownLoader					=101223,					//获取服务器下载信息
	MainCityPlayerGuildNameGet			=101224,					//主城玩家列表公会名请求
	PvpAllClientsInited					=101225,					//PVP客户端初始化完毕
    /// <summary>
    /// RF ids span 101226 to 101257. RTNoAdmireInfo at 101231 sits inside this run, not in the
    /// 101190 to 101197 RT group.
    /// </summary>
    ResReaBattleInfo                    = 101226,					//会武服务器返回战斗信息
    ResRealFightBattleBegin             = 101227,					//会武服务器通知开始战斗
    BeginRFBattle                       = 101228,					//会武战斗开始
    QuitRFBattle                        = 101229,					//会武战斗结束
    RFAdmireInfoUpdate                  = 101230,					//会武服务器返回膜拜信息
    RTNoAdmireInfo                      = 101231,					//会武服务器返回无膜拜信息
    RFGuessAwardGet                     = 101232,					//会武服务器返回获取竞猜奖励信息
    RFGuessInfoChange                   = 101233,					//会武竞猜信息改变
    RFGuessRandomId                     = 101234,					//会武竞猜Id
    RFOpponentInfo                      = 101235,					//会武对手信息
    RFServerAwardEnable                 = 101236,					//获取决赛奖励界面激活
    RFServerAwardGet                    = 101237,					//服务器奖励领取回调刷新至预览
    RFBattlePrepareEnimyInGame          = 101238,					//准备场景发现敌人
    RFBattlePrepareCountDownEnd         = 101239,					//准备倒计时结束
    RFBattleEnd                         = 101240,					//会武通知战斗结束
    RFBattleEndPVP                      = 101241,					//观看会武回放关闭界面
    RFMyInfo                            = 101242,					//玩家信息更新通知
    RFServerGotStartMessage             = 101243,					//发送开始匹配通知
    RFStartMatch                        = 101244,					//玩家点击开始匹配按钮
    RFServerGotCancleMessage            = 101245,					//发送取消匹配通知
    RFQuiteBattle                       = 101246,					//玩家退出会武战场
    RFStartBattle                       = 101247,					//开启会武战场
    RFCloseWhenMatch                    = 101248,					//在匹配时退出
    RFSetStore                          = 101249,					//发送玩家位置信息
    RFRankList                          = 101250,					//排行榜排名信息
    RFRankListSecond                    = 101251,					//排行榜第二列排名信息
    RFBackToMatch                       = 101252,					//回到准备匹配中
    RFBeginFight                        = 101253,					//开始微调
    RFQuite                             = 101254,					//放弃比赛
    RFQuiteConfirm                      = 101255,					//弃赛提示
    RFLoseInBattle                      = 101256,					//自己死亡
    RFResetView                         = 101257,					//重置界面
    JuLingJiCheng                       = 101258,					//巨灵神继承预览
    JuLingXiaoGuo                       = 101259,					//巨灵神效果预览
    CloseOtherArtifacts                 = 101260,					//关闭其他神器窗口
    EquipZhuanHua                       = 101261,					//装备转化预览
    ZhuanHuaChengGong                   = 101262,					//装备转化生效
    OtherPlayerInfo                     = 101263,					//其他玩家信息

    /// <summary>
    /// GetBoxAward through SetTextString take 101264 to 101269. Three blank lines follow, but
    /// numbering goes straight on to 101270.
    /// </summary>
    GetBoxAward                         = 101264,					//离线竞技场获取宝箱奖励回调
    ConvertToQiLing                     = 101265,					//淬灵
    MissionDetailConvertToQiling        = 101266,					//副本详情副本预览淬灵
    MoveUpToXilian                      = 101267,					//战报穿透
    SetYesAction                        = 101268,					//战报确认按钮
    SetTextString                       = 101269,					//战报说明



    jumbcortRes                             = 101270,               //跨服皇室争霸服务器返回当前排名信息

    /// <summary>
    /// ResHeishiList, PleaseReqRFAddmire and PleaseReqRFInfo are 101271 to 101273. The two request
    /// ids sit apart from the RF block above.
    /// </summary>
    ResHeishiList = 101271,             //  请求黑市购买商品列表返回
    PleaseReqRFAddmire = 101272,        //  请求会武膜拜数据
    PleaseReqRFInfo = 101273,           //  请求会武信息数据

    //-- 挂机小人气泡事件
    WINK_BUBBLE_EVENT = 101274,         //  气泡事件
    /// <summary>
    /// The HP and MP bubble ids, 101275 and 101276, follow WINK_BUBBLE_EVENT at 101274.
    /// </summary>
    WINK_BUBBLE_HP_LOW = 101275,        //  血量小于百分之30
    WINK_BUBBLE_MP_LOW = 101276,        //  蓝量小于 百分之30

    onTakePhotoComplete = 101277,       // 拍照完成

	// == = 爬塔 ==
	TowerInfo = 101278,             // 爬塔信息改变
	/// <summary>
	/// Tower ids here run 101278 to 101284, store ids included.
	/// </summary>
	TowerPetInfo = 101279,             // 宠物辅助信息改变
	TowerTaInfo = 101280,             // 我的爬塔信息
	// == 商店界面 ==
	TowerSotreInfo = 101281,             // 商店信息改变
	TowerStoreBuy = 101282,             // 购买信息
	TowerStoreReset = 101283,             // 重置信息

	// == 爬塔记录 ==
	TowerRecordTransform = 101284,

    // == 装备界面 ==
    EquipmentSelect      = 101285,      // 切换装备
    /// <summary>
    /// Equipment ids take 101285 to 101288, Xiangqian ids 101289 to 101291, and GemSelect closes
    /// the run at 101292.
    /// </summary>
    EquipmentQianghua    = 101286,      // 装备强化
    EquipmentJinjie      = 101287,      // 装备进阶
    EquipmentXiangqian   = 101288,      // 装备镶嵌
    
	// == 镶嵌界面 ==
    XiangqianSelect      = 101289,      // 选中
    XiangqianDarg        = 101290,      // 拖拽
    XiangqianComplateOr  = 101291,
	GemSelect			 = 101292,		// 宝石界面选中
    
    // == 公会战 db1 ==
    GFOpenGuildDan = 101293,   // 打开
    /// <summary>
    /// GF ids occupy 101293 to 101318 without a gap, spread over the two commented sections.
    /// </summary>
    GFRefreshTops = 101294,     // 刷新前三
    GFRefreshOurs = 101295,     // 刷新我方比分
    GFOpenFightMessage = 101296,  // 点击比赛情况
    GFOpenFightShop = 101297,     // 点击商店
    GFGuildFightStart = 101298,     // 跨服公会战正式开始
    GFRefreshOursMembers = 101299,    // 刷新我方英雄
   // 公会战 db2
    GFRefreshEnemysMembers = 101300,    // 刷新敌方英雄
    GFChallengeEnemy = 101301,  // 挑战敌人
    GFChallengedByEnemy = 101302,   // 被敌方侵略
    GFRefreshSingleMembersInfo = 101303,    // 刷新英雄列表
    GFGuildFightResult = 101304,   // 公会战是否获得胜利
    GFOpenSignUp = 101305,  // 以下 - Window类型
    GFOpenMatch = 101306,
    GFSignUp = 101307,
    GFSelectAnEnemy = 101308,
    GFOpenFight = 101309,   // 备战界面选中英雄
    GFChallengeErr = 101310,   // 设置英雄失败
    GFResult = 101311,  // 这一局的战斗结果
    GFHonorInfo = 101312,   // 获得个人奖励内容
    GFHideDoorEffect = 101313,  // 隐藏, 为了播放打开大门的动画，而先把之前的动画隐藏

    /// <summary>
    /// GFResetBattleList to GFSignUpFailed take 101314 to 101318 and end the GF run.
    /// </summary>
    GFResetBattleList = 101314,   // 重置对阵
    GFBackToDefault = 101315,   // 返回初始状态
    GFUpdateSystem = 101316,    // 需要等开始之后在发送网络包的系统，比如变更战斗单位
    GFSelect = 101317,          // 选择界面选择一只宠物预备
    GFSignUpFailed = 101318,    // 因为卡顿造成的报名失败
	

    /// <summary>
    /// Friend-list fetches come in pairs, with each fetch id followed by its cell-refresh id:
    /// 101319 and 101320, 101321 and 101322, 101323 and 101324.
    /// </summary>
    onResMaterialInfo = 101319,                 // 好友列表主材料拉取回调
    onResRefreshCellCailiaoxiao = 101320,       // 好友列表主材料拉回,刷新某个cell cailiaoxiao

    onResEliteInfo = 101321,                    // 好友列表精英拉取回调
    onResRefreshCellJingyingxiao = 101322,      // 好友列表精英拉取回调,刷新某个cell

    onResTeamInfo = 101323,                     // 好友列表助阵拉取回调
    onResRefreshCellTeamxiao = 101324,          // 好友列表助阵拉取回调,刷新某个cell

    /// <summary>
    /// EnableTuoGuan here is 101325, unrelated in number to GuideEventId.OnTuoGuanClicked at
    /// 5000007.
    /// </summary>
    EnableTuoGuan = 101325,                     // 使能托管状态
    PlayJB_id = 101326,                         // 在世界地图播放jb id的jb任务
    MyFreeFriendIds = 101327,                   // 我的闲置将领
    /// <summary>
    /// The run from onUpdateTroop at 101328 to newAnnounceNotcie at 101369 holds every id that the
    /// alias block below points to; all alias targets fall between 101329 and 101355.
    /// </summary>
    onUpdateTroop               =  101328,      // 队伍数据(图标，名称，战力，兵力，构成)
    onBuildingUpgrade           =  101329,      // 建筑升级
    onUpdateRes                 =  101330,      // 资源值更新
    onRecruitSoldier            =  101331,      // 招募士兵
    onUpdateCityBuff            =  101332,      // 更新主城buff
    onUpdateLandAndForces       =  101333,      // 城市周边属地，兵种监控更新
    onUpdateFame                =  101334,      // 声望更新
    onUpdateHeroList            =  101335,      // 英雄列表更新
    onUpdateSoldier         =  101336,          // 英雄士兵列表更新
    onUpdateMarchEvent          =  101337,      // 行军事件更新
    onRefreshSkillListView      =  101338,      // 刷新技能列表界面
    onSkillDelete               =  101339,      // 技能删除
    onSkillUpdate               =  101340,      // 更新技能
    onRoleDataUpdate            =  101341,      // 数据更新
    onUnionMarkChanged          =  101342,      // 联盟标志发生变化
    onUnionRelationChanged      =  101343,      // 联盟关系发生变化
    onUnionWarNotice            =  101344,      // 联盟宣战通知
    occupyUnionNotice           =  101345,      // 我联盟产权城市侵占通知
    onUnionInviteMeNotice       =  101346,      // 联盟邀请通知
    onUserApplyUniomNotice      =  101347,      // 联盟成员申请加入联盟消息
    onResUnionTerritoryMsg      =  101348,      // 联盟产权信息
    onAutoFjStatusChanged       =  101349,      // 自动分解状态改变
    onRecruitInfoListChanged    =  101350,      // 募兵信息列表改变
    onUpdateBuyResNum           =  101351,      // 更新购买资源的数量
    onUpdateTaskList            =  101352,      // 更新任务列表
    onMapMarkChanged            =  101353,      // 更新地图标记
    /// <summary>
    /// MailRefreshView 101354 and NewMailRefresh 101355 are also reachable as onMailStatusChange
    /// and onMailAdded below.
    /// </summary>
    MailRefreshView			    =  101354,      // 刷新邮件界面
    NewMailRefresh			    =  101355,      // 收到新邮件服务器返回

    onBlackListChanged          =  101356,      // 黑名单改变
    Chat_SendVoice              =  101357,      // 发送语音
    Chat_ChannelNotice          =  101358,      // 频道公告相关
    Chat_ReceiveNotice          =  101359,      // hosttv数据响应
    Chat_ChatTipChanges         =  101360,      // 游戏tips更新响应
    Chat_ChannelRemoved         =  101361,      // 跨服频道被移除
    tileMenuEnable              =  101362,      // 使能地图菜单代理
    regionMapShow               =  101363,      // 显示战略地图
    settingLanguagetType        =  101364,      // 设置语言类型
    updateUnreadWarReportNum    =  101365,      // 更新我的战报
	guideToBattle               =  101366,      // 新手引导进入战斗回调
    onRewardCountNotice         =  101367,      // 有新的活动奖励
    announceDownSuc             =  101368,      // 公告下载成功
    newAnnounceNotcie           =  101369,      // 公告更新通知

    // 数据层/通知层使用的名字, 与上面界面监听的事件是同一个
    onUpdateHero                = onUpdateHeroList,
    onTaskListUpdate            = onUpdateTaskList,
    onBuyResNumUpdate           = onUpdateBuyResNum,
    onCityBuffUpdate            = onUpdateCityBuff,
    onSoldierUpdate             = onUpdateSoldier,
    onUpdateLand                = onUpdateLandAndForces,
    onUnionMarkUpdate           = onUnionMarkChanged,
    onUnionRelationUpdate       = onUnionRelationChanged,
    /// <summary>
    /// onChangeRelationShipNotice and onUnionRelationUpdate both take the value of
    /// onUnionRelationChanged, so three names share 101343.
    /// </summary>
    onChangeRelationShipNotice  = onUnionRelationChanged,
    onOccupyUnionUpdate         = occupyUnionNotice,
    onUnionInviteMeUpdate       = onUnionInviteMeNotice,
    onApplyUserInfoUpdate       = onUserApplyUniomNotice,
    /// <summary>
    /// onSkillStudy shares 101340 with onSkillUpdate, while onSkillDelete keeps its own id, 101339.
    /// </summary>
    onSkillStudy                = onSkillUpdate,
    onMailAdded                 = NewMailRefresh,
    onMailStatusChange          = MailRefreshView,
    onResourceUpdate            = onUpdateRes,
    onCityBuildEventUpdate      = onBuildingUpgrade,
    /// <summary>
    /// onCitiesRecruitUpdate takes onRecruitSoldier's value, 101331.
    /// </summary>
    onCitiesRecruitUpdate       = onRecruitSoldier,
    /// <summary>
    /// The explicit number is needed here. Without it, the member would take one more than the
    /// alias before it: 101331 + 1 = 101332, which would clash with onUpdateCityBuff.
    /// </summary>
    onRoleBuffUpdate            =  101370,      // 角色buff更新
}
