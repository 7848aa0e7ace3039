/*
 * Login and reconnect messages, plus the player data tree the server returns with them. Both
 * replies carry a result code, the full PlayerModel and the user's event list. PlayerModel nests
 * city, lottery, union, hero, prop and technology records. MainCitySD in turn holds soldiers,
 * resources, buildings, build queues, status, traps and reinforcements. All types are plain field
 * holders with no behaviour.
 */
using System.Collections.Generic;

//login_1 cs
public class cs_logIn : cs_base
{
    public string accountId;
}

//login_1 sc
public class sc_logIn : sc_base
{
    public int result;
    public PlayerModel user;
	public List<EventModelSD> events;
}

// --------------------

/* 断线重连, couldn't be the same with logIn */
//login_2 cs
public class cs_reLogIn : cs_base
{
    public string accountId;
}

public class sc_reLogIn : cs_base
{
    public int result;
    public PlayerModel user;
	public List<EventModelSD> events;  //当前用户触发的事件
}


// -----------server side data structure. define in essence ----

public class PlayerModel
{
    public string _id;
    public string uName;
    public string accountId;
    public int dailySignInCount;  // 签到
    public int curVipGold;
    public long lastSendMsgTime; // 世界聊天
    public string avatar;
    public int exp;
    public int combatScore;
    public int noticeNewProp;
    public int score;
    public int vipLevel;
    public int gold;
    public string countryName;
    public int level;
    public string[] notice;
    public int __v;
    public int nNPC;
    public int eNPC;
	public LotteryRealTimeSD lotteryRealTime;
	public CollectedTileSD collectedTile;
	public MainCitySD mainCity;
	public UserHeroSD[] hero;
	public ShareDataSD shareData;
	public UserUnionSD union;
	public PropSD[] prop;
	/// <summary>
	/// Maximum unlocked level per type, one UnlockLvSD entry for each type string.
	/// </summary>
	public List<UnlockLvSD> unlockCreeps;
}


public class UnlockLvSD
{
	public string type;
	public int maxLv;
}

public class LotteryRealTimeSD
{
	public long date;
	public int remainTimes;
	public string[] rewardsRandomSort;
	public string[] rewards;
	public int remainRefreshTimes;
	public long refreshDate;
}

public class CollectedTileSD
{
	public string[] enemy;
	public string[] friend;
	public string[] love;
}

public class MainCitySD
{
	public string tiledId;
	public string cityId;
	public string country;
	public int x;
	public int y;
	public string cName;
	/// <summary>
	/// AssartSD declares no fields, so this array carries no data in this code; HeroSD and
	/// UserHeroSD below are the same.
	/// </summary>
	public AssartSD[] assart;
	public string occupyUserId;
	public string defendHero;
	public long foodCalLastTime;
	public float foodExpendPerHour;
	public int marchCount;
	/// <summary>
	/// Each soldier type carries both an all count and a free count.
	/// </summary>
	public List<SoldierSD> soldier;
	/// <summary>
	/// Resource amounts are doubles, so fractional values can be carried.
	/// </summary>
	public ResourceSD resourceTotal;
	/// <summary>
	/// Buildings are grouped: each BuildingInfoSD holds a list of BuildingItemSD entries, each with
	/// its own position, level, status and linked event.
	/// </summary>
	public List<BuildingInfoSD> buildingInfo;
	public BuildQueueSD buildQueue;
	public cityStatusSD cityStatus;
	public List<DayResStatSD> resourceStat;
	public List<PropGainSD> propGain;
	/// <summary>
	/// Each frozen slot names a building group and an item within it by id.
	/// </summary>
	public List<FreezePosSD> freezePos;
	public List<TrapSD> trap; 
	public List<ReinforceSD> reinforce;
}
public class TrapSD
{
	public string trapId;
	public int trapNum;
}

public class ReinforceSD
{
	public string reinforceId;
	public int reinForceNum;
}

public class PropGainSD
{
	public string type;
	public string propId;
	public bool status;
}

public class FreezePosSD
{
	public string buildingInfoId;
	public string buildingItemId;
}



public class DayResStatSD
{
	public string _id;
	public long time;
	public List<EveryResStatSD> info;
}

public class EveryResStatSD
{
	public string _id;
	public long time;
	public int type;
	public ResourceSD resource;
}

public class cityStatusSD
{
	public string status;
	public string eventId;
	public double defenceNow;
	public long lastUpdateTime;
	public int addition;
}

public class AssartSD
{

}

public class ResourceSD
{
	public double food;
	public double iron;
	public double steel;
	public double gem;
}

public class SoldierSD
{
	public string soldierId;
	public int all;
	public int free;
}

public class BuildingInfoSD
{
	public string _id;
	public List<BuildingItemSD> info;
	public string bId;
}

public class BuildingItemSD
{
	public string bId;
	public string posId;
	public int level;
	public string status;
	public long collectTime;
	public string eventId;
	public string soldierId;
	public int soldierNumber;
	public HeroSD[] cacheHero;
	public int refresh;
	public string _id;
	public string trapId;
	public int trapNum;
}

public class BuildQueueSD
{
	/// <summary>
	/// The bought queue has an end time; the free queue records only status and event.
	/// </summary>
	public PayBuildingQueueSD buy;
	public FreeBuildingQueueSD free;
}

public class PayBuildingQueueSD
{
	public long endTime;
	public string status;
	public string eventId;
}

public class FreeBuildingQueueSD
{
	public string status;
	public string eventId;
}

public class HeroSD
{ 

}


public class ShareDataSD
{
	public TechnologyEffectSD[] technologyEffect;
}

public class TechnologyEffectSD
{
	public string techName;
	public int level;
}

public class UserUnionSD
{
	public bool msgForbidden;
	public string[] applyList;
	public string unionName;
	public string unionId;
	public string unionPosition;
}

public class PropSD
{
	public string propId;
	public int count;
 		
}

public class UserHeroSD
{ 

}
