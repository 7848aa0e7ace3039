/*
 * Runs the skill decompose screen: a slot for the chosen hero, details of the skill that hero
 * yields with its gold cost, and a scrolling list of owned heroes that have such a skill.
 * updateData runs on load and on every controller refresh. It clears listeners and list cells,
 * takes the selection and skill from the controller's model, and redraws everything. Heroes move
 * in and out of the slot by dragging. Dragging a list card onto the upper panel selects it, and
 * dragging the slot card onto the lower panel clears it. A confirmed decompose sends a request,
 * and the resulting skill-update event closes this scene and opens the research view.
 */
using UnityEngine;
using UnityEngine.UI;

using Data.Beans;
using Data.ClientBean;
using Message;
using System.Collections.Generic;
using Data;


public class DecomposeSkillView : UIView<DecomposeSkillView>
{
	public Transform ui_DecomposeSkillView;
	public Text ui_TitleText;

	public Button ui_BackButton;
	public Button ui_payButton;
	public Image ui_goldImage;
	public Text ui_goldNum;
	public Image ui_diamondImage;
	public Text ui_diamondNum;
	public Text ui_skillExpNum;

	//选择栏
	public Transform ui_heroCard;

	public Button ui_tipButton;

	public Button ui_decomposeButton;
	public Image ui_cosetGoldImage;
	public Text ui_costGoldNum;

	public ZUIDrop ui_selectedDropPanel;
	public ZUIDrop ui_heroDropPanel;

	//顶部技能属性区
	public Transform ui_skillInfoTop;
	public Image ui_skillImage;
	public Image ui_skillQualityImage;

	public Transform ui_studyPercentGroup;
	public Image ui_studyPercentImage;
    public Image ui_studyPreviewPercentImage;
	public Text ui_studyPercentNum;
	public Text ui_studyPercentTitle;
	public Text ui_numText;

	public Text ui_skillNameText;
	public Text ui_decomposeTip;
	//顶部技能属性类型
	public Text ui_skillTypeTitle;
	public Text ui_skillTypeContent;

	public Text ui_targetTypeTitle;
	public Text ui_targetTypeContent;

	public Text ui_probabilityTitle;
	public Text ui_probabilityContent;

	public Text ui_qualityTitle;
	public Text ui_qualityContent;

	public Text ui_studySoldierTitle;
    public UIScrollRectEx ui_studySoldierListView;
	public Transform ui_studySoldierView;

	public Transform ui_skillInfoMiddle;
	public Text ui_skillDesContent;
	//-----------------------------------

	public Text ui_skillInfoTip;


	//右侧英雄列表区
	public ScrollRect ui_HerosScrollView;
	public Transform ui_HerosCardsContent;
	public Button ui_SkipToZhaomu;
	public Text ui_NoheroText;

	//-----------------

    //是否需要刷新列表
	public bool isShouldRefreshListView = false;

	//拆卸的英雄id
	public long curSelectHeroId = -1;

	/// <summary>
	/// The card shown in the selection slot, built over ui_heroCard, which createHeroCardCell also
	/// clones as the template for list cards.
	/// </summary>
	public DragHeroItem decomposeHero = null;

    public SkillModel skillModel = null;

	public DecomposeSkillModel model;
	public List<Hero> heroList;
	/// <summary>
	/// A pool of list cards: cell i shows heroList[i], and surplus cells are hidden rather than
	/// destroyed until reset() runs.
	/// </summary>
	public List<DragHeroItem> heroCellList;

    /// <summary>
    /// Written by disDecomposeButton from the coin balance and read by onDecompose before it asks
    /// for confirmation.
    /// </summary>
    private bool isCanDecompose;

