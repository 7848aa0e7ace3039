/**
// 机体被攻击
{
    "code": 0,
    "creep":
    [
        {
            "id": "dd001",                                   // 野怪id
            "x": 76,                                           // 坐标
            "y": 73,
            "isFirstKill": false,                             // 是否首杀
            "isWin": false,                                     // 是否胜利
            "reward": [],                                    // 通常掉落
            "firstKillReward": [],                               // 首杀奖励
            "totalForce": 116,                                // 消灭部队总数量
            "lossForce": 22,                                      // 损失数量
            "forcesDetails": []                              // 防守部队数量细节（没有不发）
        },
        {
            "id": "dd002",                                   // 野怪id
            "x": 76,                                           // 坐标
            "y": 73,
            "isFirstKill": false,                             // 是否首杀
            "isWin": false,                                     // 是否胜利
            "reward": [],                                    // 通常掉落
            "firstKillReward": [],                               // 首杀奖励
            "totalForce": 110,                                // 消灭部队总数量
            "lossForce": 17,                                      // 损失数量
            "forcesDetails": []                              // 防守部队数量细节（没有不发）
        }
    ],
    "objects": [...]
}
**/

public class Creeps
{
    public string id;

    public int x;

    public int y;

    public bool isFirstKill;

    public bool isWin;

    /// <summary>
    /// reward is the normal drop and firstKillReward is the first-kill bonus. The sample sends both
    /// as arrays, possibly empty.
    /// </summary>
    public PropReward[] reward;

    public PropReward[] firstKillReward;

    public int totalForce;

    /// <summary>
    /// lossForce is spelled like the sample key, unlike lossForece in ForcesDetails. Each class
    /// binds only to its own spelling.
    /// </summary>
    public int lossForce;

    /// <summary>
    /// The sample says this array is left out when there is no detail, so code reading it must
    /// allow for it being absent.
    /// </summary>
    public ForcesDetails[] forcesDetails;
}

public class PropReward
{
    public string type;

    public string propId;

    public int propCount;
}

/// <summary>
/// Per-unit detail of a defending force, keyed by id.
/// </summary>
public class ForcesDetails
{
    public string id;

    public int lossForece;

    public int totalForce;
}
