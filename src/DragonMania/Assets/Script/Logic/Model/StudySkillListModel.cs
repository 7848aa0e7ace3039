/*
 * Holds the hero id and skill slot to study; skillPos stays -1 until setModel runs.
 */
using UnityEngine;


public class StudySkillListModel {
	
	public long heroId;
	public SkillModel skillMode; 
	public int skillPos = -1;

	public void setModel ( long heroId, int skillPos )
	{
		this.heroId = heroId;
		this.skillPos = skillPos;
	}

}