	/// <summary>
	/// Registering with the controller lets its refresh() reach this view. initTransform must run
	/// before updateData, because updateData uses decomposeHero.
	/// </summary>
	protected override void OnLoadCompleted()
	{
		base.OnLoadCompleted();

		AutoSetGoProperty(this);

		SingletonEx<DecomposeSkillCtr>.instance.view = this;
		RootObject.SetActive(true);

		ui_NoheroText.text = BeanFactory.getLanguageContent(10235);

        heroList = new List<Hero>();
		heroCellList = new List<DragHeroItem>();

		isShouldRefreshListView = false;

		initTransform();

		ui_DecomposeSkillView.gameObject.getComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;

		updateData(SingletonEx<DecomposeSkillCtr>.instance.Model);


		SingletonTemplate<Res>.Singleton.SetImageSprite(ui_goldImage, BeanFactory.getIconNameBeanById(6).pic);
		SingletonTemplate<Res>.Singleton.SetImageSprite(ui_diamondImage, BeanFactory.getIconNameBeanById(7).pic);
		SingletonTemplate<Res>.Singleton.SetImageSprite(ui_cosetGoldImage, BeanFactory.getIconNameBeanById(6).pic);

	}

	/// <summary>
	/// Removes first, so the repeated calls from updateData never register a handler twice.
	/// </summary>
	void addListeners()
	{
		removeListeners();

        GlobalED.addListener(EventId.onSkillUpdate, onSkillUpdate);
		// The numeric event rebuilds the hero list, which drops a selection whose hero has become
		// protected.
		SingletonTemplate<GlobalED>.Singleton.ED.addListener(101335, refreshHeroListView);

		ui_BackButton.onClick.AddListener(OnBack);
		ui_payButton.onClick.AddListener(onPay);
		ui_tipButton.onClick.AddListener(onTip);
        ui_decomposeButton.onClick.AddListener(onDecompose);

		ui_SkipToZhaomu.onClick.AddListener(skipToZhaomu);
	}

	void removeListeners()
	{
        GlobalED.removeListener(EventId.onSkillUpdate, onSkillUpdate);
		SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101335, refreshHeroListView);

		ui_BackButton.onClick.RemoveListener(OnBack);
		ui_payButton.onClick.RemoveListener(onPay);
		ui_tipButton.onClick.RemoveListener(onTip);
        ui_decomposeButton.onClick.RemoveListener(onDecompose);

