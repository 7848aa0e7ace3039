/*
 * Runs the hero recruitment screen: it shows the recruit packs, the price buttons for the selected
 * pack, and the heroes a recruit returns. OnLoadCompleted wires every listener, fills the static
 * labels, builds the pack list and selects the first pack. That selection feeds showDownPanel,
 * which picks free or paid buttons from the pack's config type. Clicks are checked against hero
 * capacity, pack limits and currency, then sent to RecruitHeroCtr. Replies come back through
 * receiveRecruitHeroList, which may first request auto-decomposition. The results then go to
 * showRecruitResult and the high-rank card pop-up.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Message;
using Data.Beans;
using System;
using DG.Tweening;

/// 原理：招募英雄
public class RecruitHeroView : UIView<RecruitHeroView>
{

	public Transform ui_RecruitHeroView;
	public Button ui_BackButton;
	public Text ui_TitleText;
	public Toggle ui_AutoFjTog;
	public Text ui_Label;
	public Button ui_LevPanelBtn;
	public ZUITable ui_PanelTag;
	public Text ui_1TagTxt;
	public Image ui_1MoneyIcon;
	public Text ui_2TagTxt;
	public Image ui_2MoneyIcon;
	public Text ui_3TagTxt;
	public Image ui_3MoneyIcon;
	public Text ui_4TagTxt;
	public Image ui_4MoneyIcon;
	public Text ui_5TagTxt;
	public Image ui_5MoneyIcon;
	public Text ui_6TagTxt;
	public Image ui_6MoneyIcon;
	public Text ui_7MoneyText;
	public Image ui_7MoneyIcon;
	public Text ui_8MoneyText;
	public Image ui_8MoneyIcon;
	public Button ui_LevButton;
	public Text ui_LevBtnTxt;
	public Image ui_LevImage;
	public Image ui_LevMoneyIcon;
	public Text ui_JiNengDian;
	public Text ui_JinengNumChangeTxt;
	public Image ui_GoldIcon;
	public Text ui_GoldNum;
	public Text ui_GoldNumChangeTxt;
	public Image ui_MoneyIcon;
	public Text ui_MoneyNum;
	public Text ui_MoneyNumChangeTxt;
	public Button ui_MoneyAddBtn;
	public Image ui_ImageNext;
	public Image ui_ImageLast;
	public Transform ui_MidContent;
	public Transform ui_ListPanel;
	public Transform ui_BagCell;
	public Transform ui_BagListContent;
	public UIScrollRectEx ui_BagListView;
	public Transform ui_DownContent;
	public Button ui_HeroTjBtn;
	public Text ui_HeroTjTxt;
	public Text ui_TipTxt;
	public Transform ui_OnceObj;
	public Image ui_OnceMoneyIcon;
	public Text ui_OnceMoneyTxt;
	public Image ui_OnceLineImage;
	public Text ui_OnceDisMonTxt;
	public Button ui_OnceBtn;
	public Text ui_OnceBtnTxt;
	public Transform ui_MultObj;
	public Image ui_MultMoneyIcon;
	public Text ui_MultMoneyTxt;
	public Image ui_MultLineImage;
	public Text ui_MultDisMonTxt;
	public Button ui_MultBtn;
	public Text ui_MultBtnTxt;
	public Transform ui_FreeObj;
	public Button ui_FreeBtn;
	public Text ui_FreeBtnTxt;
	public Transform ui_HeroInfoContent;
	public Transform ui_HeroCell;
	public Text ui_FenjieTxt;
	public ScrollRect ui_HeroListView;
	public Transform ui_HeroListContent;
	public Transform ui_HightLevHeroPanel;
	public Transform ui_HightLevHeroContent;
	public Transform ui_HeroCardPanel;

	/// <summary>
	/// One component per pack cell, in the same order as the cells under ui_BagListContent;
	/// showMidPanel rebuilds it and showSelectData walks it to move the highlight.
	/// </summary>
	List<BagCellComponet> comList;
	/// <summary>
	/// The currently selected pack; the buttons, the catalogue view and the purchase checks all
	/// read it.
	/// </summary>
	Message.RecruitInfo selectedData = null;
	/// <summary>
	/// Heroes from the last recruit reply, in reply order; disPlayHightLevHero indexes into it.
	/// </summary>
	List<ZhaomuHeroMode> zhaomuHeroList;
	/// <summary>
	/// Pending "coin:token" string held by showMoneyNumChangeFlash until
	/// showExpAndMoneyNumChangeFlash consumes it; empty means nothing pending.
	/// </summary>
	string _myMoneyChangeStr;
	/// <summary>
	/// Index in zhaomuHeroList of the high-rank card shown last, or -1 when none is shown.
	/// </summary>
	int lastDisplayHeroIndex;
	protected override void OnLoadCompleted ()
	{
		base.OnLoadCompleted ();
		AutoSetGoProperty (this);
		// Registers this view with the controller so server replies can call back into it; this
		// must happen before any request can be sent.
		SingletonEx<RecruitHeroCtr>.instance.view = this;
		RootObject.SetActive (true);
		ui_RecruitHeroView.gameObject.getComponent<Canvas> ().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;
		ui_BackButton.onClick.AddListener (onCloseClick);
		ui_TitleText.text = BeanFactory.getLanguageContent (20250);
		ui_Label.text = BeanFactory.getLanguageContent (20259);
		// Level ids 1 to 8 fill the eight tags of the auto-decompose level panel; ui_PanelTag
		// index n matches level id n+1.
		ui_1TagTxt.text = RecruitHeroModel.getlevDataById (1).levName;
		SingletonTemplate<Res>.Singleton.SetImageSprite (ui_1MoneyIcon, RecruitHeroModel.getlevDataById (1).imageName);
		ui_2TagTxt.text = RecruitHeroModel.getlevDataById (2).levName;
		SingletonTemplate<Res>.Singleton.SetImageSprite (ui_2MoneyIcon, RecruitHeroModel.getlevDataById (2).imageName);
		ui_3TagTxt.text = RecruitHeroModel.getlevDataById (3).levName;
		SingletonTemplate<Res>.Singleton.SetImageSprite (ui_3MoneyIcon, RecruitHeroModel.getlevDataById (3).imageName);
		ui_4TagTxt.text = RecruitHeroModel.getlevDataById (4).levName;
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_4MoneyIcon, RecruitHeroModel.getlevDataById(4).imageName);
		ui_5TagTxt.text = RecruitHeroModel.getlevDataById (5).levName;
		SingletonTemplate<Res>.Singleton.SetImageSprite (ui_5MoneyIcon, RecruitHeroModel.getlevDataById (5).imageName);
		ui_6TagTxt.text = RecruitHeroModel.getlevDataById (6).levName;
		SingletonTemplate<Res>.Singleton.SetImageSprite (ui_6MoneyIcon, RecruitHeroModel.getlevDataById (6).imageName);
		ui_7MoneyText.text = RecruitHeroModel.getlevDataById (7).levName;
		SingletonTemplate<Res>.Singleton.SetImageSprite (ui_7MoneyIcon, RecruitHeroModel.getlevDataById (7).imageName);
		ui_8MoneyText.text = RecruitHeroModel.getlevDataById (8).levName;
		SingletonTemplate<Res>.Singleton.SetImageSprite (ui_8MoneyIcon, RecruitHeroModel.getlevDataById (8).imageName);
		SingletonTemplate<Res>.Singleton.SetImageSprite (ui_GoldIcon, BeanFactory.getIconNameBeanById (6).pic);
		SingletonTemplate<Res>.Singleton.SetImageSprite (ui_MoneyIcon, BeanFactory.getIconNameBeanById (7).pic);
		showTopContent ();
		// The level panel starts hidden; showOrHideLevPanel uses its active state as the
		// open/closed flag.
		ui_LevPanelBtn.gameObject.SetActive (false);
		ui_LevPanelBtn.onClick.AddListener (showOrHideLevPanel);
		ui_AutoFjTog.onValueChanged.AddListener (AutoFjTogClick);
		ui_LevButton.onClick.AddListener (levBtnClick);
		ui_PanelTag.AddChangeIndexCallback (onLevIndexchange);
		ui_MoneyAddBtn.onClick.AddListener (onMoneyAddBtnClick);
		// Resets state left from a previous opening before the pack list is rebuilt and the first
		// pack is selected.
		comList = null;
		selectedData = null;
		ui_BagCell.gameObject.SetActive (false);
		showMidPanel ();
		ui_FenjieTxt.text = BeanFactory.getLanguageContent (20251);
		ui_HeroCell.gameObject.SetActive (false);
		ui_HeroInfoContent.gameObject.SetActive (false);
		zhaomuHeroList = new List<ZhaomuHeroMode> ();
		ui_HeroTjBtn.onClick.AddListener (showTJView);
		ui_OnceBtn.onClick.AddListener (onceBtnClick);
		ui_MultBtn.onClick.AddListener (multBtnClick);
		ui_FreeBtn.onClick.AddListener (freeBtnClick);
		ui_HeroTjTxt.text = BeanFactory.getLanguageContent (20252);
		ui_FreeBtnTxt.text = BeanFactory.getLanguageContent (20253);
		ui_DownContent.gameObject.SetActive (false);
		ui_HeroCardPanel.gameObject.SetActive (false);
		ui_HightLevHeroPanel.gameObject.SetActive (false);
		// The full-screen high-rank panel acts as a button, so any tap on it advances to the next
		// high-rank hero.
		ui_HightLevHeroPanel.gameObject.getOrAddComponent<Button> ().onClick.AddListener (onHightLevHeroPanelClick);
		selectFirstBagWhenOpen ();
	}

	public void onCloseClick (bool isPopScene)
	{
		// With isPopScene false, the back button first closes an open recruit result panel and
		// stays on the screen. Only a second press leaves the scene. With true, the scene is
		// always popped.
		if (!isPopScene) {
			if (ui_HeroInfoContent.gameObject.activeSelf) {
				ui_HeroInfoContent.gameObject.SetActive (false);
				zhaomuHeroList = new List<ZhaomuHeroMode> ();
				return;
			}
		}
		SceneManagerEx.instance.PopScene ();
	}

	public void onCloseClick ()
	{
		onCloseClick (false);
	}

	public void showTopContent ()
	{
		showAutoFjContent ();
		showNumContent ();
	}

	public void showAutoFjContent ()
	{
		// Setting isOn here can fire onValueChanged; AutoFjTogClick ignores the event because the
		// value already matches the model, so no request is sent.
		ui_AutoFjTog.isOn = SingletonEx<DataMgr>.instance.recruitHeroInfoModel.isAutoFJ;
		FjLevModel cFjLevModel = RecruitHeroModel.getlevDataById (SingletonEx<DataMgr>.instance.recruitHeroInfoModel.autoLev);
		ui_LevBtnTxt.text = cFjLevModel.levName;
		SingletonTemplate<Res>.Singleton.SetImageSprite (ui_LevMoneyIcon, cFjLevModel.imageName);
		// autoLev is 1-based and the tag index is 0-based, so level 3 selects index 2.
		ui_PanelTag.CurrentIndex = SingletonEx<DataMgr>.instance.recruitHeroInfoModel.autoLev - 1;

	}

	public void showNumContent ()
	{
		ui_JiNengDian.text = SingletonEx<DataMgr>.instance.user.skillExp + "";
		ui_GoldNum.text = SingletonEx<DataMgr>.instance.user.Coin.intTransformStringKTM ();
		ui_MoneyNum.text = SingletonEx<DataMgr>.instance.user.token + "";
	}

	public void AutoFjTogClick (bool ison)
	{
		// Only a real change from the stored state triggers a server request, which avoids echo
		// requests when the view itself syncs the toggle.
		if (ison == SingletonEx<DataMgr>.instance.recruitHeroInfoModel.isAutoFJ)
			return;
		setFJSatus ();
	}

	public void showOrHideLevPanel ()
	{
		bool isShow = ui_LevPanelBtn.gameObject.activeSelf;
		// The arrow rotates one way when closing and the opposite way when opening, so it returns
		// to its start angle after each open/close pair.
		if (isShow)
			iTween.RotateBy (ui_LevImage.gameObject, new Vector3 (0f, 0f, -0.5f), 0.5f);
		else
			iTween.RotateBy (ui_LevImage.gameObject, new Vector3 (0f, 0f, 0.5f), 0.5f);
		ui_LevPanelBtn.gameObject.SetActive (!isShow);

	}

	public void levBtnClick ()
	{
		showOrHideLevPanel ();
	}

	public void onLevIndexchange (int index)
	{
		// Choosing the level that is already stored does nothing; any other level closes the panel
		// and sends the new setting.
		if (index + 1 == SingletonEx<DataMgr>.instance.recruitHeroInfoModel.autoLev)
			return;
		showOrHideLevPanel ();
		setFJSatus ();
	}

	void setFJSatus ()
	{
		// Always sends both the toggle state and the level (index + 1), so changing either one
		// re-sends the pair.
		SingletonEx<RecruitHeroCtr>.instance.reqSetFJSatus (ui_AutoFjTog.isOn, ui_PanelTag.CurrentIndex + 1);
	}

	public void onMoneyAddBtnClick ()
	{
	}

	/// <summary>
	/// For each non-zero delta, clones the matching hidden template text into the same parent at
	/// its origin and plays the flash effect on the clone. Zero deltas produce no clone.
	/// </summary>
	public void showChangeFlash (int exp, int coin, int token)
	{
		if (exp != 0) {
			GameObject go = (GameObject)GameObject.Instantiate (ui_JinengNumChangeTxt.gameObject);
			go.SetActive (true);
			go.transform.SetParent (ui_JinengNumChangeTxt.transform.parent);
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = Vector3.zero;
			go.GetComponent<Text> ().text = exp + "";
			go.GetComponent<Text> ().textFlashMake ();
		}
		if (coin != 0) {
			GameObject go = (GameObject)GameObject.Instantiate (ui_GoldNumChangeTxt.gameObject);
			go.SetActive (true);
			go.transform.SetParent (ui_GoldNumChangeTxt.transform.parent);
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = Vector3.zero;
			go.GetComponent<Text> ().text = coin + "";
			go.GetComponent<Text> ().textFlashMake ();
		}
		if (token != 0) {
			GameObject go = (GameObject)GameObject.Instantiate (ui_MoneyNumChangeTxt.gameObject);
			go.SetActive (true);
			go.transform.SetParent (ui_MoneyNumChangeTxt.transform.parent);
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = Vector3.zero;
			go.GetComponent<Text> ().text = token + "";
			go.GetComponent<Text> ().textFlashMake ();
		}
	}

	public void showMoneyNumChangeFlash (string str)
	{
		// While auto-decompose is on, only the first string is kept and later ones are ignored
		// until showExpAndMoneyNumChangeFlash clears it. When it is off, the "coin:token" pair
		// flashes at once and the pending string is cleared.
		if (SingletonEx<DataMgr>.instance.recruitHeroInfoModel.isAutoFJ) {
			if (string.IsNullOrEmpty (_myMoneyChangeStr)) {
				_myMoneyChangeStr = str;
				return;
			}
		} else {
			_myMoneyChangeStr = str;
			int[] s = _myMoneyChangeStr.splitToIntArray (':');
			showChangeFlash (0, s [0], s [1]);
			_myMoneyChangeStr = string.Empty;
		}
	}

	/// <summary>
	/// Combines the pending "coin:token" string with the given amounts. Example: pending "100:20"
	/// with coin 30 and token 5 flashes coin 70 and token 15. With nothing pending, only exp can
	/// flash. The pending string is always cleared afterwards.
	/// </summary>
	public void showExpAndMoneyNumChangeFlash (int exp = 0, int coin = 0, int token = 0)
	{
		int a = 0;
		int b = 0;
		int c = 0;
		a = exp;
		if (!string.IsNullOrEmpty (_myMoneyChangeStr)) {
			int[] s = _myMoneyChangeStr.splitToIntArray (':');
			b = s [0] - coin;
			c = s [1] - token;
		}
		showChangeFlash (a, b, c);
		_myMoneyChangeStr = string.Empty;
	}

	public void showMidPanel ()
	{
		comList = new List<BagCellComponet> ();
		int i = 0;
		// i++ followed by i-- keeps i at 0, so child 0 is removed until none remain.
		// DestroyImmediate is required because Destroy would leave childCount unchanged and the
		// loop would never end.
		for (i = 0; i < ui_BagListContent.childCount; i++, i--) {
			GameObject.DestroyImmediate (ui_BagListContent.GetChild (i).gameObject);
		}
		List<Message.RecruitInfo> infoList = SingletonEx<RecruitHeroCtr>.instance.getRecruitInfoList ();
		// With no packs, the list and the arrows are hidden and nothing is selected.
		if (infoList == null || infoList.Count == 0) {
			onShowLastandNextImage (0);
			ui_ListPanel.gameObject.SetActive (false);
			Debug.LogError ("没有英雄卡包数据");
			return;
		}
		onShowLastandNextImage (infoList.Count);
		ui_ListPanel.gameObject.SetActive (true);
		foreach (Message.RecruitInfo info in infoList) {
			GameObject go = (GameObject)GameObject.Instantiate (ui_BagCell.gameObject);
			go.SetActive (true);
			go.transform.SetParent (ui_BagListContent);
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = Vector3.zero;
			BagCellComponet bagCellComponet = new BagCellComponet ();
			bagCellComponet.DoStart (go, info);
			comList.Add (bagCellComponet);
		}
		// The scroll offset is saved before relaying out the rebuilt list and restored afterwards,
		// so a refresh does not jump the list back to the top.
		float oldOffsetY = ui_BagListView.GetOffset ();
		ui_BagListView.ReListChildern ();
		ui_BagListView.Reposition (true, true);
		ui_BagListView.GotoOffset (oldOffsetY);
	}

	public void setSelectedBag (long bagId = 0)
	{
		// bagId 0 means re-fetch the currently selected pack by its UId to pick up new counts;
		// that path needs a pack to be already selected.
		if (bagId != 0)
			selectedData = SingletonEx<DataMgr>.instance.getRecruitInfoById (bagId);
		else
			selectedData = SingletonEx<DataMgr>.instance.getRecruitInfoById (selectedData.UId);
		if (selectedData == null) {
			Debug.LogError ("没找到卡包数据");
			ui_DownContent.gameObject.SetActive (false);
			return;
		}
		showSelectData ();
	}

	public void showSelectData ()
	{
		if (selectedData == null) {
			Debug.LogError ("没找到卡包数据");
			ui_DownContent.gameObject.SetActive (false);
			return;
		}
		int selectIndex = 0;
		// Each cell compares its own pack with the selected UId and sets its highlight
		// accordingly.
		for (int i = 0; i < comList.Count; i++) {
			if (comList [i].setSelectedBg (selectedData.UId)) {
				selectIndex = i;
			}
		}
		showDownPanel ();
	}

	public void selectFirstBagWhenOpen ()
	{
		if (comList != null && comList.Count > 0) {
			comList [0].selectClick ();
		}
	}

	void onShowLastandNextImage (int num)
	{
		// The scroll arrows appear only when there are more than four packs; four or fewer fit
		// without scrolling.
		if (num > 4) {
			ui_ImageLast.gameObject.SetActive (true);
			ui_ImageNext.gameObject.SetActive (true);
		} else {
			ui_ImageLast.gameObject.SetActive (false);
			ui_ImageNext.gameObject.SetActive (false);
		}
	}


	public void showDownPanel ()
	{
		// Chooses the buttons from the pack config type. Type 1 shows the free button once its end
		// time has passed, and the paid buttons before that. Types 2 and 3 always show the paid
		// buttons. Type 4 uses free count, then purchase limit. Any other type hides the area.
		if (selectedData != null) {
			ui_DownContent.gameObject.SetActive (true);
			Data.Beans.t_recruitBean bean = BeanFactory.getRecruitBeanById (selectedData.bagCId);
			if (bean == null) {
				Debug.LogError (" 找不到配置，数据错误");
				ui_DownContent.gameObject.SetActive (false);
				return;
			}
			if (bean.type == 1) {//限时免费卡包
				ui_TipTxt.text = string.Format (BeanFactory.getLanguageContent (20144), selectedData.remainCount);
				// The remaining time is truncated to int; any value above zero counts as still
				// running.
				int remainTime = (int)selectedData.endTime.getRemainTime ();
				if (remainTime > 0) {
					ui_FreeObj.gameObject.SetActive (false);
					showTwoBtnWihtMoney (bean);
				} else {
					ui_OnceObj.gameObject.SetActive (false);
					ui_MultObj.gameObject.SetActive (false);
					ui_FreeObj.gameObject.SetActive (true);
				}

			} else if (bean.type == 2) {//普通招募
				ui_TipTxt.text = BeanFactory.getLanguageContent (20260);
				ui_FreeObj.gameObject.SetActive (false);
				showTwoBtnWihtMoney (bean);
			} else if (bean.type == 3) {
				ui_TipTxt.text = string.Empty;
				//限时卡包
				ui_FreeObj.gameObject.SetActive (false);
				showTwoBtnWihtMoney (bean);
			} else if (bean.type == 4) {
				ui_FreeObj.gameObject.SetActive (false);
				// Free pulls take priority. After that, limit -1 means unlimited purchases.
				// Otherwise the purchases left are shown, for example limit 10 with 3 used shows
				// 7. Once used reaches the limit, the area is hidden.
				if (selectedData.remainCount > 0) {//免费次数
					ui_TipTxt.text = string.Format (BeanFactory.getLanguageContent (20261), selectedData.remainCount);
					ui_OnceObj.gameObject.SetActive (false);
					ui_MultObj.gameObject.SetActive (false);
					ui_FreeObj.gameObject.SetActive (true);
				} else if (bean.limit == -1) {
					ui_TipTxt.text = string.Empty;
                    showTwoBtnWihtMoney(bean);
				} else if (selectedData.usedCount < bean.limit) {
					//限购卡包
					ui_TipTxt.text = BeanFactory.getLanguageContent (20262) + (bean.limit - selectedData.usedCount);
					showTwoBtnWihtMoney (bean);
				} else {
					//卡包使用完毕
					ui_DownContent.gameObject.SetActive (false);
				}
			} else {
				//未知类型数据错误
				ui_DownContent.gameObject.SetActive (false);
			}
		}
	}

	/// <summary>
	/// button2 configures the single pull and button1 the multi pull. A config string is read as
	/// currency+price+count, and an empty string hides that button.
	/// </summary>
	public void showTwoBtnWihtMoney (Data.Beans.t_recruitBean bean)
	{
		if (!string.IsNullOrEmpty (bean.button2)) {
			ui_OnceObj.gameObject.SetActive (true);
			ui_OnceBtn.gameObject.setToGray (isSetBtnBgGray (bean, RecruitHeroModel.RecruitTypeEnum.once));
			setIconAndBtnTxt (ui_OnceMoneyIcon, ui_OnceMoneyTxt, ui_OnceBtnTxt, bean.button2, bean.type);
			// The strike-through discount price appears only when the pack flags a discount and
			// the discount config is neither empty nor "0".
			if (selectedData.isOnceDisCount && !string.IsNullOrEmpty (bean.discount2) && bean.discount2 != "0") {
				ui_OnceMoneyTxt.color = Color.yellow;
				ui_OnceLineImage.gameObject.SetActive (true);
				getDisCoutTxt (bean.button2, bean.discount2, ui_OnceDisMonTxt);
			} else {
				ui_OnceLineImage.gameObject.SetActive (false);
			}
		} else {
			ui_OnceObj.gameObject.SetActive (false);
		}
		if (!string.IsNullOrEmpty (bean.button1)) {
			ui_MultObj.gameObject.SetActive (true);
			ui_MultBtn.gameObject.setToGray (isSetBtnBgGray (bean, RecruitHeroModel.RecruitTypeEnum.mult));
			setIconAndBtnTxt (ui_MultMoneyIcon, ui_MultMoneyTxt, ui_MultBtnTxt, bean.button1, bean.type);
			if (selectedData.isMultDisCount && !string.IsNullOrEmpty (bean.discount1) && bean.discount1 != "0") {
				ui_MultMoneyTxt.color = Color.yellow;
				ui_MultLineImage.gameObject.SetActive (true);
				getDisCoutTxt (bean.button1, bean.discount1, ui_MultDisMonTxt);
			} else {
				ui_MultLineImage.gameObject.SetActive (false);
			}
		} else {
			ui_MultObj.gameObject.SetActive (false);
		}
	}

	public void showTJView ()
	{
		SingletonEx<HeroTujianCtr>.instance.Model.bagId = selectedData.UId;
		SceneManagerEx.instance.PushScene (StrFixedScene.Scene_HeroTujian, typeof(SceneNormal));
	}

	public void onceBtnClick ()
	{
		Data.Beans.t_recruitBean bean = BeanFactory.getRecruitBeanById (selectedData.bagCId);
		// m holds currency, price and hero count from the single-pull config; m[2] is the number
		// of heroes this pull adds.
		int[] m = bean.button2.splitToIntArray ('+');
		// The checks run in order: pack remaining count (gray button), hero capacity, then
		// currency; the first one that fails shows its message and stops.
		if (isSetBtnBgGray (bean, RecruitHeroModel.RecruitTypeEnum.once)) {
			SingletonEx<CommonCtr>.instance.view.AddNotify (BeanFactory.getLanguageContent (20146));
			return;
		}
		// If the new heroes would exceed the hero limit, a popup is shown whose OK button leaves
		// this scene and opens the decompose view.
		if (SingletonEx<DataMgr>.instance.heroDic.Count + m [2] > SingletonEx<DataMgr>.instance.getHeroCountLimit ()) {
			SingletonEx<CommonCtr>.instance.ShowThirdView<string> (string.Empty, BeanFactory.getLanguageContent (20263), PopupType.DoubleBtn)
				.setOk (null, openFenjieHeroView)
				.setTitle (EnumPopupTitleType.tip);
			return;
		}
		// The price is parsed back from the label that is actually shown: the discount label when
		// a discount applies, otherwise the normal label. An inactive or unparsable label leaves
		// the price at 0.
		int showMoney = 0;
		if (selectedData.isOnceDisCount) {
			if (ui_OnceDisMonTxt.gameObject.activeSelf)
				int.TryParse (ui_OnceDisMonTxt.text, out showMoney);
		} else {
			if (ui_OnceMoneyTxt.gameObject.activeSelf)
				int.TryParse (ui_OnceMoneyTxt.text, out showMoney);
		}
		string notOpenStr = string.Empty;
		bool have = false;
		// Currency 5 is checked against Coin and 6 against token; with any other currency, have
		// stays false.
		if (m [0] == 5) {
			have = SingletonEx<DataMgr>.instance.user.Coin >= showMoney;
			notOpenStr = BeanFactory.getLanguageContent(20056);
		} else if (m [0] == 6) {
			have = SingletonEx<DataMgr>.instance.user.token >= showMoney;
            notOpenStr = BeanFactory.getLanguageContent(30023);
        }
		if (!have) {
			SingletonEx<CommonCtr>.instance.view.AddNotify (notOpenStr);
			return;
		}
		ZhaomuClick (false, true);
	}

	public void multBtnClick ()
	{
		// Same flow as onceBtnClick, using button1 and the multi-pull labels.
		Data.Beans.t_recruitBean bean = BeanFactory.getRecruitBeanById (selectedData.bagCId);
		int[] m = bean.button1.splitToIntArray ('+');
		if (isSetBtnBgGray (bean, RecruitHeroModel.RecruitTypeEnum.mult)) {
			SingletonEx<CommonCtr>.instance.view.AddNotify (BeanFactory.getLanguageContent (20146));
			return;
		}
		if (SingletonEx<DataMgr>.instance.heroDic.Count + m [2] > SingletonEx<DataMgr>.instance.getHeroCountLimit ()) {
			SingletonEx<CommonCtr>.instance.ShowThirdView<string> (string.Empty, BeanFactory.getLanguageContent (20263), PopupType.DoubleBtn)
				.setOk (null, openFenjieHeroView)
				.setTitle (EnumPopupTitleType.tip);
			return;
		}
		int showMoney = 0;
		if (selectedData.isMultDisCount) {
			if (ui_MultDisMonTxt.gameObject.activeSelf)
				int.TryParse (ui_MultDisMonTxt.text, out showMoney);
		} else {
			if (ui_MultMoneyTxt.gameObject.activeSelf)
				int.TryParse (ui_MultMoneyTxt.text, out showMoney);
		}
		bool have = false;
		string notOpenStr = string.Empty;
		if (m [0] == 5) {
			have = SingletonEx<DataMgr>.instance.user.Coin >= showMoney;
			notOpenStr = BeanFactory.getLanguageContent(20056);
        } else if (m [0] == 6) {
			have = SingletonEx<DataMgr>.instance.user.token >= showMoney;
            notOpenStr = BeanFactory.getLanguageContent(30023);
        }
		if (!have) {
			SingletonEx<CommonCtr>.instance.view.AddNotify (notOpenStr);
			return;
		}
		ZhaomuClick (false, false);
	}

	public void freeBtnClick ()
	{
		// Free pulls check capacity for a single hero against config entry 110, not
		// getHeroCountLimit, and skip both the price and the pack-count checks.
		if (SingletonEx<DataMgr>.instance.heroDic.Count + 1 > BeanFactory.getAnythingBean (110).value) {
			SingletonEx<CommonCtr>.instance.ShowThirdView<string> (string.Empty, BeanFactory.getLanguageContent (20263), PopupType.DoubleBtn)
				.setOk (null, openFenjieHeroView)
				.setTitle (EnumPopupTitleType.tip);
			return;
		}
		ZhaomuClick (true, true);
	}

	void ZhaomuClick (bool isFree, bool isOnce)
	{
		if (selectedData != null) {
			// Sends the pack UId and the once/multi flag; the server reply comes back through
			// receiveRecruitHeroList.
			SingletonEx<RecruitHeroCtr>.instance.reqRecruitHeroNew (selectedData.UId, isOnce);
		}
	}

	//显示按钮信息
	void setIconAndBtnTxt (Image MIcon, Text MTxt, Text BTxt, string beanStr, int type)
	{
		// Splits the config into currency, price and count. For type 2 packs the price is reduced
		// by the role buff in ten-thousandths: price 1000 with buff 500 gives 1000 × 0.95 = 950,
		// truncated to int.
		int[] param = beanStr.splitToIntArray ('+');
		bool isHave = false;
		string path = string.Empty;
		int showMoney = param [1];
		if (type == 2) {
			showMoney = (int)(showMoney * (1f - SingletonEx<DataMgr>.instance.roleBuff.cashRecruit * 0.0001f));
		}
		if (param [0] == 5) {
			path = BeanFactory.getIconNameBeanById (6).pic;
			isHave = SingletonEx<DataMgr>.instance.user.Coin >= showMoney;
		} else if (param [0] == 6) {
			path = BeanFactory.getIconNameBeanById (7).pic;
			isHave = SingletonEx<DataMgr>.instance.user.token >= showMoney;
		}
		SingletonTemplate<Res>.Singleton.SetImageSprite (MIcon, path);
		MTxt.text = showMoney + "";
		// Red marks a price the player cannot afford, yellow one they can; the click handlers
		// still run their own check.
		if (!isHave) {
			MTxt.color = Color.red;
		} else {
			MTxt.color = Color.yellow;
		}
		BTxt.text = string.Format (BeanFactory.getLanguageContent (20145), param [2]);
	}

	void getDisCoutTxt (string beanStr, string beanDisStr, Text DisTxt)
	{
		int[] param = beanStr.splitToIntArray ('+');
		int[] disParam = beanDisStr.splitToIntArray ('+');
		bool have = false;
		// The second part of the discount config is a percentage taken off the base price: base
		// 1000 with discount 20 gives 800, truncated to int.
		int showMoney = (int)(param [1] * (1f - disParam [1] / 100f));
		if (param [0] == 5) {
			have = SingletonEx<DataMgr>.instance.user.Coin >= showMoney;
		} else if (param [0] == 6) {
			have = SingletonEx<DataMgr>.instance.user.token >= showMoney;
		}
		DisTxt.text = showMoney.ToString ();
		if (!have) {
			DisTxt.color = Color.red;
		} else {
			DisTxt.color = Color.yellow;
		}
	}

	//是否要设置按钮置灰
	bool isSetBtnBgGray (Data.Beans.t_recruitBean bean, RecruitHeroModel.RecruitTypeEnum type)
	{
		bool isGray = false;
		// Only type 3 packs gray out their buttons. This happens when the pack's remaining count
		// is below the pull's hero count; for example, 5 left against a 10-hero pull is gray.
		if (bean.type == 3) {//限购卡包
			int[] param;
			if (type == RecruitHeroModel.RecruitTypeEnum.once) {
				param = bean.button2.splitToIntArray ('+');
			} else {
				param = bean.button1.splitToIntArray ('+');
			}
			if (selectedData.remainCount >= param [2]) {
				isGray = false;
			} else {
				isGray = true;
			}
		} else {
			isGray = false;
		}
		return isGray;
	}

	void openFenjieHeroView ()
	{
		// Passing true skips the close-result-panel branch, so the scene is popped even if results
		// are showing, before the decompose view opens.
		onCloseClick (true);
		SingletonEx<ObtainSkillExpCtr>.instance.show ();
	}

	public void SelectCardchangedWithFlash (long bagId)
	{
		// DOComplete jumps any running tween to its end first. A switch to a different pack
		// collapses the catalogue button to zero width and grows it back over 0.5s. The comparison
		// uses selectedData before it changes, so this must run before the selection moves.
		ui_HeroTjBtn.transform.DOComplete ();
		if (selectedData != null && selectedData.UId != bagId) {
			ui_HeroTjBtn.transform.setScaleX (0f);
		}
		ui_HeroTjBtn.transform.DOScaleX (1f, 0.5f);
	}


	public void receiveRecruitHeroList (List<long> heroIdList)
	{
		zhaomuHeroList = new List<ZhaomuHeroMode> ();
		foreach (long heroId in heroIdList) {
			ZhaomuHeroMode cZhaomuHeroMode = new ZhaomuHeroMode (heroId);
			zhaomuHeroList.Add (cZhaomuHeroMode);
		}
		// With auto-decompose on, heroes whose rank is at or below the level's rank are collected
		// while the player can pay for one more. With cost 100 and 250 coins, two heroes are
		// taken. The first hero that cannot be paid for stops the whole scan.
		if (SingletonEx<DataMgr>.instance.recruitHeroInfoModel.isAutoFJ) {
			List<long> fjList = new List<long> ();
			FjLevModel config = RecruitHeroModel.getlevDataById (SingletonEx<DataMgr>.instance.recruitHeroInfoModel.autoLev);
			foreach (var item in zhaomuHeroList) {
				if (item.cHeroData.heroConfig != null && item.cHeroData.heroConfig.rank <= config.rankId) {
					if (config.moneyType == EnumPayType.gold && SingletonEx<DataMgr>.instance.user.Coin >= (fjList.Count + 1) * config.moneyNum) {
						fjList.Add (item.heroId);
					} else if (config.moneyType == EnumPayType.diamond && SingletonEx<DataMgr>.instance.user.token >= (fjList.Count + 1) * config.moneyNum) {
						fjList.Add (item.heroId);
					} else {
						break;
					}
				}

			}
			if (fjList.Count > 0) {
				SingletonEx<RecruitHeroCtr>.instance.qingqiuFenjieHero (fjList, config.moneyType);
				// After a decompose request, the results are not shown here; receiveFenjieHeroList
				// shows them once the decomposed ids arrive.
				return;
			}
		}
		showRecruitResult ();
	}

	public void receiveFenjieHeroList (List<long> heroIdList = null)
	{
		if (zhaomuHeroList != null && heroIdList != null) {
			foreach (var item in zhaomuHeroList) {
				// Only heroes named in the reply that have server data are marked as decomposed;
				// the others are shown unchanged.
				if (heroIdList.IndexOf (item.heroId) > -1 && item.cHeroData.heroSD != null) {
					item.setHeroFjinfo (item.cHeroData.heroSD.cId);
				}
			}
		}
		showRecruitResult ();
	}

	public void showRecruitResult ()
	{
		if (zhaomuHeroList != null && zhaomuHeroList.Count > 0) {
			ui_HeroInfoContent.gameObject.SetActive (true);
			disPlayRecruitHero (zhaomuHeroList);
			// Passing -1 starts the high-rank search at index 0.
			disPlayHightLevHero (-1);
		} else {
			ui_HeroInfoContent.gameObject.SetActive (false);
		}
	}

	public void disPlayRecruitHero (List<ZhaomuHeroMode> list)
	{
		int i = 0;
		for (i = 0; i < ui_HeroListContent.childCount; i++, i--) {
			GameObject.DestroyImmediate (ui_HeroListContent.GetChild (i).gameObject);
		}
		foreach (var itemData in list) {
			GameObject go = (GameObject)GameObject.Instantiate (ui_HeroCell.gameObject);
			go.SetActive (true);
			RecruitHeroCellComponent _cell = new RecruitHeroCellComponent ();
			// DoStart runs before the cell is parented; the cell is then placed under the list at
			// unit scale and zero position.
			_cell.DoStart (go, itemData);
			go.SetActive (true);
			go.transform.SetParent (ui_HeroListContent);
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = Vector3.zero;
		}

	}

	public void disPlayHightLevHero (int index = 999)
	{
		// 999 is a sentinel meaning continue after the last shown card. With ranks [2,5,1,4], -1
		// shows index 1, a tap shows index 3, and the next tap finds none and hides the panel.
		if (index != 999)
			lastDisplayHeroIndex = index;
		int i = getZhaomuHeroDataIndex (lastDisplayHeroIndex + 1);
		if (i > -1 && i < zhaomuHeroList.Count) {
			ui_HightLevHeroPanel.gameObject.SetActive (true);
			for (var a = 0; a < ui_HightLevHeroContent.childCount; a++, a--) {
				GameObject.DestroyImmediate (ui_HightLevHeroContent.GetChild (a).gameObject);
			}
			GameObject go = (GameObject)GameObject.Instantiate (ui_HeroCardPanel.gameObject);
			go.SetActive (true);
			go.transform.SetParent (ui_HightLevHeroContent);
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = Vector3.zero;
			HightLevHeroCellComponent _Component = new HightLevHeroCellComponent ();
			_Component.DoStart (go, zhaomuHeroList [i].cHeroData);
		} else {
			ui_HightLevHeroPanel.gameObject.SetActive (false);
		}
		// Stores the found index, or -1 when none was found, so the next tap searches after it.
		lastDisplayHeroIndex = i;
	}

	int getZhaomuHeroDataIndex (int index)
	{
		int j = -1;
		if (zhaomuHeroList != null && zhaomuHeroList.Count > 0) {
			for (int i = index; i < zhaomuHeroList.Count; i++) {
				// A rank above 3 counts as high level. The search starts at index and returns the
				// first match, or -1 when there is no list or no match.
				if (zhaomuHeroList [i].cHeroData.heroConfig.rank > 3) {
					j = i;
					break;
				}
			}
		}
		return j;
	}

	void onHightLevHeroPanelClick ()
	{
		// Hides the current card and immediately looks for the next one, so the panel stays open
		// while high-rank heroes remain.
		ui_HightLevHeroPanel.gameObject.SetActive (false);
		disPlayHightLevHero ();
	}
}
