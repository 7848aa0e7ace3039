/*
 * Static lookups over the game's configuration tables held by GameDataManager.Instance. Most
 * getters fetch a row by key with getMap().TryGetValue; the rest scan getList() for the first row
 * whose fields match, so list order decides which row wins when several match. A miss returns
 * null, an empty list or an empty string rather than throwing, and many getters also log the
 * missing key through Logger.err or Debug.LogError, some only for positive ids. getLanguageContent
 * uses reflection to pick the t_languageBean property named by Main's CurLanguage, and falls back
 * to a lazily built dictionary when the table lacks the id. That tempLanguage dictionary is the
 * only state kept here.
 */
using Data.Beans;
using System.Collections.Generic;
using UnityEngine;

public class BeanFactory
{
	/// <summary>
	/// Stays null until getTemplanguaDic first runs. Because it is public and static, outside code
	/// can also assign it; a non-null value assigned beforehand means the built-in entries below
	/// are never added.
	/// </summary>
	public static Dictionary<int, string> tempLanguage;//临时语言库，用来应对语言库还没加载进来之前的临时文字

	/// <summary>
	/// Builds the dictionary on the first call and returns that same instance on every later call,
	/// so any change a caller makes to it affects all later lookups. The null check has no lock.
	/// </summary>
	public static Dictionary<int, string> getTemplanguaDic()
	{
		if(tempLanguage==null)
		{
			tempLanguage = new Dictionary<int, string>();

			 // Fixed fallback entries. Ids 30001 and 30035–30039 share one text, and 30052–30059
			 // share another; any other id is absent here.
			 tempLanguage[30001]="未知";
			 tempLanguage[30035]="未知";
			 tempLanguage[30036]="未知";
			 tempLanguage[30037]="未知";
			 tempLanguage[30038]="未知";
			 tempLanguage[30039]="未知";
			 tempLanguage[30052] = "备用";
			 tempLanguage[30053] = "备用";
			 tempLanguage[30054] = "备用";
			 tempLanguage[30055] = "备用";
			 tempLanguage[30056] = "备用";
			 tempLanguage[30057] = "备用";
			 tempLanguage[30058] = "备用";
			 tempLanguage[30059] = "备用";
		}
		
		return tempLanguage;
		
	}
	/**
	 * 根据ID和语言包标示取得相应的语言包内容.
	 */
    public static string getLanguageContent(int id)
    {
        Data.Beans.t_languageBean languageBean = null;
        // When the id has no row, TryGetValue leaves languageBean null, which sends the call to
        // the fallback branch below.
        Data.Containers.GameDataManager.Instance.t_languageContainer.getMap().TryGetValue(id, out languageBean);

        if (languageBean != null)
        {
            // This value must equal a public property name of t_languageBean exactly, because the
            // match below is an ordinal, case-sensitive string comparison; for example, the value
            // "chinese" selects the chinese property.
            string languageType = SingletonBehaviour<Main>.Singleton.CurLanguage;

            System.Reflection.PropertyInfo propertyInfo = null;
            // Only properties are searched, not fields. The loop stops at the first property whose
            // name matches.
            System.Reflection.PropertyInfo[] infoList = languageBean.GetType().GetProperties();
            for (int i = 0; i < infoList.Length; i++)
            {
                System.Reflection.PropertyInfo info = infoList[i];
                if (info.Name == languageType)
                {
                    propertyInfo = info;
                    break;
                }
            }

            string content = string.Empty;
            // If no property carries the language name, the chinese column is used, so an
            // unrecognised CurLanguage still yields text.
            if (propertyInfo != null)
            {
                // The matched property's value is turned into a string with ToString, so that
                // property must hold a non-null value for this row.
                content = propertyInfo.GetValue(languageBean, null).ToString();
            }
            else
            {
                content = languageBean.chinese;
            }
            // Turns the two-character sequence backslash-n stored in table text into a real line
            // break; for example, "A\\nB" becomes two lines. Text from the fallback dictionary is
            // returned without this step.
            return content.Replace("\\n", "\n");
        }
        else
        {
            // The fallback dictionary is consulted only when the table has no row. An id present
            // in both sources resolves from the table.
            if (getTemplanguaDic().ContainsKey(id))
            {
                return getTemplanguaDic()[id];
            }

            // If the id is unknown to both sources, the miss is logged and an empty string is
            // returned, never null.
            Logger.err("找不到语言包数据: [" + id + "]");
            return string.Empty;

        }
    }
	public static bool getIsPowerPercent(int id)
	{
		// Returns true whatever id is passed; the argument is not read.
		return true;
	} 
	public static int getRonglianJingshi(int itemId)
	{
		// Returns 0 for every itemId; the argument is not read.
		return 0;
	}

