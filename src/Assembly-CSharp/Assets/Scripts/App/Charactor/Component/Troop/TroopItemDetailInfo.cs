/*
 * Builds the troop detail popup shown before a march, for the target tile held in the PaibingCtr
 * model. It shows troop totals, three hero slots, march estimates, and either a tip or a
 * collection forecast. DoStart decides whether the troop is away from its home city, wires the
 * close and march buttons, and creates one TroopItemDetailInfoSquadItem per slot. It shows the
 * march panel only when the troop can be dispatched. isShowRightView computes the march time in
 * costTime, which chuzheng later sends with the march request. Closing goes through PopUpViewComp;
 * popUpViewClose then destroys the slot cells and asks PaibingCtr to hide the view.
 */
using System.Collections.Generic;
using Data.Beans;

public class TroopItemDetailInfo : ComponentEx {

	public UnityEngine.UI.Button ui_FrameCloseButton = null;
	public UnityEngine.UI.Text ui_buduizhengrong = null;
	public UnityEngine.Transform ui_PanelTroopInfoList = null;
	public UnityEngine.Transform ui_TroopInfoContent = null;
	public UnityEngine.Transform ui_TipBg = null;
	public UnityEngine.UI.Text ui_buduizhuangtai = null;
	public UnityEngine.UI.Text ui_zhandouli = null;
	public UnityEngine.UI.Text ui_zhandouliValue = null;
	public UnityEngine.UI.Text ui_gongcheng = null;
	public UnityEngine.UI.Text ui_sudu = null;
	public UnityEngine.Transform ui_SoldierListView = null;
	public UnityEngine.Transform ui_SoldierCell = null;
	public UnityEngine.Transform ui_SoldierListPanel = null;
	public UnityEngine.Transform ui_PanelChuzhengXinxi = null;
	public UnityEngine.UI.Button ui_ButtonClose = null;
	public UnityEngine.UI.Button ui_ButtonChuzheng = null;
	public UnityEngine.UI.Text ui_chuzhengqueren = null;
	public UnityEngine.UI.Text ui_mudidizuobiao = null;
	public UnityEngine.UI.Text ui_xiaohao = null;
	public UnityEngine.UI.Text ui_xingjuli = null;
	public UnityEngine.UI.Text ui_xingjunshijian = null;
	public UnityEngine.UI.Text ui_daodashijian = null;
	public UnityEngine.UI.Text ui_xiaohaoNum = null;
	public UnityEngine.UI.Text ui_juliNum = null;
	public UnityEngine.UI.Text ui_xingjunshijianNum = null;
	public UnityEngine.UI.Text ui_daodashijianNum = null;
	public UnityEngine.UI.Image ui_TipIcon = null;
	public UnityEngine.UI.Text ui_chuzhengTip = null;
	public UnityEngine.UI.Text ui_chuzhengText = null;
	
	//采集面板
	public UnityEngine.Transform ui_CollectPanel = null;
	public UnityEngine.UI.Text ui_CollectTip = null;
	public UnityEngine.UI.Image ui_SteelIcon = null;
	public UnityEngine.UI.Image ui_CrystalIcon = null;
	public UnityEngine.UI.Image ui_HIcon = null;
	public UnityEngine.UI.Image ui_WaterIcon = null;
	public UnityEngine.UI.Text ui_SteelText = null;
	public UnityEngine.UI.Text ui_CrystalText = null;
	public UnityEngine.UI.Text ui_HText = null;
	public UnityEngine.UI.Text ui_WaterText = null;

	public TroopItem troop=null;
	public CityTroopItem cityTroopItem=null;
	/// <summary>
	/// Records whether the troop is at its home city or stationed elsewhere; it is passed to
	/// troop.isCanPaiBing.
	/// </summary>
	TroopStatusDisplayType disType;
	private PopUpViewComp comp;                         //点击空白处关闭界面组件
	//行军时长
	private long costTime = -1;
	
