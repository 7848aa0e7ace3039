/*
 * Drives the awakening screen, where the player drags two material heroes of the target's rank
 * into left and right slots and then sends an awakening request. On load the view reads the target
 * from the controller's model, builds the two slot cards, wires three drop panels and fills a
 * pooled, sorted list of candidate cards. Dropping a card on a top panel goes through SelectItemL
 * or SelectItemR, and dropping it on the list panel deselects it. heroIdL and heroIdR hold the
 * selection, and every change ends in updateAwakButton.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using Message;
using UnityEngine;
using UnityEngine.UI;

public class AwakHeroView : UIView<AwakHeroView>
{
	public Transform ui_AwakHeroView;
	
	public Text ui_TitleText;
	public Button ui_BackButton;
	public Text ui_AwakTitleText;
	public Text ui_AwakCondition;
	public Text ui_AwakHeroName;
	public Text ui_AwakText;
	public Text ui_AwarkHeroTip;
	public Button ui_AwakButton;
	public Button ui_tipButton;
	public Transform ui_heroCardL;
	public Transform ui_heroCardR;
	public Transform ui_heroCard;
	public ScrollRect ui_HerosScrollView;
	public Transform ui_HerosCardsContent;
	public Button ui_SkipToZhaomu;
	public Text  ui_NoheroText;

    /// <summary>
    /// Drop target for the left slot. Like the other two panels, it is shown only while a card is
    /// being dragged.
    /// </summary>
    public ZUIDrop ui_selectedDropPanelL;

    public ZUIDrop ui_selectedDropPanelR;

    /// <summary>
    /// Drop target over the candidate list; dropping a card here removes that hero from whichever
    /// slot holds it.
    /// </summary>
    public ZUIDrop ui_heroDropPanel;


	/// <summary>
	/// 觉醒英雄基本信息
	/// </summary>
	private Message.Hero curAwakHeroInfo;
	/// <summary>
	/// 材料英雄列表
	/// </summary>
	public List<Message.Hero> heroList;
	/// <summary>
	/// Pooled card controllers, where index i shows heroList[i]; cells past heroList.Count stay
	/// hidden and are reused later.
	/// </summary>
	public List<DragHeroItem> heroCellList;
	/// <summary>
	/// Selected material uIds. The value is 0 at load and -1 after clearing; both count as empty
	/// because every check uses &gt; 0.
	/// </summary>
	private long heroIdL;
	private long heroIdR;
    public DragHeroItem awakHeroR =null;
    public DragHeroItem awakHeroL = null;

    #region Core

	protected override void OnLoadCompleted()
	{
		base.OnLoadCompleted ();
		//赋值
		AutoSetGoProperty(this);
		// 将视图给控制器
		SingletonEx<AwakHeroCtr>.instance.view = this;
		RootObject.SetActive(true);
		ui_AwakHeroView.gameObject.GetComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;
        ui_NoheroText.text = BeanFactory.getLanguageContent(10235);


		// The selection and the lists are reset here, before displayView reads them.
		heroList =new List<Message.Hero> ();
        heroCellList = new List<DragHeroItem>();
		heroIdL = 0;
		heroIdR = 0;
        
		// This must be set in the controller's model before the view loads, because displayView,
		// closeView and the request all read its cId or uId.
		curAwakHeroInfo = SingletonEx<AwakHeroCtr>.instance.Model.awakHeroInfo;
		
		ui_TitleText.text=BeanFactory.getLanguageContent(10174);
		ui_AwakTitleText.text=BeanFactory.getLanguageContent(10175);
		ui_AwakCondition.text=  BeanFactory.getLanguageContent(10176); 
		ui_AwakText.text=BeanFactory.getLanguageContent(10177); 
		ui_AwarkHeroTip.text= BeanFactory.getLanguageContent(10178);

        // Slot cards are draggable and target the list panel, so a selected hero can be dragged
        // back down to deselect it.
        awakHeroR = new DragHeroItem();
        awakHeroR.DoStart(ui_heroCardR.gameObject,false);
        awakHeroR.SetDragEnable(true);
        awakHeroR.drag.One2OneDrop = ui_heroDropPanel.GetComponent<Image>();
        awakHeroR.drag.onComplateOrCancel = OnDragCompleteOrCancel;
        awakHeroR.onDrag = onDrag;
        awakHeroR.EnableGesture(false);


        awakHeroL = new DragHeroItem();
        awakHeroL.DoStart(ui_heroCardL.gameObject, false);
        awakHeroL.SetDragEnable(true);
        awakHeroL.drag.One2OneDrop = ui_heroDropPanel.GetComponent<Image>();
        awakHeroL.drag.onComplateOrCancel = OnDragCompleteOrCancel;
        awakHeroL.onDrag = onDrag;
        awakHeroL.EnableGesture(false);

        // Dropping on a top panel places the dragged hero into that slot.
        ui_selectedDropPanelL.OnDropHandler = onDropUpL;

        ui_selectedDropPanelR.OnDropHandler = onDropUpR;

        ui_heroDropPanel.OnDropHandler = onDropDown;



		displayView(SingletonEx<AwakHeroCtr>.instance.Model.awakHeroInfo);
	}

	protected override void AddListener ()
	{
		base.AddListener ();
		ui_BackButton.onClick.AddListener(OnBack);
		ui_AwakButton.onClick.AddListener(OnAwak);
		ui_tipButton.onClick.AddListener(OnTip);
		ui_SkipToZhaomu.onClick.AddListener(skipToZhaomu);
		// A package hero list refresh runs closeView, which rechecks the selection or leaves the
		// scene.
		SingletonTemplate<GlobalED>.Singleton.ED.addListener(EventType.RefreshPackageHeroList, closeView);
	}

	protected override void OnDestroy ()
	{
		base.OnDestroy ();
		// Removes each listener added in AddListener, so the global dispatcher stops calling this
		// view.
		ui_BackButton.onClick.RemoveListener(OnBack);
		ui_AwakButton.onClick.RemoveListener(OnAwak);
		ui_tipButton.onClick.RemoveListener(OnTip);
		ui_SkipToZhaomu.onClick.RemoveListener(skipToZhaomu);
		SingletonTemplate<GlobalED>.Singleton.ED.removeListener(EventType.RefreshPackageHeroList, closeView);
	}
	
	/// <summary>
	/// Shown in place of the list when there are no candidates; on confirm, onSure replaces the
	/// current scene with the recruit hero scene.
	/// </summary>
	private  void skipToZhaomu ( )
	{
		SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(10066),BeanFactory.getLanguageContent(10236),PopupType.DoubleBtn,null,onSure);
	}
    private void onSure()
    {
        Singleton<SceneManagerEx>.instance.ReplaceScene(StrFixedScene.Scene_RecruitHero, typeof(SceneNormal));
    }
	/// <summary>
	/// Rebuilds the candidate list, then clears any selected hero that has become protected. If the
	/// current scene root is named HeroInfo, the view stays and only the button is refreshed;
	/// otherwise the scene is popped.
	/// </summary>
	private void closeView (BaseEvent evt)
	{
		t_herolistBean baseData =BeanFactory.getHerolistBean(curAwakHeroInfo.cId);
        disHeroList(baseData.rank);
		bool isNoInHeroinfoScene = true;
		IScene scene = Singleton<SceneManagerEx>.instance.GetCurrentScene();
		if(scene.SceneRoot.name.Equals("HeroInfo"))
		{
			isNoInHeroinfoScene = false;
		}
		//当前正在选择英雄显示
		for(int i=0;i<heroList.Count;i++)
		{
			Message.Hero tempHero = heroList[i];
			// Only the heroes sitting in a slot are checked here, and protection is the only
			// status that forces them out.
			if(tempHero.uId == awakHeroL.HeroId || tempHero.uId ==awakHeroR.HeroId)
			{
				if(tempHero.@protected)
				{
                    clearSelectHeroData(tempHero.uId);
				}
			}
		}
		if(!isNoInHeroinfoScene)
		{
			updateAwakButton();
		}
		else
		{
			OnBack();
		}
	}
	private void OnBack ()
	{
		Singleton<SceneManagerEx>.instance.PopScene();
	}
	
	/// <summary>
	/// When either material has canUseWakeSkill, a confirmation popup runs onOkAwke on confirm;
	/// otherwise the request is sent immediately.
	/// </summary>
	private void OnAwak ()
	{
        Message.Hero heroCurL = SingletonEx<DataMgr>.instance.getHero(heroIdL);
        Message.Hero heroCurR = SingletonEx<DataMgr>.instance.getHero(heroIdR);
        if(heroCurL.canUseWakeSkill || heroCurR.canUseWakeSkill)
        {
            string title = BeanFactory.getLanguageContent(10174);
            string content = BeanFactory.getLanguageContent(10189);
            SingletonEx<CommonCtr>.instance.ShowThirdView<string>(title, content, PopupType.DoubleBtn, null, onOkAwke);
        }
        else
        {
            onOkAwke();
        }
	}

    private void onOkAwke()
    {
        // Materials are sent in left-then-right order along with the target's uId.
        List<long> materialUids = new List<long>();
        materialUids.Add(heroIdL);
        materialUids.Add(heroIdR);
        SingletonEx<ReqCtr>.instance.reqHeroWake(curAwakHeroInfo.uId, materialUids);
    }
	
	private void OnTip ()
	{
        SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(10358), BeanFactory.getLanguageContent(10359), PopupType.SingleBtn, null, null).setTextAnchor(TextAnchor.MiddleLeft);
	}
	
	#endregion
	
	#region Method
	
	/// <summary>
	/// Hides the drop panels and shows the target's name. Each slot card is shown or hidden
	/// depending on whether its id is set, then the candidate list is loaded and the button state
	/// is set.
	/// </summary>
	private void displayView (Message.Hero curAwarkHeroInfo)
	{
        setDropEnable(false);
		t_herolistBean baseData = BeanFactory.getHerolistBean(curAwakHeroInfo.cId);
		ui_AwakHeroName.text = baseData.name;
		if(heroIdL > 0)
		{
            awakHeroL.updateData(heroIdL);
		}
		else
		{
            awakHeroL.gameObject.SetActive(false);
		}
		if(heroIdR>0)
		{
            awakHeroR.updateData(heroIdR);
		}
		else
		{
            awakHeroR.gameObject.SetActive(false);
		}
        disHeroList(baseData.rank);
		updateAwakButton();
	}
	/// <summary>
	/// Candidates are the player's heroes whose quality equals the target's rank, sorted by the
	/// controller's comparer, minus the target itself. Example: a target of rank 4 queries quality
	/// 4 and skips its own uId.
	/// </summary>
	private void  disHeroList (int starLv)
	{
		heroList.Clear();
        List<Message.Hero> herolist = SingletonEx<DataMgr>.instance.getHerosByQuality(new int[] { starLv });
        herolist.Sort(SingletonEx<AwakHeroCtr>.instance.SortHeroInfoByStatusAndStar);
        foreach (Message.Hero hero in herolist)
        {
            if (curAwakHeroInfo.uId != hero.uId)
            {
                heroList.Add(hero);
            }
		}
		refreshHeroListView();
	}
    /// <summary>
    /// Reuses pooled cells in order and creates new ones only when the list outgrows the pool. It
    /// marks cells selected in either slot and unchecks and hides the leftovers.
    /// </summary>
    public void refreshHeroListView()
    {
        ui_HerosCardsContent.GetComponent<ZUIGridLayoutGroup>().AutoLayout = true;
        ui_HerosCardsContent.GetComponent<ZUIContentSizeFitter>().AutoLayout = true;
        for (int i = 0; i < heroList.Count; i++)
        {
            DragHeroItem card = null;
            if (i < heroCellList.Count)
            {
                card = heroCellList[i];
                card.gameObject.SetActive(true);
            }
            else
            {
                card = createHeroCardCell();
            }
            card.updateData(heroList[i].uId);
            if (heroList[i].uId == heroIdR || heroList[i].uId == heroIdL)
            {
                // The > 0 test stops an empty slot value from marking a cell.
                if(heroList[i].uId>0)
                {
                    card.IsCheck = true;
                    continue;
                }
            }
            card.IsCheck = false;
        }
        for (int j = heroList.Count; j < heroCellList.Count; j++)
        {
            heroCellList[j].IsCheck = false;
            heroCellList[j].gameObject.SetActive(false);
        }
        if (heroList.Count > 0)
        {
            // 主动刷新自动对齐和自动大小模块
            ui_HerosCardsContent.GetComponent<ZUIGridLayoutGroup>().SetLayoutAndClose();
            ui_HerosCardsContent.GetComponent<ZUIContentSizeFitter>().SetLayoutAndClose();
            // The layout calls above run first so the last cell's position is current. The content
            // width then ends half a cell past that cell's x; for example, x 500 and width 100
            // give 550.
            Transform lastCell = heroCellList[heroList.Count - 1].gameObject.transform;
            Vector3 lastPos = lastCell.localPosition;
            Vector2 lastCellSize = lastCell.gameObject.GetComponent<RectTransform>().sizeDelta;
            ui_HerosCardsContent.GetComponent<RectTransform>().sizeDelta = new Vector2(lastPos.x + lastCellSize.x * 0.5f, ui_HerosCardsContent.GetComponent<RectTransform>().sizeDelta.y);
        }
        // With no candidates, the scroll view is swapped for the jump-to-recruit button.
        if (heroList.Count > 0)
        {
            isDisplayHero(true);
        }
        else
        {
            isDisplayHero(false);
        }
    }
	
	private void isDisplayHero(bool isDisplay)
	{
		ui_HerosScrollView.gameObject.SetActive(isDisplay);
		ui_SkipToZhaomu.gameObject.SetActive(!isDisplay);
	}
    /// <summary>
    /// Clones the template card under the list content, wraps it in a DragHeroItem with the same
    /// drag callbacks as the slot cards, and adds it to the pool. List cells get no One2OneDrop
    /// target.
    /// </summary>
    public DragHeroItem createHeroCardCell()
    {
        GameObject HerosCard = GameObject.Instantiate(ui_heroCard.gameObject) as GameObject;
        HerosCard.transform.SetParent(ui_HerosCardsContent);
        HerosCard.transform.localScale = Vector3.one;
        HerosCard.transform.localPosition = Vector3.zero;
        HerosCard.SetActive(true);
        DragHeroItem cardCtrl = new DragHeroItem();
        cardCtrl.DoStart(HerosCard,false);
        cardCtrl.drag.onComplateOrCancel = OnDragCompleteOrCancel;
        cardCtrl.onDrag = onDrag;
        cardCtrl.ui_HeroItem.pScroll = ui_HerosScrollView;
        heroCellList.Add(cardCtrl);
        return cardCtrl;
    }
    /// <summary>
    /// Starting a drag shows all three drop panels through setDropEnable; completing, cancelling or
    /// any drop hides them again.
    /// </summary>
    private void onDrag(DragHeroItem item)
    {
        setDropEnable(true);
    }
    private void OnDragCompleteOrCancel()
    {
        setDropEnable(false);
    }

    private void setDropEnable(bool isEnable)
    {
        ui_selectedDropPanelL.gameObject.SetActive(isEnable);
        ui_selectedDropPanelR.gameObject.SetActive(isEnable);
        ui_heroDropPanel.gameObject.SetActive(isEnable);
    }

    /// <summary>
    /// customData is unboxed as long, so the dragged item must carry the hero uId as a long.
    /// </summary>
    private void onDropUpL(object customData)
    {
        Debug.LogError("替换一个英雄");
        SelectItemL((long)customData);
        setDropEnable(false);
    }

    private void onDropUpR(object customData)
    {
        Debug.LogError("替换一个英雄");
        SelectItemR((long)customData);
        setDropEnable(false);
    }

    private void onDropDown(object customData)
    {
        Debug.LogError("放下一个英雄");
        clearSelectHeroData((long)customData);
        setDropEnable(false);
    }

    /// <summary>
    /// Places heroId in the left slot, ignoring ids that fail isCanBeMaterial or are already on the
    /// left. If the hero sits on the right, the slots swap: with L=5 and R=7, dropping 7 on the
    /// left clears R, moves 5 to the right, then sets L to 7. Otherwise the previous left hero's
    /// cell is unchecked.
    /// </summary>
    public void SelectItemL(long heroId)
	{
        if (!isCanBeMaterial(heroId)) {
			return;
		} else if(heroId==heroIdL){
			return;
		}
		if(heroId==heroIdR)
		{
            clearSelectHeroData(heroIdR);
            if (heroIdL > 0)
            {
                heroIdR = heroIdL;
                awakHeroR.gameObject.SetActive(true);
                awakHeroR.updateData(heroIdL);
            }
		}
		else
		{
            unCheckItem(heroIdL);
		}
		
        SkillModel oldSkill = null;
        if (heroId > 0)
        {
            t_herolistBean oldBean = BeanFactory.getHerolistBean(SingletonEx<DataMgr>.instance.getHero(heroId).cId);
			if(oldBean != null && oldBean.makeSkill > 0)
			{
				oldSkill=new SkillModel(oldBean.makeSkill,-1);
			}
        }

		// Checking the cell after the clearing above means the new hero's cell ends up checked,
		// even when clearSelectHeroData unchecked it.
		heroIdL=heroId;
		checkItem(heroIdL);
        awakHeroL.gameObject.SetActive(true);
        awakHeroL.updateData(heroIdL);
		updateAwakButton();
	}
	
	/// <summary>
	/// Mirrors SelectItemL with the sides reversed, including the swap when heroId already sits on
	/// the left.
	/// </summary>
	public void SelectItemR(long heroId)
	{
        if (!isCanBeMaterial(heroId))
        {
            return;
        }
        else if (heroId == heroIdR)
        {
            return;
        }
        if (heroId == heroIdL)
        {
            clearSelectHeroData(heroIdL);
            if (heroIdR > 0)
            {
                heroIdL = heroIdR;
                awakHeroL.gameObject.SetActive(true);
                awakHeroL.updateData(heroIdR);
            }
        }
        else
        {
            unCheckItem(heroIdR);
        }
        SkillModel oldSkill = null;
        if (heroId > 0)
        {
            t_herolistBean oldBean = BeanFactory.getHerolistBean(SingletonEx<DataMgr>.instance.getHero(heroId).cId);
			if(oldBean != null && oldBean.makeSkill > 0)
			{
				oldSkill=new SkillModel(oldBean.makeSkill,-1);
			}
        }

		heroIdR=heroId;
		checkItem(heroIdR);
        awakHeroR.gameObject.SetActive(true);
        awakHeroR.updateData(heroIdR);
		updateAwakButton();
	}

    public void checkItem(long heroId)
    {
        DragHeroItem cell = getDragHero(heroId);
        if (cell != null)
        {
            cell.IsCheck = true;
        }
    }

    public void unCheckItem(long heroId)
    {
        DragHeroItem cell = getDragHero(heroId);
        if (cell != null)
        {
            cell.IsCheck = false;
        }
    }

    /// <summary>
    /// Searches the pool in order. It returns null when no cell shows the id, and checkItem and
    /// unCheckItem then do nothing.
    /// </summary>
    public DragHeroItem getDragHero(long heroId)
    {
        foreach (DragHeroItem item in heroCellList)
        {
            if (item.HeroId == heroId)
            {
                return item;
            }
        }
        return null;
    }

	/// <summary>
	/// Unchecks the cell and sets whichever slot holds heroId to -1; an id found in neither slot
	/// only refreshes the button.
	/// </summary>
	public void clearSelectHeroData(long heroId)
	{
        unCheckItem(heroId);
		// 判断已选列表里是否有当前卡片
		if(heroIdL==heroId)
		{
            heroIdL = -1;
            awakHeroL.gameObject.SetActive(false);
		}
        else if (heroIdR == heroId)
        {
            heroIdR = -1;
            awakHeroR.gameObject.SetActive(false);
        }
		updateAwakButton();
	}
	
	private void updateAwakButton()
	{
		// Awakening needs both slots filled; otherwise the button is disabled and greyed.
		if(heroIdR > 0 && heroIdL > 0)
		{
			ui_AwakButton.enabled = true;
			ToolsExEVDATO.ImageGreyToggle(ui_AwakButton.gameObject.GetComponent<Image>(),false);
		}
		else
		{
			ui_AwakButton.enabled = false;
			ToolsExEVDATO.ImageGreyToggle(ui_AwakButton.gameObject.GetComponent<Image>(),true);
		}
	}

    /// <summary>
    /// Rejects heroes in a troop, then heroes with a second or wake skill, then protected heroes,
    /// each with its own two-second notice. An id not found in heroList passes.
    /// </summary>
    private bool isCanBeMaterial(long heroId)
    {
        for (int i = 0; i < heroList.Count; i++)
        {
            if (heroId == heroList[i].uId)
            {
                Message.Hero hero = heroList[i];
                if (hero.troopId > 0)
                {
                    SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10262), 2f);
                    return false;
                }
                if (hero.secondSkillCId > 0 || hero.wakeSkillCId > 0)
                {
                    SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10263), 2f);
                    return false;
                }
                if (hero.@protected)
                {
                    SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10264), 2f);
                    return false;
                }
            }
        }
        return true;
    }
    #endregion
}