    /// <summary>
    /// 服务器开关
    /// </summary>
    public static bool getSwitch(int id)
    {
        // A missing row counts as switched off. For an existing row, any nonzero t_switch counts
        // as on: 2 gives true, 0 gives false.
        Data.Beans.t_server_functionBean fnBean = null;
        Data.Containers.GameDataManager.Instance.t_server_functionContainer.getMap().TryGetValue(id, out fnBean);

        if (fnBean == null)
            return false;
        return (fnBean.t_switch != 0);
    }
    /// <summary>
    /// Gathers up to 31 sign-in rows with consecutive keys derived from id. Keys with no row are
    /// skipped without logging, and the list stays in ascending key order.
    /// </summary>
    public static List<t_sign_inBean> getSignInBeanByMonth(int id)
    {
        List<t_sign_inBean> list = new List<t_sign_inBean>();
        // The range starts at id times 100 plus 1; for example, id 3 probes keys 301 through 331.
        id = id * 100 + 1;
        for (int i = id; i < (id + 31); i++)
        {
            Data.Beans.t_sign_inBean bean = null;
            Data.Containers.GameDataManager.Instance.t_sign_inContainer.getMap().TryGetValue(i, out bean);
            if (bean != null)
            {
                list.Add(bean);
            }
        }

        return list;
    }

    public static t_sign_inBean getSignInBean(int id)
    {
        Data.Beans.t_sign_inBean bean = null;
        // Unlike the month lookup, a miss here is logged, and null is still returned to the
        // caller.
        Data.Containers.GameDataManager.Instance.t_sign_inContainer.getMap().TryGetValue(id, out bean);

        if (bean == null)
        {
            Logger.err("找不到签到配置: [" + id + "]");
        }
        return bean;
    }

