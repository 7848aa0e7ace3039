/*
 * Numeric type ids for skill, bullet and buff templates, kept as constants in three separate
 * groups. The groups reuse the same numbers: 1000 is SwordNormalAttack, ColliderBullet and
 * BesePropertyBuff at once. A value therefore names a template only together with the kind of
 * template it is compared against. In the skill group, ids 1 to 3 are weapon ammunition types,
 * four-digit ids come in blocks per character or monster family, and six-digit ids from 100001
 * name generic skill kinds.
 */
using Fight;
using ZyGames.Framework.Game.Lang;

#pragma warning disable 0162
/// <summary>
/// Every member is a const, which C# treats as static, so callers read TemplateFactory.Name without
/// the singleton instance. Const values are baked into the code that uses them, so changing one
/// means rebuilding every user.
/// </summary>
public class TemplateFactory : SingletonTemplate<TemplateFactory>
{
    ////////////////////////////// 技能类 /////////////////////////////////

    public const int FireWeaponSkill = 1; //火神的弹药类型
    /// <summary>
    /// Ammunition ids 1 to 3 sit far below every skill block, so they never equal a four- or
    /// six-digit skill id.
    /// </summary>
    public const int LightingWeaponSkill = 2; //电神的弹药类型
    public const int IceWeaponSkill = 3; //冰神的弹药类型

    // 太虚
    public const int SwordNormalAttack = 1000;          // 霜华剑法
    /// <summary>
    /// The 太虚 block runs from 1000 to 1018. AmazingSword at 1010 shares its number with
    /// YueLunFourthBulletChild and ReboundLoseLifeBuff in the other groups.
    /// </summary>
    public const int AmazingSword = 1010;               // 破阵斩（大）     
    public const int FuKongZhan = 1011;                 // 符空斩（中）     
    public const int QingGong = 1012;                   // 虚步间隙类
    public const int HuiXinChuanCi = 1014;              // 回心川措 
    public const int XuanZhuanZhengDi_A = 1015;         // 旋转真地A 
    public const int XuanZhuanZhengDi_B = 1016;         // 旋转真地B
    public const int QianDaoWanGua_A = 1017;            // 乾道万挂A
    public const int QianDaoWanGua_B = 1018;            // 乾道万挂B

    // 月轮
    public const int MoonWheelNormalAttack = 1100;      // 月影轮普通攻击类
    /// <summary>
    /// 月轮 uses 1100 for its normal attack but 3010 to 3014 for its other skills, so its ids do not
    /// form one block.
    /// </summary>
    public const int MoonWheelCircleRoundMoon = 3010;   // 月牙同心
    public const int MoonWheelYueLingDun = 3011;        // 月灵遁（符卡，套装技）
    public const int MoonWheelDarkMoon = 3012;          // 逆命月环（心法技，本来是支援技，改成心法技，进入分散状态时触发）
    public const int MoonWheelYueHuaWu = 3013;          // 月华乌（灵脉技）
    public const int YueLunShotGun = 3014;              //霰击

    // 怪物
    public const int ShortRangeMonsterNormal = 2000;    //近战怪物普攻类
    /// <summary>
    /// Monster skills take 2000 to 2013, starting with the shared melee base at 2000.
    /// </summary>
    public const int ZombieNormal = 2001;               //僵尸普攻
    public const int ZombieSkill1 = 2002;               //召唤食腐鬼
    public const int FameleGhostNormal = 2003;          //青袍鬼靠近拉开距离
    public const int FameleGhostSkill1 = 2004;          //青袍鬼横向连珠弹
    public const int FameleGhostSkill2 = 2005;          //青袍鬼竖线弹幕
    public const int PeachSpriteNormal = 2006;          //桃树修士近战范围攻击
    public const int PeachFlowerArray = 2007;           //桃树修士贯穿线弹
    public const int CowSpriteNormal = 2009;            //牛魔
    public const int CowSpriteSkill1 = 2010;           //牛魔撞击
    public const int CowSpriteSkill2 = 2011;           //牛魔道具召唤
    public const int ContinuousHack = 2012;           //子弹持续掉血
    public const int ContinuousHackWave = 2013;           //地震波子弹持续掉血

    //通用
    public const int NormalBuff = 1099;                 // 普通Buff类技能

