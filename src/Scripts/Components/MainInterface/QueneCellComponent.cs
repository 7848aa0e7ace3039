/*
 * Shows one entry of the main interface's event queue, either a march or a city build, as a titled
 * button with an icon and a ten-segment progress bar. updateData reads the event, fills in the
 * title, icon and sprites, then rebuilds the bar by cloning ui_TimeCell ten times and handing each
 * clone to a TimeCellComponent along with its slice of the duration. The cell's Id and Type are
 * set there, and QueneListComponent reads them for lookup and ordering. Clicking the button hides
 * the region map's function panel and, for marches, shows that march's info.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Message;
using Data.Containers;
using Data.Beans;

public class QueneCellComponent : ComponentEx
{

	public Button QueneCell;
	public Image ui_QueneTypeIcon;
	public Text ui_QueneTitle;
	public Transform ui_TimeCell;
	public Image ui_TimeBg;
	public Transform ui_RemainTimeListView;
	public Transform ui_RemainTimePanel;

	//===============================
	public MarchEvtModel marchEvent;
	public CityBuildEvent cityBuildEvent;

	//===============================
	private string id;
	public string Id {
		get {
			return id;
		}
	}

	public enum CellType
	{
		March,
		build
	}

	private CellType type;
	public CellType Type {
		get {
			return type;
		}
	}

	/// <summary>
	/// Binds this component's ui_ fields to listViewPart's object and passes evt on through
	/// AutoSetGoProperty.
	/// </summary>
	public void DoStart<T> (Transform listViewPart, T evt)
	{
		AutoSetGoProperty (this, listViewPart.gameObject, evt);
	}

	public override void origin_Start (params object[] param)
	{
		base.origin_Start (param);
		QueneCell = gameObject.transform.GetComponent<Button> ();
		// Removing before adding keeps a repeated origin_Start on the same button from registering
		// the click handler twice.
		QueneCell.onClick.RemoveListener (toShowEventInfo);
		QueneCell.onClick.AddListener (toShowEventInfo);

		// The first param is the event. With none, updateData gets null, matches neither branch
		// and leaves Id empty and the title blank.
		object evt = null;
		if (param.Length > 0) {
			evt = param [0];
		}
		updateData (evt);
	}

    public void toShowEventInfo ()
	{
		SingletonEx<RegionMapviewCtr>.instance.hideFunctionPanel ();  //允许点击队列出了，隐藏功能面板

		// Only march cells react to a click; the build branch does nothing.
		if (type == CellType.March) {
			MarchPathMgr.Singleton.showMarchItemInfo (marchEvent.evtSD.uId);
		} else if (type == CellType.build) {
			//查看建造
		}
	}

	public void updateData<T> (T evt)
	{
		// Both event fields and the id are cleared first, so a cell reused for another event type
		// keeps nothing from the previous one.
		cityBuildEvent = null;
		marchEvent = null;
		id = string.Empty;
		string iconName = string.Empty;
		string titleName = string.Empty;
		long totalTime = 0;
		long remianTime = 0;
		long cellTime = 0;
		if (evt is MarchEvtModel) {
			// 行军
			type = CellType.March;
			marchEvent = evt as MarchEvtModel;
			// The "march" or "build" prefix keeps march and build ids from colliding. It must
			// match QueneListComponent.getQueneCellKey, which looks cells up by the same string.
			id = "march" + marchEvent.evtSD.uId;

			t_iconListBean tint = getIconListBeanByMarchEvtType (marchEvent.evtSD.type);
			var hero = getHeroByTroopId (marchEvent.evtSD.troopId);
           
            // A troop with a hero gets white text, the hero's name and the normal sprites. Without
            // one, the cell switches to red sprites, a red title and "???" as its name.
            if (hero != null)
            {
            
                if (tint != null)
                {
                    iconName = tint.pic;

                }

                if (hero.heroConfig != null)
                {
                    ui_QueneTitle.color = Color.white;
                    titleName = hero.heroConfig.name;
                }

                SingletonTemplate<Res>.Singleton.SetImageSprite(gameObject.transform.GetComponent<Image>(), "zjm_duilie");
                SingletonTemplate<Res>.Singleton.SetImageSprite(ui_TimeCell.GetComponent<Image>(), "zjm_jindutiao");
                SingletonTemplate<Res>.Singleton.SetImageSprite(ui_TimeBg, "zjm_jindutiao2");
            }
            else
            {
                iconName = "zjm_duiliexingjundiren";
                SingletonTemplate<Res>.Singleton.SetImageSprite(gameObject.transform.GetComponent<Image>(), "zjm_duiliehong");
                SingletonTemplate<Res>.Singleton.SetImageSprite(ui_TimeCell.GetComponent<Image>(), "zjm_hongjindutiao");
                SingletonTemplate<Res>.Singleton.SetImageSprite(ui_TimeBg, "zjm_jindutiaohong");
                ui_QueneTitle.color = new Color(255 / 255f, 7 / 255f, 7 / 255f);
                titleName = "???";
                
            }

			// Times are in milliseconds. With startTime 0, endTime 60000 and now 15000, totalTime
			// is 60000, remianTime is 45000 and each of the ten segments covers 6000.
			totalTime = marchEvent.evtSD.endTime - marchEvent.evtSD.startTime;
			remianTime = marchEvent.evtSD.endTime - TimeUtils.currentMilliseconds ();
			cellTime = totalTime / 10;
		} else if (evt is CityBuildEvent) {
			// 建造

			type = CellType.build;
			cityBuildEvent = evt as CityBuildEvent;
			id = "build" + cityBuildEvent.uId;

			var ant = BeanFactory.getIconNameBeanById (18);
			if (ant != null) {
				iconName = ant.pic;
			}
			var bst = BeanFactory.getBuildingInfoBean (cityBuildEvent.curCityBuildCId);
			if (bst != null) {
				titleName = bst.name;
			}

			totalTime = cityBuildEvent.endTime - cityBuildEvent.startTime;
			remianTime = cityBuildEvent.endTime - TimeUtils.currentMilliseconds ();
			cellTime = totalTime / 10;
		}

		ui_QueneTitle.text = titleName;
		SingletonTemplate<Res>.Singleton.SetImageSprite (ui_QueneTypeIcon, iconName);

		// 移除
		for (int i = 0; i < ui_RemainTimePanel.childCount; i--, i++) {
			// The increment clause leaves i at 0, so every pass destroys the first child.
			// DestroyImmediate lowers childCount at once, and the loop ends when the panel is
			// empty.
			GameObject.DestroyImmediate (ui_RemainTimePanel.GetChild (i).gameObject);
		}

		// With the old segments gone, the panel size is zeroed and the scroll view re-listed, so
		// the new segments are laid out from an empty panel.
		if (ui_RemainTimePanel.childCount == 0) {
			ui_RemainTimePanel.gameObject.getComponent<RectTransform> ().sizeDelta = Vector2.zero;
			ui_RemainTimeListView.gameObject.GetComponent<UIScrollRectEx> ().ReListChildern ();
		}

		// 创建
		for (int i = 0; i < 10; i++) {

			// ui_TimeCell serves as the template; its clones are activated and placed under
			// ui_RemainTimePanel.
			GameObject go = GameObject.Instantiate (ui_TimeCell.gameObject) as GameObject;
			go.SetActive (true);
			go.transform.SetParent (ui_RemainTimePanel);
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = Vector3.zero;
			TimeCellComponent timeCell = new TimeCellComponent ();
			// Segment i starts at cellTime * i ms and lasts cellTime ms. The last argument is
			// elapsed seconds: in the example, (60000 - 45000) / 1000 = 15. So segments 0 and 1
			// are drawn full at once and segments 2 to 9 run on timers.
			timeCell.DoStart (go.transform, cellTime * i, cellTime, (int)(totalTime - remianTime) / 1000);
		}
		var scrollView = ui_RemainTimeListView.gameObject.GetComponent<UIScrollRectEx> ();
		// The scroll offset is saved and restored around the re-list, so rebuilding the bar does
		// not move its view.
		var oldOffset = scrollView.GetOffset ();
		scrollView.ReListChildern ();
		scrollView.Reposition (true, true);
		scrollView.GotoOffset (oldOffset);

		// When a ScrollRect is present, the bar view is kept from scrolling sideways.
		if (ui_RemainTimeListView.gameObject.GetComponent<ScrollRect> ()) {
			ui_RemainTimeListView.gameObject.GetComponent<ScrollRect> ().horizontal = false;
		}
	}

	/// <summary>
	/// Scans the icon table in order and returns the first row whose typeId equals the march type
	/// and whose type is "quene", or null when none matches.
	/// </summary>
	public t_iconListBean getIconListBeanByMarchEvtType (MarchEvtType type)
	{
		List<t_iconListBean> getlist = GameDataManager.Instance.t_iconListContainer.getList ();
		for (int i = 0; i < getlist.Count; i++) {
			if (getlist [i].typeId == ((int)type) && getlist [i].type == "quene") {
				return getlist [i];
			}
		}
		return null;
	}

	/// <summary>
	/// The hero comes from a fresh TroopItem initialised with troopId; updateData handles a null
	/// result as a troop without a hero.
	/// </summary>
	public c_HeroData getHeroByTroopId (int troopId)
	{
		Troop temp = SingletonEx<DataMgr>.instance.getTroop (marchEvent.evtSD.troopId);

        //创建一队新兵
                TroopItem troopItem = new TroopItem();
                troopItem.init(troopId);

        return troopItem.showHeroData;
	}

}