	/**
	 * 建筑(b_h--be)
	 */ 
	public static Data.Beans.t_buildingBean getBuildingInfoBean(int id)
	{
		Data.Beans.t_buildingBean bean = null;
		// Same keyed-lookup pattern as the getters that follow: a miss logs the id and returns
		// null, so callers must check the result before using it.
		Data.Containers.GameDataManager.Instance.t_buildingContainer.getMap().TryGetValue(id, out bean);
		
		if( bean == null)
		{
			Logger.err ("找不到建筑配置: ["+id+"]");
		}
		return bean;
	}
	/**
	 *  建造(b_FF--B_HH)
	 */
	 public static Data.Beans.t_buildBean getBuildBean(int id)
	{
		Data.Beans.t_buildBean bean = null;
		Data.Containers.GameDataManager.Instance.t_buildContainer.getMap().TryGetValue(id, out bean);
		
		if( bean == null)
		{
			Logger.err ("找不到建造配置: ["+id+"]");
		}
		return bean;
	}
	/**
	 * 新手引导（Bh_A--Bh_J）
	 */
	public static Data.Beans.t_newbieBean getNewbieBean(int id)
    {
        Data.Beans.t_newbieBean bean = null;
        Data.Containers.GameDataManager.Instance.t_newbieContainer.getMap().TryGetValue(id, out bean);

        if (bean == null)
        {
            Logger.err("找不到新手引导数据: [" + id + "]");
        }
        return bean;
    } 
    /**
     * 新手引导步骤配置（Bh_A--Bh_J）
     */
    public static Data.Beans.t_newbie_stepBean getNewbieStepBean(int id)
    {
        Data.Beans.t_newbie_stepBean bean = null;
        Data.Containers.GameDataManager.Instance.t_newbie_stepContainer.getMap().TryGetValue(id, out bean);

        if (bean == null)
        {
            Logger.err("找不到新手引导步骤数据: [" + id + "]");
        }
        return bean;
    } 
	/**
	 * 任务(Bh_B)
	 */ 
	public static Data.Beans.t_taskBean getTaskBean(int id)
    {
        Data.Beans.t_taskBean bean = null;
        Data.Containers.GameDataManager.Instance.t_taskContainer.getMap().TryGetValue(id, out bean);

        if (bean == null)
        {
            Logger.err("找不到任务配置: [" + id + "]");
        }
        return bean;
    }
	/**
	 * 道具(Bh_I)
	 */ 
	public static Data.Beans.t_propBean getPropBean(int id)
	{
		Data.Beans.t_propBean bean = null;
		Data.Containers.GameDataManager.Instance.t_propContainer.getMap().TryGetValue(id, out bean);

        if (bean == null)
        {
            Logger.err("找不到道具配置: [" + id + "]");
        }
		return bean;
	}
	/**(6002 -- 6005)
	 * 背景音乐（科技包）
	 */
	public static Data.Beans.t_back_musicBean getBackMusicBean(int id)
	{
		Data.Beans.t_back_musicBean bean = null;
		Data.Containers.GameDataManager.Instance.t_back_musicContainer.getMap().TryGetValue(id, out bean);

		if (bean == null)
        {
            Logger.err("找不到背景音乐配置: [" + id + "]");
        }
		return bean;
	}
	/**  (8001 -- 8009)
	 * UI音效
	 */
	public static Data.Beans.t_ui_musicBean getUIMusicBean(int id)
	{
		Data.Beans.t_ui_musicBean bean = null;
		Data.Containers.GameDataManager.Instance.t_ui_musicContainer.getMap().TryGetValue(id, out bean);

        if (bean == null)
        {
            Debug.LogError("找不到UI音效配置: [" + id + "]");
        }
		return bean;
	}
	/**  (9001)
	 * 推送表
	 */
	public static Data.Beans.t_notifyBean getNotifyBean(int id)
	{
		Data.Beans.t_notifyBean bean = null;
		Data.Containers.GameDataManager.Instance.t_notifyContainer.getMap().TryGetValue(id, out bean);

        if (bean == null)
        {
            Logger.err("找不到推送表配置: [" + id + "]");
        }
		return bean;
	}
	/**
	 * 土地名字(10001--10009)
	 */ 
	public static Data.Beans.t_landNameBean getLandNameBeanByTileId(int tileId)
	{
		Data.Beans.t_landNameBean bean = null;
		// Searches the list rather than the map because the match is on the value field, not the
		// key. The first matching row is returned; a miss returns null without logging.
		List<Data.Beans.t_landNameBean> list = Data.Containers.GameDataManager.Instance.t_landNameContainer.getList();
		for(int i=0; i<list.Count;i++)
		{
			if(tileId == list[i].value)
			{
				bean = list[i];
				break;
			}
		}
		return bean;
	}
	/**
	 * NPC城名字(11001--11049)
	 */
	public static Data.Beans.t_npcCityInfoBean getNPCCityInfoBeanById(int id)
	{
		Data.Beans.t_npcCityInfoBean bean = null;
		Data.Containers.GameDataManager.Instance.t_npcCityInfoContainer.getMap().TryGetValue(id, out bean);
		
		// Non-positive ids return null silently; only a positive id that is missing gets logged.
		if( bean == null && id > 0)
		{
			Logger.err("找不到NPC 城表配置: ["+id+"]");
		}
		return bean;
	}

    /// <summary>
    /// 根据坐标查找 宣布战敌 id
    /// </summary>
    public static Data.Beans.t_npcCityInfoBean getNPCCityInfoByCoord(Vector2 coord, int starId = -1)
    {
        Data.Beans.t_npcCityInfoBean bean = null;

        // A linear scan that returns the first row at the given cell. starId -1 accepts a city on
        // any star; any other value skips cities at the same coordinates whose starId differs and
        // keeps scanning.
        List<Data.Beans.t_npcCityInfoBean> beanList = Data.Containers.GameDataManager.Instance.t_npcCityInfoContainer.getList();
        foreach (Data.Beans.t_npcCityInfoBean item in beanList)
        {
            // The cast truncates toward zero, so 3.9 matches coordX 3 and -0.5 matches 0. A miss
            // returns null without logging.
            if ((int)coord.x == item.coordX && (int)coord.y == item.coordY)
            {
                if (starId != -1)
                {
                    if (item.starId == starId)
                    {
                        bean = item;
                        break;
                    }
                }
                else
                {
                    bean = item;
                    break;

                }

            }
        }

        return bean;
    }
	/**
	 *  玩家城镇名字(12001--12099)
	 */
	public static Data.Beans.t_landNameBean getLandNameBeanById(int id)
    {
        Data.Beans.t_landNameBean bean = null;
        Data.Containers.GameDataManager.Instance.t_landNameContainer.getMap().TryGetValue(id, out bean);

        if (bean == null && id > 0)
        {
            Logger.err("找不到推送表配置: [" + id + "]");
        }
        return bean;
    }
	
	
	
