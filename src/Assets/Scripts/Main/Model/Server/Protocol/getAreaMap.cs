/*
 * Request and reply for loading an area of the map. The request names a country plus integer area
 * fields and userEvent; the reply returns tile records, event records and view points. Each tile
 * nests a TiledInfoSD whose army reuses ArmySoldierSD and whose main position is a Coord3SD.
 */
using System.Collections.Generic;
//配置地图区域
// getAreaMap
public class cs_getAreaMap : cs_base
{
	public int x;
	public int y;
	public int w;
	public int h;
	public string countryName;
	public int userEvent;
}

public class sc_getAreaMap : sc_base
{
	public int result;
	public TiledModel[] tileds;
	public EventModelSD[] events;  //该用户的事件以及起点为玩家起点的事件
	public ViewPointSD[] viewPoint;
}

public class ViewPointSD
{
	public Coord2SD position;
	public int r;
}

public class TiledModel
{
	public string _id;
	public int __v;
	public string country;
	public Coord2SD position;
	public string tiledType;
	public string kind;
	public string userId;
	public string unionId;
	public List<string> marchEventId;
	public TiledInfoSD info;
}

public class TiledInfoSD
{
	public Coord3SD mainPosition;
	public string mainType;
	public long refreshTime;
	public int level;
	public string type;
	public string attId;
	public int resourceTotal;
	public string userId;
	public string hero;
	public List<ArmySoldierSD> army;
	public string cityName;
	public string unionName;
	public string uName;
	public int uLev;
	public string status;


}
