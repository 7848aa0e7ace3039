/*
 * Fills one invite-candidate row with name, prestige, star name and distance from the player's
 * main city, and sends an invite by user id when its button is clicked. A candidate who is already
 * invited gets a greyed, disabled button.
 */
using UnityEngine;
using UnityEngine.UI;
using Data;
using DG.Tweening;
public class InviteUserCellComponent : ComponentEx
{
	public Text ui_UserName;
	public Text ui_shengwang;
	public Text ui_StarName;
	public Image ui_DisstanceBg;
	public Text ui_DisstanceTxt;
	public Button ui_InviteBtn;
	private Message.InviteUserItemInfo info;
	public void DoStart (GameObject go,Message.InviteUserItemInfo data)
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
		Vector2 nowPos = new Vector2 (info.point.x, info.point.y),mainCityPos = new Vector2 (city.coord.x,city.coord.y);
		ToolsEx.setDesWithDistance (ui_DisstanceBg, ui_DisstanceTxt, info.starId, nowPos, city.starId, mainCityPos);
		ui_InviteBtn.onClick.AddListener (onInviteClick);
		if (info.isInvited)
		{
			Image img = ui_InviteBtn.gameObject.getOrAddComponent<Image> ();
			ToolsExEVDATO.ImageGreyToggle (img, true);
			ui_InviteBtn.enabled = false;
		}
	}
	public void onInviteClick()
	{
		// Invites by id with an empty name, whereas the search box invites by name with id 0.
		SingletonEx<UnionManagerCtr>.instance.reqInviteUserIntoUnion (info.userId,string.Empty);
	}
}
