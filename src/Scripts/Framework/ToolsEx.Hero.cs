/*
 * Works out a hero's level by walking the experience table in ascending id order and subtracting
 * each row's requirement for the hero's rank until the experience left over falls short. getHeroLv
 * and getHeroExp are two views of that same calcHeroLevel pass. Troop capacity adds a city bonus
 * to the level. The file also finds heroes whose makeSkill matches a skill, and maps quality onto
 * parallel name and colour arrays, clamping out-of-range qualities to the first or last entry.
 */
using System.Collections.Generic;
using Data.Beans;
using Message;
using UnityEngine;

/// <summary>
/// 武将与技能: 等级与经验, 带兵上限, 品质的名字/颜色/图片, 研究技能的特殊武将
/// </summary>
public static partial class ToolsEx
{
	/// <summary>
	/// 经验表 t_exp: 第 t_id 行是从 t_id 级升到下一级所需经验, 按武将品质(rank)以 '+' 分列 (只有一列时各品质相同)
	/// </summary>
	private static int getLevelNeedExp(t_expBean bean, int rank)
	{
		int[] values = bean.exp.splitToIntArray('+');
		if (values.Length == 0)
		{
			return 0;
		}
		// Out-of-range ranks are clamped to the ends. For "100+200" with rank 4, the index is
		// Clamp(3, 0, 1) = 1, giving 200; rank 0 or below uses the first column.
		return values[Mathf.Clamp(rank - 1, 0, values.Length - 1)];
	}

	/// <summary>按总经验算出等级, 以及当前等级内已有经验 value 与升级所需经验 limit+1</summary>
	private static int calcHeroLevel(int exp, int cId, out VLimit curExp)
	{
		t_herolistBean hero = BeanFactory.getHerolistBean(cId);
		int rank = hero == null ? 1 : hero.rank;
		// The rows are copied into a new list before sorting, so the container's own list keeps
		// its order while rows are consumed from the lowest t_id up.
		List<t_expBean> rows = new List<t_expBean>(Data.Containers.GameDataManager.Instance.t_expContainer.getList());
		rows.Sort((a, b) => a.t_id.CompareTo(b.t_id));
		int level = 1;
		int remain = exp;
		int need = 0;
		foreach (t_expBean row in rows)
		{
			need = getLevelNeedExp(row, rank);
			// A row whose requirement is zero or unparsable stops the walk, so it works as a level
			// cap.
			if (need <= 0 || remain < need)
			{
				break;
			}
			remain -= need;
			level++;
			// need is reset after each consumed row, so if every row is consumed the limit falls
			// back to the leftover. With rows of 100 and 200: exp 250 gives level 2, value 150,
			// limit 199. Exp 400 gives level 3, value 100, limit 99, so the bar shows full.
			need = 0;
		}
		curExp = new VLimit();
		curExp.value = remain;
		curExp.limit = (need > 0 ? need : Mathf.Max(remain, 1)) - 1;
		return level;
	}

	public static int getHeroLv(int exp, int cId)
	{
		VLimit curExp;
		return calcHeroLevel(exp, cId, out curExp);
	}

	public static VLimit getHeroExp(int exp, int cId)
	{
		VLimit curExp;
		calcHeroLevel(exp, cId, out curExp);
		return curExp;
	}

	/// <summary>带兵上限 = 等级 * 100 + 所在城池的武将带兵加成 (同 HeroCardComponent)</summary>
	public static int getSoldierLimit(int level, City city)
	{
		// With no city, or no buff for it, the bonus is 0.
		CityBuff buff = city == null ? null : SingletonEx<DataMgr>.instance.getCityBuff(city.uId);
		return level * 100 + (buff == null ? 0 : buff.heroArmyCount);
	}

	public static bool isHeroInTroop(this Hero hero)
	{
		return hero != null && hero.troopId > 0;
	}

	/// <summary>分解后会产出该技能的武将 (研究该技能时的特殊加成武将)</summary>
	public static List<t_herolistBean> getReseachHeroBySkillBaseId(int skillBaseId)
	{
		List<t_herolistBean> list = new List<t_herolistBean>();
		// Scans the whole hero table on each call. It returns every matching row, or an empty list
		// when none match.
		foreach (t_herolistBean bean in Data.Containers.GameDataManager.Instance.t_herolistContainer.getList())
		{
			if (bean.makeSkill == skillBaseId)
			{
				list.Add(bean);
			}
		}
		return list;
	}

	/// <summary>品质 1~5: 白 绿 蓝 紫 橙 (Const.skillQualitys / heroQualitys)</summary>
	private static readonly string[] qualityNames = { "白色", "绿色", "蓝色", "紫色", "橙色" };
	/// <summary>
	/// Parallel to qualityNames and indexed through qualityIndex.
	/// </summary>
	private static readonly string[] qualityColors = { "FFFFFF", "00FF60", "32A8FF", "C864FF", "FFA033" };

	private static int qualityIndex(int quality)
	{
		return Mathf.Clamp(quality - 1, 0, qualityNames.Length - 1);
	}

	public static string getSkillOrHeroQualityName(int quality)
	{
		return qualityNames[qualityIndex(quality)];
	}

	public static Color getSkillQualityColor(int quality)
	{
		int hex = System.Convert.ToInt32(qualityColors[qualityIndex(quality)], 16);
		// The hex text is split into bytes. "32A8FF" gives r = 0x32/255 ≈ 0.196, g = 0xA8/255 ≈
		// 0.659 and b = 1, with alpha fixed at 1.
		return new Color(((hex >> 16) & 0xFF) / 255f, ((hex >> 8) & 0xFF) / 255f, (hex & 0xFF) / 255f, 1f);
	}

	/// <summary>品质名, 用品质颜色显示</summary>
	public static string getSkillQualityColorName(int quality)
	{
		return "<color=#" + qualityColors[qualityIndex(quality)] + ">" + getSkillOrHeroQualityName(quality) + "</color>";
	}

	/// <summary>技能名, 用技能品质颜色显示</summary>
	public static string getSkillColorName(t_skillBean skill)
	{
		return skill == null ? string.Empty : "<color=#" + qualityColors[qualityIndex(skill.quality)] + ">" + skill.name + "</color>";
	}

	/// <summary>技能列表按品质分类, 分类名为品质名</summary>
	public static string getSkillCategoryName(int quality)
	{
		return getSkillOrHeroQualityName(quality);
	}

	public static string getSkillCategoryImageName(int quality)
	{
		// The image suffix is clamped to 1..5 directly rather than through qualityIndex, so
		// quality 9 gives "skill_pinzhi_5".
		return "skill_pinzhi_" + Mathf.Clamp(quality, 1, qualityNames.Length);
	}

	public static string getHeroQualityImageName(int rank)
	{
		return "hero_xingji_" + Mathf.Clamp(rank, 1, qualityNames.Length);
	}
}