	/**
	 * 资源生产量(13001--13004)
	 */ 
	public static Data.Beans.t_outputBean getOutputBeanById(int id)
	{
		Data.Beans.t_outputBean bean = null;
		// No logging here: a missing id simply returns null.
		Data.Containers.GameDataManager.Instance.t_outputContainer.getMap().TryGetValue(id, out bean);
		
		return bean;
	}
	/**
	 * 图标名字(14001 -- 14035)
	 */  
	public static Data.Beans.t_iconListBean getIconNameBeanById(int id)
    {
        Data.Beans.t_iconListBean bean = null;
        Data.Containers.GameDataManager.Instance.t_iconListContainer.getMap().TryGetValue(id, out bean);

        if (bean == null && id > 0)
        {
            Logger.err("找不到资源地产量配置: [" + id + "]");
        }
        return bean;
    }
	public static Data.Beans.t_iconListBean getIconNameBeanOfSoldierType(int soldierType)
	{
		// Returns the first icon row whose typeId equals soldierType and whose type is the literal
		// "t_skillResearch". Rows of other types with the same typeId are ignored, and a miss
		// returns null without logging.
		List<Data.Beans.t_iconListBean> list = Data.Containers.GameDataManager.Instance.t_iconListContainer.getList();
		for(int i=0;i<list.Count; i++)
		{
			if(list[i].typeId == soldierType && list[i].type == "t_skillResearch")
			{
				return list[i];
			}
		}
		return null;
	}

	/**
	 * 六边形土地菜单列表(15001--15050)
	 */ 
	 public static Data.Beans.t_buttonBean getTileMenuButtonListByElementType(int id)
    {
        Data.Beans.t_buttonBean bean = null;
        Data.Containers.GameDataManager.Instance.t_buttonContainer.getMap().TryGetValue(id, out bean);

        if (bean == null && id > 0)
        {
            Logger.err("找不到土地操作按钮配置表: [" + id + "]");
        }
        return bean;
    }
	/**
	 * 六边形土地按钮序列帧动画和按钮文本和按钮图片(16001--16050)
	 */ 
	 public static Data.Beans.t_battleButtonBean getTileMenuButton(int id)
    {
        Data.Beans.t_battleButtonBean bean = null;
        Data.Containers.GameDataManager.Instance.t_battleButtonContainer.getMap().TryGetValue(id, out bean);

        if (bean == null && id > 0)
        {
            Logger.err("找不到地图块按钮图片配置: [" + id + "]");
        }
        return bean;
    }
	/**
	 * 六边形土地 守军 陷阱 配置表(17001--17099)
	 */
	  public static Data.Beans.t_guardTroopBean getGuardTroopBean(int id)
    {
        Data.Beans.t_guardTroopBean bean = null;
        Data.Containers.GameDataManager.Instance.t_guardTroopContainer.getMap().TryGetValue(id, out bean);

        if (bean == null && id > 0)
        {
            Debug.LogError("找不到土地守军阵容配置表配置: [" + id + "]");
        }
        return bean;
    }
	/**
	 * 六边形土地 占领防守部队(18001--118099)
	 */ 
	public static Data.Beans.t_guardBean getGuardBean(int id)
    {
        Data.Beans.t_guardBean bean = null;
        Data.Containers.GameDataManager.Instance.t_guardContainer.getMap().TryGetValue(id, out bean);

        if (bean == null && id > 0)
        {
            Debug.LogError("找不到土地守军及耐久配置表配置: [" + id + "]");
        }
        return bean;
    }
	public static List<Data.Beans.t_guardBean> getGuardBeanListByOccupyType(int type)
	{
		List<Data.Beans.t_guardBean> guardList = new List<Data.Beans.t_guardBean>();
		// Collects every row with the given occupyType, in list order.
		List<Data.Beans.t_guardBean> allGuardList = Data.Containers.GameDataManager.Instance.t_guardContainer.getList();
		foreach(t_guardBean bean in allGuardList)
		{
			if(bean.occupyType == type)
			{
				guardList.Add(bean);
			}
		}

        // When nothing matches, the result is an empty list rather than null, and the miss is
        // logged.
        if (guardList.Count == 0)
        {
            Debug.LogError("找不到土地守军及耐久配置表配置,占领类型为: [" + type + "]");
        }
		return guardList;
	}
	/**
	 * 六边形土地 建筑类型图片(19001--19099)
	 */ 

