/*
 * Holds a unit's identity and base stats as plain public fields, with no behaviour.
 */
using UnityEngine;

public class UnitRoleData   {


	public int UID;

	public int camp;

	public string model;
	
	public string name;

	

	public int level;
	
	public int maxHP;
	
	public int Attack;
	
	public int def;

	public float moveSpeed;

}
