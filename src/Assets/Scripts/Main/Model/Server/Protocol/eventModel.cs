/*
 * Event records as sent in login and area-map replies, each with timing, type, status and a data
 * payload. One EventDataSD shape serves every event type, with fields for army, positions,
 * building, soldier and resources.
 */
using System.Collections.Generic;

public class EventModelSD //表示一个行军队伍
{
	public string countryName;
	public string userId;
	public long timeTotal; 
	public long endTime; 	 
	public string eventType;  
	public string _id;
	public string status; 
	public int __v;
	public EventDataSD data;
}

public class EventDataSD  
{
	public string hero;
	public List<ArmySoldierSD> army;
	public Coord2SD startPosition;
	public Coord2SD endPosition;
	public Coord2SD stayPosition;
	public bool isQuarter;
	public string cityName;
	public string buildingInfoId;
	public string buildingItemId;
	public int level;
	public ResourceSD cost;//增加建造,升级花费的资源的接口字段
	public string soldierId;
	public int soldierNumber;
	public string posId;
	public ResourceSD resource; //采集事件返回,采集到的资源
	public string mapbuildingType; //前端回复慰问品类型，如Hospital, GovernmentStation
	public bool isArrive;
	public int resType; //增加bosstile的beattype,1为出兵攻击，2为采回
}

/// <summary>
/// Extends the two-axis point with a country name; TiledInfoSD uses it for a tile's main position.
/// </summary>
public class Coord3SD
{
	public int x;
	public int y;
	public string country;
}

public class Coord2SD
{
	public int x;
	public int y;
}

public class ArmySoldierSD
{ 
	public string soldierId;
	public int num;
}