	public void  DoStart(UnityEngine.GameObject go, TroopItem troop,CityTroopItem cityTroop) 
	{
		this.AutoSetGoProperty(this, go);
		go.SetActive(true);
		
		this.troop = troop;
		this.cityTroopItem = cityTroop;
		

		// The troop counts as outstation only when a city item is given, the troop has server
		// data, and that city's uId differs from the troop's cityId; in every other case it is
		// birthplace.
		if(cityTroop != null  && troop.troop!=null && cityTroop.city.uId != troop.troop.cityId)
		{
			disType = TroopStatusDisplayType.outstation;
		}
		else
		{
			disType = TroopStatusDisplayType.birthplace;
		}

		// Listeners are cleared before new ones are added, so calling DoStart again does not add
		// duplicate handlers.
		ui_FrameCloseButton.onClick.RemoveAllListeners();
		ui_ButtonClose.onClick.RemoveAllListeners();
		ui_FrameCloseButton.onClick.AddListener(hideTroopInfo);
		ui_ButtonClose.onClick.AddListener(hideTroopInfo);
		
		ui_chuzhengText.text = SingletonEx<PaibingCtr>.instance.model.handleText;
		// getTipText also switches between the tip widgets and the collect panel, so it is called
		// for that effect even when it returns null.
		ui_chuzhengTip.text = getTipText(SingletonEx<PaibingCtr>.instance.model.handleType);
		ui_ButtonChuzheng.onClick.RemoveAllListeners();
		ui_ButtonChuzheng.onClick.AddListener(chuzheng);
		
		ui_PanelTroopInfoList.gameObject.GetComponent<UnityEngine.UI.ScrollRect>().horizontal = false; 
		
		ui_buduizhengrong.text = BeanFactory.getLanguageContent(10011);
		ui_zhandouli.text = "<color=#34f7f4>"+BeanFactory.getLanguageContent(10012)+" </color>";
		ui_zhandouliValue.text = troop.totalSoldier.ToString();
		ui_gongcheng.text = "<color=#34f7f4>"+ BeanFactory.getLanguageContent(10013)+"</color> " + troop.totalSiege.ToString();
		ui_sudu.text = "<color=#34f7f4>"+BeanFactory.getLanguageContent(10014)+"</color> " + troop.minSpeed.ToString();
		ui_TipBg.gameObject.SetActive(false);
		ui_SoldierCell.gameObject.SetActive(false);
		
		// Slots are created from 2 down to 0, so the cell for hero 3 is added first. i is the
		// zero-based slot index passed to the item, and getHero takes the one-based number.
		for (int i = 2; i >= 0; i --)
		{
			UnityEngine.GameObject soldier = UnityEngine.GameObject.Instantiate(ui_SoldierCell.gameObject) as UnityEngine.GameObject;			
			
			soldier.SetActive(true);
			soldier.transform.SetParent(ui_SoldierListPanel);
			soldier.transform.localScale=new UnityEngine.Vector3(1,1,1);
			soldier.transform.localPosition=new UnityEngine.Vector3(0,0,0);
			
			TroopItemDetailInfoSquadItem item = new TroopItemDetailInfoSquadItem();
			c_HeroData heroData = troop.getHero(i+1);			
			item.DoStart(soldier, i, heroData);			
		}
		
		// The march panel appears only when the troop may be dispatched, and costTime is filled
		// only on this path.
		isShowRightView(isCanPaiBing());

		UIScrollRectEx scrollview = ui_PanelTroopInfoList.gameObject.GetComponent<UIScrollRectEx>();
		float offset = scrollview.GetOffset();
		scrollview.ReListChildern();
		scrollview.Reposition(true, true);
		scrollview.GotoOffset(offset);
		// After the relayout, the list's RectTransform is given the same sizeDelta as its content.
		ui_PanelTroopInfoList.gameObject.GetComponent<UnityEngine.RectTransform>().sizeDelta = ui_TroopInfoContent.gameObject.GetComponent<UnityEngine.RectTransform>().sizeDelta;
	


        // comp is created last, after the list is laid out; hideTroopInfo depends on it being set.
        comp = new PopUpViewComp();
        comp.DoStart(ui_PanelTroopInfoList.gameObject);
    }

