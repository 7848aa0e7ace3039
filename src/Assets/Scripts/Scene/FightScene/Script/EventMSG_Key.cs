/// <summary>
/// Holds string names for unit and battle events, of the kind AddEventListen and BroadcastEvent
/// take as keys. Each value equals its field's name. A listener fires only when the broadcast key
/// matches its registered string exactly, so both sides should read these fields rather than type
/// literals. The fields are static and writable, so assigning one at runtime changes the key for
/// every later registration and broadcast that reads it.
/// </summary>
public class EventMSG_Key
{
	public static string Unit_Move_End = "Unit_Move_End";

	public static string Unit_State_Dead = "Unit_State_Dead";

	public static string Unit_State_Injure = "Unit_State_Injure";

	public static string Unit_State_SkillValueCost = "Unit_State_SkillValueCost";

	public static string Unit_State_Recover = "Unit_State_Recover";

	public static string Unit_ExecuteState_Change = "Unit_ExecuteState_Change";

	public static string Unit_UI_UnitChange = "Unit_UI_UnitChange";

	public static string Unit_Skill_End = "Unit_Skill_End";

	public static string Unit_Buff_UpdateEffect = "Unit_Buff_UpdateEffect";

	public static string Unit_Buff_UpdateAttribute = "Unit_Buff_UpdateAttribute";

	public static string Unit_TargetChange = "Unit_TargetChange";

	public static string Event_Battle_Start = "Event_Battle_Start";

	public static string Event_Monster_Bron = "Event_Monster_Bron";

	public static string Event_Guide_End = "Event_Guide_End";

	public static string Event_Player_UseSkill = "Event_Player_UseSkill";

	public static string Event_Area_Begin = "Event_Area_Begin";

	public static string Event_Area_End = "Event_Area_End";

	public static string Event_BrushPoint_Start = "Event_BrushPoint_Start";

	public static string Event_Transfer_Enter = "Event_Transfer_Enter";

	public static string Event_Unit_Dead = "Event_Unit_Dead";

	public static string Event_Unit_Dead_After = "Event_Unit_Dead_After";

	public static string Event_UI_CallBack = "Event_UI_CallBack";

	public static string Event_TimeTick_End = "Event_TimeTick_End";
}
