/*
 * Holds the fetched union details and log list; updataUnionLev changes level and exp only once
 * details have been loaded.
 */
using Message;
using System.Collections.Generic;

public class UnionMainModel
{
	public Message.UnionDetailInfo unionDetailInfo;
	public List<UnionLog> logList;

	public void updataUnionLev(int lev, int exp)
	{
		if (null != unionDetailInfo)
		{
			unionDetailInfo.level = lev;
			unionDetailInfo.exp = exp;
		}
	}
}
