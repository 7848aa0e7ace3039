/*
 * Receives pushed server notices and applies each one to client state or UI. initService wires
 * every handler to a message type with addMsgReceiver, and each handler deserializes the RMessage
 * as exactly the type it was registered under. Most handlers pass the payload to DataMgr.instance,
 * branching on notice.type so that DataHandleType.remove deletes and other types add or update.
 * Many then raise a GlobalED event with little or no payload so that listeners re-read DataMgr. A
 * few act on the UI directly through CommonCtr, RegionMapviewCtr, RegionMapManager or NewbieCtr.
 * The handlers are private and are only wired up in initService, so they run once it has
 * registered them.
 */
using UnityEngine;
using CrossThreadQueue;
using Message;
using System.Collections.Generic;

public class ServerNotifyMgr : Controller<ServerNotifyMgr>
{
    public ServerNotifyMgr() { }
    /// <summary>
    /// Runs the base setup first, then binds each notice type to its handler. The generic argument
    /// picks the payload type, and it matches the type the handler deserializes, so renaming or
    /// swapping one side alone breaks that route. CommonNotice is routed to errorNotice and
    /// resourseNotice to resourceNotice despite the differing names.
    /// </summary>
    public override void initService()
    {
        base.initService();
        addMsgReceiver<MarchEventNotice>(marchEventNotice);
        addMsgReceiver<HeroDataNotice>(heroDataNotice);
        addMsgReceiver<TroopDataNotice>(troopDataNotice);
        addMsgReceiver<MapBuildNotice>(mapBuildNotice);
        addMsgReceiver<CityBuildTechNotice>(cityBuildTechNotice);
        addMsgReceiver<DraftNotice>(draftNotice);
        addMsgReceiver<CommonNotice>(errorNotice);
        addMsgReceiver<CompleteNotice>(completeNotice);
        addMsgReceiver<resourseNotice>(resourceNotice);
        addMsgReceiver<ResCityBuff>(cityBuffNotice);
        addMsgReceiver<CityChangeNotice>(cityInfoChange);
        addMsgReceiver<ResSyncData>(resSyncData);
        addMsgReceiver<ResRoleBuff>(resRoleBuff);
        addMsgReceiver<SwitchBuffNotice>(switchBuffNotice);
        addMsgReceiver<SkillNotice>(skillNotice);
        addMsgReceiver<tiledChangeNotice>(tiledChangeNotice);
        addMsgReceiver<MapTiledNotice>(mapTiledNotice);
        addMsgReceiver<BasicRoleDataNotice>(basicRoleDataNotice);
        addMsgReceiver<OccupyUnionNotice>(occupyUnionNotice);
        addMsgReceiver<UnionRelationNotice>(unionRelationNotice);
        addMsgReceiver<UnionMarkNotice>(unionMarkNotice);
        addMsgReceiver<SoldierEventNotice>(soldierEventNotice);
        addMsgReceiver<UnionWarNotice>(unionWarNotice);
        addMsgReceiver<TaxNotice>(taxNotice);
        addMsgReceiver<RecruitInfoNotice>(recruitInfoNotice);
        addMsgReceiver<AutoFjStatusNotice>(autoFjStatusNotice);
        addMsgReceiver<BuyResourceNotice>(buyResourceNotice);
        addMsgReceiver<QianChengCDTimeNotice>(qianChengCDTimeNotice);
        addMsgReceiver<TaskNotice>(taskNotice);
        addMsgReceiver<MailNotice>(mailNotice);
        addMsgReceiver<RewardNotice>(rewardNotice);
        addMsgReceiver<MapMarkNotice>(mapMarkNotice);
        addMsgReceiver<BlackListNotice>(blackListNotice);
        addMsgReceiver<ChatDataNotice>(chatDataNotice);
        addMsgReceiver<ChannelInfoNotice>(channelInfoNotice);
        addMsgReceiver<GeneralNotice>(generalNotice);
        addMsgReceiver<MapRandomEventNotice>(mapRandomEventNotice);
        addMsgReceiver<NotifyWarReportInfo>(notifyWarReportInfo);
        addMsgReceiver<UnionInviteMeNotice>(unionInviteMeNotice);
        addMsgReceiver<ApplyUserNotice>(applyUserNotice);
        addMsgReceiver<ChronicleVariableNotice>(chronicleVariableNotice);
        addMsgReceiver<RewardCountNotice>(rewardCountNotice);
        addMsgReceiver<AnnouncementNotice>(announcementNotice);
       
    }

