/// <summary>
/// Model type for the skill-experience controller; it holds no state.
/// </summary>
public class ObtainSkillExpModel
{
}