	 public static Data.Beans.t_icon_buildingBean getIconBuildingBean(int id)
    {
        Data.Beans.t_icon_buildingBean bean = null;
        Data.Containers.GameDataManager.Instance.t_icon_buildingContainer.getMap().TryGetValue(id, out bean);

        if (bean == null && id > 0)
        {
            Debug.LogError("找不到建筑类型图片配置表配置: [" + id + "]");
        }
        return bean;
    }
	/**
	 *  英雄类型(2001--2100)
	 */
	 public static Data.Beans.t_herolistBean getHerolistBean(int id)
    {
        Data.Beans.t_herolistBean bean = null;
        Data.Containers.GameDataManager.Instance.t_herolistContainer.getMap().TryGetValue(id, out bean);

        if (bean == null && id > 0)
        {
            Debug.LogError("找不到英雄类型配置表配置: [" + id + "]");
        }
        return bean;
    }
	/**
	 * 士兵类型(3001--3100)
	 */
	 public static Data.Beans.t_soldierBean getSoldierBean(int id)
    {
        Data.Beans.t_soldierBean bean = null;
        List<Data.Beans.t_soldierBean> list = Data.Containers.GameDataManager.Instance.t_soldierContainer.getList();
  
        Data.Containers.GameDataManager.Instance.t_soldierContainer.getMap().TryGetValue(id, out bean);

        if (bean == null && id > 0)
        {
            Debug.LogError("找不到士兵类型配置表配置: [" + id + "]");
        }
        return bean;
    }

    /**
     * 道具(Bh_I)
     */
    public static Data.Beans.t_itemBean getItemBeanById(int id)
    {
        Data.Beans.t_itemBean bean = null;
        Data.Containers.GameDataManager.Instance.t_itemContainer.getMap().TryGetValue(id, out bean);

        if (bean == null && id > 0)
        {
            Debug.LogError("找不到道具配置表配置: [" + id + "]");
        }
        return bean;
    }
    /**
	 * 士兵类型 --根据类型可查询等级(3101--3300)
	 */
	public static Data.Beans.t_soldierBean getSoldierBeanByType(int soldierType,int grade,int level)
	{
		// Returns the first row whose arms, grade and level all match. The log message on a miss
		// shows only the soldier type, not grade or level.
		Data.Beans.t_soldierBean bean = null;
		List<Data.Beans.t_soldierBean> list = Data.Containers.GameDataManager.Instance.t_soldierContainer.getList();
		foreach(t_soldierBean bean1 in list)
		{
			if(bean1.arms == soldierType && bean1.grade == grade && bean1.level == level)
			{
				bean = bean1;
				break;
			}
		}
        if (bean == null)
        {
            Debug.LogError("找不到士兵类型配置表配置,兵种类型: [" + soldierType + "]");
        }
		return bean;
	}
	
