/*
 * Static map helpers: distance and march time, tile-key strings, display names for cities and
 * tiles, star icons, minimap scale, tile classification and prestige-based caps on branch cities
 * and fortresses. Name lookups fall back in a fixed order: the player-given or building name, then
 * the NPC city configured at that coordinate, then the land-type name. March time reads the city's
 * buff from DataMgr. The two caps read the user's prestige from DataMgr and their thresholds from
 * t_anything, both through prestigeCountLimit.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using Message;
using UnityEngine;

/// <summary>
/// 地图: 距离与行军时间, 坐标键, 城池/地块名字, 星图, 分城与要塞的上限
/// </summary>
public static partial class ToolsEx
{
	/// <summary>地图坐标即视图坐标, 行军距离取两点的直线距离</summary>
	public static float getMarchDistance(Vector2 from, Vector2 to)
	{
		return Vector2.Distance(from, to);
	}

	public static float getDistance(Vector2 from, Vector2 to)
	{
		return Vector2.Distance(from, to);
	}

	/// <summary>
	/// 行军用时(毫秒): 速度 = 部队最慢武将的速度 + 出发城池的行军加速 (每分钟走的距离)
	/// </summary>
	public static long getMarchTime(int cityId, float distance, int minSpeed, MapTile tile)
	{
		CityBuff buff = SingletonEx<DataMgr>.instance.getCityBuff(cityId);
		// A missing buff adds nothing. A total of zero or less becomes 1 so the division below
		// cannot fail.
		int speed = minSpeed + (buff == null ? 0 : buff.marchSpeed);
		if (speed <= 0)
		{
			speed = 1;
		}
		// Seconds are rounded up before the result is turned into milliseconds, and there is a
		// floor of one second. Example: distance 30 at speed 20 gives 30*60/20 = 90 s, which is
		// 90000 ms.
		return Math.Max(1000L, (long)Math.Ceiling(distance * 60f / speed) * 1000L);
	}

	/// <summary>与 DataMgr 的地块键一致: "星球_x_y"</summary>
	public static string coordToKey(int starId, Point point)
	{
		return starId + "_" + point.x + "_" + point.y;
	}

	/// <summary>城池名字: 玩家起的名字, 否则 NPC 城名, 否则土地类型名</summary>
	public static string getCityName(this City city)
	{
		if (city == null)
		{
			return string.Empty;
		}
		if (!string.IsNullOrEmpty(city.name))
		{
			return city.name;
		}
		// Without a coordinate the NPC lookup is skipped and the land-type name is used directly.
		if (city.coord != null)
		{
			t_npcCityInfoBean npc = BeanFactory.getNPCCityInfoByCoord(pointToVec2(city.coord), city.starId);
			if (npc != null)
			{
				return npc.name;
			}
		}
		t_landNameBean land = BeanFactory.getLandNameBeanById(city.elementType);
		return land == null ? string.Empty : land.name;
	}

	/// <summary>地块名字: 建筑名, NPC 城名, 否则土地类型名 (showLv 时带 "Lv.等级")</summary>
	public static string getTileNameByTile(this MapTile tile, bool showLv = true)
	{
		if (tile == null)
		{
			return string.Empty;
		}
		if (tile.DataSd != null && !string.IsNullOrEmpty(tile.DataSd.buildingName))
		{
			return tile.DataSd.buildingName;
		}
		t_npcCityInfoBean npc = BeanFactory.getNPCCityInfoByCoord(tile.MCoord2, tile.starId);
		if (npc != null)
		{
			return npc.name;
		}
		t_landNameBean land = BeanFactory.getLandNameBeanById(tile.ElementTypeId);
		if (land == null)
		{
			return string.Empty;
		}
		return showLv ? land.name + "Lv." + land.level : land.name;
	}

	/// <summary>标记名: 地块名, 截到标记名字数上限 (t_anything 185)</summary>
	public static string getTileMarkNameByTile(MapTile tile)
	{
		string name = getTileNameByTile(tile, true);
		t_anythingBean limit = BeanFactory.getAnythingBean(185);
		// A missing bean or a limit of zero or less leaves the name untouched. Otherwise the name
		// is cut to the first limit.value characters.
		if (limit != null && limit.value > 0 && name.Length > limit.value)
		{
			name = name.Substring(0, limit.value);
		}
		return name;
	}

	/// <summary>该星球上的所有 NPC 城</summary>
	public static List<t_npcCityInfoBean> getCurStarCities(int starId)
	{
		List<t_npcCityInfoBean> list = new List<t_npcCityInfoBean>();
		foreach (t_npcCityInfoBean bean in Data.Containers.GameDataManager.Instance.t_npcCityInfoContainer.getList())
		{
			if (bean.starId == starId)
			{
				list.Add(bean);
			}
		}
		return list;
	}

	/// <summary>城池内各部队的兵力之和</summary>
	public static int getCurCityBingli(CityTroopItem cityItem)
	{
		int num = 0;
		if (cityItem != null && cityItem.troops != null)
		{
			foreach (TroopItem troop in cityItem.troops)
			{
				// Only troops whose hero list is non-null count toward the total.
				if (troop.heros != null)
				{
					num += troop.totalSoldier;
				}
			}
		}
		return num;
	}

	/// <summary>星球背景图与选中图 "背景+选中": t_starDes.icon 已是这种写法时原样返回, 否则为 "icon+icon_select"</summary>
	public static string getStarBgAndSelect(int starId)
	{
		t_starDesBean bean = BeanFactory.getStarDesBean(starId);
		string icon = bean == null || bean.icon == null ? string.Empty : bean.icon;
		// Example: an icon of "a" becomes "a+a_select". A missing bean gives the empty icon, which
		// becomes "+_select".
		return icon.Contains("+") ? icon : icon + "+" + icon + "_select";
	}

	/// <summary>小地图尺寸与大地图内容尺寸之比</summary>
	public static Vector2 getSmallMapScale(Vector2 smallMapSize)
	{
		Vector2 content = RegionMapManager.instance.mapContentSize;
		// A zero or negative content dimension yields a scale of 1 on that axis, so nothing is
		// divided by zero.
		return new Vector2(content.x > 0 ? smallMapSize.x / content.x : 1f, content.y > 0 ? smallMapSize.y / content.y : 1f);
	}

	/// <summary>按土地表 id 分类 (与领地统计 TerritoryInfoComp 相同): 12xxxx 城区, 130000 分城, 14xxxx 兵站, 150000 哨所, 160000 堡垒, 其余按等级为资源地</summary>
	public static mapTileType getMapTileType(this MapTileInfo info)
	{
		t_landNameBean bean = info == null ? null : BeanFactory.getLandNameBeanById(info.elementType);
		if (bean == null)
		{
			return mapTileType.barrier;
		}
		int id = bean.t_id;
		if (id == 120000) return mapTileType.zhucheng;
		if (id == 130000) return mapTileType.fencheng;
		// This range test must come after the exact checks for 120000 and 130000, or those ids
		// would fall into it.
		if (id > 120000 && id <= 130008) return mapTileType.chengqu;
		if (id >= 140000 && id < 150000) return mapTileType.bingzhan;
		if (id == 150000) return mapTileType.shaosuo;
		if (id == 160000) return mapTileType.baolei;
		// Ids not matched above are classified by level, and any level outside 1 to 10 counts as a
		// barrier.
		switch (bean.level)
		{
			case 1: return mapTileType.res1;
			case 2: return mapTileType.res2;
			case 3: return mapTileType.res3;
			case 4: return mapTileType.res4;
			case 5: return mapTileType.res5;
			case 6: return mapTileType.res6;
			case 7: return mapTileType.res7;
			case 8: return mapTileType.res8;
			case 9: return mapTileType.res9;
			case 10: return mapTileType.res10;
			default: return mapTileType.barrier;
		}
	}

	/// <summary>当前声望可拥有的分城数 (同 MapBuild: 第一个需 t_anything 3, 每多一个加 4, 最多 5)</summary>
	public static int getFenchengLimit()
	{
		return prestigeCountLimit(3, 4, 5);
	}

	/// <summary>当前声望可拥有的要塞数 (同 MapBuild: 第一个需 t_anything 1, 每多一个加 2, 最多 6)</summary>
	public static int getYaosaiLimit()
	{
		return prestigeCountLimit(1, 2, 6);
	}

	private static int prestigeCountLimit(int firstId, int perId, int maxId)
	{
		VLimit prestige = SingletonEx<DataMgr>.instance.user.prestige;
		t_anythingBean first = BeanFactory.getAnythingBean(firstId), per = BeanFactory.getAnythingBean(perId), max = BeanFactory.getAnythingBean(maxId);
		// Prestige below the first threshold, or missing data, allows none.
		if (prestige == null || first == null || prestige.value < first.value)
		{
			return 0;
		}
		// One for reaching the first threshold, plus one for each further full step. Example:
		// first 1000, step 500, prestige 2200 gives 1 + 1200/500 = 3. A missing or non-positive
		// step gives 1.
		int count = per == null || per.value <= 0 ? 1 : 1 + (prestige.value - first.value) / per.value;
		// The cap applies only when its bean exists.
		return max == null ? count : Math.Min(count, max.value);
	}
}
