/*
 * Keeps the client's copy of the player's game state in one controller and keeps it in step with
 * server notices. Each kind of data lives in its own dictionary or model. Update and remove
 * methods take lists from a notice, overwrite or drop entries by id, and then many of them
 * dispatch a GlobalED event or ask RegionMapManager and UI controllers to redraw. Query methods
 * read the same collections back, often chaining them (hero to troop to city) or filtering through
 * BeanFactory config rows. Some values are worked out on read from the last sync time (hero power,
 * tile durability, city reserves), which is why the update methods stamp times; Init must run
 * first, because it creates the collections that the other members use without null checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Message;
using Data.Beans;
using CLRSharp;
using scm;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Other code reaches this store through SingletonEx&lt;DataMgr&gt;.instance, and many members here
/// also call through that accessor instead of this. They therefore act on whatever instance the
/// singleton returns.
/// </summary>
public class DataMgr : Controller<DataMgr>
{
    public GMtoolData gmtoolData { get; set; }

    /// <summary>
    /// Filled field by field in InitUser, then partly overwritten by updateResource,
    /// updateRoleData, updateLand, updatePrestige and others. It is never replaced as a whole after
    /// Init.
    /// </summary>
    public UserModel user { get; set; }

    //英雄id-英雄数据
    public Dictionary<long, Hero> heroDic{ get; set; }

    //部队id-部队数据
    public Dictionary<int,Troop> troopDic{ get; set; }

    //技能id-技能数据
    public Dictionary<int, SkillInfo> skillInfoDic{ get; set; }

    //标记数据
    public Dictionary<int, MapMark> mapMarkDic{ get; set; }

    //土地数据
    public Dictionary<string, MapTileInfo> mapTileInfoDic{ get; set; }

    /// <summary>
    /// Derived list. updateMap clears it and rebuilds it from every stored tile whose playerId
    /// equals user.userId, then sorts it with SortOwnMapTileByType. Anything added to it elsewhere
    /// is lost at the next updateMap.
    /// </summary>
    public List<MapTileInfo> ownMapTileList { get; set; }

    //事件数据
    public EventModel eventModel{ get; set; }

    //建筑buff数据
    public Dictionary<int,CityBuff> cityBuffDic{ get; set; }

    public RoleBuff roleBuff{ get; set; }

    /// <summary>
    /// Assigned by handleRecieveMarchEvent whenever a script type named after this class plus "_L"
    /// is found in LSHelp.env. The script's march handler is called on this object.
    /// </summary>
    public CLRSharp_Instance lsInstance;

    //任务信息
    public Dictionary<int, TaskInfo> taskListDic{ get; set; }

    //建筑数据 key：cityID 
    public Dictionary<int, Dictionary<string, City>> cityDic;

    //最近一次城市建筑刷新时间 key：cityID value：刷新时间
    public Dictionary<int, int> cityLastRecruitSyncTimeDic { get; set; }

    //兵种数据
    public Dictionary<int, SoldierData> soldierDataListDic{ get; set; }

    /// <summary>
    /// Hero uId mapped to the second at which updateHero last stored that hero. getHeroPower counts
    /// power recovery from this time, and removeHeros drops the entry together with the hero.
    /// </summary>
    public Dictionary<long, long> heroTimeDict;

    /// <summary>
    /// Uses the same coordToKey keys as mapTileInfoDic and is stamped in updateMap.
    /// getMapTileDurability reads it with the indexer, so the key must have been stored there
    /// first.
    /// </summary>
    public Dictionary<string, long> mapTileInfoTimeDict{ get; set; }

    //税收
    public TaxViewInfo taxViewInfo{ get; set; }

    public RecruitHeroInfoModel recruitHeroInfoModel{ get; set; }

    public Dictionary<long, Message.MailInfo> mailInfoDic{ get; set; }

    //黑名单
    public Dictionary<long, UserSimpleData> blackListDic{ get; set; }

    //聊天信息包含4个类型，历史记录，全服，组队，联盟
    public List<ChatItemData> chatItemDataList{ get; set; }

    //频道数据，目前包含2个频道，全服频道，联盟频道
    public Dictionary<ChannelType, ChannelInfo> channelInfoDic{ get; set; }

    /// <summary>
    /// Plain counter overwritten by updateUnreadWarReportNum; nothing in this class computes it.
    /// </summary>
    public int unreadWarReport;

    //申请的联盟信息，收到联盟发起的邀请
    public Dictionary<long, InviteUnionItemInfo> applyUnionDic;

    //申请的联盟信息，玩家主动申请加入一个联盟
    public Dictionary<long, ApplyUserItemInfo> applyUserDic;

    /// <summary>
    /// Keyed by the event's cId, so a second event carrying the same cId replaces the first.
    /// </summary>
    public Dictionary<int, MapRandomEvent> mapRandomEvtDic{ get; set; }
    
    /// <summary>
    /// Replaces every collection and model with a new empty instance, so calling it again discards
    /// all loaded state. The chronicle fields and hasNewAnnounce, declared further down, are reset
    /// here as well.
    /// </summary>
    public override void Init()
    {
        base.Init();
        gmtoolData = new GMtoolData();
        user = new UserModel();
        heroDic = new Dictionary<long, Hero>();
        troopDic = new Dictionary<int, Troop>();
        skillInfoDic = new Dictionary<int, SkillInfo>();
        mapMarkDic = new Dictionary<int, MapMark>();
        cityBuffDic = new Dictionary<int, CityBuff>();
        cityLastRecruitSyncTimeDic = new Dictionary<int, int>();
        roleBuff = new RoleBuff();
        cityDic = new Dictionary<int, Dictionary<string, City>>();
        mapTileInfoDic = new Dictionary<string, MapTileInfo>();
        eventModel = new EventModel();
        soldierDataListDic = new Dictionary<int, SoldierData>();
        heroTimeDict = new Dictionary<long, long>();
        mapTileInfoTimeDict = new Dictionary<string, long>();
        taxViewInfo = new TaxViewInfo();
        taskListDic = new Dictionary<int, TaskInfo>();
        recruitHeroInfoModel = new RecruitHeroInfoModel();
        mailInfoDic = new Dictionary<long, MailInfo>();
        ownMapTileList = new List<MapTileInfo>();
        blackListDic = new Dictionary<long, UserSimpleData>();
        chatItemDataList = new List<ChatItemData>();
        channelInfoDic = new Dictionary<ChannelType, ChannelInfo>();
        mapRandomEvtDic = new Dictionary<int, MapRandomEvent>();
        applyUnionDic = new Dictionary<long, InviteUnionItemInfo>();
        applyUserDic = new Dictionary<long, ApplyUserItemInfo>();

        chronicleVariable = new ChronicleVariable();   
        ChronicleRewardCount = 0;
        hasNewAnnounce = false;
    }

    /// <summary>
    /// Returns null instead of throwing when the dictionary is null or lacks the key. The class
    /// constraint is what allows returning null; new() also restricts T to types with a public
    /// parameterless constructor, though none is created here.
    /// </summary>
    public T getDictionaryValue<K,T>(Dictionary<K,T> dic, K key) where T:class,new()
    {
        if (dic != null && dic.ContainsKey(key))
        {
            return dic[key];
        }

        return null;
    }

    //Game Data
    public ChronicleVariable chronicleVariable;

    private int chronicleRewardCount;
    public int ChronicleRewardCount
    {
        get { return chronicleRewardCount; }
        set { chronicleRewardCount = value; }
    }

    public void updateChronicleVariable(ChronicleVariable data)
    {
        this.chronicleVariable = data;
    }

    /// <summary>
    /// Stores the count, then broadcasts it with onRewardCountNotice so listeners receive the new
    /// value as the event argument.
    /// </summary>
    public void updateChronicleRewardCount(int count)
    {
        ChronicleRewardCount = count;
        GlobalED.dispatchEvent(EventId.onRewardCountNotice, count);

        Debug.LogError("Chronicle Reward Count : "+count);
    }

    //获取英雄数量上限
    public int getHeroCountLimit()
    {
        // Before updateChronicleVariable has supplied data the field may be null. In that case the
        // limit comes from the config row returned by BeanFactory.getAnythingBean(110).
        if (chronicleVariable == null)
        {
            return BeanFactory.getAnythingBean(110).value;
        }

        return chronicleVariable.heroCountLimit;
    }

    //英雄数据
    //获取英雄
    public Hero getHero(long id)
    {
        // Returns null for an unknown uId, via getDictionaryValue.
        return getDictionaryValue(heroDic, id);
    }

    public bool hasNewAnnounce;

    //获取所有英雄
    public List<Hero> getAllHeros()
    {
        // A new list is built on each call, so callers may sort or trim it without changing
        // heroDic.
        List<Hero> list = new List<Hero>();
        list.AddRange(heroDic.Values);
        return list;
    }

    //是否能研习英雄 如果相同 则能研习
    public bool isStudyCurSkill(Hero hero, int skillId)
    {
        // Compares base skill ids by integer division by 100 against each of the three skill
        // slots. For example, a first skill of 10203 and skillId 10205 both give 102, so the
        // result is true.
        if (hero.fristSkillCId / 100 == skillId / 100)
        {
            return true;
        }

        if (hero.secondSkillCId / 100 == skillId / 100)
        {
            return true;
        }

        if (hero.wakeSkillCId / 100 == skillId / 100)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Passing no arguments means every quality in Const.heroQualitys. A hero is kept when the rank
    /// in its herolist config row matches any requested value.
    /// </summary>
    public List<Hero> getHerosByQuality(params int[] quality)
    {
        if (quality.Length <= 0)
        {
            quality = Const.heroQualitys;
        }

        List<Hero> herolist = new List<Hero>();
        foreach (Hero hero in heroDic.Values)
        {
            // Heroes whose cId has no config row are skipped silently rather than failing the
            // whole query.
            t_herolistBean bean = BeanFactory.getHerolistBean(hero.cId);
            if (bean == null)
            {
                continue;
            }

            foreach (int i in quality)
            {
                if (i == bean.rank)
                {
                    herolist.Add(hero);
                    // The break keeps a hero from being added twice when the same quality appears
                    // more than once in the arguments.
                    break;
                }
            }
        }

        return herolist;
    }

    //获取英雄没出征的英雄
    public List<Hero> getUsableHerosByQuality(params int[] quality)
    {
        // Narrows the quality filter to heroes that are neither in a troop (isHeroInTroop) nor
        // flagged @protected. An empty argument list again means all qualities.
        List<Hero> allHeroList = getHerosByQuality(quality);
        List<Hero> list = new List<Hero>();
        foreach (Hero hero in allHeroList)
        {
            if (!hero.isHeroInTroop() && !hero.@protected)
            {
                list.Add(hero);
            }
        }

        return list;
    }

    /// <summary>
    /// Same shape as getHerosByQuality, but matches the config field amrs against the requested
    /// soldier types. Const.soldieTypes is used when none are passed.
    /// </summary>
    public List<Hero> getHerosBySoldierType(params int[] soldierType)
    {
        if (soldierType.Length <= 0)
        {
            soldierType = Const.soldieTypes;
        }

        List<Hero> list = new List<Hero>();
        foreach (Hero hero in heroDic.Values)
        {
            t_herolistBean bean = BeanFactory.getHerolistBean(hero.cId);
            if (bean == null)
            {
                continue;
            }

            foreach (int type in soldierType)
            {
                if (type == bean.amrs)
                {
                    list.Add(hero);
                    break;
                }
            }
        }

        return list;
    }

    /// <summary>
    /// Gets the hero by decompose skill identifier.
    /// </summary>
    /// <returns>The hero by decompose skill identifier.</returns>
    /// <param name="baseSkillId">skillid/100</param>
    public List<Hero> getHeroByDecomposeSkillId(int baseSkillId)
    {
        List<Hero> list = new List<Hero>();
        foreach (Hero hero in heroDic.Values)
        {
            // Matches on the config field makeSkill. The caller must pass the base id (skill id
            // divided by 100), not a full skill id.
            t_herolistBean bean = BeanFactory.getHerolistBean(hero.cId);
            if (bean == null)
            {
                continue;
            }

            if (bean.makeSkill == baseSkillId)
            {
                list.Add(hero);
            }
        }

        return list;
    }

    public List<Hero> getHeroByQualityAndSoldierType(int quality, params int[] soldierType)
    {
        // An empty soldier-type list means all types. The quality is applied first through
        // getHerosByQuality, then each survivor's config row is looked up again for the type test.
        if (soldierType.Length <= 0)
        {
            soldierType = Const.soldieTypes;
        }

        List<Hero> list = new List<Hero>();
        List<Hero> heroList = getHerosByQuality(new int[] { quality });
        foreach (Hero hero in heroList)
        {
            t_herolistBean bean = BeanFactory.getHerolistBean(hero.cId);
            if (bean == null)
            {
                continue;
            }

            foreach (int type in soldierType)
            {
                if (type == bean.amrs)
                {
                    list.Add(hero);
                    break;
                }
            }
        }

        return list;
    }

    /// <summary>
    /// Overwrites heroes by uId and stamps each with the current second, which restarts power
    /// recovery in getHeroPower. A single onUpdateHero event is sent after the whole batch, even
    /// for an empty list.
    /// </summary>
    public void updateHero(List<Hero> list)
    {
        foreach (Hero hero in list)
        {
            heroDic[hero.uId] = hero;
            heroTimeDict[hero.uId] = (long)TimeUtils.currentSeconds();
        }

        GlobalED.dispatchEvent(EventId.onUpdateHero);
    }

    /// <summary>
    /// Removes each known hero together with its timestamp; unknown uIds are ignored. onUpdateHero
    /// is dispatched even when nothing was removed.
    /// </summary>
    public void removeHeros(List<Hero> list)
    {
        foreach (Hero hero in list)
        {
            if (heroDic.ContainsKey(hero.uId))
            {
                heroDic.Remove(hero.uId);
                heroTimeDict.Remove(hero.uId);              
            }
        }

        GlobalED.dispatchEvent(EventId.onUpdateHero);
    }

    /// <summary>
    /// A hero never stored by updateHero yields 0. latestPowerNum then treats the whole current
    /// time as elapsed, so power comes out at the cap.
    /// </summary>
    public long getHeroTime(long heroId)
    {
        if (heroTimeDict.ContainsKey(heroId))
        {
            return heroTimeDict[heroId];
        }

        return 0;
    }

    /// <summary>
    /// Power is not stored as a live value. It is worked out from the hero's last synced power plus
    /// one point per recovery interval since updateHero stamped it.
    /// </summary>
    public int getHeroPower(Hero hero)
    {
        long lastTime = getHeroTime(hero.uId);
        int cityId = getCityIdByHeroId(hero.uId);

        // The default interval comes from config row 26. If the hero's city has a CityBuff, the
        // buff's heroPowerRecoverSpeed is used instead.
        t_anythingBean Bean = BeanFactory.getAnythingBean(26);
        int rise = Bean.value;
        if (cityId != 0)
        {
            CityBuff buff = SingletonEx<DataMgr>.instance.getCityBuff(cityId);
            if (buff != null)
            {
                rise = buff.heroPowerRecoverSpeed;
            }
        }

        // Example: interval 120, stamped 600 seconds ago, stored power 90 gives 90 + 600/120 = 95.
        // This result is then capped by latestPowerNum.
        return latestPowerNum(rise, hero.power, lastTime);
    }

    public c_HeroData getHeroData(long heroId)
    {
        c_HeroData heroData = new c_HeroData();
        heroData = null;
        // Builds c_HeroData wrappers for every hero and scans all of them. If several items share
        // the uId, the last one wins; the result is null when none matches.
        List<c_HeroData> heroDataList = SingletonEx<DataMgr>.instance.getAllHerosWithSquad();
        foreach (c_HeroData item in heroDataList)
        {
            if (item.heroSD.uId == heroId)
            {
                heroData = item;
            }
        }

        return heroData;
    }

    public bool isHeroInTroopWihtCid(int cId)
    {
        // True as soon as any hero with this config id has a positive troopId. Zero or negative
        // troop ids count as not assigned.
        bool isHaveOld = false;
        foreach (var item in heroDic.Values)
        {
            if (item.cId == cId && item.troopId > 0)
            {
                isHaveOld = true;
                break;
            }
        }

        return isHaveOld;
    }

    public int getCityIdByHeroId(long heroId)
    {
        int cityId = 0;
        // Goes through getAllHerosWithSquad, so each call builds wrappers for all heroes. The
        // result is the city uId of the matching item, or 0 when the hero is unknown or its city
        // is missing or has uId 0.
        List<c_HeroData> heroDataList = SingletonEx<DataMgr>.instance.getAllHerosWithSquad();
        for (int i = 0; i < heroDataList.Count; i++)
        {
            Hero item = heroDataList[i].heroSD;
            if (item.uId == heroId)
            {
                if (heroDataList[i].city != null && heroDataList[i].city.uId != 0)
                {
                    cityId = heroDataList[i].city.uId;
                }
                else
                {
                    continue;
                }
            }
        }

        return cityId;
    }

    private int latestPowerNum(int rise, int lastNum, long lastTime)
    {
        // Elapsed whole seconds are divided by rise with integer division, so partial intervals
        // are dropped, and a rise of 0 throws DivideByZeroException.
        int nowTime = (int)(TimeUtils.currentSeconds() - lastTime);
        int num = (int)(nowTime / rise);
        t_anythingBean Bean = BeanFactory.getAnythingBean(62);
        // The cap comes from config row 62. Example: stored 98, gain 5, cap 100 gives 103, which
        // is returned as 100; stored 90 with gain 5 returns 95.
        if ((int)(lastNum + num) >= Bean.value)
        {
            return Bean.value;
        }
        else
        {
            return lastNum + num;
        }
    }

    //兵种数据
    public void updateSoldierData(List<SoldierData> list)
    {
        // One entry per soldierType, replaced wholesale by each update.
        foreach (SoldierData data in list)
        {
            soldierDataListDic[data.soldierType] = data;
        }
    }

    public SoldierData getSoldierdata(int soldierType)
    {
        return getDictionaryValue(soldierDataListDic, soldierType);
    }

    //Squad 小队
    public List<c_HeroData> getAllHerosWithSquad()
    {
        // Fresh c_HeroData objects are created on every call, one per entry in heroDic and each
        // initialised from the hero's uId. Callers that loop over heroes pay this rebuild each
        // time.
        List<c_HeroData> heroDatalist = new List<c_HeroData>();
        Dictionary<long, Hero> heroList = SingletonEx<DataMgr>.instance.heroDic;
        foreach (var item in heroList)
        {
            c_HeroData heroData = new c_HeroData();
            heroData.initUId(item.Value.uId);
            heroDatalist.Add(heroData);
        }

        return heroDatalist;
    }

    //获取英雄的所在城市
    public City getCurCityByHeroId(long heroId)
    {
        // Follows hero, then troopId, then the troop's curCityId, then the city, returning null at
        // the first missing link.
        City city = null;
        Hero hero = getHero(heroId);
        if (hero != null)
        {
            city = getCurCityByTroopId(hero.troopId);
        }
        return city;
    }

    public Troop getTroopByHeroId(long heroUId)
    {
        Hero hero = getHero(heroUId);
        Troop troop = null;
        if (hero != null)
        {
            troop = getTroop(hero.troopId);
        }
        return troop;
    }

    /// <summary>
    /// Uses the troop's curCityId, while getBirthCityByTroopId below uses the troop's cityId. The
    /// two can name different cities.
    /// </summary>
    public City getCurCityByTroopId(int troopId)
    {
        Troop troop = getTroop(troopId);
        if (troop != null)
        {
            return getCityById(troop.curCityId);
        }
        return null;
    }

    public City getBirthCityByTroopId(int troopId)
    {
        Troop troop = getTroop(troopId);
        if (troop != null)
        {
            return getCityById(troop.cityId);
        }
        return null;
    }

    //部队数据
    public Troop getTroop(int id)
    {
        // Null for an unknown troop id.
        return getDictionaryValue(troopDic, id);
    }

    /// <summary>
    /// Troops are replaced by uId. Unlike heroes, no event is dispatched.
    /// </summary>
    public void updateTroop(List<Troop> list)
    {
        foreach (Troop troop in list)
        {
            troopDic[troop.uId] = troop;
        }
    }

    /// <summary>
    /// Removing an unknown id does nothing.
    /// </summary>
    public void removeTroop(int troopId)
    {
        if (troopDic.ContainsKey(troopId))
        {
            troopDic.Remove(troopId);
        }
    }

    //英雄状态
    public HeroStatusType getHeroStatus(Hero hero, TroopStatusDisplayType disType = TroopStatusDisplayType.outstation)
    {
        //获取英雄所有状态 
        List<int> list = new List<int>();
        // Collects the raw status codes of all the hero's HeroStatus entries and lets the list
        // overload choose one by priority. A null hero or status list gives an empty list, which
        // resolves to invalid.
        if (hero != null && hero.statusList != null)
        {
            foreach (HeroStatus heroStatus in hero.statusList)
            {
                list.Add(heroStatus.heroStatus);
            }
        }

        return getTroopStatus(list, disType);
    }

    //获取部队状态
    public HeroStatusType getTroopStatus(MarchEvtModel evt, TroopStatusDisplayType disType = TroopStatusDisplayType.birthplace)
    {
        // Maps a march event type directly to a display status. Types not listed, and a null
        // event, stay invalid.
        HeroStatusType statusType = HeroStatusType.invalid;
        if (evt != null)
        {
            switch (evt.evtSD.type)
            {
                case MarchEvtType.evtGoOut:
                    statusType = HeroStatusType.depart;
                    break;
                case MarchEvtType.evtGoBack:
                    statusType = HeroStatusType.goBack;
                    break;
                case MarchEvtType.eveOver:
                    statusType = HeroStatusType.invalid;
                    break;
                case MarchEvtType.evtFightDraw:
                    statusType = HeroStatusType.drawFight;
                    break;
                case MarchEvtType.evtTunTian:
                    statusType = HeroStatusType.collect;
                    break;
                case MarchEvtType.evtTraining:
                    statusType = HeroStatusType.yanXi;
                    break;
                case MarchEvtType.evtSweeping:
                    statusType = HeroStatusType.depart;
                    break;
                case MarchEvtType.evtQuartere:
                    statusType = HeroStatusType.garrison;
                    break;
                case MarchEvtType.evtDispatch:
                    // A dispatch event is shown as wait in the outstation view and as dispath in
                    // every other view.
                    if (disType == TroopStatusDisplayType.outstation)
                    {
                        statusType = HeroStatusType.wait;
                    }
                    else
                    {
                        statusType = HeroStatusType.dispath;
                    }
                    break;
                case MarchEvtType.evtDiscovery:
                    statusType = HeroStatusType.depart;
                    break;
            }
        }

        return statusType;
    }

    /// <summary>
    /// Works out each hero's status first, using the same display type, then picks the troop status
    /// from those per-hero results. Heroes missing from heroDic are skipped.
    /// </summary>
    public HeroStatusType getTroopStatus(Troop troop, TroopStatusDisplayType disType = TroopStatusDisplayType.birthplace)
    {
        List<int> list = new List<int>();
        if (troop != null && troop.HeroIdList != null)
        {
            foreach (long heroId in troop.HeroIdList)
            {
                Hero hero = SingletonEx<DataMgr>.instance.getHero(heroId);
                if (hero != null)
                {
                    list.Add((int)getHeroStatus(hero, disType));
                }
            }
        }
        return getTroopStatus(list, disType);
    }

    public HeroStatusType getTroopStatus(List<int> statusList, TroopStatusDisplayType disType = TroopStatusDisplayType.birthplace)
    {
        // The lowest priority number wins. Starting at 10000 means any listed status beats the
        // initial value, and an empty list returns invalid.
        int priority = 10000;
        HeroStatusType type = HeroStatusType.invalid;
        foreach (int status in statusList)
        {
            // A status with no case in getTroopPriority gets -1, which is lower than any listed
            // priority and therefore wins. Example in the birthplace view: wait 11, depart 3 and
            // hurt 9 resolve to depart.
            int curPriority = getTroopPriority(status, disType);
            if (curPriority < priority)
            {
                priority = curPriority;
                type = (HeroStatusType)status;
            }
        }

        // In the outstation view dispath has priority 102 and so rarely wins. When it does win, it
        // is still shown as wait, matching the per-event mapping in the MarchEvtModel overload.
        if (disType == TroopStatusDisplayType.outstation && type == HeroStatusType.dispath)
        {
            type = HeroStatusType.wait;
        }

        return type;
    }

    public int getTroopPriority(int heroStatus, TroopStatusDisplayType disType = TroopStatusDisplayType.birthplace)
    {
        return getTroopPriority((HeroStatusType)heroStatus, disType);
    }

    /// <summary>
    /// Returns -1 for any pair not listed, including display types other than birthplace and
    /// outstation. The two tables order the same statuses differently, so the chosen status depends
    /// on the view.
    /// </summary>
    public int getTroopPriority(HeroStatusType heroStatusType, TroopStatusDisplayType disType = TroopStatusDisplayType.birthplace)
    {
        int priority = -1;
        switch (disType)
        {
            // In this view dispath (1) and drawFight (2) come first, and notInTroop (100) last.
            case TroopStatusDisplayType.birthplace:  //出生地 展示部队的优先级
                switch (heroStatusType)
                    {
                        case HeroStatusType.wait:  //等待
                            priority = 11;
                            break;
                        case HeroStatusType.draft:  //征兵中
                            priority = 8;
                            break;
                        case HeroStatusType.tired:  //疲劳状态
                            priority = 10;
                            break;
                        case HeroStatusType.depart:  //征服出征中
                            priority = 3;
                            break;
                        case HeroStatusType.hurt:  //重伤休养
                            priority = 9;
                            break;
                        case HeroStatusType.notInTroop:  //不在部队里  在看部队状态的时候不可能是这种情况
                            priority = 100;
                            break;
                        case HeroStatusType.garrison: //驻守
                            priority = 7;
                            break;
                        case HeroStatusType.goBack:  //归乡中
                            priority = 4;
                            break;
                        case HeroStatusType.dispath:  //列队出征中
                            priority = 1;
                            break;
                        case HeroStatusType.collect: //屯田状态
                            priority = 5;
                            break;
                        case HeroStatusType.yanXi: //演戏
                            priority = 6;
                            break;
                        case HeroStatusType.drawFight:  //平局
                            priority = 2;
                            break;
                    }
                break;
            // Here depart (1) leads, while notInTroop (101) and dispath (102) sink below every
            // other status.
            case TroopStatusDisplayType.outstation:  //外部显示 展示 1出征 2归乡 3交战 4屯田 5演习 6驻守 7征兵 8伤兵 9疲劳 10等待 102 特殊
                switch (heroStatusType)
                    {
                        case HeroStatusType.wait:  //等待
                            priority = 10;
                            break;
                        case HeroStatusType.draft:  //征兵中
                            priority = 7;
                            break;
                        case HeroStatusType.tired:  //疲劳状态
                            priority = 9;
                            break;
                        case HeroStatusType.depart:  //征服出征中
                            priority = 1;
                            break;
                        case HeroStatusType.hurt: //重伤休养
                            priority = 8;
                            break;
                        case HeroStatusType.notInTroop:  //不在部队里  在看部队状态的时候不可能是这种情况
                            priority = 101;
                            break;
                        case HeroStatusType.garrison:  //驻守
                            priority = 6;
                            break;
                        case HeroStatusType.goBack:  //归乡中
                            priority = 2;
                            break;
                        case HeroStatusType.dispath:  //列队出征中
                            priority = 102;
                            break;
                        case HeroStatusType.collect:  //屯田状态
                            priority = 4;
                            break;
                        case HeroStatusType.yanXi: //演戏
                            priority = 5;
                            break;
                        case HeroStatusType.drawFight:  //平局
                            priority = 3;
                            break;
                    }
                break;
        }

        return priority;
    }

    //技能
    public SkillInfo getSkillInfoById(int id)
    {
        // Full skill ids are reduced to base ids by integer division by 100 before the lookup. For
        // example, 30105 looks up key 301.
        return getSkillInfoByBaseId(id / 100);
    }

    public SkillInfo getSkillInfoByBaseId(int baseId)
    {
        // skillInfoDic is keyed by base id, because updateSkillInfo stores each entry under its
        // cId.
        return getDictionaryValue(skillInfoDic, baseId);
    }

    /// <summary>
    /// An empty argument list means Const.skillQualitys. The skill's config row is found by base
    /// id, and skills without a row are skipped.
    /// </summary>
    public List<SkillInfo> getSkillsByQuality(params int[] quality)
    {
        if (quality.Length <= 0)
        {
            quality = Const.skillQualitys;
        }
        List<SkillInfo> list = new List<SkillInfo>();
        foreach (SkillInfo skill in skillInfoDic.Values)
        {
            t_skillBean bean = BeanFactory.getSkillBeanByBaseId(skill.cId);
            if (bean == null)
            {
                continue;
            }

            foreach (int i in quality)
            {
                if (i == bean.quality)
                {
                    list.Add(skill);
                    break;
                }
            }
        }

        return list;
    }

    /// <summary>
    /// Matches the config triggerType against the requested types, defaulting to Const.skillTypes.
    /// </summary>
    public List<SkillInfo> getSkillsByType(params int[] skillType)
    {
        if (skillType.Length <= 0)
        {
            skillType = Const.skillTypes;
        }

        List<SkillInfo> list = new List<SkillInfo>();
        foreach (SkillInfo skill in skillInfoDic.Values)
        {
            t_skillBean bean = BeanFactory.getSkillBeanByBaseId(skill.cId);
            if (bean == null)
            {
                continue;
            }

            foreach (int type in skillType)
            {
                if (type == bean.triggerType)
                {
                    list.Add(skill);
                    break;
                }
            }
        }

        return list;
    }

    /// <summary>
    /// Keeps only the skills from getSkillsByQualityAndType whose rate has reached at least 100.
    /// </summary>
    public List<SkillInfo> getSkillsEnableByQualityAndType(int quality, params int[] skillType)
    {
        List<SkillInfo> skillList = getSkillsByQualityAndType(quality, skillType);
        List<SkillInfo> list =  new List<SkillInfo>();
        foreach (SkillInfo skill in skillList)
        {
            if (skill.rate >= 100)
            {
                list.Add(skill);
            }
        }

        return list;
    }

    public List<SkillInfo> getSkillsByQualityAndType(int quality, params int[] skillType)
    {
        List<SkillInfo> list = new List<SkillInfo>();
        // The quality filter runs first through getSkillsByQuality. The trigger-type test then
        // repeats the config lookup for each skill that remains.
        List<SkillInfo> skillList = getSkillsByQuality(new int[] { quality });
        if (skillType.Length <= 0)
        {
            skillType = Const.skillTypes;
        }
        foreach (SkillInfo skill in skillList)
        {
            t_skillBean bean = BeanFactory.getSkillBeanByBaseId(skill.cId);
            if (bean == null)
            {
                continue;
            }

            foreach (int type in skillType)
            {
                if (type == bean.triggerType)
                {
                    list.Add(skill);
                    break;
                }
            }
        }

        return list;
    }

    /// <summary>
    /// Unlike updateHero, this sends one onSkillUpdate event per skill, carrying that skill.
    /// </summary>
    public void updateSkillInfo(List<SkillInfo> list)
    {
        foreach (SkillInfo skillInfo in list)
        {
            skillInfoDic[skillInfo.cId] = skillInfo;
            GlobalED.dispatchEvent(EventId.onSkillUpdate, skillInfo);
        }
    }

    /// <summary>
    /// onSkillDelete fires only for skills that were actually present.
    /// </summary>
    public void removeSkillInfo(List<SkillInfo> list)
    {
        foreach (SkillInfo skillInfo in list)
        {
            if (skillInfoDic.ContainsKey(skillInfo.cId))
            {
                skillInfoDic.Remove(skillInfo.cId);
                GlobalED.dispatchEvent(EventId.onSkillDelete, skillInfo);
            }
        }
    }

    //地图
    private string coordToKey(int starId, float x, float y)
    {
        // Coordinates are truncated toward zero before joining. For example, star 3 at (12.0,
        // 40.9) becomes "3_12_40", so two points in the same whole cell share a key.
        return starId + "_" + (int)x + "_" + (int)y;
    }

    /// <summary>
    /// Copies the login response into user field by field, then loads the lists it carries through
    /// the regular update methods. This means the same side effects, including hero and skill
    /// events, happen as for later notices.
    /// </summary>
    public void InitUser(ResPlayerInfo res)
    {
        user.userId = res.userId;
        user.userName = res.userName;
        user.prestige = res.prestige;
        user.forces = res.forces;
        user.land = res.land;
        user.token = res.token;
        user.warehouse = res.warehouse;
        user.steel = res.steel;
        user.steelRise = res.steelRise;
        user.H = res.H;
        user.HRise = res.HRise;
        user.water = res.water;
        user.waterRise = res.waterRise;
        user.crystal = res.crystal;
        user.crystalRise = res.crystalRise;
        user.Coin = res.coin;
        user.decree_limit = res.decree_limit;
        user.myUnion = res.myUnion;
        user.occupyUnion = res.occupyUnion;
        user.skillExp = res.skillExp;
        user.blue = res.blue;
        user.personalDes = res.personalDes;
        user.sessionToken = res.sessionToken;
        user.redeemDeadline = res.redeemDeadline;
        user.newbieBuffDeadline = res.newbieBuffDeadline;
        user.decreeRecoveTime = res.decreeRecoveTime;
        user.buyDecreeRemainCount = res.buyDecreeRemainCount;
        // Cities are loaded before heroes and skills, so listeners reacting to onUpdateHero or
        // onSkillUpdate can already resolve cities.
        updateTroop(res.troopList);
        updateSoldierData(res.soldierDataList);
        updateCityInfo(res.cityList);
        updateHero(res.heroList);
        updateSkillInfo(res.skillInfoList);
    }

    //资源
    public int getRes(resType type)
    {
        // Unlisted resource types return -1. energy is read from decree_limit.value rather than
        // from a plain counter.
        int num = -1;
        switch (type)
        {
            case resType.titanium:
                num = SingletonEx<DataMgr>.instance.user.steel;
                break;
            case resType.crystal:
                num = SingletonEx<DataMgr>.instance.user.crystal;
                break;
            case resType.H2:
                num = SingletonEx<DataMgr>.instance.user.H;
                break;
            case resType.water:
                num = SingletonEx<DataMgr>.instance.user.water;
                break;
            case resType.energy:
                num = SingletonEx<DataMgr>.instance.user.decree_limit.value;
                break;
        }

        return num;
    }

    //土地
    public void updateCityInfo(List<City> cityList)
    {
        // Each city is filed under its star, and the star's inner dictionary is created on first
        // use. An existing city at the same coordinate is replaced.
        if (cityDic == null)
        {
            cityDic = new Dictionary<int, Dictionary<string, City>>();
        }

        foreach (City city in cityList)
        {
            string key = coordToKey(city.starId, city.coord.x, city.coord.y);
            Dictionary<string, City> dic = getStarCities(city.starId);
            if (dic == null)
            {
                dic = new Dictionary<string, City>();
                cityDic[city.starId] = dic;
            }

            // Storing the recruit count also stamps the sync time, so getCityRecruitNum counts
            // growth from when this notice arrived.
            setCityRecruitNum(city, city.recruit);
            dic[key] = city;
        }
    }

    /// <summary>
    /// Expects the star's inner dictionary to exist. The Dictionary indexer throws
    /// KeyNotFoundException for a star with no stored cities.
    /// </summary>
    public void deleteCityInfo(params City[] cities)
    {
        foreach (City city in cities)
        {
            string key = coordToKey(city.starId, city.coord.x, city.coord.y);
            cityDic[city.starId].Remove(key);
        }
    }

    public bool isCanUnionMark()
    {
        // Requires both membership of a union and the mark right from ToolsEx.
        if (SingletonEx<DataMgr>.instance.user.myUnion.unionId > 0 && ToolsEx.hasUnionRight(ToolsEx.UnionRightType.mark))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Merges the incoming tiles into mapTileInfoDic, stamps each with the current second and
    /// redraws its map tile. The list of the player's own tiles is then rebuilt from all stored
    /// tiles, not just the new ones.
    /// </summary>
    public void updateMap(List<MapTileInfo> mapList)
    {
        if (mapTileInfoDic == null)
        {
            mapTileInfoDic = new Dictionary<string, MapTileInfo>();
        }

        if (mapTileInfoTimeDict == null)
        {
            mapTileInfoTimeDict = new Dictionary<string, long>();
        }

        // Cleared before the merge so the rebuild below does not double-count tiles kept from
        // earlier calls.
        ownMapTileList.Clear();
        foreach (var item in mapList)
        {
            string key = coordToKey(item.starId, item.coord.x, item.coord.y);
            mapTileInfoDic[key] = item;
            mapTileInfoTimeDict[key] = (long)TimeUtils.currentSeconds();
            RegionMapManager.instance.refreshTileInfo(item.coord);
        }

        foreach (MapTileInfo item in mapTileInfoDic.Values)
        {
            if (item.playerId == SingletonEx<DataMgr>.instance.user.userId)
            {
                ownMapTileList.Add(item);
            }
        }

        ownMapTileList.Sort(SortOwnMapTileByType);
        // Passing 1000 entries only logs an error; nothing is evicted.
        if (mapTileInfoDic.Count > 1000)
        {
            Logger.err("地图数据超过1000！！！！");
        }
    }

    public int SortOwnMapTileByType(MapTileInfo obj1, MapTileInfo obj2)
    {
        // Orders tiles by the t_id of the land-name config row for each elementType. The groups
        // run: 120000, then 130000, then 120001 to 130008, then 140000 to 149999, then 160000,
        // then 150000, and the rest by level. Both config rows must exist.
        int result = 0;
        t_landNameBean bean1 = BeanFactory.getLandNameBeanById(obj1.elementType);
        t_landNameBean bean2 = BeanFactory.getLandNameBeanById(obj2.elementType);
        //主城
        if (bean1.t_id == 120000 && bean2.t_id != 120000) return -1;
        // The first two pairs of tests put t_id 120000 ahead of everything and then 130000 ahead
        // of everything else, in either argument order.
        if (bean2.t_id == 120000 && bean1.t_id != 120000) return 1;

        //分城
        if (bean1.t_id == 130000 && bean2.t_id != 130000) return -1;
        if (bean2.t_id == 130000 && bean1.t_id != 130000) return 1;

        //军营
        if (bean1.t_id >= 120001 && bean1.t_id <= 130008 && bean1.t_id != 130000 && (bean2.t_id < 120000 || bean2.t_id > 130008)) return -1;
        // Ids from 120001 to 130008 (other than 130000) come before any id outside 120000 to
        // 130008.
        if (bean2.t_id >= 120001 && bean2.t_id <= 130008 && bean2.t_id != 130000 && (bean1.t_id < 120000 || bean1.t_id > 130008))
            return 1;

        //矿产
        if (bean1.t_id >= 140000 && bean1.t_id < 150000 && (bean2.t_id >= 150000 || bean2.t_id < 120000)) return -1;
        // Ids from 140000 up to 149999 come before ids of 150000 and above or below 120000.
        if (bean2.t_id >= 140000 && bean2.t_id < 150000 && (bean1.t_id >= 150000 || bean1.t_id < 120000)) return 1;

        //箭塔
        if (bean1.t_id == 160000)
        {
            // 160000 comes before ids above 160000, below 120000, or equal to 150000.
            if (bean2.t_id > 160000 || bean2.t_id < 120000 || bean2.t_id == 150000) return -1;
        }
        if (bean2.t_id == 160000)
        {
            if (bean1.t_id > 160000 || bean1.t_id < 120000 || bean1.t_id == 150000) return 1;
        }

        //箭阵
        if (bean1.t_id == 150000)
        {
            // 150000 comes before ids above 160000 or below 120000.
            if (bean2.t_id > 160000 || bean2.t_id < 120000) return -1;
        }

        if (bean2.t_id == 150000)
        {
            if (bean1.t_id > 160000 || bean1.t_id < 120000) return 1;
        }

        //sort by level
        if (bean1.t_id < 120000 || bean1.t_id > 160000)
        {
            // When both ids are outside 120000 to 160000, the higher level sorts first. Pairs not
            // settled by any rule compare as 0, so their relative order is left to List.Sort.
            if (bean2.t_id < 120000 || bean2.t_id > 160000)
            {
                if (bean1.level > bean2.level)
                {
                    return -1;
                }
                if (bean1.level < bean2.level)
                {
                    return 1;
                }
                return 0;
            }
        }
        return result;
    }

    /// <summary>
    /// 返回指定土地当前耐久度
    /// </summary>
    public int getMapTileDurability(int starId, Point point)
    {
        // Durability is worked out on read: the stored value plus regeneration since updateMap
        // stamped the tile, capped at the maximum. Both tile dictionaries and a city at this point
        // are required, since each is read without a check.
        int durability = 0;
        string key = coordToKey(starId, point.x, point.y);
        long lastTime = mapTileInfoTimeDict[key]; //上一次更新时间
        MapTileInfo tileInfo = mapTileInfoDic[key];
        // Config row 85 supplies the divisor for the regeneration rate.
        t_anythingBean Bean = BeanFactory.getAnythingBean(85);
        int rise = Bean.value;
        City city = SingletonEx<DataMgr>.instance.getStarCity(starId, point);
        CityBuff buff = SingletonEx<DataMgr>.instance.getCityBuff(city.uId);
        int original = 0; //每秒回复
        int nowTime = (int)(TimeUtils.currentSeconds() - lastTime); //两次的数据时间差

        EnumMapElementType type = RegionMapManager.instance.GetMapElementTypeById(city.elementType);
        t_guardBean guardBean = BeanFactory.getGuardBean(city.elementType);
        int cityStationsDuranbility = 0;
        if (guardBean != null)
        {
            cityStationsDuranbility = guardBean.durability; //城池耐久度
        }

        // Without a CityBuff for the city, the guard config's durability is returned, and elapsed
        // time is ignored.
        if (buff == null)
        {
            return cityStationsDuranbility;
        }

        // The per-type base durability comes from the buff for the two city types (centre or
        // surrounding tile), from build config value1 for BingZhan, and otherwise from guard
        // config durability.
        if (type == EnumMapElementType.FenJiDi || type == EnumMapElementType.ZhuJiDi) //判断是城池的话 还加上周围的耐久度
        {
            EnumCityTileType t = RegionMapManager.instance.getCityTileType(city.elementType);
            if (t == EnumCityTileType.center)
            {
                original = buff.centerDurability;
            }
            else if (t == EnumCityTileType.around)
            {
                original = buff.cityDurability;
            }
        }
        else if (type == EnumMapElementType.BingZhan)
        {
            t_buildBean build = BeanFactory.getBuildBean(city.elementType);
            if (build != null)
            {
                original = build.value1;
            }
        }
        else
        {
            t_guardBean guardBean2 = BeanFactory.getGuardBean(city.elementType);
            if (guardBean2 != null)
            {
                original = guardBean2.durability;
            }
        }

        original += cityStationsDuranbility;
        // Integer multiplication happens before division. Example: base 300 plus guard 200 gives
        // 500; 6 seconds at divisor 60 adds 6*500/60 = 50, so stored 100 gives 150, while 120
        // seconds would add 1000 and be capped at 500.
        int add = nowTime * original / rise;
        // A tile with no durability value keeps 0 before the cap, so regeneration is ignored for
        // it.
        if (tileInfo.durability != null)
        {
            durability = tileInfo.durability.value + add;
        }

        durability = (durability <= original) ? durability : original;
        return durability;
    }

    /// <summary>
    /// 根据星球id和点击位置查找土地
    /// </summary>
    public MapTileInfo getMapInfo(int starId, Vector2 point)
    {
        // Vector2 components are truncated to int before the lookup.
        return getMapInfo(starId, (int)point.x, (int)point.y);
    }

    public MapTileInfo getMapInfo(int starId, Point point)
    {
        return getMapInfo(starId, point.x, point.y);
    }

    /// <summary>
    /// 根据星球id和点击位置查找土地
    /// </summary>
    public MapTileInfo getMapInfo(int starId, int x, int y)
    {
        if (x == 7 && y == 669)
        {
            Debug.LogError("");
        }

        // The starId argument is replaced by the star that RegionMapManager derives from x and y.
        // Negative coordinates or a missing entry return null.
        starId = RegionMapManager.instance.getStarId(x, y);
        if (mapTileInfoDic != null)
        {
            if (x > -1 && y > -1)
            {
                string key = coordToKey(starId, x, y);
                MapTileInfo mapTile;
                if (mapTileInfoDic.TryGetValue(key, out mapTile))
                {
                    return mapTile;
                }
            }
        }

        return null;
    }

    public void updataArmy(int cityId, System.Collections.Generic.List<Message.Army> list)
    {
        // The city must exist. Its army list is emptied and refilled from the notice, so slots
        // absent from the list are dropped.
        City city = SingletonEx<DataMgr>.instance.getCityById(cityId);
        city.armyList.Clear();
        foreach (Army army in list)
        {
            city.armyList.Add(army);
        }
    }

    public void deleteMarchEvent(long eventId)
    {
        // Main march events are stored under the decimal string of their uId; attachment events
        // use different keys, so this removes only the main entry.
        string key = eventId.ToString();
        if (eventModel != null && eventModel.marchEventDic != null && eventModel.marchEventDic.ContainsKey(key))
        {
            MarchEvtModel evt = eventModel.marchEventDic[key];
            // The entry is removed before the path, queue and map refreshes run. Any of them that
            // reads marchEventDic therefore no longer sees it.
            eventModel.marchEventDic.Remove(key);

            //刷新土地事件标记
            SingletonTemplate<MarchPathMgr>.Singleton.removeMarchItemWithEventId(eventId);
            // Drops the event from the main interface queue and then redraws the tile at its
            // handleCoord.
            SingletonEx<MainInterfaceCtr>.instance.removeQueneEvent<MarchEvtModel>(evt);
            RegionMapManager.instance.refreshTileEvtByCoord(evt.handleCoord);

            //部队目的地标记
            RegionMapManager.instance.refreshTileDesFlag(evt);

            //删除副事件
            deleteAttachsOfMarchEvt(evt);
        }
    }

    public void deleteAllMarchEvts()
    {
        if (eventModel.marchEventDic != null && eventModel.marchEventDic.Count > 0)
        {
            // Keys are copied first because deleteMarchEvent changes the dictionary while the loop
            // runs.
            List<string> list = new List<string>(eventModel.marchEventDic.Keys);
            foreach (string key in list)
            {
                MarchEvtModel evt;
                // TryGetValue is needed because deleting a main event also removes its attachment
                // keys, which may come later in the snapshot. An attachment that is still present
                // resolves through evtSD.uId to its main event.
                if (!eventModel.marchEventDic.TryGetValue(key, out evt))
                {
                    continue;
                }
                deleteMarchEvent(evt.evtSD.uId);
            }
        }
    }

    public void deleteAllMapBuildEvts()
    {
        if (eventModel.mapBuildEventDic != null && eventModel.mapBuildEventDic.Count > 0)
        {
            List<long> list = new List<long>(eventModel.mapBuildEventDic.Keys);
            foreach (long key in list)
            {
                deleteMapBuildEvent(key);
            }
        }
    }

    public void deleteAllCityBuildEvts()
    {
        if (eventModel.cityBuildEventDic != null && eventModel.cityBuildEventDic.Count > 0)
        {
            List<CityBuildEvent> list = new List<CityBuildEvent>(eventModel.cityBuildEventDic.Values);
            foreach (CityBuildEvent evt in list)
            {
                deleteCityBuildEvent(evt);
            }
        }
    }

    public void deleteAllDraftEvts()
    {
        if (eventModel.draftEventDic != null && eventModel.draftEventDic.Count > 0)
        {
            // Clears the dictionary directly, so the newbie-guide steps in deleteDraftEvent are
            // not run.
            eventModel.draftEventDic.Clear();
        }
    }

    public void deleteAllSoldierEvts()
    {
        if (eventModel.SoldierEventDic != null && eventModel.SoldierEventDic.Count > 0)
        {
            List<int> list = new List<int>(eventModel.SoldierEventDic.Keys);
            foreach (int key in list)
            {
                deleteSoldierEvent(key);
            }
        }
    }

    public void ResetData()
    {
        // Clears every event category. Map build events are removed without the redraws that
        // updateMapBuildEvent performs.
        deleteAllMarchEvts();
        deleteAllMapBuildEvts();
        deleteAllCityBuildEvts();
        deleteAllDraftEvts();
        deleteAllSoldierEvts();
    }

    public void updateMarchEvent(MarchEvent evt)
    {
        // A new event is created as a main event under its uId string; a known event is updated in
        // place.
        MarchEvtModel evtModel = getMarchEvent(evt.uId);
        if (evtModel == null)
        {
            evtModel = new MarchEvtModel();
            evtModel.initMainEvt(evt);
            eventModel.marchEventDic[evt.uId.ToString()] = evtModel;
        }
        else
        {
            evtModel.update(evt);
        }

        //刷新土地事件标记
        RegionMapManager.instance.refreshTileEvtByCoord(evtModel.handleCoord);
        // The march path item is added from the updated model, even when the event already
        // existed.
        SingletonTemplate<MarchPathMgr>.Singleton.addMarchItemWithEvent(evtModel);

        //部队目的地标记
        RegionMapManager.instance.refreshTileDesFlag(evtModel);

        //添加到页面提示队列
        addMarchEvtToQuene(evtModel);

        //副事件
        if (evtModel.isShouldCreateAttachEvt)
        {
            // Attachment events on the surrounding coordinates are created or refreshed only when
            // the model asks for them. Otherwise any left from an earlier update are deleted.
            updateAttachsOfMarchEvt(evtModel);
        }
        else
        {
            deleteAttachsOfMarchEvt(evtModel);
        }
    }

    public void addAllMarchAndBuildEvtToQuene()
    {
        addAllCityBuildEvtToQuene();
        addAllMarchEvtToQuene();
    }

    public void addAllMarchEvtToQuene()
    {
        foreach (MarchEvtModel evt in eventModel.marchEventDic.Values)
        {
            addMarchEvtToQuene(evt);
        }
    }

    public void addMarchEvtToQuene(MarchEvtModel evtModel)
    {
        // Attachment events are never queued.
        bool bMainEvt = evtModel.isMainEvt;//主事件
        if (!bMainEvt)
        {
            return;
        }

        bool isField = evtModel.evtSD.filedType == EnumFieldType.warnField;
        bool isGoOut = evtModel.evtSD.type == MarchEvtType.evtGoOut;
        bool isMine = evtModel.evtSD.userId == SingletonEx<DataMgr>.instance.user.userId;
        // An event enters the interface queue if it belongs to this user, or if it is a go-out
        // event in a warnField. Otherwise it is removed, so an update that changes either
        // condition also takes it out of the queue.
        if (isMine || (isField && isGoOut))
        {
            SingletonEx<MainInterfaceCtr>.instance.addQueneEvent<MarchEvtModel>(evtModel);
        }
        else
        {
            SingletonEx<MainInterfaceCtr>.instance.removeQueneEvent<MarchEvtModel>(evtModel);
        }
    }

    public void updateAttachsOfMarchEvt(MarchEvtModel evt)
    {
        // Attachments are keyed by the main uId, a plus sign and the string form of each
        // surrounding Vector2. deleteAttachsOfMarchEvt must build keys the same way to find them.
        List<Vector2> coords = SingletonEx<RegionMapviewCtr>.instance.getAroundCoords(evt.handleCoord);
        string key = null;
        MarchEvtModel attachEvtModel = null;
        foreach (Vector2 coord in coords)
        {
            key = evt.evtSD.uId + "+" + coord;
            if (eventModel.marchEventDic.ContainsKey(key))
            {
                attachEvtModel = eventModel.marchEventDic[key];
                // An existing attachment is updated from the main event's data, not from a
                // separate payload.
                attachEvtModel.update(evt.evtSD);
            }
            else
            {
                attachEvtModel = new MarchEvtModel();
                attachEvtModel.initAttachEvt(evt.evtSD, coord);
                string attachKey = evt.evtSD.uId + "+" + coord;
                eventModel.marchEventDic[attachKey] = attachEvtModel;
            }
            RegionMapManager.instance.refreshTileEvtByCoord(attachEvtModel.handleCoord);
        }
    }

    public void deleteAttachsOfMarchEvt(MarchEvtModel evt)
    {
        // The surrounding coordinates are recomputed from the current handleCoord. Attachments
        // created around an earlier coordinate are not matched here.
        List<Vector2> coords = SingletonEx<RegionMapviewCtr>.instance.getAroundCoords(evt.handleCoord);
        string key = null;
        foreach (Vector2 coord in coords)
        {
            key = evt.evtSD.uId + "+" + coord;
            if (eventModel.marchEventDic.ContainsKey(key))
            {
                MarchEvtModel attachEvtModel = eventModel.marchEventDic[key];
                eventModel.marchEventDic.Remove(key);
                RegionMapManager.instance.refreshTileEvtByCoord(attachEvtModel.handleCoord);
            }
        }
    }

    /// <summary>
    /// Holds uId strings of go-out events seen by doHandleRecieveMarchEvent and drops them on
    /// eveOver.
    /// </summary>
    public List<string> ids;

    public void handleRecieveMarchEvent(List<MarchEvent> list)
    {
        // Looks in the CLRSharp environment for a type named after this class with "_L" appended.
        // Without it, or without its handleRecieveMarchEvent method, processing falls back to
        // doHandleRecieveMarchEvent.
        ICLRType type = LSHelp.env.GetType(this.GetType().FullName + "_L");
        if (type != null)
        {
            // A new script instance is created on every call in which the type exists, replacing
            // lsInstance.
            lsInstance = LSHelp.Instantiate(type);

            var mi = type.GetMethod("handleRecieveMarchEvent", MethodParamList.Make(LSHelp.context.environment.GetType(typeof(List<MarchEvent>))));
            if (mi == null)
            {
                doHandleRecieveMarchEvent(list);
            }
            else
            {
                LSHelp.CallMethod(type, lsInstance, "handleRecieveMarchEvent", MethodParamList.Make(LSHelp.context.environment.GetType(typeof(List<MarchEvent>))), new object[]{list});
            }
        }
        else
        {
            doHandleRecieveMarchEvent(list);
        }

    }

    public void doHandleRecieveMarchEvent(List<MarchEvent> list)
    {
        // Both containers are created lazily because this path can run without Init having set
        // marchEventDic.
        if (ids == null)
        {
            ids = new List<string>();
        }

        if (eventModel.marchEventDic == null)
        {
            eventModel.marchEventDic = new Dictionary<string, MarchEvtModel>();
        }

        foreach (MarchEvent evt in list)
        {
            if (evt.type == MarchEvtType.evtGoOut)
            {
                Debug.LogError(evt.uId+":go out");
                ids.Add(evt.uId.ToString());
            }

            if (evt.type == MarchEvtType.eveOver)
            {
                if (ids.Contains(evt.uId.ToString()))
                {
                    ids.Remove(evt.uId.ToString());
                }
            }

            // eveOver events and events with noField are deleted; every other event is created or
            // updated.
            if (evt.type == MarchEvtType.eveOver)
            {
                deleteMarchEvent(evt.uId);
            }
            else if (evt.filedType == EnumFieldType.noField)
            {
                deleteMarchEvent(evt.uId);
            }
            else
            {
                updateMarchEvent(evt);
            }

            // The event is dispatched for every received entry, deleted ones included, after the
            // store has changed.
            GlobalED.dispatchEvent(EventId.onUpdateMarchEvent, evt);
        }
    }

    public MarchEvtModel getMarchEvent(long id)
    {
        // Finds main events only, since the key is the bare uId string.
        if (eventModel.marchEventDic != null && eventModel.marchEventDic.ContainsKey(id.ToString()))
        {
            return eventModel.marchEventDic[id.ToString()];
        }

        return null;
    }

    public MarchEvtModel getMarchEventByTroopId(int troopId)
    {
        // Returns the first of this user's main events with the troop id, or null. Dictionary
        // enumeration order decides which one is first if several match.
        List<MarchEvtModel> list = getMyMarchEvents();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].evtSD.troopId == troopId)
            {
                return list[i];
            }
        }

        return null;
    }

    public List<MarchEvtModel> getMyMarchEvents()
    {
        List<MarchEvtModel> list = new List<MarchEvtModel>();
        if (eventModel.marchEventDic != null)
        {
            foreach (MarchEvtModel evt in eventModel.marchEventDic.Values)
            {
                // Keeps main events whose userId equals this user's id. Attachments are excluded
                // even when they belong to the user.
                if (evt.evtSD.userId.Equals(user.userId) && evt.isMainEvt)
                {
                    list.Add(evt);
                }
            }
        }

        return list;
    }

    public List<MarchEvtModel> getMarchEvents()
    {
        List<MarchEvtModel> list = new List<MarchEvtModel>();
        if (eventModel.marchEventDic != null)
        {
            foreach (MarchEvtModel evt in eventModel.marchEventDic.Values)
            {
                if (evt.isMainEvt)
                {
                    list.Add(evt);
                }
            }
        }

        return list;
    }

    public List<MarchEvtModel> getMarchEventsByCoord(int starId, Point point)
    {
        return getMarchEventsByCoord(starId, point.pointToVec2(), true);
    }

    /// <summary>
    /// By default it matches events flagged isDurabilityEvent whose handleCoord equals the
    /// coordinate, attachments included. With false it matches main or attachment events whose
    /// start or end point equals the coordinate.
    /// </summary>
    public List<MarchEvtModel> getMarchEventsByCoord(int starId, Vector2 coord, bool isDurabilityEvent = true)
    {
        List<MarchEvtModel> list = new List<MarchEvtModel>();
        if (eventModel != null && eventModel.marchEventDic != null)
        {
            foreach (MarchEvtModel evt in eventModel.marchEventDic.Values)
            {
                Vector2 dest = evt.evtSD.endPoint.pointToVec2();
                Vector2 start = evt.evtSD.startPoint.pointToVec2();
                if (isDurabilityEvent)
                {
                    if (evt.isDurabilityEvent  && evt.handleCoord.isEqualCoord(coord))
                    {
                        list.Add(evt);
                    }
                }
                else if (dest.isEqualCoord(coord) || start.isEqualCoord(coord))
                {
                    list.Add(evt);
                }
            }
        }

        return list;
    }

    public List<TroopItem> getMarchTroopItemsByCoord(int starId, Vector2 coord)
    {
        List<TroopItem> list = new List<TroopItem>();
        // The default durability match is used; attachments are then filtered out, so each march
        // appears once.
        List<MarchEvtModel> marchList = getMarchEventsByCoord(starId, coord);
        for (int i = 0; i < marchList.Count; i++)
        {
            if (marchList[i].isMainEvt)
            {
                TroopItem troopItem = new TroopItem();
                troopItem.init(marchList[i]);
                list.Add(troopItem);
            }
        }

        return list;
    }

    public List<TroopItem> getMarchWaitTroopItemsByCoord(int starId, Vector2 coord)
    {
        List<TroopItem> list = new List<TroopItem>();
        List<TroopItem> marchList = getMarchTroopItemsByCoord(starId, coord);
        foreach (TroopItem item in marchList)
        {
            // Keeps the troop items whose status resolves to wait.
            if (item.getStatus() == HeroStatusType.wait)
            {
                list.Add(item);
            }
        }

        return list;
    }

    public void deleteDraftEvent(long eventId)
    {
        if (eventModel != null && eventModel.draftEventDic != null && eventModel.draftEventDic.ContainsKey(eventId))
        {
            eventModel.draftEventDic.Remove(eventId);
            // While the newbie guide is at index 40, removing a draft event moves the map to the
            // tile from getMaincityWaiweiX. If the "ArmyCongig" scene is showing, it is popped,
            // and a "BuildingInterface" scene beneath it is backed out too.
            if (SingletonEx<NewbieCtr>.instance.isGuideOpen && SingletonEx<NewbieCtr>.instance.curIndex == 40)
            {
                RegionMapManager.instance.toPositionToCoordinateForce(SingletonEx<DataMgr>.instance.getMaincityWaiweiX().coord.pointToVec2(), null);
                if (SceneEx.Current.SceneName.Equals("ArmyCongig"))
                {
                    Singleton<SceneManagerEx>.instance.PopScene();
                    if (SceneEx.Current.SceneName.Equals("BuildingInterface"))
                    {
                        SingletonEx<BuildingInterfaceCtr>.instance.onBack();
                    }
                }
            }
        }
    }

    public void updataDraftEvent(List<DraftEvent> list)
    {
        if (eventModel.draftEventDic == null)
        {
            eventModel.draftEventDic = new Dictionary<long, DraftEvent>();
        }

        foreach (DraftEvent item in list)
        {
            // A draftEnd entry removes the stored event instead of being stored.
            if (item.type == DraftEventType.draftEnd)
            {
                deleteDraftEvent(item.uId);
            }
            else
            {
                eventModel.draftEventDic[item.uId] = item;
            }
        }
    }

    public DraftEvent getSquadDraftEvent(int troopId, int squadId)
    {
        if (eventModel != null && eventModel.draftEventDic != null)
        {
            foreach (DraftEvent evt in eventModel.draftEventDic.Values)
            {
                // Returns the first draft event for the troop and squad pair, or null.
                if (evt.troopId == troopId && evt.squadId == squadId)
                {
                    return evt;
                }
            }
        }

        return null;
    }

    public System.Collections.Generic.List<int> getCityDraftEventCount(int cityId)
    {
        // Despite the name, this returns the distinct troop ids with draft events in the city, and
        // a caller takes Count. For example, events for troops 5, 5 and 7 give [5, 7].
        System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
        if (eventModel != null && eventModel.draftEventDic != null)
        {
            foreach (DraftEvent evt in eventModel.draftEventDic.Values)
            {
                if (evt.cityId == cityId)
                {
                    if (list.Contains(evt.troopId))
                    {
                        continue;
                    }
                    list.Add(evt.troopId);
                }
            }
        }

        return list;
    }

    public int getTroopDraftEventCount(int troopId)
    {
        // Counts draft events, not distinct squads, for the troop.
        int count = 0;
        if (eventModel != null && eventModel.draftEventDic != null)
        {
            foreach (DraftEvent evt in eventModel.draftEventDic.Values)
            {
                if (evt.troopId == troopId)
                {
                    count ++;
                }
            }
        }

        return count;
    }

    public void deleteSoldierEvent(int soldierType)
    {
        if (eventModel != null && eventModel.SoldierEventDic != null && eventModel.SoldierEventDic.ContainsKey(soldierType))
        {
            eventModel.SoldierEventDic.Remove(soldierType);
        }
    }

    public void updataSoldierEvent(List<SoldierEvent> list)
    {
        foreach (SoldierEvent item in list)
        {
            // Cancel and end entries delete the stored event; other types replace the event under
            // the soldier type.
            if (item.type == SoldierEventHandleType.soldierCancel || item.type == SoldierEventHandleType.soldierEnd)
            {
                deleteSoldierEvent(item.soldierData.soldierType);
            }
            else
            {
                eventModel.SoldierEventDic[item.soldierData.soldierType] = item;
            }

            // The soldier data carried by the event is written back and onSoldierUpdate is
            // dispatched in every case, including cancel and end.
            SingletonEx<DataMgr>.instance.updateSoldierData(new System.Collections.Generic.List<SoldierData>() {item.soldierData});
            GlobalED.dispatchEvent(EventId.onSoldierUpdate, item.soldierData.soldierType);
        }
    }

    public SoldierEvent getSoldierEventByType(int soldierType)
    {
        if (eventModel.SoldierEventDic != null && eventModel.SoldierEventDic.ContainsKey(soldierType))
        {
            return eventModel.SoldierEventDic[soldierType];
        }

        return null;
    }

    public void updateResource(resourseNotice res)
    {
        // Differences are computed before user is overwritten. Each one is new minus old, so
        // spending shows as a negative number.
        int addCoin = res.coin - user.Coin;
        int addCredit = res.token - user.token;
        int addTitanium = res.steel - user.steel;
        int addHPower = res.H - user.H;
        int addWater = res.water - user.water;
        int addCrystal = res.crystal - user.crystal;
        user.steel = res.steel;
        user.steelRise = res.steelRise;
        user.H = res.H;
        user.HRise = res.HRise;
        user.crystal = res.crystal;
        user.crystalRise = res.crystalRise;
        user.water = res.water;
        user.waterRise = res.waterRise;
        user.token = res.token;
        user.Coin = res.coin;
        user.warehouse = res.resourceLimit;
        user.blue = res.blue;

        // The payload is six colon-separated differences in the order coin, token, steel, H,
        // water, crystal. For example, coin 100 to 150 with nothing else changed gives
        // "50:0:0:0:0:0".
        GlobalED.dispatchEvent(EventId.onResourceUpdate, addCoin + ":" + addCredit + ":" + addTitanium + ":" + addHPower + ":" + addWater + ":" + addCrystal);
    }

    public void updateLand(VLimit land, int forces)
    {
        user.land = land;
        user.forces = forces;

        GlobalED.dispatchEvent(EventId.onUpdateLand);
    }


    public int getResourceLimit()
    {
        // The base limit from config row 9 plus the role buff's resourceLimit.
        t_anythingBean bean = BeanFactory.getAnythingBean(9);
        int res = bean.value;
        return res + roleBuff.resourceLimit;
    }

    public void updateMapBuildEvent(List<MapBuildEvent> list)
    {
        if (eventModel.mapBuildEventDic == null)
        {
            eventModel.mapBuildEventDic = new Dictionary<long, MapBuildEvent>();
        }

        foreach (MapBuildEvent evt in list)
        {
            // An end entry is deleted rather than stored.
            if (evt.type == MapBuildEvtType.end)
            {
                deleteMapBuildEvent(evt.uId);
            }
            else
            {
                eventModel.mapBuildEventDic[evt.uId] = evt;
            }

            // The tile redraw and the two view refreshes run for every entry, ended ones included,
            // so views can clear a finished build.
            RegionMapManager.instance.refreshTileEvtByCoord(evt.point.pointToVec2());
            SingletonEx<MapBuildInfoCtr>.instance.refreshMapBuildInfoView(evt);
            SingletonEx<BuildingInfoCtr>.instance.refreshRemoveCity(evt);
        }
    }

    public void deleteMapBuildEvent(long eventId)
    {
        if (eventModel != null && eventModel.mapBuildEventDic != null && eventModel.mapBuildEventDic.ContainsKey(eventId))
        {
            eventModel.mapBuildEventDic.Remove(eventId);
        }
    }

    public List<MapBuildEvent> getMapBuildEvts(int starId)
    {
        List<MapBuildEvent> list = new List<MapBuildEvent>();
        foreach (MapBuildEvent evt in eventModel.mapBuildEventDic.Values)
        {
            if (evt.starId == starId)
            {
                list.Add(evt);
            }
        }

        return list;
    }

    public MapBuildEvent getMapBuildEvt(int evtId)
    {
        // Scans the values and compares each uId with the int id, rather than using the long key
        // directly.
        foreach (MapBuildEvent evt in eventModel.mapBuildEventDic.Values)
        {
            if (evt.uId == evtId)
            {
                return evt;
            }
        }

        return null;
    }

    public MapBuildEvent getMapBuildEvt(int starId, Point point)
    {
        return getMapBuildEvt(starId,point.pointToVec2());
    }

    public MapBuildEvent getMapBuildEvt(int starId, Vector2 coord)
    {
        foreach (MapBuildEvent evt in eventModel.mapBuildEventDic.Values)
        {
            // Returns the first build event on the star whose point equals the coordinate, or
            // null.
            if (evt.starId == starId && coord.isEqualCoord(evt.point))
            {
                return evt;
            }
        }

        return null;
    }

    public void updateTaskList(List<TaskInfo> taskList)
    {
        foreach (TaskInfo task in taskList)
        {
            taskListDic[task.taskId] = task;
        }

        // Listeners receive the whole task dictionary, not just the changed tasks.
        GlobalED.dispatchEvent(EventId.onTaskListUpdate, taskListDic);
    }

    public void removeTaskList(List<TaskInfo> taskList)
    {
        foreach (TaskInfo task in taskList)
        {
            // Dictionary.Remove ignores task ids that are not present.
            taskListDic.Remove(task.taskId);
        }
        GlobalED.dispatchEvent(EventId.onTaskListUpdate, taskListDic);
    }


    public void updateCityBuff(List<CityBuff> list)
    {
        foreach (CityBuff buff in list)
        {
            cityBuffDic[buff.cityId] = buff;
        }
        // Dispatches with the whole buff dictionary. removeCityBuff below removes entries without
        // sending any event.
        GlobalED.dispatchEvent(EventId.onCityBuffUpdate, cityBuffDic);
    }

    public void removeCityBuff(List<CityBuff> list)
    {
        foreach (CityBuff buff in list)
        {
            if (cityBuffDic.ContainsKey(buff.cityId))
            {
                cityBuffDic.Remove(buff.cityId);
            }
        }
    }

    public CityBuff getCityBuff(int cityId)
    {
        // Null when the city has no buff. Callers such as getHeroPower and getMapTileDurability
        // switch to defaults in that case.
        if (cityBuffDic.ContainsKey(cityId))
        {
            return cityBuffDic[cityId];
        }
        return null;
    }

    public void updateBlackMarket(bool isOpen)
    {
        user.blackMarket = isOpen;
    }

    public void updatePrestige(int curPretige)
    {
        // Clamps to the current limit. With a limit of 500, 620 is stored as 500.
        user.prestige.value = (curPretige <= user.prestige.limit) ? curPretige : user.prestige.limit;
    }

    public void updateRoleBuff(RoleBuff buff)
    {
        // The limit is rebuilt from config row 7 plus the buff's fame whenever a role buff
        // arrives. updateRoleData replaces the whole prestige object, so a later role-data notice
        // brings its own limit.
        roleBuff = buff;

        //更新声望可探索土地上限
        t_anythingBean config = BeanFactory.getAnythingBean(7);
        if (config != null && user.prestige != null)
        {
            user.prestige.limit = config.value + (buff.fame);
        }

        GlobalED.dispatchEvent(EventId.onRoleBuffUpdate);
    }

    public void updateRoleData(BasicRoleDataNotice roleData)
    {
        // Replaces these user fields with the notice's values and reuses onRoleBuffUpdate as the
        // change event.
        user.decree_limit = roleData.decree_limit;
        user.forces = roleData.forces;
        user.prestige = roleData.prestige;
        user.land = roleData.land;
        user.skillExp = roleData.skillExp;
        user.decreeRecoveTime = roleData.decreeRecoveTime;
        user.buyDecreeRemainCount = roleData.buyDecreeRemainCount;

        GlobalED.dispatchEvent(EventId.onRoleBuffUpdate);
    }

    public void updataCityBuildEvent(List<CityBuildEvent> list)
    {
        if (eventModel.cityBuildEventDic == null)
        {
            eventModel.cityBuildEventDic = new Dictionary<long, CityBuildEvent>();
        }

        foreach (CityBuildEvent evt in list)
        {
            // A finished build is deleted and removed from both queues. Any other build is stored
            // and queued in the building interface.
            if (evt.type == CityBuildEvtType.cityBuildEnd)
            {
                deleteCityBuildEvent(evt);
            }
            else
            {
                eventModel.cityBuildEventDic[evt.uId] = evt;
                SingletonEx<BuildingInterfaceCtr>.instance.addQueneEvent<CityBuildEvent>(evt);
            }

            //更新建筑数据
            modifyBuildInfo(evt.cityId, evt.curCityBuildCId);
            GlobalED.dispatchEvent(EventId.onCityBuildEventUpdate, evt);
        }
    }

    public void addAllCityBuildEvtToQuene()
    {
        foreach (CityBuildEvent evt in eventModel.cityBuildEventDic.Values)
        {
            addCityBuildEvtToQuene(evt);
        }
    }

    public void addCityBuildEvtToQuene(CityBuildEvent item)
    {
        if (item.type != CityBuildEvtType.cityBuildEnd)
            SingletonEx<BuildingInterfaceCtr>.instance.addQueneEvent<CityBuildEvent>(item);
    }

    public void modifyBuildInfo(int cityId, int buildId)
    {
        // Looks up cities through a CityTroopGroup built with -1, not through cityDic.
        CityTroopGroup group = new CityTroopGroup(-1);
        if (group.cityTroop != null)
        {
            //循环所有地块的数据
            for (int i = 0; i < group.cityTroop.Count; i++)
            {
                // The building type is the id divided by 100. For example, buildId 20305 matches a
                // building with 20304, whose cId becomes 20305, and the search stops at the first
                // match.
                if (group.cityTroop[i].city.uId == cityId)
                {
                    List<Building> bList = new List<Building>(group.cityTroop[i].city.buildingList); //从第一个城市数据获取
                    for (int j = 0; j < bList.Count; j++)
                    {
                        if (bList[j].cId / 100 == buildId / 100)
                        {
                            bList[j].cId = buildId;
                            return;
                        }
                    }
                }
            }
        }
    }

    public void deleteCityBuildEvent(CityBuildEvent evt)
    {
        long eventId = evt.uId;
        if (eventModel != null && eventModel.cityBuildEventDic != null && eventModel.cityBuildEventDic.ContainsKey(eventId))
        {
            eventModel.cityBuildEventDic.Remove(eventId);
            // Removed from both interface queues only if the event was stored.
            SingletonEx<MainInterfaceCtr>.instance.removeQueneEvent<CityBuildEvent>(evt);
            SingletonEx<BuildingInterfaceCtr>.instance.removeQueneEvent<CityBuildEvent>(evt);
        }
    }

    public List<CityBuildEvent> getCityBuildEventByCityId(int cityId)
    {
        List<CityBuildEvent> list = new List<CityBuildEvent>();
        if (eventModel != null && eventModel.cityBuildEventDic != null)
        {
            Dictionary<long, CityBuildEvent>.ValueCollection cityBuildEvents = eventModel.cityBuildEventDic.Values;
            foreach (CityBuildEvent evt in cityBuildEvents)
            {
                // A cityId of -1 selects build events for every city.
                if (cityId == -1 || evt.cityId == cityId)
                {
                    list.Add(evt);
                }
            }
        }

        return list;
    }

    public int getCurCityBuildEventFreeNum(int cityId)
    {
        int freeNum = 0;
        // Counts build events for the city that use the free queue; -1 counts across all cities.
        List<CityBuildEvent> cityBuildEventList = new List<CityBuildEvent>(getCityBuildEventByCityId(cityId));
        for (int i = 0; i < cityBuildEventList.Count; i++)
        {
            CityBuildEvent item = cityBuildEventList[i];
            if (item.isFreeQueue)
            {
                freeNum++;
            }
        }

        return freeNum;
    }

    public int getCurCityBuildEventNotFreeNum(int cityId)
    {
        int notFreeNum = 0;
        // Counterpart of getCurCityBuildEventFreeNum, counting build events outside the free
        // queue.
        List<CityBuildEvent> cityBuildEventList = new List<CityBuildEvent>(getCityBuildEventByCityId(cityId));
        for (int i = 0; i < cityBuildEventList.Count; i++)
        {
            CityBuildEvent item = cityBuildEventList[i];
            if (!item.isFreeQueue)
            {
                notFreeNum++;
            }
        }

        return notFreeNum;
    }

    public int getBuildLev(int cityId, int bulidTypeId)
    {
        City city = getCityById(cityId);
        if (city != null)
        {
            // Buildings match on cId divided by 100. The level is cId modulo the type id: 20305
            // with type 203 gives 20305 - 203*100 = 5. The result is 0 when the city or building
            // is missing.
            foreach (Building item in city.buildingList)
            {
                if (item.cId / 100 == bulidTypeId)
                {
                    return item.cId % bulidTypeId;
                }
            }
        }
        return 0;
    }

    public City getMainCity()
    {
        if (user != null)
        {
            foreach (Dictionary<string, City> itemDict in cityDic.Values)
            {
                foreach (City item in itemDict.Values)
                {
                    // Returns the first city whose element type maps to ZhuJiDi, in dictionary
                    // enumeration order.
                    if (RegionMapManager.instance.GetMapElementTypeById(item.elementType) == EnumMapElementType.ZhuJiDi)
                    {
                        return item;
                    }
                }
            }
        }

        return null;
    }

    public MapTileInfo getMaincityWaiweiYX()
    {
        if (user != null)
        {
            foreach (MapTileInfo item in mapTileInfoDic.Values)
            {
                // Returns the first stored tile with exactly this elementType and playerId -1, or
                // null. deleteDraftEvent reads the getMaincityWaiweiX variant below.
                if (item.elementType == 120003 && item.playerId == -1)
                {
                    return item;
                }
            }
        }
        return null;
    }

    public MapTileInfo getMaincityWaiweiX()
    {
        if (user != null)
        {
            foreach (MapTileInfo item in mapTileInfoDic.Values)
            {
                if (item.elementType == 120004 && item.playerId == -1)
                {
                    return item;
                }
            }
        }
        return null;
    }


    public int getUserStarId()
    {
        // Requires getMainCity to find a city, because its result is dereferenced without a check.
        // The star id is returned when positive, otherwise 0.
        if (getMainCity().starId > 0)
        {
            return getMainCity().starId;
        }
        return 0;
    }

    public bool isMyCity(Vector2 coord)
    {
        // Compares against every stored city's coordinate, so true means one of the cities held in
        // cityDic sits at this coordinate.
        List<City> list = getAllCity();
        foreach (City item in list)
        {
            if (item.coord.isEqualCoord(coord))
            {
                return true;
            }
        }

        return false;
    }

    public List<City> getAllCity()
    {
        List<City> list = new List<City>();
        foreach (Dictionary<string, City> item in cityDic.Values)
        {
            foreach (var city in item.Values)
            {
                list.Add(city);
            }
        }

        // LINQ orderby is a stable sort, so cities of the same element type keep their enumeration
        // order.
        var queryAscending =
            from city in list
            orderby RegionMapManager.instance.GetMapElementTypeById(city.elementType)
            select city;

        return queryAscending.ToList();
    }

    public City getCityById(int cityId)
    {
        if (user != null)
        {
            foreach (Dictionary<string, City> itemDict in cityDic.Values)
            {
                foreach (City item in itemDict.Values)
                {
                    // Linear scan over all stars, because cityDic is keyed by star and coordinate
                    // rather than by uId.
                    if (item.uId == cityId)
                    {
                        return item;
                    }
                }
            }
        }
        return null;
    }

    public List<City> getCityByType(EnumMapElementType type)
    {
        List<City> list = new List<City>();
        if (user != null)
        {
            foreach (Dictionary<string, City> itemDict in cityDic.Values)
            {
                foreach (City item in itemDict.Values)
                {
                    if (type == RegionMapManager.instance.GetMapElementTypeById(item.elementType))
                    {
                        list.Add(item);
                    }
                }
            }
        }

        return list;
    }

    public City getStarCity(int starId, Point point)
    {
        return getStarCity(starId, point.pointToVec2());
    }

    public City getStarCity(int starId, Vector2 coord)
    {
        Dictionary<string, City> dic = getStarCities(starId);
        // The key is built with coordToKey, so fractional coordinates are truncated before the
        // lookup.
        string key = coordToKey(starId, coord.x, coord.y);
        if (dic != null && dic.ContainsKey(key))
            return dic[key];
        return null;
    }


    public City getStarCityByCoord(int starId, Point point)
    {
        return getStarCityByCoord(starId, point.pointToVec2());
    }

    public City getStarCityByCoord(int starId, Vector2 coord)
    {
        // Finds the city tile whose buildingName equals the clicked tile's. This lets any tile
        // belonging to a city resolve to the city entry whose tile config t_id is 120000 or
        // 130000.
        Dictionary<string, City> dic = getStarCities(starId);
        MapTileInfo coordInfo = SingletonEx<DataMgr>.instance.getMapInfo(starId, coord);
        if (dic == null || coordInfo == null)
        {
            return null;
        }
        foreach (City item in dic.Values)
        {
            MapTileInfo itemMap = SingletonEx<DataMgr>.instance.getMapInfo(starId, item.coord);
            if (itemMap == null)
            {
                continue;
            }
            t_landNameBean itemMapBean = BeanFactory.getLandNameBeanById (itemMap.elementType);
            if (itemMapBean.t_id == 120000 || itemMapBean.t_id == 130000) {
				if (coordInfo.buildingName.Equals(itemMap.buildingName))
				{
					return item;
				}
			}
        }

        return null;
    }

    public Dictionary<string, City> getStarCities(int starId)
    {
        Dictionary<string, City> dic = null;
        if (cityDic.ContainsKey(starId))
            dic = cityDic[starId];
        return dic;
    }


    //计算城市部队数量
    public Dictionary<int, VLimit> getCitiesTroopsCount(int starId)
    {

        Dictionary<int, VLimit> citiesTroopsCount = null;

        Dictionary<string, City> starCities = getStarCities(starId);
        foreach (City city in starCities.Values)
        {
            VLimit cityTroopCount = new VLimit();
            cityTroopCount.limit = city.armyList.Count;
        }
        return citiesTroopsCount;
    }

    public List<Troop> getCityTroops(int cityId)
    {
        List<Troop> troopList = new List<Troop>();
        City city = getCityById(cityId);
        // Requires the city to exist. Army slots with troopid -1 or below, and troops missing from
        // troopDic, are left out.
        for (int i = 0; i < city.armyList.Count; i++)
        {
            Army item = city.armyList[i];
            if (item.troopid > -1)
            {
                Troop troop = getTroop(item.troopid);
                if (troop != null)
                {
                    troopList.Add(troop);
                }
            }
        }

        return troopList;
    }

    //城市是否有空位停放部队
    public bool isCityHaveFreeTroopPlace(int cityId)
    {
        // Returns false for an unknown city, through the overload below.
        City city = getCityById(cityId);
        return isCityHaveFreeTroopPlace(city);
    }

    public bool isCityHaveFreeTroopPlace(City city)
    {
        bool haveFreePlace = false;
        if (city != null)
        {
            // True while fewer resolved troops exist than army slots. For example, 3 slots holding
            // 2 known troops gives true.
            haveFreePlace = getCityTroops(city.uId).Count < city.armyList.Count;
        }

        return haveFreePlace;
    }


    public int getCityRecruitNum(City city)
    {
        // A null city, or one never stamped by setCityRecruitNum, gives 0. City types other than
        // the two listed return the stored count unchanged.
        if (city != null && cityLastRecruitSyncTimeDic.ContainsKey(city.uId))
        {
            EnumMapElementType type = RegionMapManager.instance.GetMapElementTypeById(city.elementType);

            if (type == EnumMapElementType.FenJiDi || type == EnumMapElementType.ZhuJiDi)
            {
                CityBuff buff = getCityBuff(city.uId);
                t_anythingBean Bean = BeanFactory.getAnythingBean(28);
                // With no config row 28, a zero value, or no buff, the stored count is returned
                // without growth.
                if (Bean == null || Bean.value == 0 || buff == null)
                    return city.recruit;
                float seconds = Bean.value;

                //兵城buff
                if (buff.reserveRecoveryTime > 0)
                    seconds = seconds * (1 - buff.reserveRecoveryTime / 10000.0f);

                // The interval from row 28 is shortened by reserveRecoveryTime in ten-thousandths.
                // For example, 600 seconds with 2000 gives 480, and 1000 seconds elapsed from 10
                // gives 10 + 2 = 12, capped at reserveLimit.
                int lastSyncTime = cityLastRecruitSyncTimeDic[city.uId];
                int syncRecFitCoinTime = TimeUtils.currentSeconds();
                int timeInterval = syncRecFitCoinTime - lastSyncTime;
                int n = city.recruit + (int)(timeInterval / seconds);
                return n <= buff.reserveLimit ? n : buff.reserveLimit;
            }

            return city.recruit;
        }

        return 0;
    }

    public void setCityRecruitNum(City city, int num)
    {
        // This is the only writer of the sync stamp that getCityRecruitNum measures from.
        city.recruit = num;
        cityLastRecruitSyncTimeDic[city.uId] = TimeUtils.currentSeconds();
    }

    public void updateUnionRelation(long unionId, UnionRelationType type)
    {
        // Does nothing unless both the other union id and the user's own union id are positive.
        if (unionId > 0 && user.myUnion.unionId > 0)
        {
            // Removes the union from both lists first, so it ends up in at most one. A type other
            // than bad or good leaves it in neither, which getUnionRelation reads as peace.
            int badIndex = user.myUnion.badUnionIdList.IndexOf(unionId);
            if (badIndex >= 0)
            {
                user.myUnion.badUnionIdList.RemoveAt(badIndex);
            }
            int peaceIndex = user.myUnion.friendUnionIdList.IndexOf(unionId);
            if (peaceIndex >= 0)
            {
                user.myUnion.friendUnionIdList.RemoveAt(peaceIndex);
            }

            if (type == UnionRelationType.bad)
            {
                user.myUnion.badUnionIdList.Add(unionId);
            }
            else if (type == UnionRelationType.good)
            {
                user.myUnion.friendUnionIdList.Add(unionId);
            }
        }
    }

    public void updateOccupyUnion(OccupyUnion occupyUnion)
    {
        user.occupyUnion = occupyUnion;
    }

    public bool isOccupied()
    {
        return (user.occupyUnion != null) && (user.occupyUnion.unionId > 0);
    }

    public UnionRelationType getUnionRelation(long unionId)
    {
        // bad is checked before good. Ids in neither list are reported as peace.
        int badIndex = user.myUnion.badUnionIdList.IndexOf(unionId);
        if (badIndex >= 0)
        {
            return UnionRelationType.bad;
        }
        int friendIndex = user.myUnion.friendUnionIdList.IndexOf(unionId);
        if (friendIndex >= 0)
        {
            return UnionRelationType.good;
        }

        return UnionRelationType.peace;
    }

    public void updateUnionMark(UnionMarkInfo info, DataHandleType type)
    {
        // Needs membership and a mark list. Removal walks backward and drops every mark at the
        // same star and point; any other type appends.
        if (user.myUnion.unionId > 0 && user.myUnion.markInfoList != null)
        {
            if (type == DataHandleType.remove)
            {
                for (int i = user.myUnion.markInfoList.Count - 1; i >= 0; i--)
                {
                    UnionMarkInfo item = user.myUnion.markInfoList[i];
                    if (item.starId == info.starId
                        && item.point.x == info.point.x
                        && item.point.y == info.point.y)
                    {
                        user.myUnion.markInfoList.Remove(item);
                    }
                }
            }
            else
            {
                user.myUnion.markInfoList.Add(info);
            }
            // The mark layer is redrawn at the given point after either change.
            RegionMapManager.instance.refreshMapMarkByCoord(info.point.pointToVec2());
        }
    }

    public UnionMarkInfo getUnionMark(int starId, int x, int y)
    {
        UnionMarkInfo data = null;
        if (user.myUnion.unionId > 0 && user.myUnion.markInfoList != null)
        {
            foreach (UnionMarkInfo item in user.myUnion.markInfoList)
            {
                if (item.starId == starId
                    && item.point.x == x
                    && item.point.y == y)
                {
                    data = item;
                    break;
                }
            }
        }
        return data;
    }

    public int getUnionMarkCount()
    {
        // Assumes markInfoList is set; unlike the methods above, this does not check for null.
        return user.myUnion.markInfoList.Count;
    }

    #region 联盟战状态

    //更新联盟战状态
    public void updateUnionWar(UnionWarNotice unionWar)
    {
        // The declareWar value is copied on every notice. The status changes only for the five
        // listed result types and stays as it was for any other.
        SingletonEx<DataMgr>.instance.user.decalreWar = unionWar.declareWar;
        switch (unionWar.resType)
        {
            case UnionWarEnum.DeclareWarStart:
                //宣战开始
                SingletonEx<DataMgr>.instance.user.unionWarStatus = EnumUnionWarStatus.declaring;
                break;
            case UnionWarEnum.DeclareWarFail:
                //宣战失败
                SingletonEx<DataMgr>.instance.user.unionWarStatus = EnumUnionWarStatus.invalid;
                break;
            case UnionWarEnum.DeclareWarEnd:
                //宣战结束
                SingletonEx<DataMgr>.instance.user.unionWarStatus = EnumUnionWarStatus.invalid;
                break;
            case UnionWarEnum.UnionWarStart:
                //战争开始
                SingletonEx<DataMgr>.instance.user.unionWarStatus = EnumUnionWarStatus.combating;
                break;
            case UnionWarEnum.UnionWarEnd:
                //战争结束
                SingletonEx<DataMgr>.instance.user.unionWarStatus = EnumUnionWarStatus.invalid;
                break;
        }
    }

    #endregion

    //收到的申请加入联盟请求
    public void updateUnionInfoInviteMe(List<InviteUnionItemInfo> list, DataHandleType type)
    {
        // Keyed by unionId; removal ignores ids that are not present, and any other type adds or
        // replaces entries.
        if (type == DataHandleType.remove)
        {
            foreach (var item in list)
            {
                if (applyUnionDic.ContainsKey(item.unionId))
                {
                    applyUnionDic.Remove(item.unionId);
                }
            }
        }
        else
        {
            foreach (var item in list)
            {
                applyUnionDic[item.unionId] = item;
            }
        }
    }

    public List<InviteUnionItemInfo> getUnionInfoInviteMeList()
    {
        List<InviteUnionItemInfo> list = new List<InviteUnionItemInfo>();
        if (user.myUnion.unionId <= 0)
        {
            // Invitations are returned only while the user has no union; otherwise the list is
            // empty.
            list = new List<InviteUnionItemInfo>(applyUnionDic.Values);
        }
        return list;
    }

    //玩家主动申请的记录
    public void updateUserInfoApplyUnion(List<ApplyUserItemInfo> list, DataHandleType type)
    {
        // Same pattern as the invitation store, keyed by userId instead.
        if (type == DataHandleType.remove)
        {
            foreach (var item in list)
            {
                if (applyUserDic.ContainsKey(item.userId))
                {
                    applyUserDic.Remove(item.userId);
                }
            }
        }
        else
        {
            foreach (var item in list)
            {
                applyUserDic[item.userId] = item;
            }
        }
    }

    public List<ApplyUserItemInfo> getUserInfoApplyUnionList()
    {
        List<ApplyUserItemInfo> list = new List<ApplyUserItemInfo>();
        if (user.myUnion.unionId > 0)
        {
            // Applications are returned only while the user is in a union.
            list = new List<ApplyUserItemInfo>(applyUserDic.Values);
        }
        return list;
    }

    public void updateFJStatus(bool isAuto, int autoLev)
    {
        // Overwrites both fields of recruitHeroInfoModel directly; no event is sent.
        recruitHeroInfoModel.isAutoFJ = isAuto;
        recruitHeroInfoModel.autoLev = autoLev;
    }

    public void updateRecruitInfo(List<RecruitInfo> list)
    {
        foreach (RecruitInfo info in list)
        {
            // Entries are keyed by UId and replaced whole.
            recruitHeroInfoModel.infoDic[info.UId] = info;
        }
    }

    public void delRecruitInfo(List<RecruitInfo> list)
    {
        foreach (RecruitInfo info in list)
        {
            if (recruitHeroInfoModel.infoDic.ContainsKey(info.UId))
            {
                recruitHeroInfoModel.infoDic.Remove(info.UId);
            }
        }
    }

    public RecruitInfo getRecruitInfoById(long bagId)
    {
        RecruitInfo playerRecruitInfo = null;
        // Null when no recruit info is stored under the id.
        if (recruitHeroInfoModel.infoDic.ContainsKey(bagId))
        {
            playerRecruitInfo = recruitHeroInfoModel.infoDic[bagId];
        }

        return playerRecruitInfo;
    }

    public void updateTaxViewInfo(TaxViewInfo info)
    {
        taxViewInfo = info;
        // The interior controller refreshes after the new info is stored, so it reads the
        // replacement.
        SingletonEx<InteriorCtr>.instance.refreshTax();
    }

    public void updateBuyResNum(int num)
    {
        user.buyResNum = num;
        GlobalED.dispatchEvent(EventId.onBuyResNumUpdate);
    }

    public void updateQianchengCdTime(long endtime)
    {
        user.QianchengCdTime = endtime;
    }

    public void updateMailInfo(List<MailInfo> mailList)
    {
        foreach (MailInfo mail in mailList)
        {
            // Mails are keyed by uId; a resent mail replaces the stored one.
            mailInfoDic[mail.uId] = mail;
        }
    }

    public void removeMailInfo(List<MailInfo> mailList)
    {
        foreach (MailInfo mail in mailList)
        {
            if (mailInfoDic.ContainsKey(mail.uId))
            {
                mailInfoDic.Remove(mail.uId);
            }
        }
    }

    public List<MailInfo> getMailListByType(EnumMailType type)
    {
        List<MailInfo> mailList = new List<MailInfo>();
        foreach (var item in mailInfoDic.Values)
        {
            if (item.type == type)
            {
                mailList.Add(item);
            }
        }

        // Returns the mails of one type, newest first.
        mailList.Sort(sortmailInfo);
        return mailList;
    }

    private int sortmailInfo(MailInfo obj1, MailInfo obj2)
    {
        // Orders by mailTime descending. Equal times compare as 0 and keep no guaranteed order
        // under List.Sort.
        int result = 0;
        if (obj1.mailTime < obj2.mailTime)
        {
            return 1;
        }

        if (obj1.mailTime > obj2.mailTime)
        {
            return -1;
        }

        return result;
    }

    public MailInfo getMailById(long mailId)
    {
        foreach (var item in mailInfoDic.Values)
        {
            if (item.uId == mailId)
            {
                return item;
            }
        }

        return null;
    }

    public int getUnReadMailCount()
    {
        int count = 0;
        foreach (var item in mailInfoDic.Values)
        {
            // A mail counts if it is unread or if its attachment has not been collected.
            if (item.isRead == false || item.isGet == false)
            {
                count++;
            }
        }

        return count;
    }

    public EnumMailType getUnreadMailType()
    {
        EnumMailType type = EnumMailType.receive;
        // Sorting a copy newest first means the type returned is that of the most recent mail
        // still unread or uncollected. receive is the default when there is none.
        List<MailInfo> list = new List<MailInfo>(mailInfoDic.Values);
        list.Sort(sortmailInfo);
        foreach (MailInfo mail in list)
        {
            if (mail.isRead == false || mail.isGet == false)
            {
                type = mail.type;
                break;
            }
        }

        return type;
    }

    public MapMark getUserMapMarkByCoord(int starId, Vector2 coord)
    {
        MapMark data = null;
        foreach (MapMark item in mapMarkDic.Values)
        {
            // The coordinate is truncated to int before comparing with the mark position, and the
            // first match wins.
            if (item.starId == starId
                && item.pos.x == (int)coord.x
                && item.pos.y == (int)coord.y)
            {
                data = item;
                break;
            }
        }

        return data;
    }

    public void updateMapMark(List<MapMark> list, DataHandleType type)
    {
        // Any type other than remove adds or replaces marks and redraws each marked coordinate.
        if (type == DataHandleType.remove)
        {
            delMapMark(list);
        }
        else
        {
            foreach (MapMark item in list)
            {
                mapMarkDic[item.uId] = item;
                RegionMapManager.instance.refreshMapMarkByCoord(item.pos.pointToVec2());
            }
        }
    }

    public void delMapMark(List<MapMark> list)
    {
        foreach (MapMark item in list)
        {
            // Only marks that were present are removed and redrawn.
            if (mapMarkDic.ContainsKey(item.uId))
            {
                mapMarkDic.Remove(item.uId);
                RegionMapManager.instance.refreshMapMarkByCoord(item.pos.pointToVec2());
            }
        }
    }

    public List<MapMark> getMapMarkByType(MapMarkTypeEnum type)
    {
        List<MapMark> list = new List<MapMark>();
        foreach (MapMark item in mapMarkDic.Values)
        {
            if (item.type == type)
            {
                list.Add(item);
            }
        }

        return list;
    }

    public List<MapMark> getAllMapMark()
    {
        List<MapMark> list = new List<MapMark>(mapMarkDic.Values);
        return list;
    }

    public void updateBlackListDic(List<UserSimpleData> list)
    {
        foreach (UserSimpleData item in list)
        {
            blackListDic[item.userId] = item;
        }
    }

    public void delBlackListDic(List<UserSimpleData> list)
    {
        foreach (UserSimpleData item in list)
        {
            if (blackListDic.ContainsKey(item.userId))
            {
                blackListDic.Remove(item.userId);
            }
        }
    }

    public List<UserSimpleData> getAllBlackList()
    {
        List<UserSimpleData> list = new List<UserSimpleData>(blackListDic.Values);
        return list;
    }

    public bool isInBlackListById(long userId)
    {
        // Checks by id; getChatItemDataListByChannel uses this check to hide blacklisted senders.
        return blackListDic.ContainsKey(userId);
    }

    public bool isInBlackListByName(string userName)
    {
        bool result = false;
        // Compares every entry without stopping early; the result is true if any stored user has
        // exactly this name.
        foreach (UserSimpleData item in blackListDic.Values)
        {
            if (item.userName == userName)
            {
                result= true;
            }
        }
        return result;
    }

    public void updateChatItemDataList(List<ChatItemData> list)
    {
        // Appends without removing duplicates, so a resent chat item appears twice.
        chatItemDataList.AddRange(list);
    }

    public void DelChatItemDataList(ChannelType type)
    {
        // Walks backward so that RemoveAt does not shift entries that have not been checked yet.
        for (int i = chatItemDataList.Count - 1; i >= 0; i--)
        {
            ChatItemData data = chatItemDataList[i];
            if (data.channelType == type)
            {
                chatItemDataList.RemoveAt(i);
            }
        }
    }

    public List<ChatItemData> getChatItemDataListByChannel(ChannelType type, bool isWithOutBlack = false,bool musthasChannel = false)
    {
        List<ChatItemData> list = new List<ChatItemData>();
        foreach (ChatItemData item in chatItemDataList)
        {
            if (item.channelType == type)
            {
                // Optional filters: blacklisted senders can be skipped, and items can be required
                // to belong to a channel present in channelInfoDic.
                if (isWithOutBlack && isInBlackListById(item.userId))
                {
                    continue;
                }

                if (musthasChannel)
                {
                    if (!hasChannelInfo(item.channelType))
                    {
                        continue;
                    }
                }
                list.Add(item);
            }
        }

        return list;
    }

    public List<ChatItemData> getChatItemDataListByNotChannel(ChannelType type, bool isWithOutBlack = false, bool musthasChannel = false)
    {
        List<ChatItemData> list = new List<ChatItemData>();
        foreach (ChatItemData item in chatItemDataList)
        {
            // Same filters as the channel query, but it keeps every item whose channel differs
            // from the one given.
            if (item.channelType != type)
            {
                if (isWithOutBlack && isInBlackListById(item.userId))
                {
                    continue;
                }

                if (musthasChannel)
                {
                    if (!hasChannelInfo(item.channelType))
                    {
                        continue;
                    }
                }

                list.Add(item);
            }
        }

        return list;
    }

    public void updateChannelInfoDic(List<ChannelInfo> list)
    {
        foreach (ChannelInfo info in list)
        {
            // One entry per ChannelType, replaced whole.
            channelInfoDic[info.type] = info;
        }
    }

    public void DelChannelInfoDic(ChannelType type)
    {
        if (channelInfoDic.ContainsKey(type))
        {
            channelInfoDic.Remove(type);
        }
    }

    public ChannelInfo getChannelInfoByType(ChannelType type)
    {
        ChannelInfo info = null;

        if (channelInfoDic.ContainsKey(type))
        {
            info = channelInfoDic[type];
        }

        return info;
    }

    public bool hasChannelInfo(ChannelType type)
    {
        ChannelInfo info = getChannelInfoByType(type);
        // True when a ChannelInfo is stored for the type.
        return !(info == null);
    }

    //地图随机事件
    public void updateMapRandomEvts(MapRandomEventNotice notice)
    {
        // Only add and remove are handled; notices with any other handle type change nothing.
        if (notice.handleType == DataHandleType.add)
        {
            foreach (var item in notice.list)
            {
                addMapRandomEvt(item);
            }

        }
        else if (notice.handleType == DataHandleType.remove)
        {
            foreach (var item in notice.list)
            {
                removeMapRandomEvt(item);
            }
        }
    }

    public void addMapRandomEvt(MapRandomEvent evt)
    {
        // Stores by cId and redraws the event's coordinate on the map.
        mapRandomEvtDic[evt.cId] = evt;
        RegionMapManager.instance.refreshMapRandomEvtByCoord(evt.coord.pointToVec2());
    }

    public void removeMapRandomEvt(MapRandomEvent evt)
    {
        if (mapRandomEvtDic.ContainsKey(evt.cId))
        {
            // Only events that were present are removed and redrawn.
            mapRandomEvtDic.Remove(evt.cId);
            RegionMapManager.instance.refreshMapRandomEvtByCoord(evt.coord.pointToVec2());
        }
    }

    public MapRandomEvent getMapRandomEvt(Vector2 coord)
    {
        // Returns the first random event at the coordinate, or null.
        foreach (var item in mapRandomEvtDic.Values)
        {
            if (item.coord.isEqualCoord(coord))
            {
                return item;
            }
        }

        return null;
    }

    public void updateUnreadWarReportNum(int unreadNum)
    {
        // Overwrites the counter with the server's value.
        unreadWarReport = unreadNum;
    }
}
