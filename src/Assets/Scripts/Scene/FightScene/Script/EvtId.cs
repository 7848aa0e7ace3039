/// <summary>
/// Holds string event ids for PVP3 phases, round steps and round UI updates. Three values differ
/// from their field names, so a listener must use the field, not a literal built from the field's
/// name.
/// </summary>
public class EvtId
{
	public static string PVP3_Enter_End = "PVP3_Enter_End";

	public static string PVP3_BattleI_End = "Battle_FightI_End";

	public static string PVP3_BattleII_End = "Battle_FightII_End";

	public static string PVP3_BattleBalance_End = "PVP3_BattleBalance_End";

	public static string round_PerStepEnd = "round_PerStepEnd";

	public static string round_PerSkillEnd = "round_PerSkillEnd";

	public static string round_perPrepareSkillEnd = "round_perPrepareSkillEnd";

	public static string round_UI_HP = "Event_Battle_UI_HP";

	public static string round_ui_skillRelease = "round_ui_skillRelease";

	public static string round_ui_buff = "round_ui_buff";
}
