/// <summary>
/// 交给 SDK 的角色信息 (上报角色、支付时): 区服、角色名/id、等级、VIP、钻石、帮派
/// </summary>
public class GameRoleInfo
{
    public string serverID;
    public string serverName;
    public string gameRoleName;
    public string gameRoleID;
    public string gameRoleBalance;
    public string vipLevel;
    public string gameUserLevel;
    public string partyName;
}
