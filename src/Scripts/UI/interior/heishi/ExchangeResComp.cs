/*
 * One of the four target-resource cells on the exchange panel. It shows the icon and name for its
 * index and the amount the player will receive, and keeps that amount in curExResNum for
 * HeishiComp's totals.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExchangeResComp : ComponentEx
{
	/// <summary>
	/// 兑换出去资源的界面组件
	/// </summary>
	public Image ui_ResIconImage;
	public Text ui_ResName;
	public Text ui_ResExchangeNum;

	public int curIndex;
	private int curSelResIdx;
	public int curExResNum;
	
	public void DoStart(GameObject go,int idx,int curSelRes)
	{
		AutoSetGoProperty(this,go);
		curIndex = idx;
		curSelResIdx = curSelRes;
		// Indexes 0 to 2 have their own case; any other index, 3 included, takes the last icon and
		// name.
		if (curIndex == 0)
		{
			Res.Singleton.SetImageSprite(ui_ResIconImage,BeanFactory.getIconNameBeanById(1).pic);
			ui_ResName.text = BeanFactory.getLanguageContent(10046);
		}
		else if (curIndex == 1)
		{
			Res.Singleton.SetImageSprite(ui_ResIconImage,BeanFactory.getIconNameBeanById(2).pic);
			ui_ResName.text = BeanFactory.getLanguageContent(10047);
		}
		else if (curIndex == 2)
		{
			Res.Singleton.SetImageSprite(ui_ResIconImage,BeanFactory.getIconNameBeanById(3).pic);
			ui_ResName.text = BeanFactory.getLanguageContent(10048);
		}
		else
		{
			Res.Singleton.SetImageSprite(ui_ResIconImage,BeanFactory.getIconNameBeanById(4).pic);
			ui_ResName.text = BeanFactory.getLanguageContent(10049);

		}
		ui_ResExchangeNum.text = 0 + "";
		curExResNum = 0;
	}

	public void refreshComp(int curSelRes)
	{
		curSelResIdx = curSelRes;
		ui_ResExchangeNum.text = 0 + "";
		curExResNum = 0;
		bool b = true;
		// The cell matching the selected source tab is greyed, since a resource cannot be
		// exchanged for itself. On tab 4 no cell matches, so all four stay active.
		if (curIndex == curSelResIdx)
		{
			b = true;
			ui_ResName.color = Color.gray;
			ui_ResExchangeNum.color = Color.gray;
		}
		else
		{
			b = false;
			ui_ResName.color = Color.yellow;
			ui_ResExchangeNum.color = Color.white;
		}
		ToolsExEVDATO.ImageGreyToggle(ui_ResIconImage, b);
	}

	public void getExResValue(int resNum)
	{
		ui_ResExchangeNum.text = resNum + "";
		curExResNum = resNum;
	}

}
