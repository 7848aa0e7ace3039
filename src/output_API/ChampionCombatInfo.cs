/// <summary>
/// Plain record of one player's combat result: identity, union, map position, score and force
/// counts, all as public fields.
/// </summary>
public class PlayerCombatInfo
{
    public string name;

    public int level;

    public string union;

    public int x;

    public int y;

    public int combatScore;

    public int totalForce;

    public int lossForece;

    public int aliveForece;

    public int killForece;
}