	//获取提示文本
	private string getTipText(Message.MarchHandleType handleType)
	{
		ui_TipIcon.gameObject.SetActive(true);
		ui_chuzhengTip.gameObject.SetActive(true);
		ui_CollectPanel.gameObject.SetActive(false);
		string str = null;
		//地图数据
		MapTile mapTile;
		
		//地图要素参数
		t_guardBean mapElementTypeBean;
		// Retreat, dispatch and complete leave str null. Collect also returns null, but fills the
		// collect panel instead.
		switch(handleType)
		{
		case Message.MarchHandleType.mapExpedition:
			str = getChuzhengTip();
			break;
		case Message.MarchHandleType.mapRetreat:
			
			break;
		case Message.MarchHandleType.mapExercise:
			mapTile = SingletonEx<PaibingCtr>.instance.model.tile;
			mapElementTypeBean = BeanFactory.getGuardBean(mapTile.ElementTypeId);
			// The exercise tip uses the tile's guard landLv to look up the exercise exp, which is
			// inserted into language entry 19801035.
			int level = mapElementTypeBean.landLv;
			str = string.Format(BeanFactory.getLanguageContent(19801035),BeanFactory.getExerciseBean(level).exp);
			break;
		case Message.MarchHandleType.mapCollect:
			//采集面板
			ui_TipIcon.gameObject.SetActive(false);
			ui_chuzhengTip.gameObject.SetActive(false);
			ui_CollectPanel.gameObject.SetActive(true);
			
			getCollectInfo();
			
			break;
		case Message.MarchHandleType.mapFight:
			str = getChuzhengTip();
			break;
		case Message.MarchHandleType.mapDefend:
			str = BeanFactory.getLanguageContent(19801033);
			break;
		case Message.MarchHandleType.mapDispatch:
			break;
		case Message.MarchHandleType.mapComplete:
			break;
		}
		
		return str;
	}
	//出征提示
	public string getChuzhengTip()
	{
		string tipContent = string.Empty;
		//地图数据
		MapTile mapTile;
		mapTile = SingletonEx<PaibingCtr>.instance.model.tile;

		// Checks run in this order: a random event on the tile, then trade data with a positive
		// cId, then a resource tile. Any other tile gets entry 19801058.
		if(SingletonEx<DataMgr>.instance.getMapRandomEvt(mapTile.MCoord2) != null)
		{
			tipContent = BeanFactory.getLanguageContent(13020001);
		}
		else if (mapTile.DataDetailSD != null && mapTile.DataDetailSD.mapTradeData != null && mapTile.DataDetailSD.mapTradeData.cId>0)
		{
			tipContent = BeanFactory.getLanguageContent(19801060);
		}
		else if(mapTile.elementType == EnumMapElementType.res)
		{

			int curSoliderNum = troop.totalSoldier;

			t_guardBean mapElementTypeBean = BeanFactory.getGuardBean(mapTile.ElementTypeId);
			int level = mapElementTypeBean.guardLv;

			// Builds the guard troop id from the guard level: level 3 gives stage 10301.
			int stage = 10000+level*100 + 1;
			t_guardTroopBean guardTroopBean = BeanFactory.getGuardTroopBean(stage);
			int guardSoliderNum = guardTroopBean.hero1Army +guardTroopBean.hero2Army +guardTroopBean.hero3Army;

			float distance = cityTroopItem.getDistance(SingletonEx<PaibingCtr>.instance.model.tile.MCoord2);
			// Guard strength grows with distance. For example, 300 guards at distance 2 with a
			// bean 37 value of 5 become 300 + (int)(300 * 0.1) = 330.
			guardSoliderNum += (int)(guardSoliderNum *(distance * BeanFactory.getAnythingBean(37).value /100.0f));

			// ToolsEx.getChuzhengTipId picks the language id by comparing the troop's soldier
			// count with the guard count.
			tipContent = BeanFactory.getLanguageContent(ToolsEx.getChuzhengTipId(curSoliderNum,guardSoliderNum));
		}
		else
		{
			tipContent = BeanFactory.getLanguageContent(19801058);
		}
		
		return tipContent;
	}
	