    /// <summary>
    /// The server text is converted with ToolsEx.getServerToClientStr before the type check. Only
    /// Marquee notices are shown, as a rolling notifier, and every other type is dropped without
    /// effect.
    /// </summary>
    void generalNotice(RMessage msg)
    {
        GeneralNotice notice = msg.deserialize<GeneralNotice>();
        string content = ToolsEx.getServerToClientStr(notice.word);

        if (notice.type == NoticeType.Marquee)
        {
            CommonCtr.instance.showRollNotifier(content);
        }
    }

    /// <summary>
    /// Shows the localized text for languageId through the common view's AddNotify, with the same
    /// 2f and true arguments that completeNotice uses; no format parameters are applied here.
    /// </summary>
    void errorNotice(RMessage msg)
    {
        CommonNotice info = msg.deserialize<CommonNotice>();

        CommonCtr.instance.view.AddNotify(BeanFactory.getLanguageContent(info.languageId), 2f, true);
    }

    void completeNotice(RMessage msg)
    {
        CompleteNotice notice = msg.deserialize<CompleteNotice>();

        // Builds one message from the Language entries in list order. An entry with parameters
        // uses its localized text as a format string: a text "{0} x{1}" with para ["Iron","3"]
        // appends "Iron x3". An entry without parameters is appended as plain text. An empty
        // language list shows an empty string.
        string content = string.Empty;
        for (int i = 0; i < notice.language.Count; i++)
        {
            Language language = notice.language[i];
            if (!content.isNullOrEmpty())
            {
                content += string.Empty;
            }
            if (language.para.Count > 0)
            {
                // The cast makes the array bind as the params object[] itself, so each element
                // fills its own placeholder ({0}, {1}, ...) in order.
                string[] paras = language.para.ToArray();
                content += string.Format(BeanFactory.getLanguageContent(language.languageId), (object[])paras);
            }
            else
            {
                content += BeanFactory.getLanguageContent(language.languageId);
            }
        }

        CommonCtr.instance.view.AddNotify(content, 2f, true);
    }

    /// <summary>
    /// remove deletes the listed tasks; every other type, including add, goes through
    /// updateTaskList.
    /// </summary>
    void taskNotice(RMessage msg)
    {
        TaskNotice notice = msg.deserialize<TaskNotice>();

        if (notice.type == DataHandleType.remove)
        {
            DataMgr.instance.removeTaskList(notice.TaskList);
        }
        else
        {
            DataMgr.instance.updateTaskList(notice.TaskList);
        }
        
    }

    /// <summary>
    /// No type check here: the whole event list goes to DataMgr, which decides how to apply it.
    /// </summary>
    void marchEventNotice(RMessage msg)
    {
        MarchEventNotice notice = msg.deserialize<MarchEventNotice>();
        DataMgr.instance.handleRecieveMarchEvent(notice.eventList);
    }

    void troopDataNotice(RMessage msg)
    {
        TroopDataNotice notice = msg.deserialize<TroopDataNotice>();
        // remove needs only the troop's uId. Other types wrap the single troop in a one-element
        // list because updateTroop takes a list.
        if (notice.type == DataHandleType.remove)
        {
            DataMgr.instance.removeTroop(notice.troop.uId);
        }
        else
        {
            DataMgr.instance.updateTroop(new List<Troop>() { notice.troop });
        }
    }

    /// <summary>
    /// Both branches pass the notice's hero payload unchanged; only the DataMgr method differs.
    /// </summary>
    void heroDataNotice(RMessage msg)
    {
        HeroDataNotice notice = msg.deserialize<HeroDataNotice>();
        if (notice.type == DataHandleType.remove)
        {
            DataMgr.instance.removeHeros(notice.hero);
        }
        else
        {
            DataMgr.instance.updateHero(notice.hero);
        }
    }

