/*
 * Fills one join-request row from an applicant's data and wires its agree and reject buttons to
 * the manager controller, which sends the player's decision for that user id. The star name stays
 * empty when no star description exists. The distance label compares the applicant's star and
 * point with the player's main city.
 */
using UnityEngine;
using UnityEngine.UI;
using Data;
using DG.Tweening;
public class ApplyUserCellComponent : ComponentEx
{
	public Text ui_UserName;
	public Text ui_shengwang;
	public Text ui_StarName;
	public Image ui_DisstanceBg;
	public Text ui_DisstanceTxt;
	public Button ui_AgreeBtn;
	public Button ui_RejectBtn;
	private Message.ApplyUserItemInfo info;
	public void DoStart (GameObject go,Message.ApplyUserItemInfo data)
	{
		AutoSetGoProperty (this, go);
		info = data;
		ui_UserName.text = info.userName;
		ui_shengwang.text = info.prestigeValue + "";
		ui_StarName.text = string.Empty;
		Data.Beans.t_starDesBean des = BeanFactory.getStarDesBean (info.starId);
		if (null != des)
		{
			ui_StarName.text = des.name;
		}
		Message.City city = SingletonEx<DataMgr>.instance.getMainCity ();
		Vector2 nowPos = new Vector2 (info.point.x, info.point.y),mainCityPos = new Vector2 (city.coord.x, city.coord.y);
		ToolsEx.setDesWithDistance (ui_DisstanceBg, ui_DisstanceTxt, info.starId, nowPos, city.starId, mainCityPos);

		ui_AgreeBtn.onClick.AddListener (agreeApply);
		ui_RejectBtn.onClick.AddListener (rejectApply);
	}

	public void rejectApply()
	{
		SingletonEx<UnionManagerCtr>.instance.reqAgreeUserIntoUnion (info.userId, false);
	}

	public void agreeApply()
	{
		SingletonEx<UnionManagerCtr>.instance.reqAgreeUserIntoUnion (info.userId, true);
	}
}