	/// <summary>
	/// Estimates collection output for each resource. It adds the target tile's own output, plus
	/// 15% of the output of each surrounding tile the current user owns, then raises each total by
	/// the player's collect buffs.
	/// </summary>
	public void getCollectInfo()
	{
		int steel = 0;
		int crystal = 0;
		int h = 0;
		int water = 0;
	
		MapTile mapTile = SingletonEx<PaibingCtr>.instance.model.tile;
		Message.City city =cityTroopItem.city;
		
		Message.Point point = ToolsEx.vec2ToPoint(mapTile.MCoord2);
		Message.MapTileInfo mapTileInfo = SingletonEx<DataMgr>.instance.getMapInfo(city.starId,point);
		t_guardBean elementGuardBean = BeanFactory.getGuardBean(mapTileInfo.elementType);
		
		int speedCollect = elementGuardBean.collect;
		t_outputBean outputBean = BeanFactory.getOutputBeanById(mapTileInfo.elementType);
		if( outputBean != null && !StringExtension.isNullOrEmpty(outputBean.all))
		{
			
			// outputBean.all is a ';'-separated list of 'type+amount' entries. Each amount times
			// the tile's collect speed is added to the matching resource, so collect 10 and amount
			// 5 adds 50.
			string[] costStr = outputBean.all.Split(';');
			
			
			for(int i =0;i<costStr.Length;i++)
			{
				
				string[] costElement = costStr[i].Split('+');
				
				if(System.Convert.ToInt32(costElement[0]) == (int)EnumElementType.steel)
				{
					steel += speedCollect*System.Convert.ToInt32(costElement[1]);
				}
				
				if(System.Convert.ToInt32(costElement[0]) == (int)EnumElementType.crystal)
				{
					crystal += speedCollect*System.Convert.ToInt32(costElement[1]);
				}
				if(System.Convert.ToInt32(costElement[0]) == (int)EnumElementType.H)
				{
					h += speedCollect*System.Convert.ToInt32(costElement[1]);
				}
				if(System.Convert.ToInt32(costElement[0]) == (int)EnumElementType.water)
				{
					water += speedCollect*System.Convert.ToInt32(costElement[1]);
				}
			}
		}
		
		//周围已占资源点采集
		List<UnityEngine.Vector2> ring = SingletonEx<RegionMapviewCtr>.instance.getAroundCoords(ToolsEx.pointToVec2(point));
		for(int i=0;i<ring.Count;i++)
		{
			// A surrounding tile adds nothing if it has no info or is owned by another player.
			Message.MapTileInfo mapInfo = SingletonEx<DataMgr>.instance.getMapInfo(city.starId,ring[i]);
			if(mapInfo!=null&&mapInfo.playerId==SingletonEx<DataMgr>.instance.user.userId)
			{
				t_guardBean surroundingElementGuardBean = BeanFactory.getGuardBean(mapInfo.elementType);
				
				int surroundingSpeedCollect = surroundingElementGuardBean.collect;
				
				
				
				t_outputBean surroundingOutputBean = BeanFactory.getOutputBeanById(mapInfo.elementType);
				
				if( surroundingOutputBean != null && !StringExtension.isNullOrEmpty(surroundingOutputBean.all))
				{
					
					string[] costStr = surroundingOutputBean.all.Split(';');
					
					
					for(int j =0;j<costStr.Length;j++)
					{
						
						string[] costElement = costStr[j].Split('+');
						
						if(System.Convert.ToInt32(costElement[0]) == (int)EnumElementType.steel)
						{
							// Output from a surrounding tile is cut to an int for each entry, so
							// collect 10 and amount 5 adds (int)7.5 = 7.
							steel += (int)(0.15f * surroundingSpeedCollect*System.Convert.ToInt32(costElement[1]));
						}
						
						if(System.Convert.ToInt32(costElement[0]) == (int)EnumElementType.crystal)
						{
							crystal += (int)(0.15f * surroundingSpeedCollect*System.Convert.ToInt32(costElement[1]));
						}
						if(System.Convert.ToInt32(costElement[0]) == (int)EnumElementType.H)
						{
							h += (int)(0.15f * surroundingSpeedCollect*System.Convert.ToInt32(costElement[1]));
						}
						if(System.Convert.ToInt32(costElement[0]) == (int)EnumElementType.water)
						{
							water += (int)(0.15f * surroundingSpeedCollect*System.Convert.ToInt32(costElement[1]));
						}
					}
				}
			}
		}
		
		// Buff percents are in units of 1/10000. For example, steel 1000 with a buff of 500 gains
		// (int)50, giving 1050.
		steel += (int)(steel*(SingletonEx<DataMgr>.instance.roleBuff.steelCollectRisePercent/10000.0f));
		crystal += (int)(crystal*(SingletonEx<DataMgr>.instance.roleBuff.crystalCollectRisePercent/10000.0f));
		h += (int)(h*(SingletonEx<DataMgr>.instance.roleBuff.h2CollectRisePercent/10000.0f));
		water += (int)(water*(SingletonEx<DataMgr>.instance.roleBuff.waterCollectRisePercent/10000.0f));
		
		SingletonTemplate<Res>.Singleton.SetImageSprite(ui_SteelIcon,BeanFactory.getIconNameBeanById(1).pic);
		SingletonTemplate<Res>.Singleton.SetImageSprite(ui_CrystalIcon,BeanFactory.getIconNameBeanById(2).pic);
		SingletonTemplate<Res>.Singleton.SetImageSprite(ui_HIcon,BeanFactory.getIconNameBeanById(3).pic);
		SingletonTemplate<Res>.Singleton.SetImageSprite(ui_WaterIcon,BeanFactory.getIconNameBeanById(4).pic);

		

		ui_CollectTip.text = BeanFactory.getLanguageContent(10310);

		ui_SteelText.text = steel + "";	

		ui_CrystalText.text = crystal + "";
		ui_HText.text = h + "";
		ui_WaterText.text = water + "";
		
	}