    /// <summary>
    /// Land and its forces are updated together in one call, whatever the notice carries.
    /// </summary>
    void tiledChangeNotice(RMessage msg)
    {
        tiledChangeNotice info = msg.deserialize<tiledChangeNotice>();
        DataMgr.instance.updateLand(info.land, info.forces);
    }

    /// <summary>
    /// The tiles are stored first and the menus refreshed afterwards, so each refresh reads the new
    /// data. Each tile's coord is converted with pointToVec2 to address its menu.
    /// </summary>
    void mapTiledNotice(RMessage msg)
    {
        MapTiledNotice notice = msg.deserialize<MapTiledNotice>();
        DataMgr.instance.updateMap(notice.tiledInfoList);

        //接受长连接消息刷新地图上数据 
        foreach (MapTileInfo info in notice.tiledInfoList)
        {
            RegionMapviewCtr.instance.refreshMapTileMenu(info.coord.pointToVec2());
        }
    }

    /// <summary>
    /// remove passes the city in a one-element array and other types in a one-element list, since
    /// deleteCityInfo and updateCityInfo take different collection types.
    /// </summary>
    void cityInfoChange(RMessage msg)
    {
        CityChangeNotice notice = msg.deserialize<CityChangeNotice>();
        Debug.LogError("cityInfoChange" + notice.cityId);
        if (notice.type == DataHandleType.remove)
        {
            DataMgr.instance.deleteCityInfo(new City[] { notice.City });
        }
        else
        {
            List<City> list = new List<City>();
            list.Add(notice.City);
            DataMgr.instance.updateCityInfo(list);
        }

    }

    /// <summary>
    /// The event list is forwarded as-is for every notice type.
    /// </summary>
    void mapBuildNotice(RMessage msg)
    {
        MapBuildNotice notice = msg.deserialize<MapBuildNotice>();

        DataMgr.instance.updateMapBuildEvent(notice.eventList);
    }

    /// <summary>
    /// Forwarded as-is; the notice type is not consulted.
    /// </summary>
    void cityBuildTechNotice(RMessage msg)
    {
        CityBuildTechNotice notice = msg.deserialize<CityBuildTechNotice>();

        DataMgr.instance.updataCityBuildEvent(notice.eventList);
    }

    void cityBuffNotice(RMessage msg)
    {
        ResCityBuff notice = msg.deserialize<ResCityBuff>();

        //remove 这个类型的 buff的时候 直接把 list给 传上来
        if (notice.type == DataHandleType.remove)
        {
            DataMgr.instance.removeCityBuff(notice.cityBuff);
        }
        else
        {
            //buff端直接覆盖
            DataMgr.instance.updateCityBuff(notice.cityBuff);
        }
    }

    /// <summary>
    /// There is no remove branch: every role buff notice goes through updateRoleBuff.
    /// </summary>
    void resRoleBuff(RMessage msg)
    {
        ResRoleBuff notice = msg.deserialize<ResRoleBuff>();
        DataMgr.instance.updateRoleBuff(notice.roleBuff);
    }

    void switchBuffNotice(RMessage msg)
    {
        SwitchBuffNotice notice = msg.deserialize<SwitchBuffNotice>();
        //刷新黑市
        DataMgr.instance.updateBlackMarket(notice.blackMarket);
    }

    /// <summary>
    /// The whole notice is stored before onRoleDataUpdate fires with a null payload, so listeners
    /// read the new values.
    /// </summary>
    void basicRoleDataNotice(RMessage msg)
    {
        BasicRoleDataNotice notice = msg.deserialize<BasicRoleDataNotice>();
        DataMgr.instance.updateRoleData(notice);
        GlobalED.dispatchEvent(EventId.onRoleDataUpdate, null);
    }

    /// <summary>
    /// Forwarded as-is, whatever the notice type.
    /// </summary>
    void draftNotice(RMessage msg)
    {
        DraftNotice notice = msg.deserialize<DraftNotice>();
        DataMgr.instance.updataDraftEvent(notice.eventList);
    }

    /// <summary>
    /// The whole notice object is handed over, not a single field.
    /// </summary>
    void resourceNotice(RMessage msg)
    {
        resourseNotice notice = msg.deserialize<resourseNotice>();
        DataMgr.instance.updateResource(notice);
    }

