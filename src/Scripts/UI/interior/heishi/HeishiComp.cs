/*
 * Drives the exchange panel. The ui_ResTag tab picks the resource being paid, four SliderComp rows
 * pick amounts for four target resources, and four ExchangeResComp cells show what each row
 * yields. A slider move passes SliderComp's clamping, then InteriorCtr and InteriorView, and
 * reaches changeValue. changeValue turns the value into a target amount, stores it in
 * exchangeDateList and recomputes how much source is left for the other rows. The exchange button
 * sends the non-zero entries. After the server answers, OnRefreshView reloads the user's resources
 * and resets every row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygame.ui.extend;
using Message;
using Math = System.Math;

public class HeishiComp : ComponentEx
{
	public Transform ui_HeishiContentPanel;
	public Text ui_LockHeishiText;

	public ZUITable ui_ResTag;
	public Text ui_SteelNumText;
	public Text ui_CrystalNumText;
	public Text ui_HydrogenNumText;
	public Text ui_WaterNumText;
	public Text ui_TokenNumText;
	public Image ui_SteelIcon;
	public Image ui_CrystalIcon;
	public Image ui_HydrogenIcon;
	public Image ui_WaterIcon;
	public Image ui_TokenIcon;

	public Text ui_CurExchangeDes;
	public Image ui_CurSelResIcon;
	public Text ui_CurSelResName;
	public Text ui_CurSelResNum;
	public Transform ui_SliderCellPanel;
	public Transform ui_SliderContent;

	public Transform ui_ExchangeResCell;
	public Transform ui_ExchangeResContent;

	public Button ui_ExchangeButton;
	public Button ui_TipButton;

	public List<SliderComp> sliderList;
	public List<ExchangeResComp> exchangeResList;
	
	/// <summary>
	/// Holds one entry per target cell, in the same order as exchangeResList; their num values are
	/// what OnExchange sends.
	/// </summary>
	public List<ExchangeData> exchangeDateList;

	/// <summary>
	/// Source amounts in tab order: steel, crystal, H, water, token. The same list instance is
	/// handed to every SliderComp, so refilling it in OnRefreshView is seen by the sliders.
	/// </summary>
	private List<int> curResNum;
	private int cangkuLimit;
	private int resNumLimit;
	/// <summary>
	/// Source still unspent after all rows; resNumLimit is the full amount held of the selected
	/// source.
	/// </summary>
	private int restResNum;

	private EnumResourceType curSelResType;
	

	private int buyResLimit;
	private int restBuyResLimit;    //剩余可购买资源上限

	private int rateNum;            //当前攻城掠地的比例

	public void DoStart(GameObject go)
	{
		AutoSetGoProperty(this,go);
		displayHeishi(DataMgr.instance.user.blackMarket);
		ui_LockHeishiText.text = BeanFactory.getLanguageContent(10330);//"黑市暂未开启"
		ui_LockHeishiText.gameObject.SetActive(!DataMgr.instance.user.blackMarket);
		Res.Singleton.SetImageSprite(ui_SteelIcon,BeanFactory.getIconNameBeanById(1).pic);
		Res.Singleton.SetImageSprite(ui_CrystalIcon,BeanFactory.getIconNameBeanById(2).pic);
		Res.Singleton.SetImageSprite(ui_HydrogenIcon,BeanFactory.getIconNameBeanById(3).pic);
		Res.Singleton.SetImageSprite(ui_WaterIcon,BeanFactory.getIconNameBeanById(4).pic);
		Res.Singleton.SetImageSprite(ui_TokenIcon,BeanFactory.getIconNameBeanById(7).pic);

		sliderList = new List<SliderComp>();
		exchangeResList = new List<ExchangeResComp>();
		exchangeDateList = new List<ExchangeData>();

		// This list and cangkuLimit must be set before displayView runs, because each SliderComp
		// reads both in its DoStart.
		curResNum = new List<int>();
		curResNum.Clear();
		curResNum.Add(DataMgr.instance.user.steel);
		curResNum.Add(DataMgr.instance.user.crystal);
		curResNum.Add(DataMgr.instance.user.H);
		curResNum.Add(DataMgr.instance.user.water);
		curResNum.Add(DataMgr.instance.user.token);
		cangkuLimit = DataMgr.instance.user.warehouse;
		ui_ExchangeButton.onClick.RemoveAllListeners();
		ui_TipButton.onClick.RemoveAllListeners();
		ui_ExchangeButton.onClick.AddListener(OnExchange);
		ui_TipButton.onClick.AddListener(onTip);

		displayView();
		setData();


		ui_ResTag.AddChangeIndexCallback(onTableChanged);
		// Called directly so the selected tab's labels, limits and slider ranges are set as soon
		// as the panel opens.
		onTableChanged(ui_ResTag.CurrentIndex);
	}

	/// <summary>
	/// 显示黑市
	/// </summary>
	/// <param name="isDisplay"></param>
	private void displayHeishi(bool isDisplay)
	{
		ui_HeishiContentPanel.gameObject.SetActive(isDisplay);
		ui_LockHeishiText.gameObject.SetActive(!isDisplay);
	}

	/// <summary>
	/// 显示界面
	/// </summary>
	private void displayView()
	{
		//1.) 兑换滑动条
		for (int i = 0;i < ui_SliderContent.childCount;i++)
		{
			// DestroyImmediate detaches the child at once, so childCount drops and the i-- keeps
			// the loop at index 0 until the container is empty.
			GameObject.DestroyImmediate(ui_SliderContent.GetChild(i).gameObject);
			i--;
		}

		// There are four rows, one per target resource; token only appears as a source and gets no
		// row.
		for (int i = 0; i < 4; i++)
		{
			GameObject go = GameObject.Instantiate(ui_SliderCellPanel.gameObject);
			go.transform.SetParent(ui_SliderContent);
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
			SliderComp com = new SliderComp();
			com.DoStart(go,i,ui_ResTag.CurrentIndex,curResNum,cangkuLimit);
			sliderList.Add(com);
			go.SetActive(true);
		}

		//2.） 兑换出去的资源相关
		for (int i = 0;i < ui_ExchangeResContent.childCount;i++)
		{
			GameObject.DestroyImmediate(ui_ExchangeResContent.GetChild(i).gameObject);
			i--;
		}
		exchangeDateList.Clear();

		for (int i = 0;i < 4;i++)
		{
			GameObject go = GameObject.Instantiate(ui_ExchangeResCell.gameObject);
			go.transform.SetParent(ui_ExchangeResContent);
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;

			ExchangeResComp com = new ExchangeResComp();
			com.DoStart(go,i,ui_ResTag.CurrentIndex);
			exchangeResList.Add(com);
			ExchangeData date = new ExchangeData();
			date.num = 0;
			if (i == 0)
			{
				date.type = EnumResourceType.steel;
			}
			else if (i == 1)
			{
				date.type = EnumResourceType.crystal;
			}
			else if (i == 2)
			{
				date.type = EnumResourceType.H;
			}
			else if (i == 3)
			{
				date.type = EnumResourceType.water;
			}
			exchangeDateList.Add(date);
			go.SetActive(true);
		}
	}

	/// <summary>
	/// 设置数据
	/// </summary>
	private void setData()
	{
		ui_SteelNumText.text = curResNum[0] + "";
		ui_CrystalNumText.text = curResNum[1] + "";
		ui_HydrogenNumText.text = curResNum[2] + "";
		ui_WaterNumText.text = curResNum[3] + "";
		ui_TokenNumText.text = curResNum[4] + "";

	}

	/// <summary>
	/// 当下标切换的时候
	/// </summary>
	/// <param name="curIndex"></param>
	private void onTableChanged(int curIndex)
	{
		int num = ToolsEx.getMarketNum();
		// Integer division drops the units of the bean value before the role buff is added; for
		// example, 125 becomes 12.
		int agreePDD = BeanFactory.getAnythingBean(119).value / 10;
		// rateNum is tenths of a target unit per source unit: at rateNum 20, paying 50 yields 100.
		rateNum = agreePDD + DataMgr.instance.roleBuff.exchange;
		ui_CurExchangeDes.text = string.Format(BeanFactory.getLanguageContent(20267), num.ToString(), rateNum);
		if (curIndex == 0)
		{
			Res.Singleton.SetImageSprite(ui_CurSelResIcon,BeanFactory.getIconNameBeanById(1).pic);
			ui_CurSelResName.text = BeanFactory.getLanguageContent(10046);
			ui_CurSelResNum.text = 0 + "";
			resNumLimit = curResNum[0];
			curSelResType = EnumResourceType.steel;
		}
		else if(curIndex == 1)
		{
			Res.Singleton.SetImageSprite(ui_CurSelResIcon,BeanFactory.getIconNameBeanById(2).pic);
			ui_CurSelResName.text = BeanFactory.getLanguageContent(10047);
			ui_CurSelResNum.text = 0 + "";
			resNumLimit = curResNum[1];
			curSelResType = EnumResourceType.crystal;
		}
		else if(curIndex == 2)
		{
			Res.Singleton.SetImageSprite(ui_CurSelResIcon,BeanFactory.getIconNameBeanById(3).pic);
			ui_CurSelResName.text = BeanFactory.getLanguageContent(10048);
			ui_CurSelResNum.text = 0 + "";
			resNumLimit = curResNum[2];
			curSelResType = EnumResourceType.H;
		}
		else if(curIndex == 3)
		{
			Res.Singleton.SetImageSprite(ui_CurSelResIcon,BeanFactory.getIconNameBeanById(4).pic);
			ui_CurSelResName.text = BeanFactory.getLanguageContent(10049);
			ui_CurSelResNum.text = 0 + "";
			resNumLimit = curResNum[3];
			curSelResType = EnumResourceType.water;
		}
		else if (curIndex == 4)
		{
			Res.Singleton.SetImageSprite(ui_CurSelResIcon,BeanFactory.getIconNameBeanById(7).pic);
			ui_CurSelResName.text = BeanFactory.getLanguageContent(10206);//"代金券";
			ui_CurSelResNum.text = 0 + "";
			resNumLimit = curResNum[4];
			curSelResType = EnumResourceType.token;
			// The token tab adds a further cap, cangkuLimit minus user.buyResNum. It is pushed to
			// every slider and replaces the rate text.
			buyResLimit = cangkuLimit - DataMgr.instance.user.buyResNum;
			restBuyResLimit = buyResLimit;
			for (int i = 0;i < sliderList.Count;i++)
			{
				sliderList[i].refreshBuyResLimit(buyResLimit);
			}
			ui_CurExchangeDes.text = BeanFactory.getLanguageContent(10230)+ "<color=#FFD964> " + buyResLimit + "</color>";
		}
		// A tab switch resets the remaining source to the full amount; refreshViewDate then zeroes
		// the cells and resets each slider's range and value.
		restResNum = resNumLimit;
		refreshViewDate();
	}

	/// <summary>
	/// 刷新数据
	/// </summary>
	public void refreshViewDate()
	{
		for (int i = 0;i < exchangeResList.Count;i++)
		{
			ExchangeResComp com = exchangeResList[i];
			com.refreshComp(ui_ResTag.CurrentIndex);
		}
		
		for (int i = 0; i < sliderList.Count; i++)
		{
			SliderComp slider = sliderList[i];
			slider.curSelResIdx = ui_ResTag.CurrentIndex;
			slider.limitResNum = restResNum;
			slider.setSliderValue();
		}
	}

	/// <summary>
	/// 兑换后刷新界面
	/// </summary>
	public void OnRefreshView()
	{
		for (int i = 0; i < exchangeDateList.Count;i++)
		{
			// These are zeroed so entries already sent are not sent again; the cells are reset by
			// the onTableChanged call below.
			exchangeDateList[i].num = 0;
		}
		curResNum.Clear();
		curResNum.Add(DataMgr.instance.user.steel);
		curResNum.Add(DataMgr.instance.user.crystal);
		curResNum.Add(DataMgr.instance.user.H);
		curResNum.Add(DataMgr.instance.user.water);
		curResNum.Add(DataMgr.instance.user.token);
		cangkuLimit = DataMgr.instance.user.warehouse;
		setData();
		onTableChanged(ui_ResTag.CurrentIndex);
	}

	/// <summary>
	/// 刷新购买资源剩余上限
	/// </summary>
	public void refreshBuyResNum()
	{
		buyResLimit = cangkuLimit - DataMgr.instance.user.buyResNum;
		ui_CurExchangeDes.text = BeanFactory.getLanguageContent(10230) + "<color=#FFD964> " + buyResLimit + "</color>";
	}

	/// <summary>
	/// 滑动条数值变更时的方法
	/// </summary>
	/// <param name="idx"></param>
	/// <param name="sliderValue"></param>
	public void changeValue(int idx,float sliderValue)
	{
		ExchangeResComp com = exchangeResList[idx];
		//UI显示的值
		if (ui_ResTag.CurrentIndex == 4)
		{
			// On the token tab, slider values count hundreds, so slider 3 asks for 300. The
			// request is first capped at mod, the room left under cangkuLimit for this target.
			int mod = cangkuLimit - curResNum[idx];

			if ((int)(sliderValue * 100) >= mod)
			{
				com.getExResValue(mod);
				exchangeDateList[idx].num = mod;
			}
			else
			{
				// Next, the request is capped at cangkuLimit minus what the other three cells
				// already receive.
				int qianchaubrun = cangkuLimit;
				for (int i = 0; i < exchangeResList.Count; i++)
				{
					if (i != idx)
					{
						ExchangeResComp com2 = exchangeResList[i];
						qianchaubrun -= com2.curExResNum;
					}
				}

				if ((sliderValue * 100) >= qianchaubrun)
				{
					com.getExResValue(qianchaubrun);
					exchangeDateList[idx].num = qianchaubrun;
				}
				else
				{
					// Finally, the request is capped at the remaining buy limit plus this cell's
					// own current amount, since that amount is being replaced. Example:
					// restBuyResLimit 1000, cell at 0, slider 3 gives ceil(3)*100 = 300, which is
					// under 1000, so the cell gets 300.
					int tempLim = restBuyResLimit;
					tempLim = tempLim + exchangeResList[idx].curExResNum;

					com.getExResValue(( (int)Math.Ceiling(Convert.ToDecimal(sliderValue)) * 100 > tempLim ) ? tempLim : (int)Math.Ceiling(Convert.ToDecimal(sliderValue)) * 100);

					exchangeDateList[idx].num = ((int)Math.Ceiling(Convert.ToDecimal(sliderValue)) * 100 > tempLim) ? tempLim : (int)Math.Ceiling(Convert.ToDecimal(sliderValue)) * 100;
				}
				
			}

			// Totals are rebuilt from all four cells. Each 100 received costs one token, rounded
			// up: 300 costs 3, so holding 10 leaves 7, and restBuyResLimit drops by 300.
			restResNum = resNumLimit;//获取选中资源种类的个数
			restBuyResLimit = buyResLimit;

			for (int i = 0; i < exchangeResList.Count; i++)
			{
				ExchangeResComp com2 = exchangeResList[i];
				restResNum = restResNum - (int)Math.Ceiling(Convert.ToDecimal(com2.curExResNum / 100f));//减去兑换出去的资源个数
				restBuyResLimit = restBuyResLimit - com2.curExResNum;
			}

			ui_CurExchangeDes.text = BeanFactory.getLanguageContent(10230) + "<color=#FFD964> " + restBuyResLimit + "</color>";
		}
		else
		{
			// On the other tabs, the slider value is itself the target amount.
			com.getExResValue((int)sliderValue);
			exchangeDateList[idx].num = (int)sliderValue;
			restResNum = resNumLimit;//获取选中资源种类的个数

			for (int i = 0; i < exchangeResList.Count; i++)
			{
				ExchangeResComp com2 = exchangeResList[i];
				int num = ToolsEx.getMarketNum();
				int agreePDD = BeanFactory.getAnythingBean(119).value / 10;
				int _rateNum = agreePDD + DataMgr.instance.roleBuff.exchange;
				// The cost in source is amount * 10 / rateNum, integer-divided: with rateNum 20,
				// receiving 100 costs 50.
				restResNum = restResNum - (int)(com2.curExResNum * 10 / _rateNum);//减去兑换出去的资源个数
		}
		}
		// allResNum is the source amount being spent, shown beside the selected resource.
		int allResNum = resNumLimit - restResNum;
		ui_CurSelResNum.text = allResNum + "";

		// Each other row's limit is the remaining source plus that row's own current cost, because
		// moving a row replaces its amount rather than adding to it. The moved row keeps its
		// limit.
		for (int i = 0; i < sliderList.Count; i++)
		{
			SliderComp com2 = sliderList[i];
			if (ui_ResTag.CurrentIndex == 4)
			{
				if (i != idx)
				{
					ExchangeResComp com3 = exchangeResList[i];

					// In token units this row's amount is counted as amount / 100 (integer), and
					// its amount is added back to its buy cap.
					com2.limitResNum = restResNum + com3.curExResNum/100;
					com2.refreshBuyResLimit(restBuyResLimit +com3.curExResNum);
				}
				
			}
			else
			{
				if (i != idx)
				{
					int num = ToolsEx.getMarketNum();
					int agreePDD = BeanFactory.getAnythingBean(119).value / 10;
					int _rateNum = agreePDD + DataMgr.instance.roleBuff.exchange;
					ExchangeResComp com3 = exchangeResList[i];
					com2.limitResNum = restResNum + (int)( com3.curExResNum * 10 / _rateNum);//减去兑换出去的资源个数
				}
			}
		}
	}

	/// <summary>
	/// 兑换按钮按下的时候
	/// </summary>
	private void OnExchange()
	{
		List<ExchangeData> datalist = new List<ExchangeData>();
		datalist.Clear();
		for (int i = 0;i < exchangeDateList.Count;i++)
		{
			// Only rows with a positive amount are sent; if there are none, no request goes out.
			if (exchangeDateList[i].num > 0)
				datalist.Add(exchangeDateList[i]);
		}

		if (datalist.Count > 0)
		{
			// curSelResType is the source resource set by onTableChanged.
			SingletonEx<InteriorCtr>.instance.reqExchange(curSelResType,datalist);
		}
	}

	/// <summary>
	/// 当提示按钮按下的时候
	/// </summary>
	private void onTip()
	{
		string title = BeanFactory.getLanguageContent(10222);//提示
		string content = BeanFactory.getLanguageContent(10223);
		SingletonEx<CommonCtr>.instance.ShowThirdView<string>(title, content, PopupType.SingleBtn, null);
	}

}