	public bool isCanPaiBing()
	{		
		return troop.isCanPaiBing(disType);
	}

	public void isShowRightView(bool isShow)
	{
		ui_PanelChuzhengXinxi.gameObject.SetActive(isShow);
		if(isShow)
		{
			MapTile tile =SingletonEx<PaibingCtr>.instance.model.tile;
			ui_mudidizuobiao.text = "<color=#34f7f4>"+ToolsEx.getTileNameByTile(tile,true)+"</color>  (" + ToolsEx.coordToString(SingletonEx<PaibingCtr>.instance.model.tile.MCoord2)+")";
			ui_xiaohao.text = BeanFactory.getLanguageContent(10018); 
			ui_xingjuli.text = BeanFactory.getLanguageContent(10019);
			ui_xingjunshijian.text = BeanFactory.getLanguageContent(10020);
			ui_daodashijian.text = BeanFactory.getLanguageContent(10021); 
			
			// The cost comes from config bean 31; if the bean is missing, the text is left
			// unchanged.
			t_anythingBean costBean = BeanFactory.getAnythingBean(31);
			if (costBean != null)
			{
				ui_xiaohaoNum.text = costBean.value.ToString();
			}
			
			float distance = cityTroopItem.getDistance(SingletonEx<PaibingCtr>.instance.model.tile.MCoord2);			
			ui_juliNum.text = getDistanceText(distance);		
			// costTime is kept so chuzheng can pass it into the march request.
			costTime = ToolsEx.getMarchTime(troop.troop.cityId,distance, troop.minSpeed,tile);

			ui_xingjunshijianNum.text = StringUtils.NumberTimeFormat(costTime,"HH-MM-SS");
			System.DateTime nowTime =System.DateTime.Now;
			// The arrival time is the local current time plus costTime milliseconds.
			System.DateTime newTime = nowTime.AddMilliseconds((double)costTime);
			// Overflow lets the full date string run past the text box instead of wrapping.
			ui_daodashijianNum.horizontalOverflow = UnityEngine.HorizontalWrapMode.Overflow;
			ui_daodashijianNum.text = newTime.ToString("yyyy/MM/dd HH:mm:ss");
		}
	}
	
	public string getDistanceText(float distance)
	{
		string distanceStr=string.Empty;
		
		MapTile tile =SingletonEx<PaibingCtr>.instance.model.tile;
		
		bool enemy=false;
		
		// Only resource tiles can get the enemy bonus text. For them it applies when the tile is
		// enemy or noExist, or when it is own, the handle is mapFight and the tile has no random
		// event.
		if(tile.elementType==EnumMapElementType.res)
		{
			enemy = true;
		}

		if(enemy)
		{
			if(tile.Belong==EnumMapTileBelongType.enemy  || tile.Belong==EnumMapTileBelongType.noExist) 
			{
				enemy=true;
			}
			else if(tile.Belong==EnumMapTileBelongType.own && SingletonEx<PaibingCtr>.instance.model.handleType==Message.MarchHandleType.mapFight &&
				SingletonEx<DataMgr>.instance.getMapRandomEvt(tile.MCoord2) ==null)
			{
				enemy=true;
			}
			else
			{
				enemy=false;
			}
		}
		
		// The bonus suffix is added only when the distance is greater than 1.0.
		if(distance>1.0f && enemy!=false)
		{
			distanceStr=distance.ToString("F1")+getEnemyAddtionString(distance);
		}
		else
		{
			distanceStr=distance.ToString("F1");
		}
		
		return distanceStr;
	}
	
