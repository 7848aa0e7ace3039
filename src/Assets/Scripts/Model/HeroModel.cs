/*
 * c_HeroData gathers the display data of one hero. initUId loads the hero's server record from
 * DataMgr. When that record is found, it also loads the config and the current and birth cities
 * through the hero's troop id. initCId loads only the config by config id. initHeroConfig then
 * resolves the soldier data named by the config's amrs field, the soldier config and its icon, the
 * quality picture and attackDistance. Level, awake state, troop membership and status are computed
 * from heroSD on each read, with defaults when heroSD is null.
 */
using Message;
using Data.Beans;
using StringEx;
using UnityEngine;

public class c_HeroData : DataModel
{
    public City city;
    public City birthCity;

    public Hero heroSD;
    public int Level
    {
        // A hero without a server record reads as level 1; otherwise the level is derived from exp
        // and the config id.
        get { return heroSD == null ? 1 : ToolsEx.getHeroLv(heroSD.exp, heroSD.cId); }
    }

    public bool isAwake
    {
        get
        {
            if (heroSD != null)
                return heroSD.canUseWakeSkill;
            else
                return false;
        }
    }

    public t_herolistBean heroConfig;
    public int attackDistance;
    public SoldierData SoldierSD;
    public t_soldierBean soldierConfig;
    public int SoldierLevel
    {
        get
        {
            if (SoldierSD != null)
            {
                var info = BeanFactory.getSoldierBean(SoldierSD.soldierCid);
                if (info != null)
                {
                    return info.level;
                }
            }
            return 0;
        }
    }
    public string soldierPic = string.Empty;
    public string qualityPic = string.Empty;


    /// <summary>
    /// False when DataMgr has no skill info for the config's makeSkill; otherwise true only if
    /// makeSkill is positive.
    /// </summary>
    public bool isDecomposed()
    {
        SkillInfo skillInfo = SingletonEx<DataMgr>.instance.getSkillInfoByBaseId(heroConfig.makeSkill);
        if (skillInfo == null)
            return false;

        return isHaveDecomposeSkill();
    }
    public bool isHaveDecomposeSkill()
    {
        return heroConfig.makeSkill > 0;
    }
    public bool IsInTroop
    {
        get { return heroSD != null && heroSD.troopId != 0; }
    }

    public HeroStatusType heroStatus
    {
        get
        {
            if (heroSD != null)
            {
                // Status is always requested with the outstation display type.
                return SingletonEx<DataMgr>.instance.getHeroStatus(heroSD, TroopStatusDisplayType.outstation);
            }
            else
            {
                return HeroStatusType.invalid;
            }
        }
    }
    public void initUId(long heroUId)
    {
        heroSD = SingletonEx<DataMgr>.instance.getHero(heroUId);
        // When no record is found, heroSD stays null and the config, city and soldier fields keep
        // their earlier values.
        if (heroSD != null)
        {
            initHeroConfig(heroSD.cId);

            city = SingletonEx<DataMgr>.instance.getCurCityByTroopId(heroSD.troopId);
            birthCity = SingletonEx<DataMgr>.instance.getBirthCityByTroopId(heroSD.troopId);
        }
    }

    public void initCId(int heroCId)
    {
        initHeroConfig(heroCId);
    }

    private void initHeroConfig(int heroCId)
    {
        heroConfig = BeanFactory.getHerolistBean(heroCId);
        if (heroConfig != null)
        {
            SoldierData soldierData = SingletonEx<DataMgr>.instance.getSoldierdata(heroConfig.amrs);
            // soldierConfig is null when the soldier data is missing, and soldierPic then keeps
            // its earlier value.
            soldierConfig = soldierData != null ? BeanFactory.getSoldierBean(soldierData.soldierCid) : null;
            qualityPic = ToolsEx.getHeroQualityImageName(heroConfig.rank);

            SoldierSD = SingletonEx<DataMgr>.instance.getSoldierdata(heroConfig.amrs);
        }
        if (soldierConfig != null)
        {
            soldierPic = soldierConfig.icon;
        }

        if (heroConfig == null)
        {
            UnityEngine.Debug.LogError("dddd");
        }
        SoldierData mildata = SingletonEx<DataMgr>.instance.getSoldierdata(heroConfig.amrs);
        if (mildata != null)
        {
            int soldierCid = (int)mildata.soldierCid;
            // attackDistance changes only when soldier data exists; otherwise it keeps its earlier
            // value.
            attackDistance = getAttackDistance(soldierCid);
        }
        else
        {
            UnityEngine.Debug.LogError("ddd");
        }



    }

    /// <summary>
    /// Returns the soldier config's level, or -1 when no config exists for the id.
    /// </summary>
    public int getAttackDistance(int soldierCId)
    {
        t_soldierBean soldierCbData = BeanFactory.getSoldierBean(soldierCId);
        if (soldierCbData != null)
        {
            return soldierCbData.level;
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// 武将状态显示文本
    /// </summary>
    public string statusText
    {
        get
        {
            HeroStatusType statusCount = SingletonEx<DataMgr>.instance.getHeroStatus(heroSD, TroopStatusDisplayType.outstation);
            return getStatusText(statusCount);
        }
    }

    private string getStatusText(HeroStatusType status)
    {
        string outStr = string.Empty;
        if (status == HeroStatusType.hurt ||
            status == HeroStatusType.tired ||
            status == HeroStatusType.draft)
        {
            // Only hurt, tired and draft produce text, read from language entry 30040 plus the
            // status's numeric value; every other status gives an empty string.
            outStr = BeanFactory.getLanguageContent(30040 + (int)status);
        }
        return outStr;
    }

}
