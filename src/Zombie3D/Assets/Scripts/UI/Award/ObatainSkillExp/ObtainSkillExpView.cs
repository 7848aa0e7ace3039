/*
 * Lets the player pick up to ten heroes from the roster by dragging or auto-selection, then pay
 * gold or diamonds to break them into skill experience. OnLoadCompleted runs init, which wires
 * drop panels, the quality tabs and listeners, and then updateData, which rebuilds the roster
 * cells from DataMgr and restores the checked state of selected heroes. Every change to the
 * selection goes through addSelectHeroCell or removeSelectHeroCell, which then recompute the
 * expected experience and the gold and diamond costs. A pay button sends reqBreakHeroForExp. The
 * onUpdateHeroList event that follows shows the gained amount and rebuilds the view.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using DG.Tweening;
using Message;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Util;

public class ObtainSkillExpView : UIView<ObtainSkillExpView>
{
	/// <summary>
	/// Upper bound on selected heroes, used by the counter text and by auto-select; onDropUp checks
	/// its own literal 10.
	/// </summary>
	private int MaxSelectNum = 10;

	/// <summary>
	/// Set to true in init; nothing in this class reads it.
	/// </summary>
	private bool isFirstDisPanelTag = true;

	public Transform ui_ObtainSkillExpView;

	public Text ui_TitleText;

	public Button ui_BackButton;

	public Button ui_payButton;

	public Image ui_goldImage;

	public Text ui_goldNum;

	public Image ui_diamondImage;

	public Text ui_diamondNum;

	public Image ui_skillImage;

	public Text ui_skillExpNum;

	public Text ui_skillExpNumChangeText;

	public Transform ui_heroCard;

	public Transform ui_selectedHerosScrollView;

	public Transform ui_selectedHerosCardsContent;

	public ZUIDrop ui_selectedDropPanel;

	public Text ui_obtainSkillTitle;

	public Text ui_goldExpText;

	public Text ui_diamondText;

	public Button ui_goldButton;

	public Button ui_diamondButton;

	public ScrollRect ui_HerosScrollView;

	public Transform ui_HerosCardsContent;

	public ZUIDrop ui_heroDropPanel;

	public Button ui_SkipToZhaomu;

	public Text ui_NoheroText;

	public Text ui_selectNumText;

	public Button ui_autoSelectButton;

	public Button ui_qualityButton;

	public Button ui_selectQualityImage;

	public ZUITable ui_PanelTag;

	public Text ui_quality1Text;

	public Text ui_quality2Text;

	public Text ui_quality3Text;

	public Transform ui_TagBgImage;

	public Text ui_tipText;

	/// <summary>
	/// OnBack dispatches onRefreshSkillListView only when this is true. It is reset to false on
	/// every load.
	/// </summary>
	public bool isShouldRefreshListView;

	/// <summary>
	/// Currency of the last break request. onHeroListUpdate uses it to choose between the plain and
	/// the multiplied experience gain.
	/// </summary>
	private EnumPayType curPayType = EnumPayType.gold;

	private DragHeroItem dragHero;

	/// <summary>
	/// Handle of the delayed call that re-enables the quality buttons, kept so the callback can
	/// stop its own coroutine.
	/// </summary>
	private long btnEnable;

	private int costGold;

	private int costDiamond;

	/// <summary>
	/// Ranks that auto-select accepts. onTableChanged replaces it: tab 0 gives {1}, tab 1 gives
	/// {1,2}, tab 2 gives {1,2,3}.
	/// </summary>
	private int[] curSelectQuatilys;

	/// <summary>
	/// iTween RotateBy multiplies these by 360, so each turns the quality arrow half a revolution
	/// around z, one way or back.
	/// </summary>
	private Vector3 backRoate = new Vector3(0f, 0f, 0.5f);

	private Vector3 forwardRoate = new Vector3(0f, 0f, -0.5f);

	private bool isDisplayPanelTag;

	/// <summary>
	/// Cells of the roster list, one per hero, in display order.
	/// </summary>
	private List<DragHeroItem> heroCells;

	/// <summary>
	/// Cells in the selected panel. Their HeroIds are the heroes that will be sent for breaking.
	/// </summary>
	private List<DragHeroItem> selectHeroCells;

	/// <summary>
	/// Reused buffer returned by getUsableHerosByQuality. Each call clears and refills it, so a
	/// caller's earlier result changes too.
	/// </summary>
	private List<Hero> usableList;

	/// <summary>
	/// Total skillPoint of the current selection, cached by handleCurPreProgress for the gain flash
	/// after a break.
	/// </summary>
	private int curPercent;

	/// <summary>
	/// Showing or hiding the quality tab panel always toggles its background image as well, so the
	/// two stay in step.
	/// </summary>
	public bool IsDisplayPanelTag
	{
		get
		{
			return this.isDisplayPanelTag;
		}
		set
		{
			this.isDisplayPanelTag = value;
			this.ui_PanelTag.gameObject.SetActive(this.isDisplayPanelTag);
			this.ui_TagBgImage.gameObject.SetActive(this.isDisplayPanelTag);
		}
	}

	protected override void OnLoadCompleted()
	{
		base.OnLoadCompleted();
		base.AutoSetGoProperty(this);
		// Registers this view with its controller before init, so the controller can reach it
		// while the view loads.
		SingletonEx<ObtainSkillExpCtr>.instance.view = this;
		base.RootObject.SetActive(true);
		this.ui_ObtainSkillExpView.gameObject.getComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;
		this.ui_NoheroText.text = BeanFactory.getLanguageContent(10235);
		this.ui_TitleText.text = BeanFactory.getLanguageContent(30074);
		this.isShouldRefreshListView = false;
		this.init();
		// Starts at rank 1 only, matching tab index 0 that init selects.
		this.curSelectQuatilys = new int[]
		{
			1
		};
		// Runs after init, because it needs the lists and cells that init creates.
		this.updateData();
		Res.Singleton.SetImageSprite(this.ui_goldImage, BeanFactory.getIconNameBeanById(6).pic);
		Res.Singleton.SetImageSprite(this.ui_diamondImage, BeanFactory.getIconNameBeanById(7).pic);
		Res.Singleton.SetImageSprite(this.ui_skillImage, BeanFactory.getIconNameBeanById(20).pic);
	}

	public void init()
	{
		this.heroCells = new List<DragHeroItem>();
		this.selectHeroCells = new List<DragHeroItem>();
		this.usableList = new List<Hero>();
		this.ui_heroCard.gameObject.SetActive(false);
		this.IsDisplayPanelTag = false;
		this.isFirstDisPanelTag = true;
		// Tapping any tab closes the tab panel. onTableChanged, registered below, does the quality
		// update itself.
		this.ui_PanelTag.onTapIndexCallBack = new Action<int>(this.onSelectTable);
		Res.Singleton.SetImageSprite(this.ui_goldButton.transform.FindChild("Image").GetComponent<Image>(), BeanFactory.getIconNameBeanById(6).pic);
		this.ui_goldButton.transform.FindChild("Text").GetComponent<Text>().text = "0";
		Res.Singleton.SetImageSprite(this.ui_diamondButton.transform.FindChild("Image").GetComponent<Image>(), BeanFactory.getIconNameBeanById(7).pic);
		this.ui_diamondButton.transform.FindChild("Text").GetComponent<Text>().text = "0";
		this.ui_autoSelectButton.transform.FindChild("Text").GetComponent<Text>().text = BeanFactory.getLanguageContent(30096);
		this.ui_obtainSkillTitle.text = BeanFactory.getLanguageContent(30095);
		this.ui_goldExpText.text = "0";
		this.ui_diamondText.text = "0 x2";
		this.ui_tipText.text = BeanFactory.getLanguageContent(30098);
		this.ui_quality1Text.text = BeanFactory.getLanguageContent(30100);
		this.ui_quality2Text.text = BeanFactory.getLanguageContent(30101);
		this.ui_quality3Text.text = BeanFactory.getLanguageContent(30102);
		// A roster card dropped on the selected panel adds that hero. A selected card dropped back
		// on the roster panel removes it.
		this.ui_selectedDropPanel.OnDropHandler = new Action<object>(this.onDropUp);
		this.ui_heroDropPanel.OnDropHandler = new Action<object>(this.onDropDown);
		this.ui_PanelTag.AddChangeIndexCallback(new Action<int>(this.onTableChanged));
		this.ui_PanelTag.SetCurrentIndex(0);
		this.addListeners();
	}

	private void addListeners()
	{
		// Removes first so repeated calls, such as the one in every updateData, do not stack
		// duplicate handlers. Equal delegates for the same method and target match on removal.
		this.removeListeners();
		GlobalED.addListener(EventId.onRoleDataUpdate, new Action<BaseEvent>(this.onRoleDataUpdate));
		GlobalED.addListener(EventId.onUpdateHeroList, new Action<BaseEvent>(this.onHeroListUpdate));
		this.ui_BackButton.onClick.AddListener(new UnityAction(this.OnBack));
		this.ui_payButton.onClick.AddListener(new UnityAction(this.onPay));
		this.ui_autoSelectButton.onClick.AddListener(new UnityAction(this.onAutoSelectHero));
		this.ui_goldButton.onClick.AddListener(new UnityAction(this.onGoldObtainSkillExp));
		this.ui_diamondButton.onClick.AddListener(new UnityAction(this.onDiamondObtainSkillExp));
		this.ui_qualityButton.onClick.AddListener(new UnityAction(this.onQualitySelect));
		this.ui_selectQualityImage.onClick.AddListener(new UnityAction(this.onQualitySelect));
		this.ui_SkipToZhaomu.onClick.AddListener(new UnityAction(this.skipToZhaomu));
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		this.removeListeners();
	}

	private void removeListeners()
	{
		GlobalED.removeListener(EventId.onRoleDataUpdate, new Action<BaseEvent>(this.onRoleDataUpdate));
		GlobalED.removeListener(EventId.onUpdateHeroList, new Action<BaseEvent>(this.onHeroListUpdate));
		this.ui_BackButton.onClick.RemoveListener(new UnityAction(this.OnBack));
		this.ui_payButton.onClick.RemoveListener(new UnityAction(this.onPay));
		this.ui_autoSelectButton.onClick.RemoveListener(new UnityAction(this.onAutoSelectHero));
		this.ui_goldButton.onClick.RemoveListener(new UnityAction(this.onGoldObtainSkillExp));
		this.ui_diamondButton.onClick.RemoveListener(new UnityAction(this.onDiamondObtainSkillExp));
		this.ui_qualityButton.onClick.RemoveListener(new UnityAction(this.onQualitySelect));
		this.ui_selectQualityImage.onClick.RemoveListener(new UnityAction(this.onQualitySelect));
		this.ui_SkipToZhaomu.onClick.RemoveListener(new UnityAction(this.skipToZhaomu));
	}

	/// <summary>
	/// Asks for confirmation before leaving for the hero recruit scene. onSure does the scene
	/// change.
	/// </summary>
	private void skipToZhaomu()
	{
		SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(10066), BeanFactory.getLanguageContent(10236), PopupType.DoubleBtn, null, new UnityAction(this.onSure), null, null, null);
	}

	private void onSure()
	{
		Singleton<SceneManagerEx>.instance.ReplaceScene(StrFixedScene.Scene_RecruitHero, typeof(SceneNormal));
	}

	/// <summary>
	/// Both drop panels are active only while a card is being dragged, so they do not catch input
	/// at other times.
	/// </summary>
	private void setDropEnable(bool isEnable)
	{
		this.ui_selectedDropPanel.gameObject.SetActive(isEnable);
		this.ui_heroDropPanel.gameObject.SetActive(isEnable);
	}

	/// <summary>
	/// Clears the whole selection, including the matching roster cells. Listeners are removed here
	/// and added back by the caller.
	/// </summary>
	private void reset()
	{
		this.setDropEnable(false);
		this.removeListeners();
		this.destroyAllSelectHeroCell();
	}

	/// <summary>
	/// disHeroList rebuilds every roster cell unchecked. The nested loop then re-checks the cells
	/// of heroes still selected (the mismatched-pair branch calls checkHeroCell with the selected
	/// id), and it drops selected heroes that are now protected. When no selected hero turned out
	/// protected, reset clears the entire selection. Listeners, currency labels, the expected gain
	/// and the costs are refreshed last.
	/// </summary>
	public void updateData()
	{
		bool flag = true;
		List<Hero> curAllHeros = this.getCurAllHeros();
		this.disHeroList(curAllHeros);
		for (int i = 0; i < curAllHeros.Count; i++)
		{
			for (int j = 0; j < this.selectHeroCells.Count; j++)
			{
				Hero hero = curAllHeros[i];
				DragHeroItem dragHeroItem = this.selectHeroCells[j];
				if (hero.uId == dragHeroItem.HeroId)
				{
					if (hero.@protected)
					{
						flag = false;
						this.removeSelectHeroCell(new long[]
						{
							dragHeroItem.HeroId
						});
					}
				}
				else
				{
					this.checkHeroCell(dragHeroItem.HeroId);
				}
			}
		}
		if (flag)
		{
			this.reset();
		}
		this.addListeners();
		this.refreshGold();
		this.setCurObtainSkillExp();
		this.disAutoSelectPanel();
	}

	/// <summary>
	/// Sorts the list returned by DataMgr in place, using SortHero.
	/// </summary>
	private List<Hero> getCurAllHeros()
	{
		List<Hero> allHeros = SingletonEx<DataMgr>.instance.getAllHeros();
		allHeros.Sort(new Comparison<Hero>(this.SortHero));
		return allHeros;
	}

	/// <summary>
	/// A hero qualifies only when it is unprotected, outside any troop, has no second or wake
	/// skill, and is not already selected. Its config rank must also appear in quality. Passing no
	/// ranks falls back to Const.heroQualitys. Heroes with no herolist config are skipped.
	/// </summary>
	public List<Hero> getUsableHerosByQuality(params int[] quality)
	{
		if (quality.Length <= 0)
		{
			quality = Const.heroQualitys;
		}
		this.usableList.Clear();
		List<Hero> allHeros = this.getCurAllHeros();
		using (List<Hero>.Enumerator enumerator = allHeros.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				Hero hero = enumerator.Current;
				if (!hero.@protected && !hero.isHeroInTroop() && hero.secondSkillCId <= 0 && hero.wakeSkillCId <= 0 && !this.isInSelectedHero(hero.uId))
				{
					t_herolistBean herolistBean = BeanFactory.getHerolistBean(hero.cId);
					if (herolistBean != null)
					{
						int[] array = quality;
						for (int i = 0; i < array.Length; i++)
						{
							int num = array[i];
							if (num == herolistBean.rank)
							{
								this.usableList.Add(hero);
								break;
							}
						}
					}
				}
			}
		}
		return this.usableList;
	}

	private bool isInSelectedHero(long heroId)
	{
		using (List<DragHeroItem>.Enumerator enumerator = this.selectHeroCells.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				DragHeroItem current = enumerator.Current;
				if (current.HeroId == heroId)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Each branch sets num from item1's point of view and the result is negated. The effective
	/// order is: heroes not in a troop before those in one, then unprotected before protected, then
	/// ascending rank, exp, cost, t_id and uId. Example: unprotected heroes of rank 3 and rank 1
	/// give num -1 then return 1, so the rank 1 hero sorts first. Auto-select therefore takes the
	/// lowest heroes first.
	/// </summary>
	public int SortHero(Hero item1, Hero item2)
	{
		int num = 0;
		if (item1.isHeroInTroop() && !item2.isHeroInTroop())
		{
			num = -1;
		}
		else if (!item1.isHeroInTroop() && item2.isHeroInTroop())
		{
			num = 1;
		}
		else if (item1.@protected && !item2.@protected)
		{
			num = -1;
		}
		else if (!item1.@protected && item2.@protected)
		{
			num = 1;
		}
		else
		{
			t_herolistBean herolistBean = BeanFactory.getHerolistBean(item1.cId);
			t_herolistBean herolistBean2 = BeanFactory.getHerolistBean(item2.cId);
			if (herolistBean.rank > herolistBean2.rank)
			{
				num = -1;
			}
			else if (herolistBean.rank < herolistBean2.rank)
			{
				num = 1;
			}
			else if (item1.exp > item2.exp)
			{
				num = -1;
			}
			else if (item1.exp < item2.exp)
			{
				num = 1;
			}
			else if (herolistBean.cost > herolistBean2.cost)
			{
				num = -1;
			}
			else if (herolistBean.cost < herolistBean2.cost)
			{
				num = 1;
			}
			else if (herolistBean.t_id > herolistBean2.t_id)
			{
				num = -1;
			}
			else if (herolistBean.t_id < herolistBean2.t_id)
			{
				num = 1;
			}
			else if (item1.uId > item2.uId)
			{
				num = -1;
			}
			else if (item1.uId < item2.uId)
			{
				num = 1;
			}
			else
			{
				num = 0;
			}
		}
		return -num;
	}

	public void refreshGold()
	{
		// Coin and token go through the K/M shortener; skill experience is shown in full.
		this.ui_goldNum.text = ToolsEx.intTransformStringKTM(SingletonEx<DataMgr>.instance.user.Coin);
		this.ui_diamondNum.text = ToolsEx.intTransformStringKTM(SingletonEx<DataMgr>.instance.user.token);
		this.ui_skillExpNum.text = SingletonEx<DataMgr>.instance.user.skillExp.ToString();
	}

	private DragHeroItem getSelectHeroCell(long heroId)
	{
		for (int i = 0; i < this.selectHeroCells.Count; i++)
		{
			if (heroId == this.selectHeroCells[i].HeroId)
			{
				return this.selectHeroCells[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Ids already selected are ignored, so duplicate drops or auto-select ids never create a
	/// second cell.
	/// </summary>
	private void addSelectHeroCell(params long[] heroIds)
	{
		long[] array = heroIds;
		for (int i = 0; i < array.Length; i++)
		{
			long num = array[i];
			DragHeroItem selectHeroCell = this.getSelectHeroCell(num);
			if (selectHeroCell == null)
			{
				this.selectHeroCells.Add(this.createSelectHeroCell(num));
				this.checkHeroCell(num);
			}
		}
		this.setCurObtainSkillExp();
	}

	/// <summary>
	/// The roster cell is unchecked even when no selected cell matched the id.
	/// </summary>
	private void removeSelectHeroCell(params long[] heroIds)
	{
		long[] array = heroIds;
		for (int i = 0; i < array.Length; i++)
		{
			long num = array[i];
			DragHeroItem selectHeroCell = this.getSelectHeroCell(num);
			if (selectHeroCell != null)
			{
				selectHeroCell.destorySelf();
				this.selectHeroCells.Remove(selectHeroCell);
			}
			this.unCheckHeroCell(num);
		}
		this.setCurObtainSkillExp();
	}

	/// <summary>
	/// Auto layout is switched on while the cells are created, then applied once and closed. The
	/// content width becomes the last cell's x plus half its width, so a last cell at x 900 with
	/// width 160 gives 980. The displayed order comes from AwakHeroCtr's comparator, not SortHero.
	/// </summary>
	private void disHeroList(List<Hero> heroList)
	{
		this.destroyHeroCells();
		this.ui_HerosCardsContent.GetComponent<ZUIGridLayoutGroup>().AutoLayout = true;
		this.ui_HerosCardsContent.GetComponent<ZUIContentSizeFitter>().AutoLayout = true;
		heroList.Sort(new Comparison<Hero>(SingletonEx<AwakHeroCtr>.instance.SortHeroInfoByStatusAndStar));
		for (int i = 0; i < heroList.Count; i++)
		{
			DragHeroItem item = this.createHeroCell(heroList[i].uId);
			this.heroCells.Add(item);
		}
		if (this.ui_HerosCardsContent.childCount > 0)
		{
			this.ui_HerosCardsContent.GetComponent<ZUIGridLayoutGroup>().SetLayoutAndClose();
			this.ui_HerosCardsContent.GetComponent<ZUIContentSizeFitter>().SetLayoutAndClose();
			Vector3 localPosition = this.ui_HerosCardsContent.GetChild(this.ui_HerosCardsContent.childCount - 1).localPosition;
			Vector2 sizeDelta = this.ui_HerosCardsContent.GetChild(this.ui_HerosCardsContent.childCount - 1).gameObject.GetComponent<RectTransform>().sizeDelta;
			this.ui_HerosCardsContent.GetComponent<RectTransform>().sizeDelta = new Vector2(localPosition.x + sizeDelta.x * 0.5f, this.ui_HerosCardsContent.GetComponent<RectTransform>().sizeDelta.y);
		}
		// With no heroes, the scroll view is hidden and the button leading to the recruit scene is
		// shown instead.
		if (heroList.Count > 0)
		{
			this.isDisplayHero(true);
		}
		else
		{
			this.isDisplayHero(false);
		}
	}

	private void isDisplayHero(bool isDisplay)
	{
		this.ui_HerosScrollView.gameObject.SetActive(isDisplay);
		this.ui_SkipToZhaomu.gameObject.SetActive(!isDisplay);
	}

	/// <summary>
	/// Clones the hidden card template into the selected panel. Its one-to-one drop target is the
	/// roster panel, so it can only be dragged back out.
	/// </summary>
	public DragHeroItem createSelectHeroCell(long heroId)
	{
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.ui_heroCard.gameObject);
		gameObject.transform.SetParent(this.ui_selectedHerosCardsContent);
		gameObject.transform.localScale = Vector3.one;
		gameObject.transform.localPosition = Vector3.zero;
		DragHeroItem dragHeroItem = new DragHeroItem();
		dragHeroItem.DoStart(gameObject, false);
		dragHeroItem.updateData(heroId);
		dragHeroItem.drag.One2OneDrop = this.ui_heroDropPanel.GetComponent<Image>();
		dragHeroItem.drag.onComplateOrCancel = new UnityAction(this.OnDragCompleteOrCancel);
		dragHeroItem.onDrag = new UnityAction<DragHeroItem>(this.onDrag);
		return dragHeroItem;
	}

	private void OnDragCompleteOrCancel()
	{
		this.setDropEnable(false);
	}

	private void onDrag(DragHeroItem item)
	{
		this.setDropEnable(true);
	}

	/// <summary>
	/// Also destroys each selected hero's roster cell and removes it from heroCells, not just the
	/// selected cells.
	/// </summary>
	public void destroyAllSelectHeroCell()
	{
		using (List<DragHeroItem>.Enumerator enumerator = this.selectHeroCells.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				DragHeroItem current = enumerator.Current;
				DragHeroItem heroCell = this.getHeroCell(current.HeroId);
				this.heroCells.Remove(heroCell);
				if (heroCell != null)
				{
					heroCell.destorySelf();
				}
				current.destorySelf();
			}
		}
		this.selectHeroCells.Clear();
		this.setSelectHeroCount();
	}

	private DragHeroItem getHeroCell(long heroId)
	{
		for (int i = 0; i < this.heroCells.Count; i++)
		{
			if (this.heroCells[i].HeroId == heroId)
			{
				return this.heroCells[i];
			}
		}
		return null;
	}

	private void checkHeroCell(long heroId)
	{
		DragHeroItem heroCell = this.getHeroCell(heroId);
		if (heroCell != null)
		{
			heroCell.IsCheck = true;
		}
	}

	private void unCheckHeroCell(long heroId)
	{
		DragHeroItem heroCell = this.getHeroCell(heroId);
		if (heroCell != null)
		{
			heroCell.IsCheck = false;
		}
	}

	private void destroyHeroCell(long heroId)
	{
		DragHeroItem heroCell = this.getHeroCell(heroId);
		if (heroCell != null)
		{
			heroCell.destorySelf();
		}
	}

	private void destroyHeroCells()
	{
		using (List<DragHeroItem>.Enumerator enumerator = this.heroCells.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				DragHeroItem current = enumerator.Current;
				current.destorySelf();
			}
		}
		this.heroCells.Clear();
	}

	/// <summary>
	/// Same cloning as createSelectHeroCell, but the card drops onto the selected panel. pScroll is
	/// passed so that dragging works alongside the roster scroll.
	/// </summary>
	public DragHeroItem createHeroCell(long heroId)
	{
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.ui_heroCard.gameObject);
		gameObject.transform.SetParent(this.ui_HerosCardsContent);
		gameObject.transform.localScale = Vector3.one;
		gameObject.transform.localPosition = Vector3.zero;
		DragHeroItem dragHeroItem = new DragHeroItem();
		dragHeroItem.DoStart(gameObject, false);
		dragHeroItem.updateData(heroId);
		dragHeroItem.drag.One2OneDrop = this.ui_selectedDropPanel.GetComponent<Image>();
		dragHeroItem.drag.onComplateOrCancel = new UnityAction(this.OnDragCompleteOrCancel);
		dragHeroItem.onDrag = new UnityAction<DragHeroItem>(this.onDrag);
		dragHeroItem.ui_HeroItem.pScroll = this.ui_HerosScrollView;
		dragHeroItem.heroItem.isShowStatus(true);
		return dragHeroItem;
	}

	private void disAutoSelectPanel()
	{
		this.setSelectHeroCount();
	}

	/// <summary>
	/// The diamond label shows the same base gain times the value of config 106. For example, a
	/// base gain of 80 with a value of 2 reads "+80x2".
	/// </summary>
	private void setCurObtainSkillExp()
	{
		int num = this.handleCurPreProgress();
		this.ui_goldExpText.text = "+" + num.ToString();
		this.ui_diamondText.text = string.Concat(new object[]
		{
			"+",
			num,
			"x",
			BeanFactory.getAnythingBean(106).value
		});
		this.setSelectHeroCount();
	}

	/// <summary>
	/// Sums the skillPoint of each selected hero's config. Heroes worth 30 and 50 give 80, and an
	/// empty selection gives 0.
	/// </summary>
	private int handleCurPreProgress()
	{
		int num = 0;
		using (List<DragHeroItem>.Enumerator enumerator = this.selectHeroCells.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				DragHeroItem current = enumerator.Current;
				num += current.HeroConfig.skillPoint;
			}
		}
		this.curPercent = num;
		return num;
	}

	/// <summary>
	/// Each cost is the count times a per-hero config value (104 for gold, 105 for diamond). With a
	/// value of 500, three heroes cost 1500. A button is enabled only when at least one hero is
	/// selected and the user can afford that cost.
	/// </summary>
	private void setSelectHeroCount()
	{
		int count = this.selectHeroCells.Count;
		this.costGold = count * BeanFactory.getAnythingBean(104).value;
		this.costDiamond = count * BeanFactory.getAnythingBean(105).value;
		if (count > 0)
		{
			this.setGoldButtonEnable(this.costGold <= SingletonEx<DataMgr>.instance.user.Coin);
			this.setDiamondButtonEnable(this.costDiamond <= SingletonEx<DataMgr>.instance.user.token);
		}
		else
		{
			this.setGoldButtonEnable(false);
			this.setDiamondButtonEnable(false);
		}
		this.ui_goldButton.transform.FindChild("Text").GetComponent<Text>().text = this.costGold.ToString();
		this.ui_diamondButton.transform.FindChild("Text").GetComponent<Text>().text = this.costDiamond.ToString();
		this.ui_selectNumText.text = ToolsEx.getColorTextWithColor(BeanFactory.getLanguageContent(30088), ColorEx.yellowNormal) + count.ToString() + "/" + ToolsEx.getColorTextWithColor(this.MaxSelectNum.ToString(), ColorEx.yellowNormal);
	}

	private void onTableChanged(int idx)
	{
		// Tab labels are consecutive language keys starting at 30100. An index outside 0–2 changes
		// the label but leaves the accepted ranks as they were.
		this.ui_qualityButton.transform.FindChild("Text").GetComponent<Text>().text = BeanFactory.getLanguageContent(30100 + idx);
		switch (idx)
		{
		case 0:
			this.curSelectQuatilys = new int[]
			{
				1
			};
			break;
		case 1:
			this.curSelectQuatilys = new int[]
			{
				1,
				2
			};
			break;
		case 2:
			this.curSelectQuatilys = new int[]
			{
				1,
				2,
				3
			};
			break;
		}
	}

	private void onSelectTable(int index)
	{
		this.IsDisplayPanelTag = false;
	}

	/// <summary>
	/// customData carries the dragged hero's uId as a boxed long. Checks run in this order: full
	/// selection, in a troop, extra skills, protected. Each failing check shows its own notice, and
	/// only a hero that passes all of them is added. When full, the notice is shown only if the
	/// hero is not already selected.
	/// </summary>
	private void onDropUp(object customData)
	{
		Debug.LogError("增加一个技能研究英雄");
		if (this.selectHeroCells.Count < 10)
		{
			Hero hero = SingletonEx<DataMgr>.instance.getHero((long)customData);
			if (hero != null)
			{
				if (hero.isHeroInTroop())
				{
					SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10256), 2f, true);
				}
				else if (hero.secondSkillCId > 0 || hero.wakeSkillCId > 0)
				{
					SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10257), 2f, true);
				}
				else if (hero.@protected)
				{
					SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10258), 2f, true);
				}
				else
				{
					this.addSelectHeroCell(new long[]
					{
						(long)customData
					});
					this.checkHeroCell((long)customData);
					this.setDropEnable(false);
				}
			}
		}
		else
		{
			Debug.LogError("研究英雄个数达到上限");
			if (!this.isInSelectedHero((long)customData))
			{
				SingletonEx<CommonCtr>.instance.view.AddNotify("研究英雄个数达到上限", 2f, true);
			}
		}
	}

	private void onDropDown(object customData)
	{
		Debug.LogError("减少一个技能研究英雄");
		this.removeSelectHeroCell(new long[]
		{
			(long)customData
		});
		this.setDropEnable(false);
	}

	/// <summary>
	/// The flash amount is worked out before updateData, which may clear the selection and bring
	/// curPercent back to 0. Gold shows the base gain, and diamond shows the base gain times config
	/// 106.
	/// </summary>
	private void onHeroListUpdate(BaseEvent evt)
	{
		if (this.RootObject != null)
		{
			int num = 0;
			if (this.curPercent > 0)
			{
				EnumPayType enumPayType = this.curPayType;
				if (enumPayType != EnumPayType.gold)
				{
					if (enumPayType == EnumPayType.diamond)
					{
						num = this.curPercent * BeanFactory.getAnythingBean(106).value;
					}
				}
				else
				{
					num = this.curPercent;
				}
			}
			this.showNumTextFlash(num);
			this.updateData();
		}
	}

	/// <summary>
	/// Clones the hidden change text next to the skill experience counter and plays ToolsEx's flash
	/// on the clone. A zero change shows nothing.
	/// </summary>
	private void showNumTextFlash(int changeNum)
	{
		if (changeNum == 0)
		{
			return;
		}
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.ui_skillExpNumChangeText.gameObject);
		gameObject.SetActive(true);
		gameObject.transform.SetParent(this.ui_skillExpNumChangeText.transform.parent);
		gameObject.transform.localScale = Vector3.one;
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.GetComponent<Text>().text = "+" + changeNum;
		ToolsEx.textFlashMake(gameObject.GetComponent<Text>());
	}

	private void onRoleDataUpdate(BaseEvent evt)
	{
		this.refreshGold();
	}

	private void OnBack()
	{
		if (this.isShouldRefreshListView)
		{
			GlobalED.dispatchEvent(EventId.onRefreshSkillListView, null);
		}
		Singleton<SceneManagerEx>.instance.PopScene();
	}

	private void onPay()
	{
	}

	/// <summary>
	/// Fills only the free slots. With 7 usable heroes and 4 already selected, min(7, 10 − 4) = 6
	/// are added. When none qualify, notice 30099 is shown instead.
	/// </summary>
	private void onAutoSelectHero()
	{
		Debug.LogError(string.Concat(new object[]
		{
			"idssss:",
			this.curSelectQuatilys.Length,
			":",
			this.curSelectQuatilys
		}));
		List<long> autoSelectHeroIds = this.getAutoSelectHeroIds();
		if (autoSelectHeroIds.Count > 0)
		{
			int count = Mathf.Min(autoSelectHeroIds.Count, this.MaxSelectNum - this.selectHeroCells.Count);
			autoSelectHeroIds = autoSelectHeroIds.GetRange(0, count);
			this.addSelectHeroCell(autoSelectHeroIds.ToArray());
		}
		else
		{
			SingletonEx<CommonCtr>.instance.view.AddNotify(30099, 2f, true);
		}
	}

	/// <summary>
	/// If any selected hero has canUseWakeSkill set, a confirmation popup appears and the request
	/// waits for its confirm button. Otherwise the request is sent at once. The diamond path below
	/// works the same way.
	/// </summary>
	private void onGoldObtainSkillExp()
	{
		for (int i = 0; i < this.getSelectedHeroIds().Count; i++)
		{
			Hero hero = SingletonEx<DataMgr>.instance.getHero(this.getSelectedHeroIds()[i]);
			if (hero.canUseWakeSkill)
			{
				string title = BeanFactory.getLanguageContent(30095);
				string content = BeanFactory.getLanguageContent(10189);
				SingletonEx<CommonCtr>.instance.ShowThirdView<string>(title, content, PopupType.DoubleBtn, null, new UnityAction(this.onOkGoldObtainSkillExp), null, null, null);
				return;
			}
		}
		this.onOkGoldObtainSkillExp();
	}

	private void onOkGoldObtainSkillExp()
	{
		// Recorded before the request, so the later onUpdateHeroList handler knows which gain to
		// flash.
		this.curPayType = EnumPayType.gold;
		SingletonEx<ReqCtr>.instance.reqBreakHeroForExp(this.getSelectedHeroIds(), EnumPayType.gold);
	}

	private void onDiamondObtainSkillExp()
	{
		for (int i = 0; i < this.getSelectedHeroIds().Count; i++)
		{
			Hero hero = SingletonEx<DataMgr>.instance.getHero(this.getSelectedHeroIds()[i]);
			if (hero.canUseWakeSkill)
			{
				string title = BeanFactory.getLanguageContent(30095);
				string content = BeanFactory.getLanguageContent(10189);
				SingletonEx<CommonCtr>.instance.ShowThirdView<string>(title, content, PopupType.DoubleBtn, null, new UnityAction(this.onOkDiamondObtainSkillExp), null, null, null);
				return;
			}
		}
		this.onOkDiamondObtainSkillExp();
	}

	private void onOkDiamondObtainSkillExp()
	{
		this.curPayType = EnumPayType.diamond;
		SingletonEx<ReqCtr>.instance.reqBreakHeroForExp(this.getSelectedHeroIds(), EnumPayType.diamond);
	}

	/// <summary>
	/// Both toggles are disabled for the 0.5 s rotation and re-enabled by the delayed call, so a
	/// second tap cannot start a new rotation mid-turn.
	/// </summary>
	private void onQualitySelect()
	{
		this.IsDisplayPanelTag = !this.IsDisplayPanelTag;
		this.ui_selectQualityImage.enabled = false;
		this.ui_qualityButton.enabled = false;
		if (this.IsDisplayPanelTag)
		{
			iTween.RotateBy(this.ui_selectQualityImage.gameObject, this.forwardRoate, 0.5f);
		}
		else
		{
			iTween.RotateBy(this.ui_selectQualityImage.gameObject, this.backRoate, 0.5f);
		}
		this.btnEnable = CoroutineManager.Singleton.delayedCall(0.5f, delegate
		{
			this.ui_selectQualityImage.enabled = true;
			this.ui_qualityButton.enabled = true;
			CoroutineManager.Singleton.stopCoroutine(this.btnEnable);
		});
	}

	/// <summary>
	/// A disabled button is also drawn grey, together with its child images.
	/// </summary>
	private void setGoldButtonEnable(bool isEnable)
	{
		this.ui_goldButton.interactable = isEnable;
		this.ui_goldButton.gameObject.setToGrayIncludeChilds<Image>(!isEnable);
	}

	private void setDiamondButtonEnable(bool isEnable)
	{
		this.ui_diamondButton.interactable = isEnable;
		this.ui_diamondButton.gameObject.setToGrayIncludeChilds<Image>(!isEnable);
	}

	private List<long> getSelectedHeroIds()
	{
		List<long> list = new List<long>();
		using (List<DragHeroItem>.Enumerator enumerator = this.selectHeroCells.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				DragHeroItem current = enumerator.Current;
				list.Add(current.HeroId);
			}
		}
		return list;
	}

	/// <summary>
	/// Uses the rank set of the current quality tab. The result still has to be trimmed to the free
	/// slots by onAutoSelectHero.
	/// </summary>
	private List<long> getAutoSelectHeroIds()
	{
		return this.getHeroIds(this.getUsableHerosByQuality(this.curSelectQuatilys));
	}

	private List<long> getHeroIds(List<Hero> heroList)
	{
		List<long> list = new List<long>();
		using (List<Hero>.Enumerator enumerator = heroList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				Hero current = enumerator.Current;
				list.Add(current.uId);
			}
		}
		return list;
	}
}
