/*
 * Drives the floating menu for one selected map tile. showTileMenu stores the tile in the shared
 * tile field, fills the info, action-button, feature, barrier and ranking panels from config beans
 * and DataMgr state, then places the menu over the tile and animates it. Most public methods first
 * look up a script type named after this class plus "_L" through LSHelp and hand the call to it
 * when found; otherwise the C# body runs. Every button except mail is routed through
 * MenuButtonHandle, which reads the numeric id held by the button's TileMenuButton and runs the
 * matching action. DoStart and origin_Start must run before showTileMenu, and showTileMenu before
 * any display or action method reads tile.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using Data.Beans;
using System.Linq;
using Message;
using DG.Tweening;

public class MapTileMenu : ComponentEx
{
	/// <summary>
	/// Added to the tile position after its height is removed, so the selection image sits 0.01
	/// above ground level rather than at the tile's own height.
	/// </summary>
	public Vector3 offset = new Vector3 (0f, 0.01f, 0f);
	/// <summary>
	/// Written only through isShowMenu; refreshView and hideTileMenu read it to tell whether the
	/// menu is on screen.
	/// </summary>
	public bool mIsShowMenu;
	/// <summary>
	/// Maps each UI Button to the TileMenuButton holding its current action id. Created in
	/// origin_Start and filled lazily by setButtonId, so clicks find no entry until an id has been
	/// set.
	/// </summary>
	public Dictionary<Button,TileMenuButton> buttons;
	public int testId;

	/// <summary>
	/// Faded from 0.3 to 1 by doShowAnimation each time the menu opens.
	/// </summary>
	CanvasGroup canvasGroup;

	/// <summary>
	/// Root transform, cached in origin_Start and moved over the tile's screen position by
	/// showAnimation.
	/// </summary>
	public Transform ts;
	#region data
	/// <summary>
	/// Currently selected tile; null until showTileMenu runs. Every display and action method reads
	/// it without its own null check.
	/// </summary>
	public MapTile tile = null;
	#endregion

	#region ui
	public GameObject mGo;
	public Transform ui_groundInfoPanel;
	public Image ui_3dTileMenuSelectedImage;

	//info top view

	public Transform ui_groundInfoPanelBg;
	public UIScrollRectEx ui_locationPanel;
	public Text ui_groundName;
	public Slider ui_durableSlider;
	public Text ui_durableText;
	public Text ui_locationName;
	public Image ui_locationImage;
	public Text ui_locationValue;

	//buttons view
	public Transform ui_menuPanel;
	public UIScrollRectEx ui_menuItemView;

	//member button
	//标记
	public Button ui_markButton;
	//放弃
	public Button ui_giveupButton;
	//军团标记
	public Button ui_unionMarkButton;
	
	//function button panel
	public Transform ui_functionPanelBg;
	public Transform ui_functionListView;
	public Transform ui_functionListPanel;
	//建造
	public Button ui_BuildButton;
	public Button ui_declareWar;
	//战领
	public Button ui_zhanLing;
	//镇压
	public Button ui_zhenYa;
	//解略
	public Button ui_jieLue;

	/// <summary>
	/// Shown beside the ZhenYa button by setBtnWithString only while a random event exists at the
	/// tile's coordinate.
	/// </summary>
	public Image ui_randomEvtTipImage;

	//驻防
	public Button ui_zhuFang;
	//采集
	public Button ui_caiJi;
	//演习
	public Button ui_yanXi;
	//派遣
	public Button ui_paiQian;
	
	// function top view
	public Transform ui_groundFeaturePanelBg;
	public Transform ui_groundFeatureView;
	public Text ui_groundDesText;
	public UIScrollRectEx ui_groundFeatureListView;
	public Transform ui_groundFeaturePanel;
	public Transform ui_upLineImage;
	/// <summary>
	/// Template row cloned for each feature line in displayLeftViewInfo; hidden in origin_Start so
	/// the template itself never appears in the list.
	/// </summary>
	public Transform ui_groundFeatureCell;
	public Button 	 ui_MailButton;
	public Text ui_occupiedText;
	public Transform ui_mianzhanBg;
	public Image ui_mianzhanIcon;
	public Text ui_mianzhanshijian;
	/// <summary>
	/// Root of the random-event section; displayLeftViewInfo shows it instead of the feature list
	/// when the tile has a random event.
	/// </summary>
	public Transform ui_RandomEvtPrefab;
	/// <summary>
	/// Root of the trade-event section; shown when there is no random event but the tile carries
	/// trade data with a non-zero cId.
	/// </summary>
	public Transform ui_TradeEvtPrefab;
	
	// award rank panel
	public Transform ui_cityAwardAndRankPanelBg;
	
	// 未占领
	public Transform ui_UnoccupyPanel;
	public Text ui_UnionAwardText;
	public Text ui_RankAwardText;
	public Transform ui_AwardContent;
	public Transform ui_AwardCell;
	// 积分榜
	public UIScrollRectEx ui_MiediList;
	public Transform ui_MiediPanel;
	public Text ui_MiediText;
	public Image ui_MiediAwardIcon;
	public Text ui_MiediNumText;
	// 攻城榜
	public UIScrollRectEx ui_GongchengList;
	public Transform ui_GongchengPanel;
	public Text ui_GongchengText;
	public Image ui_GongchengAwardIcon;
	public Text ui_GongchengNumText;
	
	// 已占领
	public Transform ui_OccupyPanel;
	// 城主军团
	public UIScrollRectEx ui_ShouzhanUnion;
	public Text ui_ShouzhanUnionText;
	public Image ui_ShouzhanUnionIcon;
	public Text ui_ShouzhanUnionName;
	// 城主
	public UIScrollRectEx ui_UnionLeaderList;
	public Text ui_LeaderText;
	public Image ui_LeaderIcon;
	public Text ui_LeaderName;
	
	public Text ui_ShouzhanDistribute;
	/// <summary>
	/// Template cloned once per entry into both ranking lists in DisplaySzViewInfo.
	/// </summary>
	public Transform ui_RankCell;
	public Transform ui_MiediRankContent;
	public Transform ui_GongchengRankContent;
	
	// 障碍panel
	public Transform ui_ZhangAiPanelBg;
	public Text ui_PosName;
	public Text ui_PosStarName;
	public Text ui_PosValue;
	public Text ui_ZhangAiTipTxt;

	/// <summary>
	/// Handle of the once-per-second protection countdown; stopped before a new one is added and
	/// whenever the menu hides.
	/// </summary>
	public long protectTimeId;
	/// <summary>
	/// Seconds of protection left, decremented by updateProtectTime on each tick.
	/// </summary>
	public long protectRemainTime = 0;
	/// <summary>
	/// Timer handle that hideTileMenu stops whenever occupyComp is set.
	/// </summary>
	public long recoverdTimeId;

	/// <summary>
	/// Recovery row created by displayLeftViewInfo when the NPC info has a positive recoverTime; a
	/// non-null value makes hideTileMenu also stop recoverdTimeId.
	/// </summary>
	public ResOutputComp occupyComp;
	public RandomEvtComp randomEvtComp;
	public MapTradeEvtComp mapTradeEvtComp;
	#endregion
	
	#region init
	/// <summary>
	/// Wires twelve buttons to MenuButtonHandle and the mail button straight to onMail. It adds
	/// listeners without removing any, so it is meant to run once, from origin_Start.
	/// </summary>
	void AllButtonsAddListener()
	{
		addButtonListener (ui_markButton);
		addButtonListener (ui_giveupButton);
		addButtonListener (ui_unionMarkButton);
		addButtonListener (ui_BuildButton);
		addButtonListener (ui_zhanLing);
		addButtonListener (ui_zhenYa);
		addButtonListener (ui_zhuFang);
		addButtonListener (ui_caiJi);
		addButtonListener (ui_yanXi);
		addButtonListener (ui_paiQian);
		addButtonListener (ui_declareWar);
		addButtonListener (ui_jieLue);
		ui_MailButton.onClick.AddListener (onMail);
	}
	
	void addButtonListener(Button btn)
	{
		// The lambda captures the Button, not an id, so the id is looked up at click time and
		// follows later setButtonId changes such as mark switching to cancel-mark.
		btn.onClick.AddListener (() => {MenuButtonHandle(btn);});
	}

	/// <summary>
	/// Hides the menu before opening the owner's detail view. It reads tile.DataSd.playerId;
	/// displayLeftViewInfo makes this button visible only when DataSd is set and playerId is
	/// positive.
	/// </summary>
	public void onMail()
	{
		hideTileMenu ();
		SingletonEx<PowerDetailCtr>.instance.openPowerDetailView (tile.DataSd.playerId, PowerDetailModel.OpenType.inWorld);
	}
	#endregion

	/// <summary>
	/// Fills this object's fields from go through AutoSetGoProperty; origin_Start dereferences the
	/// ui_ fields, so this has to run first.
	/// </summary>
	public void DoStart(GameObject go)
	{
		this.AutoSetGoProperty (this, go);

	}

	/// <summary>
	/// One-time setup: hides the menu, centres its pivot and anchors, moves the selection image
	/// onto the map menu layer, sizes list views and registers button listeners and ids.
	/// </summary>
	public override void origin_Start(params object[] param)
	{
		base.origin_Start(param);
		mGo = gameObject;
		mGo.gameObject.SetActive (false);
		mGo.GetComponent<RectTransform> ().pivot = new Vector2(0.5f,0.5f);
		mGo.GetComponent<RectTransform> ().anchorMin = Vector2.one * 0.5f;
		mGo.GetComponent<RectTransform> ().anchorMax = Vector2.one * 0.5f;

		// The selection image is moved to the map's menu layer so it is drawn in the 3D map at
		// world positions rather than inside the 2D menu; it is scaled to 0.01 and reset to the
		// origin.
		SingletonEx<RegionMapviewCtr>.instance.addToLayer (ui_3dTileMenuSelectedImage.gameObject, EnumMapLayer.mapMenuLayer);

		ui_3dTileMenuSelectedImage.transform.localScale = Vector3.one * 0.01f;
		ui_3dTileMenuSelectedImage.transform.position = Vector3.zero;
		ui_3dTileMenuSelectedImage.transform.setLocalRotation (0,0,0);

		ui_groundFeatureListView.gameObject.getOrAddComponent<Mask> ().enabled = false;
		ui_groundFeatureCell.gameObject.SetActive (false);

		// Tilts the info panel by the map config's RotateX angle.
		ui_groundInfoPanel.transform.setLocalRotationX(RegionMapManager.instance.mapConfig.RotateX);

		ui_menuItemView.CellSpace = 10;
		ui_menuItemView.BeginOffset = 5;

		ts = gameObject.transform;
		buttons = new Dictionary<Button, TileMenuButton> ();
		canvasGroup = mGo.getComponent<CanvasGroup> ();
		canvasGroup.alpha = 1;

		ui_locationName.gameObject.SetActive (true);
		ui_locationImage.gameObject.SetActive (true);

		// Listeners are added before ids are set. Mark, give-up, union-mark and build buttons get
		// ids later in displayBottomInfo and displayRightViewInfo; until then their btnId stays -1
		// and MenuButtonHandle ignores the click.
		AllButtonsAddListener ();
		setButtonId (ui_zhanLing, TileMenuButtonType.ZhanLing);
		setButtonId (ui_zhenYa, TileMenuButtonType.ZhenYa);
		setButtonId (ui_zhuFang, TileMenuButtonType.ZhuShou);
		setButtonId (ui_caiJi, TileMenuButtonType.CaiJi);
		setButtonId (ui_yanXi, TileMenuButtonType.YanXi);
		setButtonId (ui_paiQian, TileMenuButtonType.PaiQian);
	   	setButtonId (ui_declareWar, TileMenuButtonType.declareWar);
	   	setButtonId (ui_jieLue, TileMenuButtonType.jielue);
		// Both event components are bound once to their prefab roots here; hideTileMenu resets
		// them and displayLeftViewInfo feeds them new data.
		randomEvtComp = new RandomEvtComp ();
		randomEvtComp.DoStart (ui_RandomEvtPrefab.gameObject);

		mapTradeEvtComp = new MapTradeEvtComp ();
		mapTradeEvtComp.DoStart (ui_TradeEvtPrefab.gameObject);
	}

	/// <summary>
	/// Covers only the eight function buttons; mark, give-up, union-mark, build and mail buttons
	/// are managed elsewhere.
	/// </summary>
	public void setAllFuncBtnActive(bool isActive)
	{
		ui_zhanLing.gameObject.SetActive (isActive);
		ui_zhenYa.gameObject.SetActive (isActive);
		ui_zhuFang.gameObject.SetActive (isActive);
		ui_caiJi.gameObject.SetActive (isActive);
		ui_yanXi.gameObject.SetActive (isActive);
		ui_paiQian.gameObject.SetActive (isActive);
		ui_declareWar.gameObject.SetActive (isActive);
		ui_jieLue.gameObject.SetActive (isActive);
	}

	/// <summary>
	/// setButtonId checks for an existing entry first, so through it each button is added once; a
	/// direct duplicate call is logged, and Dictionary.Add then throws for the existing key.
	/// </summary>
	public void addButton(Button btn,TileMenuButton btnComp)
	{
		if (buttons.ContainsKey (btn)) {
			Debug.LogError ("repeat add!!!!!!");
		}
		buttons.Add (btn, btnComp);
	}

	/// <summary>
	/// Returns null for a button that has never had an id set.
	/// </summary>
	public TileMenuButton getTileMenuButton(Button btn)
	{
		TileMenuButton tileBtn = null;
		if (buttons.ContainsKey (btn)) {
			tileBtn = buttons [btn];
		}
		return tileBtn;
	}

	/// <summary>
	/// Sets the id, shows the button and applies the grey state; every call passes isGrey, false by
	/// default, so each refresh sets the grey state again.
	/// </summary>
	public void setButtonIdForActive(Button btn,TileMenuButtonType id,bool isGrey = false)
	{
		setButtonId (btn,id);
		btn.gameObject.SetActive (true);
		btn.gameObject.setToGrayIncludeChilds<Image>(isGrey);
	}

	/// <summary>
	/// Creates and registers the TileMenuButton on first use, then overwrites its id, so one Button
	/// can carry different actions across refreshes.
	/// </summary>
	public void setButtonId(Button btn,TileMenuButtonType id)
	{
		TileMenuButton tileBtn = getTileMenuButton (btn);
		if (tileBtn == null) {
			tileBtn = new TileMenuButton ();
			tileBtn.DoStart (btn.gameObject);
			addButton(btn,tileBtn);
		}
		tileBtn.setBtnId ((int)id);

	}

	/// <summary>
	/// 该tile是否显示菜单 如果为false 那么不显示建造菜单
	/// </summary>
	/// <returns><c>true</c>, if show with config was ised, <c>false</c> otherwise.</returns>
	public bool isShowWithConfig(MapTile mapTile)
	{
		bool isShow = false;
		if (mapTile.starId == 14) {
			isShow = true;
		} else if (mapTile.elementType == EnumMapElementType.res) {
			List<MarchEvtModel> list = SingletonEx<DataMgr>.instance.getMarchEventsByCoord (mapTile.starId, mapTile.MCoord2,true);
			bool isHaveDrawEvt = false;
			foreach (MarchEvtModel item in list) {
				if (item.evtSD.type == MarchEvtType.evtFightDraw) {
					isHaveDrawEvt = true;
					break;
				}
			}
			if (mapTile.DataSd == null && !isHaveDrawEvt) {
				isShow = true;
			}
		}
		return isShow;
	}

	/// <summary>
	/// A null tile is ignored and the previous tile stays selected.
	/// </summary>
	public void showTileMenu (MapTile mapTile)
	{
		if (mapTile == null)
			return;

		// tile must be set before updateMenuInfo, since every display method reads it.
		this.tile = mapTile;
		updateMenuInfo ();
		//info
		showAnimation ();
	}
	
	/// <summary>
	/// Does nothing while no tile is selected. When the C# right view runs, displayRightViewInfo
	/// hides the build button again and decides whether it shows.
	/// </summary>
	void updateMenuInfo()
	{
		if (tile != null) {
			if(tile.elementType == EnumMapElementType.ZhuJiDi || tile.elementType == EnumMapElementType.FenJiDi) {
			    ui_BuildButton.gameObject.SetActive (true);
			} else {
				ui_BuildButton.gameObject.SetActive (true);
			}
			setMenuInfo (); 
		}
	}

	/// <summary>
	/// Called with a coordinate whose data changed; it redraws only when the menu is visible and
	/// that coordinate matches the selected tile, so updates for other tiles are ignored.
	/// </summary>
	public void refreshView(Vector2 coord)
	{
		if (mIsShowMenu && tile != null) {
			if(ToolsEx.isEqualCoord(coord,tile.MCoord2))
			{
				updateMenuInfo();
			}
		}
	}
	public void showAnimation()
	{
		CLRSharp.ICLRType clr = LSHelp.env.GetType (GetType ().FullName + "_L");
		if (clr != null) {
			LSHelp.CallMethod (clr, lsInstance, "showAnimation", CLRSharp.MethodParamList.constEmpty ());
		} else {
			// Drops the tile's height and adds offset: a tile at (3, 2, 5) gives (3, 0.01, 5) for
			// the selection image.
			Vector3 meshPos = tile.position + offset - Vector3.up * tile.position.y;
			// The 2D menu root is placed at the screen projection of the tile's full 3D position.
			ts.setPosition3DTo2D (tile.position);
			ui_3dTileMenuSelectedImage.transform.position = meshPos ;
			
			mGo.SetActive (true);
			ui_3dTileMenuSelectedImage.gameObject.SetActive(true);
			
			isShowMenu (true);
			// The menu starts at 0.8 scale so doShowAnimation can grow it to 1.
			mGo.transform.localScale = Vector3.one * 0.8f;
			doShowAnimation ();
			
			// The selection image starts fully opaque and loops toward transparent.
			Color tmpColor = ui_3dTileMenuSelectedImage.color;
			Color endColor = ui_3dTileMenuSelectedImage.color;
			tmpColor.a = 1f;
			endColor.a = 0f;
			ui_3dTileMenuSelectedImage.color = tmpColor;
			doShowColorAnimation (endColor);
		}
	}
	
	/// <summary>
	/// DOKill(false) stops earlier tweens on the canvas group and image without jumping them to
	/// their end, so reopening while a show is running restarts cleanly from alpha 0.3.
	/// </summary>
	public void doShowAnimation()
	{
		canvasGroup.alpha = 0.3f;
		canvasGroup.DOKill (false);
		ui_3dTileMenuSelectedImage.DOKill (false);
		GlobalED.dispatchEvent (EventId.tileMenuEnable);
		
		float time = 0.15f;
		// Scale and fade both run for 0.15 s; SetAs applies the scale tween's settings to the
		// fade, and the completion callback runs the guide event and hides the shared background.
		Tween showTween = mGo.transform.DOScale (1, time);
		canvasGroup.DOFade (1, time).SetAs (showTween).OnComplete(()=>
                                                                  {
		if(SingletonEx<NewbieCtr>.instance.isGuideOpen)
		{
			SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent (5000014, SceneEx.Current.SceneName);
		}   
			SingletonEx<Common_SecCtr>.instance.view.showBackground(false);
                                                                  });
	}
	
	/// <summary>
	/// One-second linear fade to endColor, repeated forever as a yoyo after a 0.3 s delay; it is
	/// stopped only by the DOKill on the next doShowAnimation.
	/// </summary>
	public void doShowColorAnimation(Color endColor)
	{
		Tween colorTween = ui_3dTileMenuSelectedImage.DOColor (endColor, 1f).SetEase(Ease.Linear);
		colorTween.SetLoops(-1, LoopType.Yoyo).SetDelay(0.3f);
	}
	
	/// <summary>
	/// all hides the root and the selection image; disTile only clears the visible flag and the
	/// four sub-panels, leaving the root and image active.
	/// </summary>
	public enum HideType
	{
		all,
		disTile
	}


	/// <summary>
	/// The action methods use disTile before pushing another scene and all when the menu simply
	/// closes.
	/// </summary>
	public void hideTileMenu(HideType type = HideType.all)
	{
		CLRSharp.ICLRType clr = LSHelp.env.GetType (GetType ().FullName + "_L");
		if (clr != null) {
			LSHelp.CallMethod (clr, lsInstance, "hideTileMenu", CLRSharp.MethodParamList.Make (LSHelp.context.environment.GetType(typeof(HideType))), type);
		} else {
			// While the guide is running, closing a visible menu restores the guide mask and the
			// shared background that doShowAnimation hid.
			if(SingletonEx<NewbieCtr>.instance.isGuideOpen && mIsShowMenu)
			{
			    SingletonEx<NewbieCtr>.instance.displayMask(true);
				SingletonEx<Common_SecCtr>.instance.view.showBackground(true);
			}
			// The protection countdown and event components are reset on every hide so nothing
			// keeps updating for a tile no longer shown.
			Singleton<TimeInfoMgr>.instance.StopTimer(protectTimeId);
			randomEvtComp.reset();
			mapTradeEvtComp.reset ();
			if(occupyComp != null)
			{
				Singleton<TimeInfoMgr>.instance.StopTimer(recoverdTimeId);
			}
			switch(type)
			{
				case HideType.all:
				{
					mGo.SetActive(false);
					ui_3dTileMenuSelectedImage.gameObject.SetActive(false);
					isShowMenu(false);
				}
					break;
				case HideType.disTile:
				{
					isShowMenu(false);
				}
					break;
			}
		}
	}

	/// <summary>
	/// Deactivates each direct child of the info panel; the later display steps turn on only the
	/// panels they need.
	/// </summary>
	private void hideAllPanel()
	{
		int count = ui_groundInfoPanel.childCount;
		for (int i = 0; i < count; i++) {
			Transform child = ui_groundInfoPanel.GetChild (i);
			child.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Keeps the flag and the four containers in step; this is the only writer of mIsShowMenu.
	/// </summary>
	public void isShowMenu(bool isShow)
	{
		mIsShowMenu = isShow;

		ui_locationPanel.gameObject.SetActive (isShow);
		ui_menuItemView.gameObject.SetActive (isShow);
		ui_functionListPanel.gameObject.SetActive (isShow);
		ui_groundInfoPanel.gameObject.SetActive (isShow);
	}
	
	/// <summary>
	/// Uses the script override only when the "_L" type defines a parameterless setMenuInfo; a
	/// script type without it still falls back to the C# body. The Display methods below follow the
	/// same pattern.
	/// </summary>
	public void setMenuInfo ()
	{
		CLRSharp.ICLRType clr = LSHelp.env.GetType (GetType ().FullName + "_L");
		if (clr != null) {
			CLRSharp.IMethod methodInfo = clr.GetMethod("setMenuInfo",CLRSharp.MethodParamList.constEmpty());
			if(methodInfo == null)
			{
				doSetMenuInfo();
			}
			else
			{
			   LSHelp.CallMethod (clr, lsInstance, "setMenuInfo", CLRSharp.MethodParamList.constEmpty ());
			}
		} else {
			doSetMenuInfo();
		}
	}

	/// <summary>
	/// hideAllPanel runs first so each view step shows only its own panels and nothing is left over
	/// from the previously selected tile.
	/// </summary>
	public void doSetMenuInfo()
	{
		//根据 当前选中 方块的类型 进行 设置
		hideAllPanel ();
		
		//info display
		DisplayTopView ();

		//button panel
		DisplayBottomView ();

		//function panel
		if (SingletonEx<NewbieCtr>.instance.curIndex == 20 || (SingletonEx<NewbieCtr>.instance.curIndex == 43 &&SingletonEx<NewbieCtr>.instance.isGuideOpen))
		{
		}
		else
		{
		    // The left view is skipped when the guide index is 20, or 43 while the guide is open;
		    // its panels then stay hidden from hideAllPanel.
		    DisplayLeftView();
		}

		DisplayRightView ();

		// 障碍
		BarrierMenuView ();


		// The award and ranking panel appears only for tiles whose guard bean has occupyType 1.
		t_guardBean guardBean = BeanFactory.getGuardBean (tile.ElementTypeId);
		
		if (guardBean != null && guardBean.occupyType == 1) {
			DisplaySzView();
			ui_cityAwardAndRankPanelBg.gameObject.SetActive (true);
		} else {
			ui_cityAwardAndRankPanelBg.gameObject.SetActive (false);
		}
	}

	public void DisplayTopView()
	{
		CLRSharp.ICLRType clr = LSHelp.env.GetType (GetType ().FullName + "_L");
		if (clr != null) {
			CLRSharp.IMethod methodInfo = clr.GetMethod("DisplayTopView",CLRSharp.MethodParamList.constEmpty());
			if(methodInfo == null)
			{
				displayTopViewInfo();
			}
			else
			{
				LSHelp.CallMethod (clr, lsInstance, "DisplayTopView", CLRSharp.MethodParamList.constEmpty ());
			}
		} else {
			displayTopViewInfo ();
		}
	}

	/// <summary>
	/// Fills name, durability and coordinates. Barrier tiles hide the panel and stop here, since
	/// BarrierMenuView shows them instead.
	/// </summary>
	public void displayTopViewInfo()
	{
		if (tile.DataSd != null) {
			t_landNameBean nameBean = BeanFactory.getLandNameBeanByTileId(tile.originElementTypeId);
			int nameId = -1;
			if(nameBean != null)
			{
				nameId = nameBean.t_id;
			}
			// Logs the tile's element type and its land-name id, -1 without a name bean, whenever
			// the tile has DataSd.
			Debug.LogError("tile id:" + tile.DataSd.elementType + ":" + nameId);
		}
		if (tile.elementType == EnumMapElementType.ZhangAi) {
			ui_groundInfoPanelBg.gameObject.SetActive(false);
			return;
		}
		ui_groundInfoPanelBg.gameObject.SetActive (true);
		
		int totalduraber = -1;
		int curDurable = -1;
		// For types other than ZhuJiDi, FenJiDi and BingZhan, the limit comes from the guard bean,
		// durability when Belong is 0 and durabilityPlayer otherwise, and current starts at that
		// full value.
		if (tile.elementType != EnumMapElementType.ZhuJiDi && tile.elementType != EnumMapElementType.FenJiDi && tile.elementType != EnumMapElementType.BingZhan) {
			t_guardBean guardBean = BeanFactory.getGuardBean(tile.ElementTypeId);
			if(guardBean != null)
			{
				if((int)tile.Belong == 0)
				{
					totalduraber = guardBean.durability;
				}
				else
				{
					totalduraber = guardBean.durabilityPlayer;
				}
				curDurable = totalduraber;
			}
		} else {
			// For those three types both numbers come from the tile's detail data.
			if(tile.DataDetailSD != null && tile.DataDetailSD.durable != null)
			{
				totalduraber = tile.DataDetailSD.durable.limit;
				curDurable = tile.DataDetailSD.durable.value;
			}
			else
			{
				Debug.LogError("the tile DataDetailSD can not be null");
			}
		}

		// Any detail durable value overrides the current figure for every type.
		if (tile.DataDetailSD != null) {
			if(tile.DataDetailSD.durable != null)
			{
				curDurable = tile.DataDetailSD.durable.value;
			}
		}
		// With limit 1000 and value 250 the slider is 0.25; own or Belong-0 tiles show "250/1000",
		// others show 250*100/1000 = "25%" by integer division. With neither a bean nor detail,
		// both stay -1, giving a full slider.
		ui_durableSlider.value = (float)curDurable / (float)totalduraber;
		if (tile.Belong == EnumMapTileBelongType.own || (int)tile.Belong == 0) {
			ui_durableText.text = curDurable.ToString () + "/" + totalduraber.ToString ();
		} else {
			int per = curDurable * 100 / totalduraber;
			ui_durableText.text = per + "%";
		}
		
		ui_groundName.text = tile.getTileNameByTile ();
		// Cleared first so a missing star bean leaves the name blank rather than the previous
		// tile's name.
		ui_locationName.text = string.Empty;
		
		t_starDesBean starDesbean = BeanFactory.getStarDesBean (tile.starId);
		
		if (starDesbean != null) {
			ui_locationName.text = starDesbean.name;
		}
		
		ZUITools.FixTextBoundsToItsContent (ui_locationName);
		ui_locationValue.text = ToolsEx.coordToString (tile.MCoord2);

		// Re-lists and repositions after the text sizes change so the location row lays out for
		// the new widths.
		ui_locationPanel.ReListChildern ();
		ui_locationPanel.Reposition ();
	}

	public void DisplayBottomView()
	{
		CLRSharp.ICLRType clr = LSHelp.env.GetType (GetType ().FullName + "_L");
		if (clr != null) {
			CLRSharp.IMethod methodInfo = clr.GetMethod("DisplayBottomView",CLRSharp.MethodParamList.constEmpty());
			if(methodInfo == null)
			{
				displayBottomInfo();
			}
			else
			{
				LSHelp.CallMethod (clr, lsInstance, "DisplayBottomView", CLRSharp.MethodParamList.constEmpty ());
			}
		} else {
			displayBottomInfo ();
		}
	}

	/// <summary>
	/// Sets up the mark, union-mark and give-up buttons; barrier tiles hide the whole panel and
	/// stop here.
	/// </summary>
	public void displayBottomInfo()
	{
		if (tile.elementType == EnumMapElementType.ZhangAi) {
			ui_menuPanel.gameObject.SetActive(false);
			return ;
		} 		
		ui_menuPanel.gameObject.SetActive (true);
		MapMark markBean = SingletonEx<DataMgr>.instance.getUserMapMarkByCoord(tile.starId,tile.MCoord2);
		if(markBean == null)
		{
			// The mark button toggles between BiaoJi and CancelBiaoJi depending on whether the
			// user already has a mark at this coordinate.
			setButtonIdForActive (ui_markButton, TileMenuButtonType.BiaoJi);
		}
		else
		{
			setButtonIdForActive (ui_markButton, TileMenuButtonType.CancelBiaoJi);
		}
		UnionMarkInfo unionMarkInfo ;
		// The union-mark button appears only when the user may union-mark, toggling between create
		// and cancel by an existing union mark at the coordinate.
		if (SingletonEx<DataMgr>.instance.isCanUnionMark()) {
			unionMarkInfo = SingletonEx<DataMgr>.instance.getUnionMark(tile.starId,(int)tile.MCoord2.x,(int)tile.MCoord2.y);
			if (unionMarkInfo != null) {
				setButtonIdForActive (ui_unionMarkButton, TileMenuButtonType.CancelUnionBiaoJi);
			} else {
				setButtonIdForActive (ui_unionMarkButton, TileMenuButtonType.UnionBiaoJi);
			}
		} else {
			ui_unionMarkButton.gameObject.SetActive(false);
		}
		if(tile.Belong == EnumMapTileBelongType.own)
		{
			// Give-up applies only to the player's own res, ShaoSuo, BaoLei, BingZhan and FenJiDi
			// tiles; it reads tile.DataSd, so own tiles are expected to carry it.
			if(tile.elementType == EnumMapElementType.res || tile.elementType == EnumMapElementType.ShaoSuo || tile.elementType == EnumMapElementType.BaoLei || tile.elementType == EnumMapElementType.BingZhan || tile.elementType == EnumMapElementType.FenJiDi)
			{
				if(tile.DataSd.isBuilding)
				{
					ui_giveupButton.gameObject.SetActive(false);
				}
				else
				{
					MapBuildEvent buildEvt = SingletonEx<DataMgr>.instance.getMapBuildEvt(tile.starId,tile.MCoord2);
					// A pending dismantle or giveUp event turns the button into CancelFangQi; an
					// own FenJiDi without such an event gets no give-up button.
					bool isInGiveUp = buildEvt != null && (buildEvt.type == MapBuildEvtType.dismantle || buildEvt.type == MapBuildEvtType.giveUp);
					if(isInGiveUp)
					{
						setButtonIdForActive(ui_giveupButton,TileMenuButtonType.CancelFangQi);
					}
					else if(tile.elementType != EnumMapElementType.FenJiDi
				        && tile.elementType != EnumMapElementType.TaiKongYaoSai
					    && tile.elementType != EnumMapElementType.YueQianZhan)
					{
						setButtonIdForActive(ui_giveupButton,TileMenuButtonType.FangQi);
					}
					else
					{
						ui_giveupButton.gameObject.SetActive(false);
					}
				}
			}
			else
			{
				ui_giveupButton.gameObject.SetActive(false);
			}
		}
		else
		{
			ui_giveupButton.gameObject.SetActive(false);
		}
		// Lays out the menu items again after buttons were shown or hidden.
		ui_menuItemView.reDisplay (true,true,true);
	}

	/// <summary>
	/// Decrements before checking: with 3 s left the ticks show 2, 1 and 0, then at -1 the timer
	/// stops and the banner hides.
	/// </summary>
	void updateProtectTime()
	{
		protectRemainTime--;
		if(protectRemainTime >= 0)
		{
			ui_mianzhanshijian.text = (BeanFactory.getLanguageContent(10105) + ": <color=#32FFFE>" + ToolsEx.CoverttoCountdown((int)protectRemainTime) + "</color>");
		}
		else
		{
			Singleton<TimeInfoMgr>.instance.StopTimer(protectTimeId);
			ui_mianzhanBg.gameObject.SetActive(false);
		}
	}

	public void DisplayLeftView()
	{
		CLRSharp.ICLRType clr = LSHelp.env.GetType (GetType ().FullName + "_L");
		if (clr != null) {
			CLRSharp.IMethod methodInfo = clr.GetMethod("DisplayLeftView",CLRSharp.MethodParamList.constEmpty());
			if(methodInfo == null)
			{
				displayLeftViewInfo();
			}
			else
			{
				LSHelp.CallMethod (clr, lsInstance, "DisplayLeftView", CLRSharp.MethodParamList.constEmpty ());
			}
		} else {
			displayLeftViewInfo ();
		}
	}

	/// <summary>
	/// Rebuilds the feature list from scratch: protection banner, owner rows, output rows, guard
	/// and recovery rows and description, then picks random-event, trade-event or feature view.
	/// </summary>
	public void displayLeftViewInfo()
	{
		ui_groundFeaturePanelBg.gameObject.SetActive (true);
		// i is never incremented because DestroyImmediate removes the child at once, so index 0 is
		// always the next remaining child and the loop ends when childCount reaches 0.
		for (int i = 0; i < ui_groundFeaturePanel.childCount; ) {
			GameObject.DestroyImmediate (ui_groundFeaturePanel.GetChild(i).gameObject);
		}
		
		if (ui_groundFeaturePanel.childCount == 0) {
			// Reset to zero size so the scroll view does not keep the previous tile's height.
			ui_groundFeaturePanel.gameObject.getComponent<RectTransform>().sizeDelta = Vector2.zero;
			ui_groundFeatureListView.gameObject.GetComponent<UIScrollRectEx>().ReListChildern();
		}
		
		t_guardBean gbean = BeanFactory.getGuardBean (tile.ElementTypeId);
		// The banner shows only for a protected tile while the guide is closed, and only when the
		// tile is the player's own or a union YueQianZhan or TaiKongYaoSai.
		if (tile.isAvoidBattle && !SingletonEx<NewbieCtr>.instance.isGuideOpen) {
			if(tile.Belong == EnumMapTileBelongType.own || (tile.Belong == EnumMapTileBelongType.union && (tile.elementType == EnumMapElementType.YueQianZhan || tile.elementType == EnumMapElementType.TaiKongYaoSai))) {
				ui_mianzhanBg.gameObject.SetActive(true);
				SingletonTemplate<Res>.Singleton.SetImageSprite(ui_mianzhanIcon, BeanFactory.getIconNameBeanById(67).pic);
				ui_mianzhanshijian.text = string.Empty;
				protectRemainTime = ToolsEx.getRemainTime(tile.avoidBattleStatus.endTime);
				// The old timer is stopped before the new one is added so only one countdown
				// updates the text; the text is filled now because the first tick comes a second
				// later.
				Singleton<TimeInfoMgr>.instance.StopTimer(protectTimeId);
			    ui_mianzhanshijian.text = (BeanFactory.getLanguageContent(10105) + ": <color=#32FFFE>" + ToolsEx.CoverttoCountdown((int)protectRemainTime) + "</color>");
				protectTimeId = Singleton<TimeInfoMgr>.instance.AddTimer(1,updateProtectTime,(int)protectRemainTime);
			}
			else
			{
				Singleton<TimeInfoMgr>.instance.StopTimer(protectTimeId);
				ui_mianzhanBg.gameObject.SetActive(false);
			}
		}
		else
		{
			Singleton<TimeInfoMgr>.instance.StopTimer(protectTimeId);
			ui_mianzhanBg.gameObject.SetActive(false);
		}
		
		// An unoccupied guard tile with occupyType 1 gets a red warning row under head "5".
		if (gbean != null && gbean.occupyType == 1 && tile.DataSd == null) {
			GameObject guardGO = Instantiate(ui_groundFeatureCell.gameObject) as GameObject;
			guardGO.transform.SetParent (ui_groundFeaturePanel);
			guardGO.transform.localScale = Vector3.one;
			guardGO.transform.localPosition = Vector3.zero;
			guardGO.SetActive (true);
			ResOutputComp guardComponent = new ResOutputComp ();
			guardComponent.DoStart (guardGO, "5", ("<color=#FF0707>" + BeanFactory.getLanguageContent(10166) + "</color>"));
		}
		
		ui_MailButton.gameObject.SetActive (false);
		if(tile.DataDetailSD != null && tile.DataSd != null && gbean != null)
		{
			if(gbean.occupyType != 1)
			{
				// Two rows are built. With a union name, row 0 is the player (head "8", occupied
				// icon if IsOccupied) and row 1 the union (head "9", friend or enemy icon).
				// Without one, row 0 is the player and row 1 shows the red text 10024 under head
				// "9".
				if (!tile.DataDetailSD.userName.isNullOrEmpty () ||!tile.DataDetailSD.unionName.isNullOrEmpty() ||  tile.DataDetailSD.userId > 0) {
					//玩家名字 和 联盟名字
					for(int i = 0;i < 2;i++)
					{
						GameObject userGo = Instantiate(ui_groundFeatureCell.gameObject) as GameObject;
						userGo.transform.SetParent (ui_groundFeaturePanel);
						userGo.transform.localScale = Vector3.one;
						userGo.transform.localPosition = Vector3.zero;
						userGo.SetActive (true);
						ResOutputComp userComponent = new ResOutputComp ();
						string  name = string.Empty;
						string nameHead = string.Empty;
						EnumRightImageName rightIcon = EnumRightImageName.invalid;
						if(!tile.DataDetailSD.unionName.isNullOrEmpty())
						{
							if(i == 1)
							{
								//联盟名字
								nameHead = "9";
								name = "<color=#32FFFE>" + tile.DataDetailSD.unionName + "</color>";
								if(tile.Belong == EnumMapTileBelongType.friend)
								{
									rightIcon = EnumRightImageName.friend;
								}
								else if(tile.Belong == EnumMapTileBelongType.enemy)
								{
									rightIcon = EnumRightImageName.enemy;
								}
							}
							else
							{
								//玩家名字
								name = "<color=#32FFFE>" + tile.DataDetailSD.userName + "</color>";
								nameHead = "8";
								if(tile.IsOccupied)
								{
									rightIcon = EnumRightImageName.occupied;
								}
							}
						}
						else
						{
							if(i == 0)
							{
								//玩家名字
								name = "<color=#32FFFE>" + tile.DataDetailSD.userName + "</color>";
								nameHead = "8";
								if(tile.IsOccupied)
								{
									rightIcon = EnumRightImageName.occupied;
								}
							}
							else
							{
								nameHead = "9";
								name = "<color=#FF0707>" + BeanFactory.getLanguageContent(10024) + "</color>"; 
							}
						}
						
						userComponent.DoStart (userGo,nameHead, name);
						userComponent.setLeftImage(rightIcon);
					}
					
					// Mail is offered only for tiles not owned by the player whose owner has a
					// positive playerId.
					if(tile.Belong != EnumMapTileBelongType.own && tile.DataSd.playerId > 0)
					{
						ui_MailButton.gameObject.SetActive(true);
					}
					else
					{
						ui_MailButton.gameObject.SetActive(false);
					}
				}
			}
			else
			{
				// occupyType 1 tiles show just a single union row, and only when a union name
				// exists.
				if (!tile.DataDetailSD.unionName.isNullOrEmpty() ) {
					//联盟名字
					GameObject userGo = Instantiate(ui_groundFeatureCell.gameObject) as GameObject;
					userGo.transform.SetParent (ui_groundFeaturePanel);
					userGo.transform.localScale = Vector3.one;
					userGo.transform.localPosition = Vector3.zero;
					userGo.SetActive (true);
					ResOutputComp userComponent = new ResOutputComp ();
					userComponent.DoStart (userGo, "9", "<color=#32FFFE>" + tile.DataDetailSD.unionName + "</color>");
				}
			}
		}
		t_outputBean obean = BeanFactory.getOutputBeanById (tile.ElementTypeId);
		if (obean != null && obean.all.isNullOrEmpty() == false) {
			// The output string is a ';'-separated list of "head+amount" pairs; "3+120" becomes a
			// row with head "3" and text "+120/h".
			string[] resIds = obean.all.Split (';');
			for(int i = 0; i < resIds.Length; i++)
			{
				GameObject resGO = Instantiate(ui_groundFeatureCell.gameObject) as GameObject;
				resGO.transform.SetParent (ui_groundFeaturePanel);
				resGO.transform.localScale = Vector3.one;
				resGO.transform.localPosition = Vector3.zero;
				resGO.SetActive (true);
				ResOutputComp resComponent = new ResOutputComp ();
				
				string[] oneLineTemp = resIds [i].Split ('+');
				string resDesc = ("+" + oneLineTemp [1] + "/h");
				resComponent.DoStart (resGO,oneLineTemp [0], resDesc);
			}
		}
		
		// Guard row shows level and remaining/total troops; without NPC info it shows the full
		// amount, e.g. Lv.5 300/300.
		if (gbean != null && gbean.guardLv > 0) {
			GameObject guardGO = Instantiate(ui_groundFeatureCell.gameObject) as GameObject;
			guardGO.transform.SetParent (ui_groundFeaturePanel);
			guardGO.transform.localScale = Vector3.one;
			guardGO.transform.localPosition = Vector3.zero;
			guardGO.SetActive (true);
			ResOutputComp guardComponent = new ResOutputComp ();
			
			string guardGarrisonInfo = string.Empty;
			
			if (tile.DataDetailSD != null && tile.DataDetailSD.npcInfo != null) {
				guardGarrisonInfo = "<color=#FFD964>Lv." + gbean.guardLv +"</color>" + " " + tile.DataDetailSD.npcInfo.remainTroopNum + "/" +gbean.guardAmount;		
			}   else {
				guardGarrisonInfo = "<color=#FFD964>Lv." + gbean.guardLv +"</color>" + " " + gbean.guardAmount + "/" +gbean.guardAmount;		
			}
			guardComponent.DoStart (guardGO, "5", guardGarrisonInfo);
		}
		
		if (tile.DataDetailSD != null && tile.DataDetailSD.npcInfo != null && tile.DataDetailSD.npcInfo.recoverTime > 0) {
			GameObject guardGO = Instantiate(ui_groundFeatureCell.gameObject) as GameObject;		
			guardGO.transform.SetParent (ui_groundFeaturePanel);
			guardGO.transform.localScale = Vector3.one;
			guardGO.transform.localPosition = Vector3.zero;
			guardGO.SetActive (true);
			// Kept in occupyComp so hideTileMenu knows a recovery timer may be running; updataTime
			// is given the NPC recoverTime.
			occupyComp = new ResOutputComp ();
			occupyComp.DoStart (guardGO, "5", BeanFactory.getLanguageContent(10167));
			occupyComp.updataTime(tile.DataDetailSD.npcInfo.recoverTime);
		}

		t_landNameBean landBean = BeanFactory.getLandNameBeanById (tile.ElementTypeId);
		
		if (landBean != null && landBean.desc.isNullOrEmpty () == false) {
			// A divider line clone goes before the description text, which is sized to its content
			// before being parented.
			GameObject deslangGO = Instantiate(ui_upLineImage.gameObject) as GameObject;
			deslangGO.transform.SetParent (ui_groundFeaturePanel);
			deslangGO.transform.localScale = Vector3.one;
			deslangGO.transform.localPosition = Vector3.zero;
			deslangGO.SetActive (true);
			
			GameObject deslangDesGO = Instantiate(ui_groundDesText.gameObject) as GameObject;
			deslangDesGO.GetComponent<Text> ().text = landBean.desc;
			ZUITools.FixTextBoundsToItsContent (deslangDesGO.GetComponent<Text> (), false);
			deslangDesGO.transform.SetParent (ui_groundFeaturePanel);
			deslangDesGO.transform.localScale = Vector3.one;
			deslangDesGO.transform.localPosition = Vector3.zero;
			deslangDesGO.SetActive (true);
		}

		UIScrollRectEx scrollRect = ui_groundFeatureListView.gameObject.GetComponent<UIScrollRectEx> ();
		scrollRect.DisableInvisileObj = false;
		// The offset is read before re-listing and restored after, so rebuilding the rows does not
		// jump the scroll position.
		float curOffset = scrollRect.GetOffset ();
		scrollRect.ReListChildern ();
		scrollRect.Reposition (true,true);
		scrollRect.GotoOffset (curOffset);

		// Scrolling is turned off and the list view's height is set to the content panel's height,
		// so every row shows at full length.
		ui_groundFeatureListView.gameObject.GetComponent<ScrollRect> ().vertical = false;
		Vector2 size1 = ui_groundFeatureListView.gameObject.GetComponent<RectTransform> ().sizeDelta;
	
		Vector2 allSize = new Vector2 (size1.x, ui_groundFeaturePanel.gameObject.GetComponent<RectTransform> ().sizeDelta.y);
		ui_groundFeatureListView.gameObject.GetComponent<RectTransform> ().sizeDelta = allSize;
		
		
		// The outer feature view is resized to the same height.
		ui_groundFeatureView.gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (ui_groundFeatureView.gameObject.GetComponent<RectTransform> ().sizeDelta.x, allSize.y);
		
		ui_groundFeatureView.gameObject.SetActive (false);
		ui_RandomEvtPrefab.gameObject.SetActive (false);
		ui_TradeEvtPrefab.gameObject.SetActive (false);
		// The three sections are exclusive: a random event wins, then trade data with a non-zero
		// cId, otherwise the feature list.
		MapRandomEvent randomData = SingletonEx<DataMgr>.instance.getMapRandomEvt (tile.MCoord2);
		if (randomData != null) {
			ui_RandomEvtPrefab.gameObject.SetActive (true);
			randomEvtComp.update (randomData);
		} else {
			if(tile.DataDetailSD != null && tile.DataDetailSD.mapTradeData != null && tile.DataDetailSD.mapTradeData.cId != 0)
			{
					ui_TradeEvtPrefab.gameObject.SetActive (true);
					mapTradeEvtComp.update(tile);
			}else
			{
				ui_groundFeatureView.gameObject.SetActive (true);
				// The feature background is hidden when there are no rows, no protection banner
				// and no mail button.
				if(ui_groundFeaturePanel.childCount == 0 && !ui_mianzhanBg.gameObject.activeSelf && !ui_MailButton.gameObject.activeSelf)
				{
					ui_groundFeaturePanelBg.gameObject.SetActive (false);
				}
			}
		}
	}

	public void DisplayRightView()
	{
		CLRSharp.ICLRType clr = LSHelp.env.GetType (GetType ().FullName + "_L");
		if (clr != null) {
			CLRSharp.IMethod methodInfo = clr.GetMethod("DisplayRightView",CLRSharp.MethodParamList.constEmpty());
			if(methodInfo == null)
			{
				displayRightViewInfo();
			}
			else
			{
				LSHelp.CallMethod (clr, lsInstance, "DisplayRightView", CLRSharp.MethodParamList.constEmpty ());
			}
		} else {
			displayRightViewInfo ();
		}
	}

	/// <summary>
	/// Decides the build button and the function button list for the tile.
	/// </summary>
	public void displayRightViewInfo()
	{
		ui_functionListPanel.gameObject.GetComponent<Mask>().showMaskGraphic = true;
		
		// The build-event lookup uses MCityCoord while the other lookups in this class use
		// MCoord2.
		MapBuildEvent buildEvt = SingletonEx<DataMgr>.instance.getMapBuildEvt (tile.starId, tile.MCityCoord);
		bool isInBuild = false;
		if(tile.DataSd != null)
		{
			isInBuild = tile.DataSd.isBuilding;
		}
		
		// A build, dismantle or giveUp event, or DataSd.isBuilding, marks the tile busy and
		// suppresses the build button.
		if(buildEvt != null)
		{
			if(buildEvt.type == MapBuildEvtType.build || buildEvt.type == MapBuildEvtType.dismantle || buildEvt.type == MapBuildEvtType.giveUp)
			{
				isInBuild = true;
			}
		}
		
		ui_BuildButton.gameObject.SetActive (false);
		if(tile.Belong == EnumMapTileBelongType.own && !isInBuild)
		{
			// On the player's own idle tile, city-like types offer EnterCity only when
			// isBelongMyCity holds, and res tiles offer ToBuild.
			if(tile.elementType == EnumMapElementType.ZhuJiDi || tile.elementType == EnumMapElementType.FenJiDi || tile.elementType == EnumMapElementType.BingZhan  || tile.elementType == EnumMapElementType.BaoLei || tile.elementType == EnumMapElementType.ShaoSuo)
			{
				if(tile.isBelongMyCity)
				{
					setButtonIdForActive (ui_BuildButton,TileMenuButtonType.EnterCity);
				}
			}
			else if(tile.elementType == EnumMapElementType.res)
			{
				setButtonIdForActive(ui_BuildButton,TileMenuButtonType.ToBuild);
			}
		}
		
		//根据表格 加载相应按钮
		t_buttonBean tbean = BeanFactory.getTileMenuButtonListByElementType((int)tile.ElementTypeId);
		string buttonsStr = string.Empty;
		
		if (tbean != null) {
			// The list is picked by ownership: nature uses list 0, own list 1, union list 3 when
			// the tile or the user is occupied and list 2 otherwise, peace, enemy and friend list
			// 3. Any other Belong leaves the string empty, and setBtnWithString returns at once.
			switch (tile.Belong) {
			case EnumMapTileBelongType.nature:
				buttonsStr = tbean.buttonList0;
				break;
			case EnumMapTileBelongType.own:
				buttonsStr = tbean.buttonList1;
				break;
			case EnumMapTileBelongType.union:
				if(tile.IsOccupied || SingletonEx<DataMgr>.instance.isOccupied())
				{
					buttonsStr = tbean.buttonList3;
				}
				else
				{
			        buttonsStr = tbean.buttonList2;
				}
				break;
			case EnumMapTileBelongType.peace:
				buttonsStr = tbean.buttonList3;
				break;
			case EnumMapTileBelongType.enemy:
				buttonsStr = tbean.buttonList3;
				break;
			case EnumMapTileBelongType.friend:
				buttonsStr = tbean.buttonList3;
				break;
			}
		}
		
		setBtnWithString(buttonsStr);
	}

	public void DisplaySzView()
	{
		CLRSharp.ICLRType clr = LSHelp.env.GetType (GetType ().FullName + "_L");
		if (clr != null) {
			CLRSharp.IMethod methodInfo = clr.GetMethod("DisplaySzView",CLRSharp.MethodParamList.constEmpty());
			if(methodInfo == null)
			{
				DisplaySzViewInfo();
			}
			else
			{
				LSHelp.CallMethod (clr, lsInstance, "DisplaySzView", CLRSharp.MethodParamList.constEmpty ());
			}
		} else {
			DisplaySzViewInfo ();
		}
	}

	/// <summary>
	/// Fills the award and ranking panel; with no NPC info nothing here changes.
	/// </summary>
	public void DisplaySzViewInfo()
	{
		NPCInfo npcInfo = null;
		if (tile.DataDetailSD != null) {
			npcInfo = tile.DataDetailSD.npcInfo;
		}
		if (npcInfo != null) {
			// A positive unionId means occupied; the two panels are shown exclusively on that
			// test.
			ui_UnoccupyPanel.gameObject.SetActive(npcInfo.unionId <= 0);
			ui_OccupyPanel.gameObject.SetActive(npcInfo.unionId > 0);
			
			if(npcInfo.unionId > 0)
			{
				// 已占领
				ui_ShouzhanDistribute.text = BeanFactory.getLanguageContent(10168);
				ui_ShouzhanUnionText.text = BeanFactory.getLanguageContent(10169);
				ui_ShouzhanUnionName.text = npcInfo.unionName;
				ZUITools.FixTextBoundsToItsContent(ui_ShouzhanUnionText);
				ZUITools.FixTextBoundsToItsContent(ui_ShouzhanUnionName);
				float curOffset = ui_ShouzhanUnion.GetOffset ();
				ui_ShouzhanUnion.ReListChildern ();
				ui_ShouzhanUnion.Reposition (true,true);
				ui_ShouzhanUnion.GotoOffset (curOffset);
				ui_LeaderText.text = BeanFactory.getLanguageContent(20016);
				ui_LeaderName.text = npcInfo.leaderName;
				ZUITools.FixTextBoundsToItsContent(ui_LeaderText);
				ZUITools.FixTextBoundsToItsContent(ui_LeaderName);
				curOffset = ui_UnionLeaderList.GetOffset ();
				ui_UnionLeaderList.ReListChildern ();
				ui_UnionLeaderList.Reposition (true,true);
				ui_UnionLeaderList.GotoOffset (curOffset);
				
				// Same clear-from-index-0 loop as the feature list; DestroyImmediate shrinks
				// childCount each pass.
				for(int i=0;i<ui_MiediRankContent.childCount;){
					GameObject.DestroyImmediate(ui_MiediRankContent.GetChild(i).gameObject);
				}
				for (int i = 0; i < npcInfo.sdRankList.Count; i++) {
					GameObject cellPanel = Instantiate(ui_RankCell.gameObject) as GameObject;
					cellPanel.transform.SetParent (ui_MiediRankContent);
					cellPanel.transform.localScale = Vector3.one;
					cellPanel.transform.localPosition = Vector3.zero;
					cellPanel.SetActive (true);
					
					Message.SzRank userInfo = npcInfo.sdRankList[i];
					RankCellComp rankComponent = new RankCellComp();
					// Ranks are shown from 1 in list order.
					rankComponent.DoStart(cellPanel,(i+1),userInfo.userName,userInfo.num,BeanFactory.getLanguageContent(10170));
				}


				// 攻城榜
				for(int i=0;i<ui_GongchengRankContent.childCount;){
					GameObject.DestroyImmediate(ui_GongchengRankContent.GetChild(i).gameObject);
				}
				for (int i = 0; i < npcInfo.gcRankList.Count; i++) {
					GameObject cellPanel = Instantiate(ui_RankCell.gameObject) as GameObject;
					cellPanel.transform.SetParent (ui_GongchengRankContent);
					cellPanel.transform.localScale = Vector3.one;
					cellPanel.transform.localPosition = Vector3.zero;
					cellPanel.SetActive (true);
					
					Message.SzRank userInfo = npcInfo.gcRankList[i];
					RankCellComp rankComponent = new RankCellComp();
					rankComponent.DoStart(cellPanel,(i+1),userInfo.userName,userInfo.num,BeanFactory.getLanguageContent(10171));
				}
				
			}
			else
			{
				// 未占领
				ui_UnionAwardText.text = BeanFactory.getLanguageContent(10172);
				ui_RankAwardText.text = BeanFactory.getLanguageContent(10173);
				
				t_guardBean guardBean = BeanFactory.getGuardBean (tile.ElementTypeId);
				
				// reward is a ';'-separated list of "id+amount" pairs; each becomes one award cell
				// with the amount shown as is.
				string[] szAward = guardBean.reward.Split(new char[]{';'});
				
				for(int i=0;i<ui_AwardContent.childCount;){
					GameObject.DestroyImmediate(ui_AwardContent.GetChild(i).gameObject);
				}
				for(int i = 0; i < szAward.Length; i++)
				{
					GameObject resGO = Instantiate(ui_AwardCell.gameObject) as GameObject;
					resGO.transform.SetParent (ui_AwardContent);
					resGO.transform.localScale = Vector3.one;
					resGO.transform.localPosition = Vector3.zero;
					resGO.SetActive (true);
					ResOutputComp resComponent = new ResOutputComp ();
					
					string[] oneLineTemp = szAward [i].Split ('+');
					string resDesc = oneLineTemp [1];
					resComponent.DoStart (resGO,oneLineTemp [0], resDesc);
				}
				
				ui_MiediText.text = BeanFactory.getLanguageContent(10170);
				
				// killReward is "iconId+amount"; "12+500" loads icon bean 12 and shows "500".
				// siegeReward below uses the same format.
				string[] StrMiediAward = guardBean.killReward.Split(new char[]{'+'});
				
				t_iconListBean mediaIconbean = BeanFactory.getIconNameBeanById(System.Convert.ToInt16(StrMiediAward[0]));
				SingletonTemplate<Res>.Singleton.SetImageSprite(ui_MiediAwardIcon, mediaIconbean.pic);
				ui_MiediNumText.text = StrMiediAward[1];
				
				ZUITools.FixTextBoundsToItsContent(ui_MiediText,true,false);
				ZUITools.FixTextBoundsToItsContent(ui_MiediNumText,true,false);
				
				float curOffset = ui_MiediList.GetOffset ();
				ui_MiediList.ReListChildern ();
				ui_MiediList.Reposition (true,true);
				ui_MiediList.GotoOffset (curOffset);
				
				
				ui_GongchengText.text = BeanFactory.getLanguageContent(10171);
				
				string[] StrGongchengAward = guardBean.siegeReward.Split(new char[]{'+'});
				
				t_iconListBean gongchengIconbean = BeanFactory.getIconNameBeanById(System.Convert.ToInt16(StrGongchengAward[0]));
				SingletonTemplate<Res>.Singleton.SetImageSprite(ui_GongchengAwardIcon, gongchengIconbean.pic);
				ui_GongchengNumText.text = StrGongchengAward[1];
				
				ZUITools.FixTextBoundsToItsContent(ui_GongchengText,true,false);
				ZUITools.FixTextBoundsToItsContent(ui_GongchengNumText,true,false);
				
				curOffset = ui_GongchengList.GetOffset ();
				ui_GongchengList.ReListChildern ();
				ui_GongchengList.Reposition (true,true);
				ui_GongchengList.GotoOffset (curOffset);
			}
			
		}
	}


	/// <summary>
	/// Turns a ';'-separated id string into the visible function buttons after filtering by tile
	/// state.
	/// </summary>
	public void setBtnWithString(string btnsString)
	{
		if (btnsString.isNullOrEmpty ()) {
			return;
		}

		List<int> buttonList = btnsString.splitStringToIntList (';');

		// EnterCity and ToBuild are removed because the build button already handles them;
		// List.Remove drops only the first occurrence of each id.
		if (buttonList.Contains ((int)TileMenuButtonType.EnterCity)) {
			buttonList.Remove((int)TileMenuButtonType.EnterCity);
		}
		
		if (buttonList.Contains ((int)TileMenuButtonType.ToBuild)) {
			buttonList.Remove((int)TileMenuButtonType.ToBuild);
		}
		
		// PaiQian is dropped while the tile is building, and jielue unless the tile has trade data
		// with a non-zero cId.
		if(tile.DataSd != null && tile.DataSd.isBuilding && buttonList.Contains((int)TileMenuButtonType.PaiQian))
		{
			buttonList.Remove((int)TileMenuButtonType.PaiQian);
		}
		
		if (buttonList.Contains ((int)TileMenuButtonType.jielue)) {
			if(tile.DataDetailSD == null || tile.DataDetailSD.mapTradeData == null || tile.DataDetailSD.mapTradeData.cId == 0)
			{
				buttonList.Remove((int)TileMenuButtonType.jielue);
			}
		}

		bool declaredWarEnable = false;
		bool isCanDeclaredWar = false;
		// declareWar stays only if the user has the union right, the tile belongs to another
		// positive union, and that union's prestige reaches anything bean 115.
		if (ToolsEx.hasUnionRight (ToolsEx.UnionRightType.declaredWar) && tile.DataSd != null && tile.DataDetailSD != null && tile.DataSd.unionId > 0 && tile.DataSd.unionId != SingletonEx<DataMgr>.instance.user.myUnion.unionId) {
			int unionPerstige = tile.DataDetailSD.unionPrestige;
			int needUnionPerstige = BeanFactory.getAnythingBean(115).value;
			if(unionPerstige >= needUnionPerstige)
			{
				declaredWarEnable = true;
				// isCanDeclaredWar is passed below as isGrey, so the button is greyed when any of
				// these four conditions holds; declareWar repeats the same checks to pick the
				// notice shown.
				long supportUnionId = tile.DataDetailSD.leaderSupUnionId;
				if(SingletonEx<DataMgr>.instance.user.occupyUnion != null && SingletonEx<DataMgr>.instance.user.occupyUnion.unionId > 0)
				{
					isCanDeclaredWar = true;
				}
				else if(supportUnionId > 0)
				{
					isCanDeclaredWar = true;
				}
				else if(tile.isInUnionBattle)
				{
					isCanDeclaredWar = true;
				}
				else if(SingletonEx<DataMgr>.instance.user.unionWarStatus != EnumUnionWarStatus.None)
				{
					isCanDeclaredWar = true;
				}
			}
		}
		if (buttonList.Contains ((int)TileMenuButtonType.declareWar) && !declaredWarEnable) {
			buttonList.Remove ((int)TileMenuButtonType.declareWar);
		}

		// A tile occupied by the player's union offers only ZhuShou; IsOccupySelf is checked after
		// and empties the list, so it wins when both hold.
		if(tile.IsOccupiedByMyUnion)
		{
			buttonList.Clear();
			buttonList.Add((int)TileMenuButtonType.ZhuShou);
		}

		if (tile.IsOccupySelf) {
			buttonList.Clear();
		}

		// The function background stays visible if either function buttons or the build button are
		// showing.
		ui_functionPanelBg.gameObject.SetActive (buttonList.Count > 0 || ui_BuildButton.gameObject.activeSelf);
		ui_functionListPanel.gameObject.SetActive (buttonList.Count > 0);
		// All eight buttons are hidden first, then only listed ids are shown, so buttons from the
		// previous tile cannot remain.
		setAllFuncBtnActive (false);
		for (int i = 0; i < buttonList.Count; i++) {
			TileMenuButtonType btnId = (TileMenuButtonType)buttonList[i];
			switch(btnId)
			{
				case TileMenuButtonType.ZhanLing:
				{
					setButtonIdForActive (ui_zhanLing, btnId);
				}
				break;
				case TileMenuButtonType.ZhenYa:
				{
					setButtonIdForActive (ui_zhenYa, btnId);
					MapRandomEvent randomData = SingletonEx<DataMgr>.instance.getMapRandomEvt (tile.MCoord2);
					ui_randomEvtTipImage.gameObject.SetActive(randomData != null);
					if(randomData != null)
					{
						// With a random event present, the ZhenYa button gets view 29.
						getTileMenuButton(ui_zhenYa).setBtnview(29);
					}
				}
				break;
				case TileMenuButtonType.CaiJi:
				{
					setButtonIdForActive (ui_caiJi, btnId);
				}
				break;
				case TileMenuButtonType.YanXi:
				{
					setButtonIdForActive (ui_yanXi, btnId);
				}
				break;
				case TileMenuButtonType.PaiQian:
				{
					setButtonIdForActive (ui_paiQian, btnId);
				}
				break;
				case TileMenuButtonType.ZhuShou:
				{
					setButtonIdForActive (ui_zhuFang, btnId);
				}
				break;
				case TileMenuButtonType.declareWar:
				{
					setButtonIdForActive (ui_declareWar, btnId,isCanDeclaredWar);
				}
				break;
				case TileMenuButtonType.jielue:
				{
					setButtonIdForActive (ui_jieLue, btnId);
				}
				break;
				default:
				{
					// Logs ids that have no button here.
					Debug.LogError("地图块菜单功能按钮 配置表出错");
				}
				break;
			}
		}

	}

	/// <summary>
	/// Barrier tiles with trade data hide this panel, since the trade section is shown instead;
	/// other barrier tiles get name, star name, coordinates and tip.
	/// </summary>
	public void BarrierMenuView()
	{
		if (tile.elementType == EnumMapElementType.ZhangAi) {
			if(tile.DataDetailSD != null && tile.DataDetailSD.mapTradeData != null && tile.DataDetailSD.mapTradeData.cId != 0)
			{
				ui_ZhangAiPanelBg.gameObject.SetActive(false);
			}
			else
			{
				ui_PosName.text = tile.getTileNameByTile ();

				t_starDesBean starBean = BeanFactory.getStarDesBean (tile.starId);
				ui_PosStarName.text = starBean == null ? string.Empty : starBean.name;
				
				ui_PosValue.text = ToolsEx.coordToString (tile.MCoord2);
				
				t_landNameBean landBean = BeanFactory.getLandNameBeanById (tile.ElementTypeId);
				if(landBean != null)
				{
					ui_ZhangAiTipTxt.text = landBean.tip;
				}
				
				ui_ZhangAiPanelBg.gameObject.SetActive(true);
			}
		} else {
			ui_ZhangAiPanelBg.gameObject.SetActive(false);
		}
	}

	#region onclick events
	/// <summary>
	/// Uses disTile so only the sub-panels close before the building scene is pushed.
	/// </summary>
	public void onBuildCity()
	{
		hideTileMenu (HideType.disTile);
		SingletonEx<MainInterfaceCtr>.instance.view.fadeView (true);
		Singleton<SceneManagerEx>.instance.PushScene(
			StrFixedScene.Scene_BuildingInterface,
			typeof(SceneNormal)
		);
	}

	public void ResMenuView()
	{
	}
	
	public void TaiKongYaoSaiMenuView()
	{
	}
	
	public void BingZhanMenuView()
	{
	}
	
	public void ShaoSuoMenuView()
	{
	}
	
	public void BaoLeiMenuView()
	{
	}
	
	public void JiDiMenuView()
	{
	}
	
	public void ShangDuiMenuView()
	{
	}
	
	public void YueQianZhanMenuView()
	{
	}

	/// <summary>
	/// Dispatches on the raw integer id stored by setButtonId; -1 from an unregistered button, or
	/// any unlisted id, does nothing.
	/// </summary>
	public void MenuButtonHandle(Button btn)
	{
		int btnId = -1;
		TileMenuButton tileBtn = getTileMenuButton (btn);
		if (tileBtn != null) {
			btnId = tileBtn.btnId;
		}
		switch (btnId) {
		case 1:
			EnterCity();
			break;
		case 2:
			ToBuild(tileBtn);
			break;
		case 3:
			ZhanLing(tileBtn);
			break;
		case 4:
			ZhenYa(tileBtn);
			break;
		case 5:
			CaiJi(tileBtn);
			break;
		case 6:
			YanXi(tileBtn);
			break;
		case 7:
			PaiQian(tileBtn);
			break;
		case 8:
			ZhuShou(tileBtn);
			break;
		case 9:
			BiaoJi();
			break;
		case 10:
			CancelBiaoJi();
			break;
		case 11:
			FangQi();
			break;
		case 12:
			CancelFangQi();
			break;
		case 13:
			UnionBiaoJi();
			break;
		case 14:
			CancelUnionBiaoJi();
			break;
		case 28:
			declareWar(tileBtn);
			break;
		case 30:
			JieLue(tileBtn);
			break;
		default:
			break;
		}
	}
	
	
	//button method
	public void EnterCity()
	{
		Debug.LogError ("进入城市 加屏蔽");
		CLRSharp.ICLRType clr = LSHelp.env.GetType (GetType ().FullName + "_L");
		if (clr != null) {
			LSHelp.CallMethod (clr, lsInstance, "EnterCity", CLRSharp.MethodParamList.constEmpty ());
		} else {
			hideTileMenu (HideType.all);
			if (RegionMapManager.instance.CurrCenterPos.x - tile.MCityCoord.x < 0.1f &&
			    RegionMapManager.instance.CurrCenterPos.x - tile.MCityCoord.x > -0.1f &&
			    RegionMapManager.instance.CurrCenterPos.y - tile.MCityCoord.y < 0.1f &&
			    RegionMapManager.instance.CurrCenterPos.y - tile.MCityCoord.y > -0.1f) {
				displayBuildinginterface ();
			} else {
				RegionMapManager.instance.toMoveToCoordinate (tile.MCityCoord, () => displayBuildinginterface (), 0.5f, 0f);
			}
		}
	}

	/// <summary>
	/// Loads the city list into the building interface model and selects the entry whose uId
	/// matches this tile's city; with no match curIndex is left as it was.
	/// </summary>
	public void displayBuildinginterface()
	{
		Message.City cityInfo = SingletonEx<DataMgr>.instance.getStarCity (tile.starId, tile.MCityCoord);
		
		CityTroopGroup cityTroop = new CityTroopGroup(-1);
		SingletonEx<BuildingInterfaceCtr>.instance.Model.curStarCities = cityTroop.cityTroop;
		
		int cityCount = cityTroop.cityTroop.Count;
		for (var i = 0; i < cityCount; i++) {
			if(cityInfo.uId == cityTroop.cityTroop[i].city.uId)
			{
				SingletonEx<BuildingInterfaceCtr>.instance.Model.curIndex = i;
				break;
			}
		}
		if(SingletonEx<NewbieCtr>.instance.isGuideOpen)
		{
		       SingletonEx<NewbieCtr>.instance.displayMask(true); 
		}

		// Lowers the map camera by 0.9 over 0.5 s and zooms in while the building scene is pushed.
		Vector3 tempPostion = RegionMapManager.instance.mapCamera.transform.position;
		Vector3 basePosition = new Vector3 (tempPostion .x, RegionMapManager.instance.mapCamera.transform.position.y - 0.9f, RegionMapManager.instance.mapCamera.transform.position.z);
		RegionMapManager.instance.mapCamera.transform.DOLocalMove (basePosition, 0.5f);

		SingletonEx<MainInterfaceCtr>.instance.hideTroopInfo ();
		SingletonEx<MainInterfaceCtr>.instance.view.fadeView (true);
		Singleton<SceneManagerEx>.instance.PushScene(
			StrFixedScene.Scene_BuildingInterface,
			typeof(SceneNormal)
		);

		RegionMapManager.instance.toZoomIn ();
	}

	//button method
	public void ToBuild(TileMenuButton tileBtn)
	{
		CLRSharp.ICLRType clr = LSHelp.env.GetType (GetType ().FullName + "_L");
		if (clr != null) {
			LSHelp.CallMethod (clr, lsInstance, "ToBuild", CLRSharp.MethodParamList.Make(LSHelp.context.environment.GetType(typeof(TileMenuButton))), tileBtn);
		} else {
			hideTileMenu (HideType.all);
			SingletonEx<MainInterfaceCtr>.instance.showMapBuildView (tile.starId, tile.MCoord2);
		}
	}
	
	//button method
	public void BiaoJi()
	{
		CLRSharp.ICLRType clr = LSHelp.env.GetType (GetType ().FullName + "_L");
		if (clr != null) {
			LSHelp.CallMethod (clr, lsInstance, "BiaoJi", CLRSharp.MethodParamList.constEmpty ());
		} else {
			// When the mark count has reached the limit from anything bean 155, a notice is shown
			// and the menu stays open.
			if(BeanFactory.getAnythingBean(155).value <= SingletonEx<DataMgr>.instance.getAllMapMark().Count)
			{
				SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(20210),2f);
				return ;
			}
			
			hideTileMenu (HideType.all);
			MapMark mark = new MapMark ();
			// A new mark starts with uId 0 and normal type; the modify panel receives it with the
			// tile's star, integer coordinates and a generated name.
			mark.uId = 0;
			mark.type = MapMarkTypeEnum.MarkTypeNormal;
			mark.starId = tile.starId;
			
			Point pos = new Point ();
			pos.x = (int)tile.MCoord2.x;
			pos.y = (int)tile.MCoord2.y;
			
			mark.pos = pos;
			mark.name = ToolsEx.getTileMarkNameByTile(tile);
			SingletonEx<CommonCtr>.instance.showMapMarkModifyPanel (mark);
		}
	}
	
	public void CancelBiaoJi()
	{
		CLRSharp.ICLRType clr = LSHelp.env.GetType (GetType ().FullName + "_L");
		if (clr != null) {
			LSHelp.CallMethod (clr, lsInstance, "CancelBiaoJi", CLRSharp.MethodParamList.constEmpty ());
		} else {
			hideTileMenu (HideType.all);
			// The mark is looked up again after hiding and a remove request is sent only if one
			// still exists.
			MapMark mark = SingletonEx<DataMgr>.instance.getUserMapMarkByCoord(tile.starId,tile.MCoord2);
			if(mark != null)
			{
				SingletonEx<MapMarkCtr>.instance.reqMapMark(mark,DataHandleType.remove);
			}
		}
	}
	
	
	public void UnionBiaoJi()
	{
		CLRSharp.ICLRType clr = LSHelp.env.GetType (GetType ().FullName + "_L");
		if (clr != null) {
			LSHelp.CallMethod (clr, lsInstance, "UnionBiaoJi", CLRSharp.MethodParamList.constEmpty ());
		} else {
			// Permission and the count limit from anything bean 70 are checked before hiding, so a
			// refusal leaves the menu open.
			if (!SingletonEx<DataMgr>.instance.isCanUnionMark()) {
				SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(20209),2f);
				return ;
			}

			if(SingletonEx<DataMgr>.instance.getUnionMarkCount() >= BeanFactory.getAnythingBean(70).value)
			{
				SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(20208),2f);
				return ;
			}
			
			hideTileMenu (HideType.all);
			Point pos = new Point ();
			pos.x = (int)tile.MCoord2.x;
			pos.y = (int)tile.MCoord2.y;
			SingletonEx<CommonCtr>.instance.showCreatUnionMarkView (tile.starId, pos,ToolsEx.getTileNameByTile(tile));
		}
	}

	public void CancelUnionBiaoJi()
	{
		CLRSharp.ICLRType clr = LSHelp.env.GetType (GetType ().FullName + "_L");
		if (clr != null) {
			LSHelp.CallMethod (clr, lsInstance, "CancelUnionBiaoJi", CLRSharp.MethodParamList.constEmpty ());
		} else {
			hideTileMenu (HideType.all);
			Point pos = new Point ();
			pos.x = (int)tile.MCoord2.x;
			pos.y = (int)tile.MCoord2.y;
			// Sends the union-mark request for this coordinate with empty strings and true as the
			// last argument.
			SingletonEx<UnionMarkCtr>.instance.reqHandlerUnionMark (tile.starId, pos, string.Empty,string.Empty, true);
		}
	}

	public void FangQi()
	{
		CLRSharp.ICLRType clr = LSHelp.env.GetType (GetType ().FullName + "_L");
		if (clr != null) {
			LSHelp.CallMethod (clr, lsInstance, "FangQi", CLRSharp.MethodParamList.constEmpty ());
		} else {
			// A protected tile is refused with notice 30104 and the menu stays open.
			if(tile.isAvoidBattle)
			{
				SingletonEx<CommonCtr>.instance.view.AddNotify (30104,2f);
				return ;
			}
			
			hideTileMenu (HideType.all);
			SingletonEx<CommonCtr>.instance.giveUpTile(tile.elementType,tile.MCoord2);
		}
	}
	
	public void CancelFangQi()
	{
		CLRSharp.ICLRType clr = LSHelp.env.GetType (GetType ().FullName + "_L");
		if (clr != null) {
			LSHelp.CallMethod (clr, lsInstance, "CancelFangQi", CLRSharp.MethodParamList.constEmpty ());
		} else {
			hideTileMenu (HideType.all);
			// Sends the cancel request that matches the pending event type; with no event nothing
			// is sent.
			MapBuildEvent buildEvt = SingletonEx<DataMgr>.instance.getMapBuildEvt(tile.starId,tile.MCoord2);
			if(buildEvt != null)
			{
				if(buildEvt.type == MapBuildEvtType.giveUp)
				{
					SingletonEx<RegionMapviewCtr>.instance.ReqGiveUpTile(true,tile.MCoord2);
				}
				else if(buildEvt.type == MapBuildEvtType.dismantle)
				{
					SingletonEx<MapBuildInfoCtr>.instance.cancelDismantle(tile.MCoord2);
				}
			}
		}
	}

	public void declareWar(TileMenuButton tileBtn)
	{
		CLRSharp.ICLRType clr = LSHelp.env.GetType (GetType ().FullName + "_L");
		if (clr != null) {
			LSHelp.CallMethod (clr, lsInstance, "declareWar", CLRSharp.MethodParamList.Make(LSHelp.context.environment.GetType(typeof(TileMenuButton))), tileBtn);
		} else {
			bool isCanDeclaredWar = true;
			int i18nId = 0;
			// The four conditions are tested in order and the first match picks the notice id,
			// 30117 to 30120; only when none match is the confirmation shown.
			long supportUnionId = tile.DataDetailSD.leaderSupUnionId;
			if(SingletonEx<DataMgr>.instance.user.occupyUnion != null && SingletonEx<DataMgr>.instance.user.occupyUnion.unionId > 0)
			{
				isCanDeclaredWar = false;
				i18nId = 30117;
			}
			else if(supportUnionId > 0)
			{
				isCanDeclaredWar = false;
				i18nId = 30118;
			}
			else if(tile.isInUnionBattle)
			{
				isCanDeclaredWar = false;
				i18nId = 30119;
			}
			else if(SingletonEx<DataMgr>.instance.user.unionWarStatus != EnumUnionWarStatus.None)
			{
				isCanDeclaredWar = false;
				i18nId = 30120;
			}
			
			if(isCanDeclaredWar)
			{
				SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001),
				                                                      BeanFactory.getLanguageContent(30121),PopupType.DoubleBtn,null,()=>{
					// Confirming sends the declare-war request for the tile's union id.
					SingletonEx<ReqCtr>.instance.reqDeclareWar(tile.DataSd.unionId);
				});   
			}
			else
			{
				string i18nStr = BeanFactory.getLanguageContent(i18nId);
				SingletonEx<CommonCtr>.instance.view.AddNotify(i18nStr,2);
			}
		}
	}


	/// <summary>
	/// Opens the troop dispatch scene for a mapExpedition march after the protection, reachability
	/// and union checks pass.
	/// </summary>
	public void ZhanLing(TileMenuButton tileBtn)
	{
		CLRSharp.ICLRType clr = LSHelp.env.GetType (GetType ().FullName + "_L");
		if (clr != null) {
			LSHelp.CallMethod (clr, lsInstance, "ZhanLing", CLRSharp.MethodParamList.Make(LSHelp.context.environment.GetType(typeof(TileMenuButton))), tileBtn);
		} else {
			
			// Protection blocks this action only while the guide is closed.
			if (tile.isAvoidBattle && (!SingletonEx<NewbieCtr>.instance.isGuideOpen)) {
				SingletonEx<CommonCtr>.instance.view.AddNotify (30103,2f);
				return ;
			}
			
			if(tile.elementType == EnumMapElementType.YueQianZhan)
			{
				// For YueQianZhan the NPC city's link coordinate is passed to isCanZhanLing along
				// with the tile coordinate.
				t_npcCityInfoBean npccityInfo = BeanFactory.getNPCCityInfoByCoord(tile.MCoord2,-1);
				Vector2 npclinkvector = new Vector2(npccityInfo.linkX,npccityInfo.linkY);
				
				if(!SingletonEx<RegionMapviewCtr>.instance.isCanZhanLing(tile.MCoord2,new Vector2[]{npclinkvector}))
				{
					SingletonEx<CommonCtr>.instance.view.AddNotify (30002,2f);
					return;
				}
			}
			else
			{
				if(!SingletonEx<RegionMapviewCtr>.instance.isCanZhanLing(tile.MCoord2))
				{
					SingletonEx<CommonCtr>.instance.view.AddNotify (30002,2f);
					return;
				}  
			}
			
			t_guardBean guardBean = BeanFactory.getGuardBean (tile.ElementTypeId);
			
			// Tiles with occupyType 1 require the user to be in a union.
			if(guardBean.occupyType == 1 && SingletonEx<DataMgr>.instance.user.myUnion.unionId <= 0)
			{
				SingletonEx<CommonCtr>.instance.view.AddNotify (BeanFactory.getLanguageContent(19801078),2f);
				return;
			}
			
			hideTileMenu (HideType.disTile);
			SingletonEx<MainInterfaceCtr>.instance.view.fadeView (true);
			// The dispatch model is set only when a button wrapper is given; the scene is pushed
			// either way.
			if (tileBtn != null) {
				SingletonEx<PaibingCtr>.instance.setModel (tile, tileBtn.btnConfig.name, Message.MarchHandleType.mapExpedition,tileBtn.btnStr);
			}
			
			Singleton<SceneManagerEx>.instance.PushScene (StrFixedScene.Scene_Paibing, typeof(SceneNormal));
		}
	}
	
	public void CaiJi(TileMenuButton tileBtn)
	{
		CLRSharp.ICLRType clr = LSHelp.env.GetType (GetType ().FullName + "_L");
		if (clr != null) {
			LSHelp.CallMethod (clr, lsInstance, "CaiJi", CLRSharp.MethodParamList.Make(LSHelp.context.environment.GetType(typeof(TileMenuButton))), tileBtn);
		} else {
			// Unlike ZhanLing, the menu is closed before the prestige check, so it stays closed
			// when the anything bean 212 threshold is not met.
			hideTileMenu (HideType.disTile);
			if(SingletonEx<DataMgr>.instance.user.prestige.value < BeanFactory.getAnythingBean(212).value)
			{
				SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(19801075),2f);
			}
			else
			{
				SingletonEx<MainInterfaceCtr>.instance.view.fadeView (true);
				if (tileBtn != null) {
					SingletonEx<PaibingCtr>.instance.setModel (tile, tileBtn.btnConfig.name, Message.MarchHandleType.mapCollect,tileBtn.btnStr);
				}
				Singleton<SceneManagerEx>.instance.PushScene (StrFixedScene.Scene_Paibing, typeof(SceneNormal));
			}
		}
	}
	
	public void ZhenYa(TileMenuButton tileBtn)
	{
		CLRSharp.ICLRType clr = LSHelp.env.GetType (GetType ().FullName + "_L");
		if (clr != null) {
			LSHelp.CallMethod (clr, lsInstance, "ZhenYa", CLRSharp.MethodParamList.Make(LSHelp.context.environment.GetType(typeof(TileMenuButton))), tileBtn);
		} else {
			MapRandomEvent evt = SingletonEx<DataMgr>.instance.getMapRandomEvt (tile.MCoord2);
			// Protection blocks ZhenYa only when there is no random event at the tile.
			if (tile.isAvoidBattle && evt == null) {
				SingletonEx<CommonCtr>.instance.view.AddNotify (30105,2f);
				return ;
			}
			
			hideTileMenu (HideType.disTile);
			SingletonEx<MainInterfaceCtr>.instance.view.fadeView (true);
			if (tileBtn != null) {
				SingletonEx<PaibingCtr>.instance.setModel (tile, tileBtn.btnConfig.name, Message.MarchHandleType.mapFight,tileBtn.btnStr);
			}
			Singleton<SceneManagerEx>.instance.PushScene (StrFixedScene.Scene_Paibing, typeof(SceneNormal));
		}
	}
	
	public void YanXi(TileMenuButton tileBtn)
	{
		CLRSharp.ICLRType clr = LSHelp.env.GetType (GetType ().FullName + "_L");
		if (clr != null) {
			LSHelp.CallMethod (clr, lsInstance, "YanXi", CLRSharp.MethodParamList.Make(LSHelp.context.environment.GetType(typeof(TileMenuButton))), tileBtn);
		} else {
			// Same order as CaiJi with anything bean 213 as the prestige threshold and a
			// mapExercise march.
			hideTileMenu (HideType.disTile);
			if(SingletonEx<DataMgr>.instance.user.prestige.value < BeanFactory.getAnythingBean(213).value)
			{
				SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(19801076),2f);
			}
			else
			{
				SingletonEx<MainInterfaceCtr>.instance.view.fadeView (true);
				if (tileBtn != null) {
					SingletonEx<PaibingCtr>.instance.setModel (tile, tileBtn.btnConfig.name, Message.MarchHandleType.mapExercise,tileBtn.btnStr);
				}
				Singleton<SceneManagerEx>.instance.PushScene (StrFixedScene.Scene_Paibing, typeof(SceneNormal));
			}
		}
	}
	
	public void ZhuShou(TileMenuButton tileBtn)
	{
		CLRSharp.ICLRType clr = LSHelp.env.GetType (GetType ().FullName + "_L");
		if (clr != null) {
			LSHelp.CallMethod (clr, lsInstance, "ZhuShou", CLRSharp.MethodParamList.Make(LSHelp.context.environment.GetType(typeof(TileMenuButton))), tileBtn);
		} else {
			// No checks: closes the sub-panels and opens dispatch for a mapDefend march.
			hideTileMenu (HideType.disTile);
			SingletonEx<MainInterfaceCtr>.instance.view.fadeView (true);
			if (tileBtn != null) {
				SingletonEx<PaibingCtr>.instance.setModel (tile, tileBtn.btnConfig.name, Message.MarchHandleType.mapDefend,tileBtn.btnStr);
			}
			Singleton<SceneManagerEx>.instance.PushScene (StrFixedScene.Scene_Paibing, typeof(SceneNormal));
		}
	}
	
	public void PaiQian(TileMenuButton tileBtn)
	{
		CLRSharp.ICLRType clr = LSHelp.env.GetType (GetType ().FullName + "_L");
		if (clr != null) {
			LSHelp.CallMethod (clr, lsInstance, "PaiQian", CLRSharp.MethodParamList.Make(LSHelp.context.environment.GetType(typeof(TileMenuButton))), tileBtn);
		} else {
			// No checks: closes the sub-panels and opens dispatch for a mapDispatch march.
			hideTileMenu (HideType.disTile);
			SingletonEx<MainInterfaceCtr>.instance.view.fadeView (true);
			if (tileBtn != null) {
				SingletonEx<PaibingCtr>.instance.setModel (tile, tileBtn.btnConfig.name, Message.MarchHandleType.mapDispatch,tileBtn.btnStr);
			}
			Singleton<SceneManagerEx>.instance.PushScene (StrFixedScene.Scene_Paibing, typeof(SceneNormal));
		}
	}
	public void JieLue(TileMenuButton tileBtn)
	{
		CLRSharp.ICLRType clr = LSHelp.env.GetType (GetType ().FullName + "_L");
		if (clr != null) {
			LSHelp.CallMethod (clr, lsInstance, "JieLue", CLRSharp.MethodParamList.Make(LSHelp.context.environment.GetType(typeof(TileMenuButton))), tileBtn);
		} else {
			// Checks reachability, then reuses ZhenYa, so the march type is mapFight with this
			// button's config name and string.
			if(!SingletonEx<RegionMapviewCtr>.instance.isCanZhanLing(tile.MCoord2))
			{
				SingletonEx<CommonCtr>.instance.view.AddNotify (30002,2f);
				return;
			}  
			ZhenYa (tileBtn);
		}
	}
	#endregion
}