    /// <summary>
    /// A curTime of zero or less leaves the server clock as it was. Recruit entries whose city is
    /// not found by getCityById are skipped. The four resource fields are then overwritten for
    /// every notice, and onCitiesRecruitUpdate fires last, once all of this state is set.
    /// </summary>
    void resSyncData(RMessage msg)
    {
        ResSyncData notice = msg.deserialize<ResSyncData>();
        //设置新时间 
        if (notice.curTime > 0)
        {
            TimeUtils.setServerTime(notice.curTime);
        }
        //更新招募士兵数
        foreach (CityRecruitData info in notice.recruitList)
        {
            City city = DataMgr.instance.getCityById(info.cityId);
            if (city != null)
            {
                DataMgr.instance.setCityRecruitNum(city, info.recruit);
            }
        }
        //这里设置资源数据
        DataMgr.instance.user.steel = notice.steel;
        DataMgr.instance.user.H = notice.H;
        DataMgr.instance.user.water = notice.water;
        DataMgr.instance.user.crystal = notice.crystal;

        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent((int)EventId.onCitiesRecruitUpdate, null);
    }

    /// <summary>
    /// remove deletes the skill; every other type updates it.
    /// </summary>
    void skillNotice(RMessage msg)
    {
        SkillNotice notice = msg.deserialize<SkillNotice>();

        if (notice.type == DataHandleType.remove)
        {
            DataMgr.instance.removeSkillInfo(notice.skill);
        }
        else
        {
            DataMgr.instance.updateSkillInfo(notice.skill);
        }
    }

   
   
    // 联盟关系变化
    void unionRelationNotice(RMessage msg)
    {
        // The event carries the unionId, so listeners can tell which union's relation changed.
        UnionRelationNotice notice = msg.deserialize<UnionRelationNotice>();

        DataMgr.instance.updateUnionRelation(notice.unionId, notice.type);

        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent((int)EventId.onUnionRelationUpdate, notice.unionId);
    }
    // 占领联盟标志变化
    void occupyUnionNotice(RMessage msg)
    {
        // Both the occupying union and the user's redeemDeadline are set before the event fires,
        // so listeners see both values.
        OccupyUnionNotice notice = msg.deserialize<OccupyUnionNotice>();

        DataMgr.instance.updateOccupyUnion(notice.occupyUnion);

        DataMgr.instance.user.redeemDeadline = notice.redeemDeadline;

        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent((int)EventId.onOccupyUnionUpdate, null);

    }
    // 联盟关注对象变化
    void unionMarkNotice(RMessage msg)
    {
        // The notice type is passed on so that DataMgr decides whether the mark is added or
        // removed.
        UnionMarkNotice notice = msg.deserialize<UnionMarkNotice>();
        DataMgr.instance.updateUnionMark(notice.info, notice.type);
        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent((int)EventId.onUnionMarkUpdate, null);
    }

    // 联盟战争变化
    void unionWarNotice(RMessage msg)
    {
        // After storing, listeners are notified and the region map view is refreshed as a whole.
        // The resource type is also logged at error level.
        UnionWarNotice notice = msg.deserialize<UnionWarNotice>();
        DataMgr.instance.updateUnionWar(notice);

        GlobalED.dispatchEvent(EventId.onUnionWarNotice, null);
        RegionMapManager.instance.refreshView();

        Debug.LogError("re:" + notice.resType);
    }

    //接受到联盟邀请消息
    void unionInviteMeNotice(RMessage msg)
    {
        // The type is passed on together with the list; DataMgr applies it.
        UnionInviteMeNotice notice = msg.deserialize<UnionInviteMeNotice>();
        DataMgr.instance.updateUnionInfoInviteMe(notice.unionList, notice.type);
        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent((int)EventId.onUnionInviteMeUpdate, null);
    }

    //接受到玩家申请联盟消息
    void applyUserNotice(RMessage msg)
    {
        // Same pattern as the invite notice: the type is forwarded, then the listeners are
        // notified.
        ApplyUserNotice notice = msg.deserialize<ApplyUserNotice>();
        DataMgr.instance.updateUserInfoApplyUnion(notice.userItemList, notice.type);
        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent((int)EventId.onApplyUserInfoUpdate, null);
    }

