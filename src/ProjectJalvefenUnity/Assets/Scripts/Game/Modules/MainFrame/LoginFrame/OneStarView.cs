/*
 * One clickable star on the creation map. doStart binds the UI fields from the given object, shows
 * the star's name and icon, and picks a status marker from its birth-point limit. It also wires a
 * click that forwards the star to PlaceSelectCtr. A star missing from the server list gets a
 * placeholder StarInfo with a new VLimit, so status checks can still read it.
 */
using Data;
using Data.Beans;
using UnityEngine;
using UnityEngine.UI;

public class OneStarView : ComponentEx
{
    public Image ui_StarIcon;
    public Image ui_StatusIcon;
    public Text ui_StarName;
    public Image ui_SelectBg;
	public Button objBtn;
	Message.StarInfo info;

    /// <summary>
    /// 初始化
    /// </summary>
	public void doStart(GameObject obj,int id)
    {
		AutoSetGoProperty(this, obj);
		var ts_starPortraitBean = BeanFactory.getStarDesBean(id);
		if (ts_starPortraitBean == null)
		{
			// Without a description entry the method returns before the click is wired, leaving
			// info null and the star non-interactive.
			return;
		}
		info = PlaceSelectCtr.instance.getStarInfoById(id);
		if (info == null) {
			info = new Message.StarInfo ();
			info.starId = id;
			info.bronPointInfo = new Message.VLimit();
		}
        ui_StarName.text = ts_starPortraitBean.name;
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_StarIcon, ts_starPortraitBean.icon);
		ui_StarIcon.SetNativeSize();

		var status = PlaceSelectCtr.instance.getStarStatus(info);
		string Statuspath = string.Empty;
		// A busy star gets a red marker and an idea star a green one; a noUseAble star has its
		// status icon hidden.
		if (status== PlaceSelectCtr.StarStatuEnum.busy)
		{
			//红色标记
			Statuspath = "denglu_honghong";
		}
		else if (status== PlaceSelectCtr.StarStatuEnum.idea)
		{
			//绿色标记
			Statuspath = "denglu_lvlv";
		}
		else{
            ui_StatusIcon.gameObject.SetActive(false);
		}
		if(Statuspath!=string.Empty)
		{
			SingletonTemplate<Res>.Singleton.SetImageSprite(ui_StatusIcon, Statuspath);
		}
        ui_SelectBg.gameObject.SetActive(false);
		objBtn = obj.getOrAddComponent<Button>();
		objBtn.onClick.AddListener(OnOneStarBtnClick);
		// Transparent parts of the star image below alpha 0.1 do not register clicks.
		obj.getComponent<Image>().alphaHitTestMinimumThreshold = 0.1f;
        obj.getOrAddComponent<ZUIButtonSound>();
    }

    private void OnOneStarBtnClick()
    {
		Debug.LogError("点击了星球"+info.starId);
		var statu = PlaceSelectCtr.instance.getStarStatus(info);
		// Clicking a noUseAble star shows a notice and selects nothing. A busy star is still
		// selected, and checkStar rejects it later.
		if(statu== PlaceSelectCtr.StarStatuEnum.noUseAble)
		{
			CommonCtr.instance.view.AddNotify(BeanFactory.getLanguageContent(20276), 2.0f, true);
			return;
		}
		PlaceSelectCtr.instance.onstarClicked(info);
    }
    public void selectedid(int id)
	{
		if (info != null && info.starId == id)
		{
			ui_SelectBg.gameObject.SetActive(true);
		}
		else
		{
            ui_SelectBg.gameObject.SetActive(false);
		}

    }
}
