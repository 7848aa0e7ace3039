/*
 * Adds battle-time copies of the base stats. ReSetDynamicData restores the stats from base but
 * leaves current HP alone, while ResetValue refills HP to the base maximum. GetLifePercent divides
 * current HP by the dynamic maximum, so 30 of 120 gives 0.25.
 */
using UnityEngine;

public class UnitRoleDynamicData : UnitRoleData
{

	public CampEnum mCamp;

	public int d_curHP;

	public int d_maxHP;
	
	public int d_Attack;
	
	public int d_def;
	
	public float d_moveSpeed;

	public bool d_unHurt;

	public bool isBorn;

	//---------------------------超级盔甲
	public BuffSuperArmorTypeEnum d_superArmor;

	public bool  d_sa_NormalHit_break;
	public bool  d_sa_NormalHit_flyback;
	public bool  d_sa_SpeedDown;

	public void ReSetDynamicData()
	{
		d_maxHP = maxHP;

		d_Attack = Attack;
		
		d_def = def;
		
		d_moveSpeed = moveSpeed;

		d_unHurt = false;
	}

	public void ResetValue()
	{
		d_maxHP = maxHP;
		
		d_curHP = maxHP;
	}


	public float GetLifePercent()
	{
		// Float division, so a zero maximum gives Infinity, or NaN when current HP is also zero,
		// instead of throwing.
		return (float)d_curHP / (float)d_maxHP;

	}
}