    /// <summary>
    /// Forwarded as-is, whatever the notice type.
    /// </summary>
    void soldierEventNotice(RMessage msg)
    {
        SoldierEventNotice notice = msg.deserialize<SoldierEventNotice>();

        DataMgr.instance.updataSoldierEvent(notice.eventList);
    }

    void taxNotice(RMessage msg)
    {
        TaxNotice notice = msg.deserialize<TaxNotice>();

        DataMgr.instance.updateTaxViewInfo(notice.taxViewInfo);
    }

    /// <summary>
    /// onRecruitInfoListChanged fires after both the remove and the update branch.
    /// </summary>
    void recruitInfoNotice(RMessage msg)
    {
        RecruitInfoNotice notice = msg.deserialize<RecruitInfoNotice>();
        if (notice.type == DataHandleType.remove)
        {
            DataMgr.instance.delRecruitInfo(notice.recruitInfo);
        }
        else
        {
            DataMgr.instance.updateRecruitInfo(notice.recruitInfo);
        }

        GlobalED.dispatchEvent(EventId.onRecruitInfoListChanged, null);
    }

    /// <summary>
    /// The auto flag and level are stored together before the change event fires.
    /// </summary>
    void autoFjStatusNotice(RMessage msg)
    {
        AutoFjStatusNotice notice = msg.deserialize<AutoFjStatusNotice>();
        DataMgr.instance.updateFJStatus(notice.isAutoFj, notice.autoLev);
        GlobalED.dispatchEvent(EventId.onAutoFjStatusChanged, null);
    }

    /// <summary>
    /// Only the purchase count is stored; no event is raised.
    /// </summary>
    void buyResourceNotice(RMessage msg)
    {
        BuyResourceNotice notice = msg.deserialize<BuyResourceNotice>();
        DataMgr.instance.updateBuyResNum(notice.num);
    }

    /// <summary>
    /// Stores the cooldown end time from the notice; no event is raised.
    /// </summary>
    void qianChengCDTimeNotice(RMessage msg)
    {
        QianChengCDTimeNotice notice = msg.deserialize<QianChengCDTimeNotice>();
        DataMgr.instance.updateQianchengCdTime(notice.endTime);
    }

    void mailNotice(RMessage msg)
    {
        MailNotice notice = msg.deserialize<MailNotice>();
        // remove deletes the listed mails. Other types update them, and only add with at least one
        // mail raises onMailAdded with the first mail's uId. After either branch, a non-empty list
        // raises onMailStatusChange with the first mail's type; an empty list raises neither
        // event.
        if (notice.type == DataHandleType.remove)
        {
            DataMgr.instance.removeMailInfo(notice.mailInfoList);
        }
        else
        {
            DataMgr.instance.updateMailInfo(notice.mailInfoList);
            if (notice.type == DataHandleType.add && notice.mailInfoList.Count > 0)
            {
                GlobalED.dispatchEvent(EventId.onMailAdded, notice.mailInfoList[0].uId);
            }
        }
        if (notice.mailInfoList.Count > 0)
        {
            GlobalED.dispatchEvent(EventId.onMailStatusChange, notice.mailInfoList[0].type);
        }
    }

    /// <summary>
    /// Shows the award tips for the award list; nothing is stored in DataMgr.
    /// </summary>
    void rewardNotice(RMessage msg)
    {
        RewardNotice notice = msg.deserialize<RewardNotice>();

        CommonCtr.instance.showAwardTipsView(notice.awardList);
    }

    /// <summary>
    /// The notice type is both applied to the stored marks and sent with onMapMarkChanged.
    /// </summary>
    void mapMarkNotice(RMessage msg)
    {
        MapMarkNotice notice = msg.deserialize<MapMarkNotice>();
        DataMgr.instance.updateMapMark(notice.markList, notice.type);
        GlobalED.dispatchEvent(EventId.onMapMarkChanged, notice.type);
    }
    void blackListNotice(RMessage msg)
    {
        BlackListNotice notice = msg.deserialize<BlackListNotice>();

        if (notice.type == DataHandleType.remove)
        {
            DataMgr.instance.delBlackListDic(notice.blackList);
        }
        else
        {
            DataMgr.instance.updateBlackListDic(notice.blackList);
        }

        // The change event fires after either branch, and only when the list is non-empty.
        if (notice.blackList.Count > 0)
        {
            GlobalED.dispatchEvent(EventId.onBlackListChanged, null);
        }
    }