	/**
	 * 杂项(3301--3500)
	 */ 
	public static Data.Beans.t_anythingBean getAnythingBean(int id)
	{
		Data.Beans.t_anythingBean bean = null;
		Data.Containers.GameDataManager.Instance.t_anythingContainer.getMap().TryGetValue(id, out bean);

        if (bean == null && id > 0)
        {
            Debug.LogError("找不到杂项配置表配置: [" + id + "]");
        }
		return bean;
	}
	/**
	 * 编年史(3501--3550)
	 */ 
	 public static Data.Beans.t_chronicleBean getChronicleBean(int id)
    {
        Data.Beans.t_chronicleBean bean = null;
        Data.Containers.GameDataManager.Instance.t_chronicleContainer.getMap().TryGetValue(id, out bean);

        if (bean == null && id > 0)
        {
            Debug.LogError("找不到编年史配置: [" + id + "]");
        }
        return bean;
    }
	/**
	 * 星球(4001--4099)
	 */ 
	 public static Data.Beans.t_starDesBean getStarDesBean(int id)
    {
        Data.Beans.t_starDesBean bean = null;
        Data.Containers.GameDataManager.Instance.t_starDesContainer.getMap().TryGetValue(id, out bean);

        if (bean == null && id > 0)
        {
            Debug.LogError("找不到星球配置表配置: [" + id + "]");
        }
        return bean;
    }
	/**  (5001--5100)
	 * buff
	 */
	 public static Data.Beans.t_buffBean getBuffBean(int id)
    {
        Data.Beans.t_buffBean bean = null;
        Data.Containers.GameDataManager.Instance.t_buffContainer.getMap().TryGetValue(id, out bean);

        if (bean == null && id > 0)
        {
            Debug.LogError("找不到buff配置表配置: [" + id + "]");
        }
        return bean;
    }

	/// <summary>
	/// Derives the skill key as baseId times 100 plus 1; for example, base 52 looks up 5201. The
	/// miss handling is getSkillBean's.
	/// </summary>
	public static t_skillBean getSkillBeanByBaseId(int baseId)
	{
		int skilllId = baseId*100+1;
		return getSkillBean (skilllId);
	}
    public static Data.Beans.t_skillBean getSkillBean(int id)
    {
        Data.Beans.t_skillBean bean = null;
        Data.Containers.GameDataManager.Instance.t_skillContainer.getMap().TryGetValue(id, out bean);
        
        // As in the other id-guarded getters, an id of 0 or below returns null without a log line.
        if (bean == null && id > 0)
        {
            Debug.LogError("t_skillBean:: 找不到配置表配置: [" + id + "]");
        }
        return bean;
    }

    public static Data.Beans.t_skillResearchBean getSkillResearchBean(int id)
    {
        Data.Beans.t_skillResearchBean bean = null;
        Data.Containers.GameDataManager.Instance.t_skillResearchContainer.getMap().TryGetValue(id, out bean);

        // Unlike getSkillBean, this getter logs every miss, including ids of 0 or below; the
        // getters down to getInterstellarCaravanById do the same.
        if (bean == null)
        {
            Debug.LogError("t_skillResearchBean:: 找不到配置表配置: [" + id + "]");
        }
        return bean;
    }

	public static Data.Beans.t_exerciseBean getExerciseBean(int id)
	{
		Data.Beans.t_exerciseBean bean = null;
		Data.Containers.GameDataManager.Instance.t_exerciseContainer.getMap().TryGetValue(id, out bean);
		
		if (bean == null)
		{
			Debug.LogError(" 找不到演习经验表配置: [" + id + "]");
		}
		return bean;
	}
	public static Data.Beans.t_unionBean getUnionBean(int id)
	{
		Data.Beans.t_unionBean bean = null;
		Data.Containers.GameDataManager.Instance.t_unionContainer.getMap().TryGetValue(id, out bean);
		
		if (bean == null)
		{
			Debug.LogError(" 找不到联盟表配置: [" + id + "]");
		}
		return bean;
	}
    public static Data.Beans.t_recruitBean getRecruitBeanById(int id)
    {
        Data.Beans.t_recruitBean bean = null;
        Data.Containers.GameDataManager.Instance.t_recruitContainer.getMap().TryGetValue(id, out bean);

        if (bean == null)
        {
            Debug.LogError(" 找不到招募表配置: [" + id + "]");
        }
        return bean;
    }
    public static Data.Beans.t_random_eventBean getRandomEvtById(int id)
    {
        Data.Beans.t_random_eventBean bean = null;
        Data.Containers.GameDataManager.Instance.t_random_eventContainer.getMap().TryGetValue(id, out bean);

        if (bean == null)
        {
            Debug.LogError(" 找不到随机事件配置: [" + id + "]");
        }
        return bean;
    }