    //精英宠 
    public const int XieLingYaoNormal = 4000;//邪灵妖的魔法之球
    /// <summary>
    /// Elite and boss skills continue from 4001 to 4012 after XieLingYaoNormal at 4000.
    /// </summary>
    public const int XieLingYaoEliteSkillPhase1 = 4001;//邪灵妖一阶段法球扩散弹
    public const int XieLingYaoEliteSkillPhase2 = 4002;//邪灵妖二阶段光箭/直射炮类弹道
    public const int XieLingYaoBossNormal = 4003;//邪灵妖Boss普通radius4，mp20， 发射一根半径的魔法箭，range15
    public const int XieLingYaoBossSkill1 = 4004;//邪灵妖Boss放3个散开的弓箭组，失去目标后弓箭尾巴拖火，爆炸。radius4，mp60，range 4
    public const int XieLingYaoBossSkill2 = 4005;//邪灵妖Boss45度从自己的位置向半径长度向4个顶点发射魔法箭
    public const int DaChuiXiaoGuiNormal = 4006;//大锤小鬼近战范围攻击 radius5，mp20
    public const int DaChuiXiaoGuiEliteSkill = 4007;//大锤小鬼带着玩家跳向空中做一次aoe,sector 圆形攻击，4:30
    public const int JiangShiBossNormal = 4009;//僵尸Boss普通双向DirectBullet，range10，radius2，mp20，
    public const int JiangShiBossSkill1 = 4010;//僵尸Boss站在原地，发射圆形lockedbullet技能。radius2，mp50 ，range 30
    public const int JiangShiBossSkill2 = 4011;//僵尸Boss站在原地，发射圆形lockedbullet技能。radius2，mp50 ，range 30
    public const int PetReliveSkill = 4012;//宠物死亡复活长时间无敌buff

    /// <summary>
    /// Generic six-digit skill kinds start here and run up to AmazingLight at 100034.
    /// </summary>
    public const int MultiAreaAttack1N1N = 100001; //同时一个区域攻击n个目标
    public const int MultiAreaAttack1NNN = 100002;// 同时n个区域攻击n关联个目标 ， 目前用在 钻洞的冰晶乌龟上， 大招
    public const int MultiVerticalBullet = 100003;//1001配置文件的技能攻击配置类技能
    public const int ShotGunSkill = 100004;//飞机独有的散弹类型的技能，整个技能和子弹类型配置在文件中
    public const int CommonBulletSkill = 100005;//一般子弹类型的技能，基本上只发射一种子弹的技能。BaozhaBullet，HUntingBullet
    public const int SummonSkill = 100006;//召唤技能
    public const int JumpSkill = 100007;//长距离跳跃的攻击
    public const int CommonTimeBulletSkill = 100008;//子弹渐变的技能
    public const int MultiBulletWithTarget = 100009;//连续发射单目标子弹
    public const int ChongZhuang = 100010;//冲撞技能
    public const int BaseTimeSkill = 100011;//基础skill，冷却时间，cd时间，危险时间等
    public const int ColliderBulletWithWarning = 100012;//带警示攻击
    public const int OffsetSkillWithControlTime = 100013;//带控制时间的子弹类型的skill
    public const int OffsetSkillWithControl = 100014;//带控制的子弹类型的skill
    public const int ChangePetSkill = 100015;
    public const int TeleportSkill = 100016;//传送
    public const int AmazingHook = 100017;//钩子--大招
    public const int AmazingRain = 100018;//洋光落雾--大招
    public const int AddBuffByRange = 100019;//增加一个buff
    public const int AmazingRecovery = 100020;//回血
    public const int AmazingAddBuff = 100021;//增加一个buff
    public const int AmazingZhaohuan = 100022;//冰界祭--大招
    public const int SwitchCombatForm = 100023;//快速切换战斗形态的技能
    /// <summary>
    /// 100024 is a different id from MultiAreaAttack1N1N at 100001, so a comparison against one
    /// never matches the other.
    /// </summary>
    public const int MultiAreaAttack1N1NCenter = 100024; //同时一个区域攻击n个目标，目前用在 钻洞的冰晶乌龟上，一般
    public const int AmazingBullet = 100025;		//大杂烩子弹
    public const int AmazingAddLine = 100026;		//大杂烩加line
    // 后裔
    public const int HQGSkill1 = 100027;           //震地波
    /// <summary>
    /// The 后裔 skills sit inside the six-digit generic sequence rather than in a four-digit block of
    /// their own.
    /// </summary>
    public const int HQGSkill2 = 100028;           //血光剑
    public const int HQGSkill4 = 100030;           //领地标记 puff 特效 

