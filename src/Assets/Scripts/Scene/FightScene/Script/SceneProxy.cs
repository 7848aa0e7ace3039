/*
 * Field-only classes: a battle result with gold and exp, and a unit's position, HP, name and boss
 * flag.
 */
using UnityEngine;

public class BattleResultInfo
{
	public BattleResultType resultType;

	public int gold;

	public int exp;
}

public class UnitUpdatePamaer
{
	public int unitid;

	public Vector3 pos;

	public int currentHp;

	public int maxHp;

	public bool isBoss;

	public string name;
}
