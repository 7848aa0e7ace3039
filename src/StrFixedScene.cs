/// <summary>
/// 场景名: SceneManagerEx 打开界面用, 值即场景名 (场景根物体也用这个名字), 在场景表 SceneList.txt 里查它的资源.
/// 值是常量名去掉 "Scene_"; ArmyConfig 的值按 DataMgr 里比较的名字写作 "ArmyCongig".
/// </summary>
public static class StrFixedScene
{
	/// <summary>
	/// Because these are const, each value is copied into every call site at compile time, so a
	/// changed value needs every assembly that uses it rebuilt, and the matching scene table entry
	/// and root object renamed with it.
	/// </summary>
	public const string Scene_Activity = "Activity";
	public const string Scene_Announcement = "Announcement";
	/// <summary>
	/// Keep this value equal to the string DataMgr compares against; changing it here alone breaks
	/// that match.
	/// </summary>
	public const string Scene_ArmyConfig = "ArmyCongig";
	public const string Scene_BattleReport = "BattleReport";
	public const string Scene_BattleReportInfo = "BattleReportInfo";
	public const string Scene_BlackList = "BlackList";
	public const string Scene_BuildingInfo = "BuildingInfo";
	public const string Scene_BuildingInterface = "BuildingInterface";
	public const string Scene_BuildingTree = "BuildingTree";
	public const string Scene_BuyEnergy = "BuyEnergy";
	public const string Scene_Chat = "Chat";
	public const string Scene_Chronicle = "Chronicle";
	public const string Scene_CityOverview = "CityOverview";
	public const string Scene_Common = "Common";
	public const string Scene_Common_Sec = "Common_Sec";
	public const string Scene_ConnectingService = "ConnectingService";
	public const string Scene_DLC = "DLC";
	public const string Scene_DecomposeSkillView = "DecomposeSkillView";
	public const string Scene_DraftSoldier = "DraftSoldier";
	public const string Scene_FightMainInterface = "FightMainInterface";
	public const string Scene_Help = "Help";
	public const string Scene_HeroCardInterface = "HeroCardInterface";
	public const string Scene_HeroInfo = "HeroInfo";
	public const string Scene_HeroTujian = "HeroTujian";
	public const string Scene_Interior = "Interior";
	public const string Scene_JoinUnionMain = "JoinUnionMain";
	public const string Scene_Loading = "Loading";
	public const string Scene_Login = "Login";
	/// <summary>
	/// ConnectManager.logout opens this scene through ReplaceScene with SceneNormal after stopping
	/// the connection and dispatching CharacterChange, so a logout always lands here.
	/// </summary>
	public const string Scene_LoginMainFinal = "LoginMainFinal";
	public const string Scene_LoginServerList = "LoginServerList";
	public const string Scene_MailMain = "MailMain";
	public const string Scene_MapBuildInfoView = "MapBuildInfoView";
	public const string Scene_MapMark = "MapMark";
	public const string Scene_NewbieBuff = "NewbieBuff";
	public const string Scene_ObtainSkillExp = "ObtainSkillExp";
	public const string Scene_Paibing = "Paibing";
	public const string Scene_PersonalInfo = "PersonalInfo";
	public const string Scene_PlaceSelect = "PlaceSelect";
	public const string Scene_PowerDetail = "PowerDetail";
	public const string Scene_Rank = "Rank";
	public const string Scene_RecruitHero = "RecruitHero";
	public const string Scene_RegionMap = "RegionMap";
	public const string Scene_SatelliteMaps = "SatelliteMaps";
	public const string Scene_SendMail = "SendMail";
	public const string Scene_Setting = "Setting";
	public const string Scene_SoldierMian = "SoldierMian";
	public const string Scene_StudySkillList = "StudySkillList";
	public const string Scene_Task = "Task";
	public const string Scene_UnionMain = "UnionMain";
	public const string Scene_UnionManager = "UnionManager";
	public const string Scene_UnionMark = "UnionMark";
	public const string Scene_UnionMembers = "UnionMembers";
	public const string Scene_UnionPower = "UnionPower";
	public const string Scene_UnionWaijiao = "UnionWaijiao";
	public const string Scene_YanJiuSkillView = "YanJiuSkillView";
}
