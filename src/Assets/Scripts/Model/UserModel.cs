/*
 * Holds the player's account state. Steel, H, water and crystal are each stored with the time of
 * their last assignment. On read, each grows by its hourly rise for the seconds passed since then,
 * while a resource that was never set returns its stored value. Reading decree_limit also restores
 * decrees from elapsed time and moves decreeRecoveTime forward, so a read changes state. Coin
 * rejects negative values and keeps its previous amount.
 */
using Message;
using StringEx;
using UnityEngine;

public class UserModel
{

    private int coin;

    private VLimit _decree_limit;

    /// <summary>
    /// 令牌上限
    /// </summary>
    public VLimit decree_limit
    {
        get
        {
            // A full counter returns at once without moving decreeRecoveTime.
            if (_decree_limit.limit <= _decree_limit.value)
            {
                return _decree_limit;
            }
            var usedsec = (int)ToolsEx.getUsedTime(decreeRecoveTime);
            if (usedsec > 0)
            {
                // Entry 21's value is used as the seconds per decree. Whole decrees are added,
                // capped at limit, and decreeRecoveTime advances by all of them in ms even when
                // the cap cuts the gain, so a leftover remainder carries over. Example: 600 s per
                // decree with 1500 s used adds 2, moves the time by 1,200,000 ms and leaves 300 s
                // pending.
                var secEveryDecree = BeanFactory.getAnythingBean(21).value;
                int num = (int)(usedsec / secEveryDecree);
                _decree_limit.value = _decree_limit.value + num <= _decree_limit.limit ? _decree_limit.value + num : _decree_limit.limit;
                decreeRecoveTime += (num * secEveryDecree * 1000);
            }
            return _decree_limit;
        }
        set
        {
            _decree_limit = value;
        }
    }

    /// <summary>
    /// 用户id
    /// </summary>
    public long userId { get; set; }

    /// <summary>
    /// 用户名
    /// </summary>
    public string userName { get; set; }

    /// <summary>
    /// 威望
    /// </summary>
    public VLimit prestige { get; set; }

    /// <summary>
    /// 武力
    /// </summary>
    public int forces { get; set; }

    /// <summary>
    /// 领地
    /// </summary>
    public VLimit land { get; set; }

    /// <summary>
    /// 令牌
    /// </summary>
    public int token { get; set; }

    /// <summary>
    /// 仓库
    /// </summary>
    public int warehouse { get; set; }

    /// <summary>
    /// 铁
    /// </summary>
    public int steel
    {
        get
        {
            // A zero time means nothing has been assigned yet, so the stored amount is returned
            // without growth.
            if (_lastSteelTime == 0) return _steel;
            return latestResourceNum(steelRise, _steel, _lastSteelTime);
        }
        set
        {
            _steel = value;
            // Assigning resets the growth baseline to now, so later reads add only what accrues
            // after this point.
            _lastSteelTime = TimeUtils.currentSeconds();
        }
    }
    public int steelRise { get; set; }
    private int _steel;
    private int _lastSteelTime{ get; set; }
    /// <summary>
    /// 马
    /// </summary>
    public int H
    {
        get
        {
            if (_lastHTime == 0) return _H;
            return latestResourceNum(HRise, _H, _lastHTime);
        }
        set
        {
            _H = value;
            _lastHTime = TimeUtils.currentSeconds();
        }
    }
    public int HRise { get; set; }
    private int _H;
    private int _lastHTime { get; set; }


    /// <summary>
    /// 水
    /// </summary>
    public int water
    {
        get
        {
            if (_lastWaterTime == 0) return _water;

            return latestResourceNum(waterRise, _water, _lastWaterTime);
        }
        set
        {
            _water = value;
            _lastWaterTime = TimeUtils.currentSeconds();
        }
    }
    private int _water;
    public int waterRise { get; set; }
    private int _lastWaterTime { get; set; }
    /// <summary>
    /// 石
    /// </summary>
    public int crystal
    {
        get
        {
            if (_lastCrystalTime == 0) return _crystal;
            return latestResourceNum(crystalRise, _crystal, _lastCrystalTime);
        }
        set
        {
            _crystal = value;
            _lastCrystalTime = TimeUtils.currentSeconds();
        }
    }
    private int _crystal;
    public int crystalRise { get; set; }
    private int _lastCrystalTime { get; set; }

    /// <summary>
    /// 按每小时产量计算当前资源数量
    /// </summary>
    private int latestResourceNum(int rise, int lastNum, int lastTime)
    {
        // Growth uses integer math: rise per hour times seconds passed, divided by 3600, with no
        // cap. Example: rise 1200 after 90 s adds 30, while rise 30 after 60 s adds 0 until 120 s
        // have passed.
        int passedSec = TimeUtils.currentSeconds() - lastTime;
        int addNum = rise * passedSec / 3600;
        int curNum = lastNum + addNum;
        return curNum;
    }

    /// <summary>
    /// 金币
    /// </summary>
    public int Coin
    {
        get
        {
            return coin;
        }
        set
        {
            // Negative amounts are logged and ignored; zero is accepted.
            if (value >= 0)
            {
                coin = value;
            }
            else
            {
                Debug.LogError("金币不能为负数");
            }

        }
    }

    /// <summary>
    /// 联盟简短信息
    /// </summary>
    public MyUnion myUnion { get; set; }


    /// <summary>
    /// 联盟建筑占建信息
    /// </summary>
    public OccupyUnion occupyUnion;

    /// <summary>
    /// 技术经验 
    /// </summary>
    public int skillExp;

    /// <summary>
    /// 蓝药
    /// </summary>
    public int blue;

    /// <summary>
    /// 当前还可购买军粮次数
    /// </summary>
    public int buyResNum;

    /// <summary>
    /// 谦成冷却时间
    /// </summary>
    public long QianchengCdTime;

    /// <summary>
    /// 个人描述
    /// </summary>
    public string personalDes;

    /// <summary>
    /// 聊天的key
    /// </summary>
    public string sessionToken;

    /// <summary>
    /// 是否开启黑市
    /// </summary>
    public bool blackMarket;

    /// <summary>
    /// 求援截止时间
    /// </summary>
    public long redeemDeadline;

    /// <summary>
    /// 新手保护 增益 时间
    /// </summary>
    public long newbieBuffDeadline;

    /// <summary>
    /// 令牌开始恢复的时间，ms
    /// </summary>
    public long decreeRecoveTime;

    /// <summary>
    /// 今日已购买令牌次数
    /// </summary>
    public int buyDecreeRemainCount;

    /// <summary>
    /// union war状态
    /// </summary>
    public EnumUnionWarStatus unionWarStatus;

    /// <summary>
    /// 宣战信息
    /// </summary>
    public DeclareWar decalreWar;
}
