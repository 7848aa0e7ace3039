/*
 * Decides which union actions and appointment buttons the current user's job allows, reading
 * myUnion from the DataMgr user. It also supplies display text for jobs and diplomatic relations.
 * setDesWithDistance shows a distance between two map points only when both lie on the same star.
 */
using Message;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 联盟: 官职权限, 官职/外交关系的文字, 与主城的距离显示
/// </summary>
public static partial class ToolsEx
{
	/// <summary>联盟里按官职开放的操作</summary>
	public enum UnionRightType
	{
		mark,           //联盟标记
		waijiao,        //设置外交关系
		contribute,     //捐献
		notice,         //修改公告
		sendMail,       //联盟邮件
		declaredWar,    //宣战
		memberApply,    //处理入盟申请
		inviteMember,   //邀请成员
		quitUnion,      //退出联盟
		breakUnion,     //解散联盟
		setJob,         //任免官职
		kickMember,     //踢出成员
	}

	/// <summary>任免面板上的按钮</summary>
	public enum EnumJobBtnType
	{
		leaderBtn,          //禅让盟主
		SecondLeaderBtn,    //任免副盟主
		officeBtn,          //任免官员
	}

	/// <summary>自己在联盟里的官职是否有该权限 (不在联盟时没有任何权限)</summary>
	public static bool hasUnionRight(UnionRightType type)
	{
		MyUnion union = SingletonEx<DataMgr>.instance.user == null ? null : SingletonEx<DataMgr>.instance.user.myUnion;
		if (union == null || union.unionId <= 0)
		{
			// With no user, no union, or a union id of zero or less, every right is denied.
			return false;
		}
		switch (union.unionJobType)
		{
			// The leader may do all but quit and the second leader all but disband. Officers get a
			// fixed subset, and any other job, ordinary members included, may only contribute or
			// quit.
			case UnionJobType.leader:
				return type != UnionRightType.quitUnion;
			case UnionJobType.secondLeader:
				return type != UnionRightType.breakUnion;
			case UnionJobType.officer:
				return type == UnionRightType.mark || type == UnionRightType.contribute || type == UnionRightType.notice
					|| type == UnionRightType.sendMail || type == UnionRightType.memberApply || type == UnionRightType.inviteMember
					|| type == UnionRightType.quitUnion;
			default:
				return type == UnionRightType.contribute || type == UnionRightType.quitUnion;
		}
	}

	/// <summary>任免面板的按钮: 盟主可禅让和任免副盟主, 盟主与副盟主可任免官员</summary>
	public static bool hasJobBtnRight(EnumJobBtnType type)
	{
		UnionJobType myJob = SingletonEx<DataMgr>.instance.user.myUnion.unionJobType;
		switch (type)
		{
			case EnumJobBtnType.leaderBtn:
			case EnumJobBtnType.SecondLeaderBtn:
				return myJob == UnionJobType.leader;
			default:
				return myJob == UnionJobType.leader || myJob == UnionJobType.secondLeader;
		}
	}

	public static string getUnionJobStr(UnionJobType type)
	{
		switch (type)
		{
			case UnionJobType.leader: return "盟主";
			case UnionJobType.secondLeader: return "副盟主";
			case UnionJobType.officer: return "官员";
			default: return "成员";
		}
	}

	public static string getRelationStr(UnionRelationType type)
	{
		switch (type)
		{
			case UnionRelationType.good: return "友好";
			case UnionRelationType.bad: return "敌对";
			default: return "中立";
		}
	}

	/// <summary>同一星球时显示两点间的距离, 不同星球时不显示</summary>
	public static void setDesWithDistance(Image bg, Text txt, int starId, Vector2 pos, int otherStarId, Vector2 otherPos)
	{
		bool sameStar = starId == otherStarId;
		if (bg != null)
		{
			// The background is hidden when the stars differ, and the text is cleared.
			bg.gameObject.SetActive(sameStar);
		}
		if (txt != null)
		{
			// The distance is truncated rather than rounded, so 12.9 shows as "12".
			txt.text = sameStar ? ((int)getMarchDistance(pos, otherPos)).ToString() : string.Empty;
		}
	}
}