		ui_SkipToZhaomu.onClick.RemoveListener(skipToZhaomu);
	}

	/// <summary>
	/// Asks for confirmation first; onSure then replaces this scene with the recruit scene instead
	/// of stacking it.
	/// </summary>
	void skipToZhaomu()
	{
        SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(10066), BeanFactory.getLanguageContent(10236), PopupType.DoubleBtn, null, onSure, null, null, null);

	}
    void onSure(){
        Singleton<SceneManagerEx>.instance.ReplaceScene(StrFixedScene.Scene_RecruitHero, typeof(SceneNormal));
    }

	protected override void OnDestroy()
	{
		base.OnDestroy();

		removeListeners();
	}

	public void refresh()
	{
		updateData(SingletonEx<DecomposeSkillCtr>.instance.Model);
	}

	/// <summary>
	/// Rebuilds the list, then clears the selection if the selected hero is now protected.
	/// </summary>
	public void refreshHeroListView(BaseEvent evt)
	{
		disHeroList();

		for(int i = 0; i < heroList.Count; i++)
    	{
			Hero hero = heroList[i];
			if(hero.uId == curSelectHeroId && hero.@protected)
			{
				//保护中
				clearSelectHeroData();
			}
		}

	}

    /// <summary>
    /// Shows either the skill panels or the tip, redraws the slot and cost, then sets the button
    /// state. setdecomposeButtonEnable runs last, so the button's interactable and gray state
    /// follow only whether a skill exists and is still undecomposed. Lack of gold is handled in
    /// onDecompose through isCanDecompose.
    /// </summary>
    void setCurSkillModel(SkillModel skillModel = null)
	{
        this.skillModel = skillModel;

		bool isNotNull = skillModel != null;
        ui_skillInfoTop.gameObject.SetActive(isNotNull);
        ui_skillInfoMiddle.gameObject.SetActive(isNotNull);

        ui_skillInfoTip.gameObject.SetActive(!isNotNull);


        disSelectedHero();

        disDecomposeButton();


        if (isNotNull)
        {
			disSkillInfo();
        }
		else
		{
            this.ui_skillInfoTip.text = string.Empty;
		}

		if(skillModel != null)
		{
			// From here isNotNull means the skill can still be decomposed, and it also picks the
			// button label.
			isNotNull = !skillModel.isDecomposed();
			if(isNotNull)
			{
				ui_decomposeButton.transform.FindChild("Text").GetComponent<Text>().text = BeanFactory.getLanguageContent(10214);//拆解
			}
			else
			{
				ui_decomposeButton.transform.FindChild("Text").GetComponent<Text>().text = BeanFactory.getLanguageContent(10215);//已拆解
			}
		} else {
            isNotNull = false;
		}
		setdecomposeButtonEnable(isNotNull);
    }

	void setdecomposeButtonEnable(bool isEnable)
	{
		ui_decomposeButton.interactable = isEnable;
		ui_decomposeButton.gameObject.setToGrayIncludeChilds<Image>(!isEnable);
	}

	/// <summary>
	/// Fills the fixed titles and wires drag and drop. The slot card's drop target is the hero
	/// panel, which clears the selection, while list cards target the selected panel.
	/// </summary>
	public void initTransform()
	{
		ui_skillTypeTitle.text = BeanFactory.getLanguageContent(30066);
		ui_studySoldierTitle.text = BeanFactory.getLanguageContent(30067);
		ui_targetTypeTitle.text = BeanFactory.getLanguageContent(30069);
        ui_probabilityTitle.text = BeanFactory.getLanguageContent(30070);
        ui_qualityTitle.text = BeanFactory.getLanguageContent(30071);
		ui_studyPercentTitle.text = BeanFactory.getLanguageContent(30077);

		ui_TitleText.text = BeanFactory.getLanguageContent(30085);

		ui_decomposeTip.text = BeanFactory.getLanguageContent(30086);

	    //初始化英雄
		decomposeHero = new DragHeroItem();
		decomposeHero.DoStart(ui_heroCard.gameObject, true);
		decomposeHero.SetDragEnable(true);
        decomposeHero.drag.One2OneDrop = ui_heroDropPanel.GetComponent<Image>() as Image;
        decomposeHero.drag.onComplateOrCancel = OnDragCompleteOrCancel;
        decomposeHero.onDrag = onDrag;

		ui_selectedDropPanel.OnDropHandler = onDropUp;
		ui_heroDropPanel.OnDropHandler = onDropDown;



	}

	/// <summary>
	/// reset() destroys the old list cells and listeners, so the list is always rebuilt from
	/// scratch here.
	/// </summary>
	public void updateData(DecomposeSkillModel model)
	{
        reset();

		addListeners();

        this.model = model;

		curSelectHeroId = model.heroId;

        if (model.heroId > 0)
        {
			// A positive id fills the slot card. Otherwise the slot stays hidden until SelectItem
			// shows it.
			decomposeHero.updateData(model.heroId);
        }
		else
        {
			decomposeHero.gameObject.SetActive(false);
        }

        setCurSkillModel(model.skillMode);


        refreshGold();
		disHeroList();
	}

	public void refreshGold()
	{
		this.ui_goldNum.text= ToolsEx.intTransformStringKTM(SingletonEx<DataMgr>.instance.user.Coin);
        this.ui_diamondNum.text = ToolsEx.intTransformStringKTM(SingletonEx<DataMgr>.instance.user.token);
        this.ui_skillExpNum.text = SingletonEx<DataMgr>.instance.user.skillExp.ToString();

	}

	void disSelectedHero()
	{
        if (skillModel == null)
        {
            ui_heroCard.gameObject.SetActive(false);
        }
        else
        {
			ui_heroCard.gameObject.SetActive(true);
		}
	}

    /// <summary>
    /// The cost is read from the anything table at the hero's rank plus 92; for example, rank 3
    /// reads entry 95. With no selection or no table entry the cost is 0. isCanDecompose needs
    /// coins strictly above the cost, so 500 coins against a cost of 500 gives false.
    /// </summary>
    void disDecomposeButton()
    {
        if (skillModel == null)
        {
            ui_costGoldNum.text = "0";
			setButton(ui_decomposeButton, true);
        }
        else
        {
			int value = 0;
			if(curSelectHeroId > 0)
			{
                t_herolistBean herolistBean = BeanFactory.getHerolistBean(SingletonEx<DataMgr>.instance.getHero(curSelectHeroId).cId);
				if (herolistBean != null)
				{
					t_anythingBean anythingBean = BeanFactory.getAnythingBean(herolistBean.rank + 92);
					if (anythingBean != null)
					{
						value = anythingBean.value;
					}
				}
			}
			this.ui_costGoldNum.text = value.ToString();

			isCanDecompose = SingletonEx<DataMgr>.instance.user.Coin > value;
			setButton(ui_decomposeButton, !isCanDecompose);
        }
    }

	void setButton(Button btn, bool isGray = false)
	{
        ui_decomposeButton.transform.FindChild("Text").GetComponent<Text>().text = BeanFactory.getLanguageContent(10214);
		btn.gameObject.setToGrayIncludeChilds<Image>(isGray);
		btn.interactable = !isGray;
	}
	#region skillInfo

	void disSkillInfo()
	{
		disTop();
		disMiddle();
    }

	void disTop()
	{
		disSkillImage();

		ui_skillTypeContent.text = skillModel.skillConfig.triggerTypeText;
		ui_targetTypeContent.text = skillModel.skillConfig.targetText;
		// chance is stored in hundredths of a percent; for example, 2550 shows as "25.5%".
		ui_probabilityContent.text = (skillModel.skillConfig.chance / 100.0f).ToString() + "%";
		ui_qualityContent.text = ToolsEx.getSkillQualityColorName(skillModel.skillConfig.quality);
		ui_skillNameText.text = ToolsEx.getColorTextWithColor(skillModel.skillConfig.name, ToolsEx.getSkillQualityColor(skillModel.skillConfig.quality));
		disStudySoldierList();
	}

	void disSkillImage()
	{
		SingletonTemplate<Res>.Singleton.SetImageSprite(ui_skillImage, skillModel.skillPic);
		SingletonTemplate<Res>.Singleton.SetImageSprite(ui_skillQualityImage, skillModel.skillQualityPic);

		// The study ring appears only while rate is below 100. Its fill is 1 - rate/100, so a rate
		// of 40 gives 0.6, and the preview fill starts at 0.
		if(skillModel.skillInfo != null && skillModel.skillInfo.rate < 100)
		{
			ui_studyPercentGroup.gameObject.SetActive(true);
			float rateNum = skillModel.skillInfo.rate / 100f;
			ui_studyPercentNum.text = skillModel.skillInfo.rate.ToString() + "%";
			ui_studyPercentImage.fillAmount = 1 - rateNum;
			ui_studyPreviewPercentImage.fillAmount = 0;
            ui_studyPreviewPercentImage.transform.setLocalRotationZ(Mathf.Rad2Deg * skillModel.skillInfo.rate);
		}
		else
		{
            ui_studyPercentGroup.gameObject.SetActive(false);
		}

		// skillPool shows "-/limit" until the rate reaches 100, then learned heroes over the
		// limit; for example, 3 learned with a limit of 5 shows "3/5".
		switch(skillModel.modelType)
		{
			case SkillModelType.config:
				ui_numText.text = "Lv." + skillModel.skillConfig.level.ToString();
				break;

			case SkillModelType.skillPool:
				if(skillModel.skillInfo.rate < 100)
				{
					ui_numText.text = "-/" + skillModel.skillResearch.learnLimit.ToString();
				} else {
					ui_numText.text = skillModel.skillInfo.learnHeroIdList.Count + "/" + skillModel.skillResearch.learnLimit.ToString();
				}
				break;

			case SkillModelType.userHeroSkill:
                ui_numText.text = "Lv." + skillModel.skillConfig.level.ToString();
                break;
		}
	}

    void setPreviewPercent(float percent)
	{
		ui_studyPreviewPercentImage.fillAmount = percent;
	}

	/// <summary>
	/// Only existing children are reused, so the child count caps how many soldier types can show,
	/// and extra children are hidden. getOrAddComponent makes sure each child has an Image before
	/// its sprite is set.
	/// </summary>
	void disStudySoldierList()
	{
		int childCount = ui_studySoldierView.childCount;
		for(int i = 0 ; i < childCount; i++)
		{
			Transform child = ui_studySoldierView.GetChild(i);
			if(i < skillModel.UseSoldierTypes.Count)
			{
			    child.gameObject.SetActive(true);
				Image tempImage = child.gameObject.getOrAddComponent<Image>();
				t_iconListBean iconNameBean = BeanFactory.getIconNameBeanOfSoldierType(skillModel.UseSoldierTypes[i]);
				if(iconNameBean != null)
				{
					SingletonTemplate<Res>.Singleton.SetImageSprite(tempImage, iconNameBean.pic);
				}
			}
			else
			{
				child.gameObject.SetActive(false);
			}

		}

		reDisStudySoldierListView();
	}

    /// <summary>
    /// Keeps the scroll offset across the relayout. It then turns off vertical scrolling and sizes
    /// the list to its content, so every icon shows without scrolling.
    /// </summary>
    void reDisStudySoldierListView()
    {
        UIScrollRectEx listView = ui_studySoldierListView;
        float curOffset = listView.GetOffset();
        listView.ReListChildern();
        listView.Reposition(false, true);
        listView.GotoOffset(curOffset);
        listView.gameObject.getComponent<ScrollRect>().vertical = false;
		listView.GetComponent<RectTransform>().sizeDelta = listView.ContentView.GetComponent<RectTransform>().sizeDelta;
    }

	void disMiddle()
	{
		ui_skillDesContent.text = skillModel.EffectText;
	}

	#endregion

	#region heroList

	/// <summary>
	/// Takes every owned hero whose list entry has a makeSkill, so each hero's entry must exist. It
	/// sorts them with the controller comparator, draws them, and swaps to the recruit button when
	/// none qualify.
	/// </summary>
	void disHeroList()
	{
        heroList.Clear();
        foreach (Hero hero in SingletonEx<DataMgr>.instance.heroDic.Values)
		{
            t_herolistBean heroListBean = BeanFactory.getHerolistBean(hero.cId);
            if(heroListBean.makeSkill > 0)
            {
				heroList.Add(hero);
            }
		}

        heroList.Sort(SingletonEx<DecomposeSkillCtr>.instance.SortHeroInfoByStatusAndStar);

		refreshHeroListView();
		if (heroList.Count > 0)
		{
			isDisplayHero(true);
		}
		else
		{
			isDisplayHero(false);
		}

	}

	void isDisplayHero(bool isDisplay)
	{
		ui_HerosScrollView.gameObject.SetActive(isDisplay);
		ui_SkipToZhaomu.gameObject.SetActive(!isDisplay);
	}

    /// <summary>
    /// Clones the slot card into the list. Its drop target is the selected panel, which leads to
    /// onDropUp, and it is added to the pool that getDragHero searches.
    /// </summary>
    public DragHeroItem createHeroCardCell()
	{
		GameObject heroItemGameObj = GameObject.Instantiate<GameObject>(ui_heroCard.gameObject);
		heroItemGameObj.transform.SetParent(ui_HerosCardsContent);
		heroItemGameObj.transform.localScale = Vector3.one;
		heroItemGameObj.transform.localPosition = Vector3.zero;
        heroItemGameObj.SetActive(true);

		DragHeroItem ret = new DragHeroItem();
		ret.DoStart(heroItemGameObj, true);
        ret.drag.One2OneDrop = ui_selectedDropPanel.GetComponent<Image>() as Image;
        ret.drag.onComplateOrCancel = OnDragCompleteOrCancel;
        ret.onDrag = onDrag;
		ret.ui_HeroItem.pScroll = ui_HerosScrollView; 


        heroCellList.Add(ret);

		return ret;
	}

	/// <summary>
	/// Choosing the current hero again does nothing. The skill model is built here the same way
	/// DecomposeSkillModel.setModel builds it, but the controller's Model is left unchanged, so a
	/// later refresh() brings back the model's hero.
	/// </summary>
	public void SelectItem(long heroId)
	{
        if (heroId == curSelectHeroId)
        {
            return;
        }

        unCheckItem(curSelectHeroId);

        SkillModel newSkillModel = null;

		if(heroId > 0)
		{
            t_herolistBean heroListBean = BeanFactory.getHerolistBean(SingletonEx<DataMgr>.instance.getHero(heroId).cId);
			if (heroListBean != null && heroListBean.makeSkill > 0)
			{
				newSkillModel = new SkillModel(heroListBean.makeSkill, -1);
			}
		}


		curSelectHeroId = heroId;
		checkItem(curSelectHeroId);

		setCurSkillModel(newSkillModel);

		decomposeHero.gameObject.SetActive(true);
        decomposeHero.updateData(curSelectHeroId);
	}

	public void checkItem(long heroId)
	{
		DragHeroItem dragHeroItem = getDragHero(heroId);
		if(dragHeroItem != null)
		{
			dragHeroItem.IsCheck = true;
		}
	}

	public void unCheckItem(long heroId)
	{
		DragHeroItem dragHeroItem = getDragHero(heroId);
		if(dragHeroItem != null)
		{
			dragHeroItem.IsCheck = false;
		}
	}

	public void clearSelectHeroData()
	{
		unCheckItem(curSelectHeroId);
		curSelectHeroId = -1;

        setCurSkillModel(null);

		decomposeHero.gameObject.SetActive(false);
	}

    /// <summary>
    /// A linear search over the pooled cells that returns null when no cell holds the id; callers
    /// skip the check mark in that case.
    /// </summary>
    public DragHeroItem getDragHero(long heroId)
	{
		foreach(DragHeroItem hero in heroCellList)
        {
			if(hero.HeroId == heroId)
			{
				return hero;
			}
        }
        return null;
	}

	/// <summary>
	/// Reuses pooled cells by index, creates any that are missing, and hides and unchecks the
	/// surplus. Layout runs once and is then closed. The content width is set to the last card's x
	/// plus half its width; for example, x 900 and width 200 give 1000.
	/// </summary>
	public void refreshHeroListView()
	{


		ui_HerosCardsContent.GetComponent<ZUIGridLayoutGroup>().AutoLayout = true;
		ui_HerosCardsContent.GetComponent<ZUIContentSizeFitter>().AutoLayout = true;

		for (int i = 0; i < heroList.Count; i++)
		{
			DragHeroItem item = null;
			if (i < heroCellList.Count)
			{
				item = heroCellList[i];
				item.gameObject.SetActive(true);
			}
			else
			{
				item = createHeroCardCell();
			}

            item.updateData(heroList[i].uId);

            if (heroList[i].uId == curSelectHeroId && curSelectHeroId > 0)
			{
				item.IsCheck = true;
			}
			else
			{
				item.IsCheck = false;
			}

		}
		for (int j = heroList.Count; j < heroCellList.Count; j++)
		{
			heroCellList[j].IsCheck = false;
			heroCellList[j].gameObject.SetActive(false);
		}
		if (heroList.Count > 0)
		{
			ui_HerosCardsContent.GetComponent<ZUIGridLayoutGroup>().SetLayoutAndClose();
			ui_HerosCardsContent.GetComponent<ZUIContentSizeFitter>().SetLayoutAndClose();

			Transform lastItem = heroCellList[heroList.Count - 1].gameObject.transform;
			Vector3 lastItemPosition = lastItem.localPosition;
			Vector2 lastItemSize = lastItem.gameObject.GetComponent<RectTransform>().sizeDelta;
			ui_HerosCardsContent.GetComponent<RectTransform>().sizeDelta = new Vector2(lastItemPosition.x + lastItemSize.x * 0.5f, ui_HerosCardsContent.GetComponent<RectTransform>().sizeDelta.y);
		}

	}


	private void destroyHeroCells()
	{
		foreach(DragHeroItem item in heroCellList)
		{
			item.reset();
            GameObject.DestroyImmediate(item.gameObject);
		}
		heroCellList.Clear();
	}

	/// <summary>
	/// Leaves the view with no listeners, hidden drop panels and an empty list, ready for
	/// updateData to rebuild it.
	/// </summary>
	private void reset()
	{
		removeListeners();
		setDropEnable(false);
		heroList.Clear();
		destroyHeroCells();
	}
	#endregion

	#region drag and drop event
	/// <summary>
	/// Any drag, from the slot or from the list, shows both drop panels; OnDragCompleteOrCancel and
	/// a successful drop hide them again.
	/// </summary>
	private void onDrag(DragHeroItem item)
    {
		setDropEnable(true);
    }

	void OnDragCompleteOrCancel()
	{
		this.setDropEnable(false);
	}

	void setDropEnable(bool isEnable)
	{
		ui_selectedDropPanel.gameObject.SetActive(isEnable);
        ui_heroDropPanel.gameObject.SetActive(isEnable);
	}

	/// <summary>
	/// customData carries the dragged hero's uId. A hero in a troop, holding a second or wake
	/// skill, or protected is refused with a notice, checked in that order. These are the same
	/// conditions the comparator uses to push heroes to the end of the list.
	/// </summary>
	void onDropUp(object customData)
	{
        Debug.LogError("替换一个英雄");

		Hero testHeroInfo = SingletonEx<DataMgr>.instance.getHero((long)customData);

        if(testHeroInfo.troopId > 0){
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10185), 2.0f,true);

        }else if((testHeroInfo.secondSkillCId > 0) || (testHeroInfo.wakeSkillCId > 0)){
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10186), 2.0f,true);

        }else if(testHeroInfo.@protected){
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10187), 2.0f,true);

        }else{
            SelectItem((long)customData);

            setDropEnable(false);
        }
	}

	/// <summary>
	/// Dropping the slot card back onto the hero panel empties the slot.
	/// </summary>
	void onDropDown(object customData)
	{
        Debug.LogError("放下一个英雄");

		clearSelectHeroData();
		setDropEnable(false);
	}

	#endregion

	#region  数据监听

	/// <summary>
	/// Acts only when the updated skill is the base of the skill shown. It flags the list for
	/// refresh, closes this scene and opens the research view with the new skill info.
	/// </summary>
	void onSkillUpdate(BaseEvent evt)
	{
		SkillInfo skillInfo = evt.Data as SkillInfo;
		if (skillInfo.cId == skillModel.skillConfig.baseId)
		{
            Debug.LogError("拆解技能成功");

            isShouldRefreshListView = true;

			Singleton<SceneManagerEx>.instance.PopScene(StrFixedScene.Scene_DecomposeSkillView);
            SingletonEx<YanJiuSkillCtr>.instance.show(skillInfo);

		}
	}
	#endregion
    void OnBack()
    {
		if (isShouldRefreshListView)
		{
			GlobalED.dispatchEvent(EventId.onRefreshSkillListView, null);
        }
		Singleton<SceneManagerEx>.instance.PopScene(StrFixedScene.Scene_DecomposeSkillView);

    }

    /// <summary>
    /// The confirm text changes when the hero can use its wake skill. Without enough gold only a
    /// notice is shown; otherwise onOkDecompose sends the request, and success arrives through
    /// onSkillUpdate.
    /// </summary>
    void onDecompose()
    {
		string title = BeanFactory.getLanguageContent(30085);
		string desc = "是否拆解技能";
		Hero testHeroInfo = SingletonEx<DataMgr>.instance.getHero(curSelectHeroId);
		if(testHeroInfo.canUseWakeSkill){
            desc = BeanFactory.getLanguageContent(10189);
        }
        if (!isCanDecompose)
        {
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(20056), 2.0f, true);
        }
        else
        {
            SingletonEx<CommonCtr>.instance.ShowThirdView<string>(title, desc, PopupType.DoubleBtn, null, onOkDecompose, null, null, null);
        }
    }

    void onOkDecompose()
    {
		SingletonEx<ReqCtr>.instance.reqBreakHeroForSkill(this.curSelectHeroId);
    }

	void onTip()
    {
		SingletonEx<CommonCtr>.instance.showTextTipWithNOBtn(19815009, 19815021);
    }

    void onPay()
    {
    }


}
