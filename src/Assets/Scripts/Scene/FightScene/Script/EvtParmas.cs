/*
 * Field-only payload classes: generic int and string slots with a batpos, a position, a unit pair
 * with two ints, a hero's buff id list, and a countdown type.
 */
using UnityEngine;

public class EP_Base
{
	public int batpos;

	public int mPInt1;

	public int mPInt2;

	public int mPInt3;

	public string mPStr1;

	public string mPStr2;
}

public class EP_Unit_Move
{
	public Vector3 mPos;
}

public class EP_Unit
{
	public Unit _mUnit;

	public int mValue;

	public int mValue1;

	public Unit mOtherUnit;
}

public class EP_Unit_UpdateBuff
{
	public int batpos;

	public int heroid;

	public System.Collections.Generic.List<int> bufflist;
}

public class EP_TimeTickEnd
{
	public TimeCountDownTypeEnum mTimeType;
}
