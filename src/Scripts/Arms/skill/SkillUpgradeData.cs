/*
 * Plain data record for one skill upgrade step, found by id or by bId plus Lv in
 * SkillUpgradeDataList.
 */
using UnityEngine;

public class SkillUpgradeData {
	public int id;
	public int nextID;
	public int bId;
	public int Lv;
	public int lvNeed;
	public int cType;
	public int cVal;

    public double cd;
	public double rRange;  
	public int eVal;
	public double trigRate;
	public int upVal; 
	public int ATKpro; 
	public int weight; 
	public int cCoin; 
	public int cLongzhu;
}