    /// <summary>
    /// UseDamageBuff and the ids after it continue the same six-digit sequence.
    /// </summary>
    public const int UseDamageBuff = 100031;           //将技能攻击力转换为buff攻击力的几分之几
    public const int WarningBulletSkill = 100032;      //出现警示区域对警示区域触发的技能
    public const int AmazingKillPet = 100033;      //秒杀敌人的宠物
    public const int AmazingLight = 100034;             //生成聚光灯
    ////////////////////////////// 子弹类 /////////////////////////////////

    public const int ColliderBullet = 1000;             // 无碰撞检测
    /// <summary>
    /// Bullet template ids form their own group from 1000 to 1016, numerically overlapping skill
    /// and buff ids.
    /// </summary>
    public const int VerticalBullet = 1001;             // 直线移动类子弹
    public const int BaseTimeBullet = 1002;             // 瞬时子弹（flg）
    public const int Boomerang = 1003;                  // 回旋镖类子弹
    public const int CurveBomb = 1004;                  // 自定义曲线移动子弹类
    public const int CircleRoundBullet = 1005;          // 绕圈类子弹
    public const int ChainBullet = 1006;                // 连锁类子弹
    public const int CurveBombWithWarning = 1007;       // 曲线类带警示子弹
    public const int ScaleBullet = 1008;                // 放大击中返回类子弹
    public const int YueLunFourthBullet = 1009;         // 月轮上篇四绝技飞行子弹
    public const int YueLunFourthBulletChild = 1010;    // 月轮上篇四绝技延迟爆炸子弹
    public const int PaotaiBullet = 1011;               // 炮台掉落
    public const int PaodanBullet = 1012;               // 炮弹掉落
    public const int TargetBullet = 1013;               // 自定义目标锁定子弹
    public const int NvGuiBullet = 1014;                // 女鬼大招子弹
    public const int FireWeaponBullet = 1015;           // 火神鸟的武器弹药类弹道
    public const int ColliderExplodeBullet = 1016;      // 炸弹类子弹

    /////////////////////////////Buff类////////////////////////////////
    public const int BesePropertyBuff = 1000;           // 属性类Buff
    /// <summary>
    /// Buff template ids run from 1000 to 1023 with every value used once, separate from the skill
    /// and bullet groups that reuse those numbers.
    /// </summary>
    public const int LinePropertyBuff = 1001;           // 属性公式类Buff
    public const int SceneBuff = 1002;                  // 场景类Buff
    public const int MoveBuff = 1003;                   // 位移类Buff
    public const int IceBuff = 1004;                    // 冰百合Buff
    public const int EffectBuff = 1005;                 // 特效类Buff
    public const int DarkMoonBuff = 1006;               // 逆命月环Buff
    public const int DisruptingBuff = 1007;             // 散乱类Buff
    public const int SilenceBuff = 1008;                // 沉默Buff
    public const int ForwardBackBuff = 1009;            // 前后位移Buff
    public const int ReboundLoseLifeBuff = 1010;        // 反弹掉血Buff
    public const int KillBuff = 1011;                   // 秒杀Buff
    public const int AnomalyDamageBuff = 1012;          // 攻击变化Buff
    public const int InvincibilityBuff = 1013;          // 无敌Buff
    public const int SwitchCombatFormBuff = 1014;       // 形态切换Buff
    public const int LineValueBuff = 1015;              // 简易计算buff值
    public const int LineRateBuff = 1016;               // 简易计算buff概率
    public const int DotPropertyBuff = 1017;            //段落属性Buff
    public const int DisruptingInvalid = 1018;          //散乱无效
    public const int PaotaiBuff = 1019;                 //炮台Bufff
    public const int HQGBuff4 = 1020;                 //后裔清除持续掉血buff
    public const int ContinuousDamage = 1021;   //持续掉血buff
    public const int RecoverPercentageHP = 1022;   //根据最大生命值百分比回血
    public const int SpeedUpBuff = 1023;
}
