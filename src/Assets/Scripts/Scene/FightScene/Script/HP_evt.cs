/*
 * Carries one HP change for a battle position. addHp adds to the change and keeps only the latest
 * type, so a change of -5 followed by addHp(-3) leaves changeHp at -8.
 */
using UnityEngine;

public class HP_evt
{
	public int batPos;

	public int totalHp;

	public int curHp;

	public int changeHp;

	public string str1;

	public HPType hpType;

	public HP_evt(int batPos, int changeHp, string str1 = null)
	{
		this.batPos = batPos;
		this.changeHp = changeHp;
		this.str1 = str1;
	}

	public void addHp(int addHp, HPType hpType)
	{
		this.changeHp += addHp;
		this.hpType = hpType;
	}

	public void reset()
	{
		this.batPos = 0;
		this.totalHp = 0;
		this.curHp = 0;
		this.changeHp = 0;
		this.str1 = null;
	}
}
