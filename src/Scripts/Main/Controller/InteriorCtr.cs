/*
 * Relays the interior screen's traffic between server messages and the registered InteriorView.
 * Request methods build and send Req messages. The ResExchange and ResQianCheng receivers and the
 * occupyUnionNotice listener pass results on to the view. InteriorView sets the view field when it
 * finishes loading and clears it when destroyed, so each forwarding method checks it and does
 * nothing while no view is open.
 */
using System.Collections.Generic;
using Message;
using UnityEngine;

public class InteriorCtr : Controller<InteriorCtr>
{
	public InteriorView view;
    public override void initService()
    {
        base.initService();
	    // These handlers can fire while no view is registered, which is why each one checks view
	    // before forwarding.
	    addMsgReceiver<ResExchange>(resExchange);
	    addMsgReceiver<ResQianCheng>(resQianCheng);
	    GlobalED.addListener(EventId.occupyUnionNotice, refreshQainchengMainView);
    }

	/// <summary>
	/// 请求税收页面信息
	/// </summary>
	public void reqTax()
	{
		ReqTax req = new ReqTax();
		sendMessage(req);
	}

	/// <summary>
	/// 刷新税收界面
	/// </summary>
	public void refreshTax()
	{
		if (view != null)
		{
			view.refreshTaxPanel();
		}
	}

	/// <summary>
	/// 发起兑换的请求
	/// </summary>
	/// <param name="resType"></param>
	/// <param name="exchangeList"></param>
	public void reqExchange(EnumResourceType resType,List<ExchangeData> exchangeList)
	{
		ReqExchange req = new ReqExchange();
		req.type = resType;
		req.dataList.Clear();
		req.dataList.AddRange(exchangeList);
		sendMessage(req);
	}

	public void resExchange(RMessage msg)
	{
		ResExchange res = msg.deserialize<ResExchange>();
		if (res != null)
		{
			if (view != null)
			{
				view.refreshHeishiPanel();
			}
		}
	}

	/// <summary>
	/// 当滑动条值变化的时候
	/// </summary>
	/// <param name="idx"></param>
	/// <param name="sliderValue"></param>
	public void changeSliderValue(int idx,float sliderValue)
	{
		if (view != null)
		{
			view.sliderValueChange(idx, sliderValue);
		}
	}

	/// <summary>
	/// 当迁城城市选择时
	/// </summary>
	/// <param name="cityId"></param>
	public void qianchengCitySelect(int cityId)
	{
		if (view != null && view.RootObject != null)
		{
			view.fenchengcellClikc(cityId);
		}
	}

	/// <summary>
	/// 发起请求迁城请求
	/// </summary>
	/// <param name="cityId"></param>
	public void reqQianCheng(int cityId)
	{
		ReqQianCheng req = new ReqQianCheng();
		req.cityId = cityId;

		sendMessage(req);
	}

	private void resQianCheng (RMessage msg)
	{
		ResQianCheng res = msg.deserialize<ResQianCheng>();
		// Only a res of 0 counts as success; any other value is logged and the screen stays open.
		if (res.res == 0)
		{
			if (view != null && view.RootObject != null)
			{
				view.qianchengSuccess();
			}
		}
		else
		{
			Debug.LogError("迁城失败  res="+res.res);
		}
	}

	/// <summary>
	/// 当市ku发生变化的时候
	/// </summary>
	/// <param name="evt"></param>
	private void refreshQainchengMainView(BaseEvent evt = null)
	{
		if (view != null && view.RootObject != null)
		{
			view.refreshQianchengmain();
		}
	}
}