    public static Data.Beans.t_Interstellar_caravanBean getInterstellarCaravanById(int id)
    {
        Data.Beans.t_Interstellar_caravanBean bean = null;
        Data.Containers.GameDataManager.Instance.t_Interstellar_caravanContainer.getMap().TryGetValue(id, out bean);

        if (bean == null)
        {
            Debug.LogError(" 找不星级商队事件配置: [" + id + "]");
        }
        return bean;
    }

    #region 战场修改
    /// <summary>
    /// Returns the first battle_scene row whose name equals soldierModelName in an ordinal,
    /// case-sensitive comparison. A miss returns null without logging.
    /// </summary>
    public static Data.Beans.t_battle_sceneBean getBattleSoldierPos(string soldierModelName)
    {
        Data.Beans.t_battle_sceneBean battleSoldierPosBean = null;

        List<Data.Beans.t_battle_sceneBean> cfgList = Data.Containers.GameDataManager.Instance.t_battle_sceneContainer.getList();
        foreach (Data.Beans.t_battle_sceneBean item in cfgList)
        {
            if (item.name.Equals(soldierModelName))
            {
                battleSoldierPosBean = item;
                break;
            }
        }

        return battleSoldierPosBean;
    }

    /// <summary>
    /// Same name scan, over battle effects. This overload stays silent on a miss, while the id
    /// overload below logs.
    /// </summary>
    public static Data.Beans.t_battle_effectBean getEffectBean(string eftName)
    {
        Data.Beans.t_battle_effectBean effectBean = null;
        List<Data.Beans.t_battle_effectBean> cfgList = Data.Containers.GameDataManager.Instance.t_battle_effectContainer.getList();

        foreach (Data.Beans.t_battle_effectBean item in cfgList)
        {
            if (item.name.Equals(eftName))
            {
                effectBean = item;
                break;
            }
        }

        return effectBean;
    }

    public static Data.Beans.t_battle_effectBean getEffectBean(int id)
    {
        Data.Beans.t_battle_effectBean bean = null;
        Data.Containers.GameDataManager.Instance.t_battle_effectContainer.getMap().TryGetValue(id, out bean);

        // Only -1 is exempt from logging, so 0 and other negative ids that are missing are still
        // logged.
        if (bean == null && id != -1)
        {
            Debug.LogError(" 找不到战斗特效配置: [" + id + "]");
        }
        return bean;
    }

    public static t_skillEffectBean getSkillEffectBeanById(int id)
    {
        Data.Beans.t_skillEffectBean bean = null;
        Data.Containers.GameDataManager.Instance.t_skillEffectContainer.getMap().TryGetValue(id, out bean);
        if (bean == null)
        {
            Debug.LogError(" 找不到技能效果配置t_Id: [" + id + "]");
        }
        return bean;
    }

    /// <summary>
    /// Matches on the effectId field rather than the table key, returning the first row in list
    /// order and logging if there is none.
    /// </summary>
    public static t_skillEffectBean getSkillEffectBeanByEftId(int eftId)
    {

        Data.Beans.t_skillEffectBean bean = null;
        List<Data.Beans.t_skillEffectBean> cfgList = Data.Containers.GameDataManager.Instance.t_skillEffectContainer.getList();
        for (int i = 0; i < cfgList.Count; i++)
        {
            if (cfgList[i].effectId == eftId)
            {
                bean = cfgList[i];
                break;
            }
        }
        if (bean == null)
        {
            Debug.LogError(" 找不到技能效果配置effectId: [" + eftId + "]");
        }
        return bean;
    }

    public static Data.Beans.t_battle_buffBean getBattleBuffBean(int id)
    {
        Data.Beans.t_battle_buffBean bean = null;
        Data.Containers.GameDataManager.Instance.t_battle_buffContainer.getMap().TryGetValue(id, out bean);

        // As in the other battle lookups, a miss returns null after logging, so callers must check
        // the result before using it.
        if (bean == null)
        {
            Debug.LogError(" 找不到战斗buff分类表配置: [" + id + "]");
        }
        return bean;
    }
    #endregion 
}
