#pragma warning disable CS1591, CS0612, CS3021
namespace Message
{

    /// <summary>
    /// world is 0, so it is default(ChannelType). The other channels follow at 1 to 3.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ChannelType")]
    public enum ChannelType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"world", Value = 0)]
        world = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"star", Value = 1)]
        star = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"union", Value = 2)]
        union = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"sys", Value = 3)]
        sys = 3,
    }
  
    /// <summary>
    /// No member is 0. WORD is 2 and VOICE is 3 here, but ChatContetnType below uses 1 and 2 for
    /// the same names. Converting between the two types must therefore go by name, because casting
    /// the integer 2 turns WORD into VOICE.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ChatCellType")]
    public enum ChatCellType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"SYSTEM", Value = 1)]
        SYSTEM = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"WORD", Value = 2)]
        WORD = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VOICE", Value = 3)]
        VOICE = 3,
    }
  
    /// <summary>
    /// WORD 1 and VOICE 2 are each one lower than the same-named members of ChatCellType.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ChatContetnType")]
    public enum ChatContetnType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"WORD", Value = 1)]
        WORD = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VOICE", Value = 2)]
        VOICE = 2,
    }
  
    /// <summary>
    /// Values run 1 to 7 without gaps, and no member is 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ChatType")]
    public enum ChatType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"WORLD", Value = 1)]
        WORLD = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"PRIVATE", Value = 2)]
        PRIVATE = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"GUILD", Value = 3)]
        GUILD = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"TEAM", Value = 4)]
        TEAM = 4,
            
        [global::ProtoBuf.ProtoEnum(Name = @"TEAMINFO", Value = 5)]
        TEAMINFO = 5,
            
        [global::ProtoBuf.ProtoEnum(Name = @"FAMILY", Value = 6)]
        FAMILY = 6,
            
        [global::ProtoBuf.ProtoEnum(Name = @"KUAFU", Value = 7)]
        KUAFU = 7,
    }
  
    /// <summary>
    /// The end event takes 1 and the in-progress event takes 2. DraftEventType and MapBuildEvtType
    /// put their end events at 1 in the same way.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CityBuildEvtType")]
    public enum CityBuildEvtType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"cityBuildEnd", Value = 1)]
        cityBuildEnd = 1,
        
        // 城市改造-升级中
        [global::ProtoBuf.ProtoEnum(Name = @"cityBuildupgrading", Value = 2)]
        cityBuildupgrading = 2,
    }

	/// <summary>
	/// These action values are separate from the event values above. cityBuildComplete and
	/// cityBuildupgrading are both 2 but belong to different types with different meanings.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = @"CityBuildHandleType")]
	public enum CityBuildHandleType
	{
			
		// 城市改造- 升级操作
		[global::ProtoBuf.ProtoEnum(Name = @"cityBuildUpgrade", Value = 1)]
		cityBuildUpgrade = 1,
		
		// 城市改造- 加速操作
		[global::ProtoBuf.ProtoEnum(Name = @"cityBuildComplete", Value = 2)]
		cityBuildComplete = 2,
		
		// 城市改造-取消操作
		[global::ProtoBuf.ProtoEnum(Name = @"cityBuildCancel", Value = 3)]
		cityBuildCancel = 3,
	}
  
    /// <summary>
    /// add, modify and remove take 1 to 3, and no member is 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"DataHandleType")]
    public enum DataHandleType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"add", Value = 1)]
        add = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"modify", Value = 2)]
        modify = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"remove", Value = 3)]
        remove = 3,
    }
  
    /// <summary>
    /// draftEnd is 1 and draft is 2, matching the end-first order of the other event enums here.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"DraftEventType")]
    public enum DraftEventType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"draftEnd", Value = 1)]
        draftEnd = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"draft", Value = 2)]
        draft = 2,
    }
  
    /// <summary>
    /// Values run 1 to 3, and no member is 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EnumFieldType")]
    public enum EnumFieldType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"noField", Value = 1)]
        noField = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"normalField", Value = 2)]
        normalField = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"warnField", Value = 3)]
        warnField = 3,
    }
  
    /// <summary>
    /// Values run 1 to 4: receive, group, system, send.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EnumMailType")]
    public enum EnumMailType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"receive", Value = 1)]
        receive = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"group", Value = 2)]
        group = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"system", Value = 3)]
        system = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"send", Value = 4)]
        send = 4,
    }
  
    /// <summary>
    /// gold is 1 and diamond is 2, and no member is 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EnumPayType")]
    public enum EnumPayType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"gold", Value = 1)]
        gold = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"diamond", Value = 2)]
        diamond = 2,
    }
  
    /// <summary>
    /// Resource numbers here differ from resType in Global.cs: water is 5 and crystal is 6 here,
    /// against 4 and 2 there. A value moved between the two types by casting the integer would name
    /// a different resource.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EnumResourceType")]
    public enum EnumResourceType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"coin", Value = 1)]
        coin = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"token", Value = 2)]
        token = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"steel", Value = 3)]
        steel = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"H", Value = 4)]
        H = 4,
            
        [global::ProtoBuf.ProtoEnum(Name = @"water", Value = 5)]
        water = 5,
            
        [global::ProtoBuf.ProtoEnum(Name = @"crystal", Value = 6)]
        crystal = 6,
    }
  
    /// <summary>
    /// free is 1 and resource is 2, and no member is 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EnumShuhuiType")]
    public enum EnumShuhuiType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"free", Value = 1)]
        free = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"resource", Value = 2)]
        resource = 2,
    }
  
    /// <summary>
    /// The end event is 1, and the action events follow at 2 to 5.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"MapBuildEvtType")]
    public enum MapBuildEvtType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"end", Value = 1)]
        end = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"build", Value = 2)]
        build = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"upgrade", Value = 3)]
        upgrade = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"dismantle", Value = 4)]
        dismantle = 4,
            
        [global::ProtoBuf.ProtoEnum(Name = @"giveUp", Value = 5)]
        giveUp = 5,
    }
  
    /// <summary>
    /// Each action value is one below its matching event in MapBuildEvtType; for example,
    /// handlebuild is 1 while build is 2, and handledismantle is 3 while dismantle is 4. Casting
    /// between the two types therefore shifts the meaning.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"MapBuildHandleType")]
    public enum MapBuildHandleType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"handlebuild", Value = 1)]
        handlebuild = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"handleupgrade", Value = 2)]
        handleupgrade = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"handledismantle", Value = 3)]
        handledismantle = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"handlecancel", Value = 4)]
        handlecancel = 4,
            
        [global::ProtoBuf.ProtoEnum(Name = @"handleComplete", Value = 5)]
        handleComplete = 5,
    }
  
    /// <summary>
    /// MarkTypeNormal is 0 and so is the default mark.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"MapMarkTypeEnum")]
    public enum MapMarkTypeEnum
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"MarkTypeNormal", Value = 0)]
        MarkTypeNormal = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MarkTypeGood", Value = 1)]
        MarkTypeGood = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MarkTypeBad", Value = 2)]
        MarkTypeBad = 2,
    }
  
    /// <summary>
    /// Values run 1 to 10 without gaps. eveOver keeps its spelling in both the member and the
    /// schema name.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"MarchEvtType")]
    public enum MarchEvtType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"evtGoOut", Value = 1)]
        evtGoOut = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"evtGoBack", Value = 2)]
        evtGoBack = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"eveOver", Value = 3)]
        eveOver = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"evtFightDraw", Value = 4)]
        evtFightDraw = 4,
            
        [global::ProtoBuf.ProtoEnum(Name = @"evtTunTian", Value = 5)]
        evtTunTian = 5,
            
        [global::ProtoBuf.ProtoEnum(Name = @"evtTraining", Value = 6)]
        evtTraining = 6,
            
        [global::ProtoBuf.ProtoEnum(Name = @"evtSweeping", Value = 7)]
        evtSweeping = 7,
            
        [global::ProtoBuf.ProtoEnum(Name = @"evtQuartere", Value = 8)]
        evtQuartere = 8,
            
        [global::ProtoBuf.ProtoEnum(Name = @"evtDispatch", Value = 9)]
        evtDispatch = 9,
            
        [global::ProtoBuf.ProtoEnum(Name = @"evtDiscovery", Value = 10)]
        evtDiscovery = 10,
    }
  
    /// <summary>
    /// Values run 1 to 8 without gaps, and no member is 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"MarchHandleType")]
    public enum MarchHandleType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"mapExpedition", Value = 1)]
        mapExpedition = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"mapRetreat", Value = 2)]
        mapRetreat = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"mapExercise", Value = 3)]
        mapExercise = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"mapCollect", Value = 4)]
        mapCollect = 4,
            
        [global::ProtoBuf.ProtoEnum(Name = @"mapFight", Value = 5)]
        mapFight = 5,
            
        [global::ProtoBuf.ProtoEnum(Name = @"mapDefend", Value = 6)]
        mapDefend = 6,
            
        [global::ProtoBuf.ProtoEnum(Name = @"mapDispatch", Value = 7)]
        mapDispatch = 7,
            
        [global::ProtoBuf.ProtoEnum(Name = @"mapComplete", Value = 8)]
        mapComplete = 8,
    }
  
    /// <summary>
    /// Normal is 1 and Marquee is 2, and no member is 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"NoticeType")]
    public enum NoticeType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"Normal", Value = 1)]
        Normal = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"Marquee", Value = 2)]
        Marquee = 2,
    }
  
    /// <summary>
    /// soldierUpgra, soldierCancel and soldierEnd take 1 to 3. Unlike the build and draft event
    /// enums, the end value comes last here.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SoldierEventHandleType")]
    public enum SoldierEventHandleType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"soldierUpgra", Value = 1)]
        soldierUpgra = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"soldierCancel", Value = 2)]
        soldierCancel = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"soldierEnd", Value = 3)]
        soldierEnd = 3,
    }
  

}

#pragma warning restore CS1591, CS0612, CS3021