    void chatDataNotice(RMessage msg)
    {
        ChatDataNotice notice = msg.deserialize<ChatDataNotice>();

        // Nothing happens for an empty list or a remove notice. Otherwise every item is stored,
        // but only the first one is sent with Chat_ReceiveNotice.
        if (notice.list.Count > 0 && notice.type != DataHandleType.remove)
        {
            DataMgr.instance.updateChatItemDataList(notice.list);
            
            GlobalED.dispatchEvent(EventId.Chat_ReceiveNotice, notice.list[0]);
        }
    }

    void channelInfoNotice(RMessage msg)
    {
        ChannelInfoNotice notice = msg.deserialize<ChannelInfoNotice>();
        // Empty lists are ignored. For remove, only the first entry's channel type is used: its
        // channel info and its chat items are deleted and Chat_ChannelRemoved fires, and other
        // entries are left alone. Other types update every entry. Either way Chat_ChannelNotice
        // then fires with the first entry.
        if (notice.list.Count > 0)
        {
            if (notice.type == DataHandleType.remove)
            {
                DataMgr.instance.DelChannelInfoDic(notice.list[0].type);
                DataMgr.instance.DelChatItemDataList(notice.list[0].type);
                GlobalED.dispatchEvent(EventId.Chat_ChannelRemoved, notice.list[0].type);
            }
            else
            {
                DataMgr.instance.updateChannelInfoDic(notice.list);
            }
            GlobalED.dispatchEvent(EventId.Chat_ChannelNotice, notice.list[0]);
        }
    }

    /// <summary>
    /// The whole notice object is stored.
    /// </summary>
    void mapRandomEventNotice(RMessage msg)
    {
        MapRandomEventNotice info = msg.deserialize<MapRandomEventNotice>();

        DataMgr.instance.updateMapRandomEvts(info);
    }

    void notifyWarReportInfo(RMessage msg)
    {
        NotifyWarReportInfo info = msg.deserialize<NotifyWarReportInfo>();

        // The unread count is stored and broadcast first. The battle-guide event fires only when a
        // report is attached, the newbie guide is open and curIndex is 23. When curIndex is 46,
        // the guide advances with "87" whether or not a report came with the notice.
        DataMgr.instance.updateUnreadWarReportNum(info.count);
        GlobalED.dispatchEvent(EventId.updateUnreadWarReportNum, info.count);
        if (info.warReport != null && NewbieCtr.instance.isGuideOpen && NewbieCtr.instance.curIndex == 23)
        {
            GlobalED.dispatchEvent(EventId.guideToBattle, info.warReport);
        }
        if (NewbieCtr.instance.isGuideOpen && NewbieCtr.instance.curIndex == 46)
        {
            NewbieCtr.instance.dispatchNextGuide("87");
        }
    }

    /// <summary>
    /// Only the variable field is stored; no event is raised.
    /// </summary>
    void chronicleVariableNotice(RMessage msg)
    {
        ChronicleVariableNotice info = msg.deserialize<ChronicleVariableNotice>();

        DataMgr.instance.updateChronicleVariable(info.variable);
    }

    /// <summary>
    /// Stores the reward count; no event is raised.
    /// </summary>
    void rewardCountNotice(RMessage msg)
    {
        RewardCountNotice info = msg.deserialize<RewardCountNotice>();

        DataMgr.instance.updateChronicleRewardCount(info.rewardCount);
    }

    /// <summary>
    /// The body is not read: arrival alone sets hasNewAnnounce and fires newAnnounceNotcie.
    /// </summary>
    void announcementNotice(RMessage msg)
    {
        AnnouncementNotice info = msg.deserialize<AnnouncementNotice>();
        DataMgr.instance.hasNewAnnounce = true;
        GlobalED.dispatchEvent(EventId.newAnnounceNotcie, null);
    }
}
