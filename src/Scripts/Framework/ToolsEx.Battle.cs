using System.Collections.Generic;
using Data.Beans;
using Message;
using UnityEngine;

/// <summary>
/// 战斗与战报: 结果类型与图片, 出征提示, 战斗场景站位, 随机事件模型
/// </summary>
public static partial class ToolsEx
{
	/// <summary>
	/// 战报结果在自己看来的类型 (同 BattleReportInfoComponent): 0 战斗中/平局, 1 胜利, 2 失败, 3 侦查;
	/// 战报 result 以进攻方为准 (1 进攻方胜, 2 进攻方败), 自己是防守方时反过来
	/// </summary>
	public static int getReprotResultType(WarReport report)
	{
		if (report == null)
		{
			return -1;
		}
		if (report.result == 1 || report.result == 2)
		{
			bool selfIsDefender = report.dfdUId == SingletonEx<DataMgr>.instance.user.userId && report.atkUId != report.dfdUId;
			return selfIsDefender ? 3 - report.result : report.result;
		}
		return report.result == 3 ? 3 : 0;
	}

	/// <summary>战报列表/详情上的结果图</summary>
	public static string battleReportResult(int resultType)
	{
		switch (resultType)
		{
			case 0: return "zhanbao_zhandouzhong";
			case 1: return "zhanbao_shengli";
			case 2: return "zhanbao_shibai";
			case 3: return "zhanbao_zhencha";
			default: return string.Empty;
		}
	}

	/// <summary>战斗结束界面的结果图: 胜利 / 失败 / 平局</summary>
	public static string fightResult(int resultType)
	{
		switch (resultType)
		{
			case 1: return "zhandou_shengli";
			case 2: return "zhandou_shibai";
			default: return "zhandou_pingju";
		}
	}

	/// <summary>出征资源地时按双方兵力之比给提示 (语言 id)</summary>
	public static int getChuzhengTipId(int selfSoldierNum, int guardSoldierNum)
	{
		float rate = guardSoldierNum <= 0 ? float.MaxValue : selfSoldierNum / (float)guardSoldierNum;
		if (rate >= 1.5f) return 19801054;
		if (rate >= 1f) return 19801055;
		if (rate >= 0.5f) return 19801056;
		return 19801057;
	}

	/// <summary>
	/// 战斗场景六个阵位的坐标: -1~-3 我方, 1~3 敌方. 取 t_battle_scene 中名为 "BattleNode" 的行 (6 个 "x+y+z" 以 ';' 分隔, 依次为 -1,-2,-3,1,2,3),
	/// 没有时我方在左 (x=-6)、敌方在右 (x=6), 三行 z = 4, 0, -4; mirror 时双方对调
	/// </summary>
	public static Dictionary<int, Vector3> GetBattleNodeConfigPoint(bool mirror)
	{
		int[] keys = { -1, -2, -3, 1, 2, 3 };
		Dictionary<int, Vector3> dic = new Dictionary<int, Vector3>();
		t_battle_sceneBean bean = BeanFactory.getBattleSoldierPos("BattleNode");
		string[] parts = bean == null ? new string[0] : bean.coordinate.split(';');
		for (int i = 0; i < keys.Length; i++)
		{
			Vector3 pos;
			string[] xyz = i < parts.Length ? parts[i].split('+') : new string[0];
			if (xyz.Length >= 3)
			{
				pos = new Vector3(float.Parse(xyz[0]), float.Parse(xyz[1]), float.Parse(xyz[2]));
			}
			else
			{
				pos = new Vector3(keys[i] < 0 ? -6f : 6f, 0f, 4f - 4f * (Mathf.Abs(keys[i]) - 1));
			}
			dic[mirror ? -keys[i] : keys[i]] = pos;
		}
		return dic;
	}

	/// <summary>随机事件在界面上展示的模型: 按事件类型 "random_event_类型"</summary>
	public static string getRandomEvtModelName(MapRandomEvent evt)
	{
		t_random_eventBean bean = evt == null ? null : BeanFactory.getRandomEvtById(evt.cId);
		return "random_event_" + (bean == null ? 0 : bean.type);
	}

	/// <summary>有模板时复制模板, 否则建一个空物体 (用作特效的临时目标点)</summary>
	public static GameObject CreateObj(GameObject template)
	{
		return template == null ? new GameObject() : Object.Instantiate(template);
	}
}