	public string getEnemyAddtionString(float distance)
	{
		//敌方行军矩离+3%矩离
		float additionDistance=0.03f*distance*100;
		string addionStr=string.Format( "<color=red>({0}+{1}%)</color>" ,BeanFactory.getLanguageContent(10022),((int)additionDistance).ToString());
		return addionStr;
	}

    private void hideTroopInfo()
    {
		// Closing is handed to PopUpViewComp, with popUpViewClose passed as the callback.
		comp.onCloseCurScene(popUpViewClose);
    }

    void popUpViewClose()
    {
        // Children are copied into a list first, because destroying them immediately while
        // indexing by childCount would shift the indices and skip cells.
        List<UnityEngine.Transform> pool = new List<UnityEngine.Transform>();
        for (int i = 0; i < ui_SoldierListPanel.childCount; i++)
        {
            pool.Add(ui_SoldierListPanel.GetChild(i));
        }
        foreach (UnityEngine.Transform obj in pool)
        {
            UnityEngine.Object.DestroyImmediate(obj.gameObject);
        }
        

        SingletonEx<PaibingCtr>.instance.isHideDetailTroopInfoView(true);
    }

	void chuzheng() {
		MapTile mapTile =SingletonEx<PaibingCtr>.instance.model.tile;
		if ( !SingletonEx<RegionMapviewCtr>.instance.isCanZhanLing(mapTile.MCoord2))
		{
		}
		
		Message.Point point = ToolsEx.vec2ToPoint(mapTile.MCoord2);
		Message.City currentCity = cityTroopItem.city;
		
		EnumMapElementType starElementType =RegionMapManager.instance.GetMapElementTypeById(currentCity.elementType);
		Message.MarchHandleType cartSendType = SingletonEx<PaibingCtr>.instance.model.handleType;
		
		MarchEvtModel evt = SingletonEx<DataMgr>.instance.getMarchEventByTroopId(troop.troopId);
		
		long lastMapTrickId =0;
		
		
		
		// lastMapTrickId carries the troop's current march event id only when such an event exists
		// and the home city is neither ZhuJiDi nor FenJiDi; otherwise 0 is sent.
		if(evt != null && starElementType!=EnumMapElementType.ZhuJiDi && starElementType!=EnumMapElementType.FenJiDi)
		{
			lastMapTrickId = evt.evtSD.uId;
		}

		bool canMarch = true;
		// Only mapDispatch has extra checks: the destination city needs a free troop place, and
		// the tile must not be building. Each failure shows its own popup.
		switch(cartSendType)
		{
		case Message.MarchHandleType.mapDispatch:
			Message.City moveCity = SingletonEx<DataMgr>.instance.getStarCity(currentCity.starId,point);
			
			canMarch = SingletonEx<DataMgr>.instance.isCityHaveFreeTroopPlace(moveCity);
			if(!canMarch)
			{
				SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001),BeanFactory.getLanguageContent(30094),PopupType.SingleBtn);
			}
			else
			{
				canMarch = !mapTile.DataSd.isBuilding;
				if(!canMarch)
					SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001),BeanFactory.getLanguageContent(30108),PopupType.SingleBtn);
			}
			break;
		}

		if(canMarch)
		{
			float distance = cityTroopItem.getDistance(SingletonEx<PaibingCtr>.instance.model.tile.MCoord2);
			t_anythingBean costBean = BeanFactory.getAnythingBean(81);
			// The march is refused with a notice when the distance exceeds the limit in config
			// bean 81.
			if (costBean.value < distance) 
			{
				SingletonEx<CommonCtr>.instance.view.AddNotify(string.Format(BeanFactory.getLanguageContent(1010),costBean.value), 2,true);
			}
			else
			{
				SingletonEx<PaibingCtr>.instance.reqMarchEvent(SingletonEx<DataMgr>.instance.user.userId,currentCity.starId,currentCity.coord,point,
				                                               troop.troopId,costTime, cartSendType,lastMapTrickId);
			}

		}
		
		// The view closes whether or not the request was sent.
		SingletonEx<PaibingCtr>.instance.view.closeView();
	}
}
