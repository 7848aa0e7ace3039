/*
 * Resolves resource icons by t_iconList id and reads owned amounts off the DataMgr user model. It
 * also colours amounts red once they reach warehouse capacity, counts cities with exchange
 * unlocked, and prices instant completion at one diamond per started minute. ShowIsCanBuyView
 * wraps isCanBuy and pops the shortfall notice when the token balance is too low.
 */
using System;
using Data.Beans;
using Message;

/// <summary>
/// 资源与购买: 资源图标与数量, 仓库上限的颜色, 黑市, 钻石加速与是否买得起
/// </summary>
public static partial class ToolsEx
{
	/// <summary>
	/// 资源图标取自 t_iconList: 1 钛钢, 2 晶体, 3 氢, 4 水, 5 政令 (resType 的取值), 6 金币, 7 钻石 (YanJiuSkillView 用 6/7)
	/// </summary>
	public static string getResImageName(resType type)
	{
		return getIconPic((int)type);
	}

	public static string getResImageName(EnumResourceType type)
	{
		switch (type)
		{
			// Each EnumResourceType is mapped onto a resType id. Any value not listed here, token
			// included, falls through to icon 7.
			case EnumResourceType.steel: return getIconPic((int)resType.titanium);
			case EnumResourceType.crystal: return getIconPic((int)resType.crystal);
			case EnumResourceType.H: return getIconPic((int)resType.H2);
			case EnumResourceType.water: return getIconPic((int)resType.water);
			case EnumResourceType.coin: return getIconPic(6);
			default: return getIconPic(7);
		}
	}

	private static string getIconPic(int id)
	{
		t_iconListBean bean = BeanFactory.getIconNameBeanById(id);
		return bean == null ? string.Empty : bean.pic;
	}

	/// <summary>玩家拥有的该资源数量</summary>
	public static int getResNum(EnumResourceType type)
	{
		UserModel user = SingletonEx<DataMgr>.instance.user;
		switch (type)
		{
			case EnumResourceType.coin: return user.Coin;
			case EnumResourceType.token: return user.token;
			case EnumResourceType.steel: return user.steel;
			case EnumResourceType.H: return user.H;
			case EnumResourceType.water: return user.water;
			case EnumResourceType.crystal: return user.crystal;
			default: return 0;
		}
	}

	/// <summary>资源数的开头颜色标记 (调用处自己加 &lt;/color&gt;): 达到仓库上限为红色</summary>
	public static string getResLimitColor(int num)
	{
		// The check is >=, so an amount exactly at warehouse capacity already shows red.
		return num >= SingletonEx<DataMgr>.instance.user.warehouse ? "<color=#FF0707>" : "<color=#e3fffe>";
	}

	/// <summary>开放了资源兑换(市场)的城池数</summary>
	public static int getMarketNum()
	{
		int num = 0;
		foreach (City city in SingletonEx<DataMgr>.instance.getAllCity())
		{
			CityBuff buff = SingletonEx<DataMgr>.instance.getCityBuff(city.uId);
			// Cities with no buff entry are skipped rather than counted.
			if (buff != null && buff.isUnlockExchange > 0)
			{
				num++;
			}
		}
		return num;
	}

	/// <summary>立即完成剩余 seconds 秒所需的钻石: 每分钟 1 钻石, 不足一分钟按一分钟</summary>
	public static int getUpgradeNeedMoney(int seconds)
	{
		// 61 s gives Ceiling(1.017) = 2 diamonds, 60 s gives 1, and zero or negative time costs
		// nothing.
		return seconds <= 0 ? 0 : (int)Math.Ceiling(seconds / 60.0);
	}

	public static bool isCanBuy(int costToken)
	{
		return SingletonEx<DataMgr>.instance.user.token >= costToken;
	}

	/// <summary>钻石够时返回 true; 不够时弹出钻石不足的提示 (同 BuildingInfoView: 20001 / 10064) 并返回 false</summary>
	public static bool ShowIsCanBuyView(int costToken)
	{
		if (isCanBuy(costToken))
		{
			return true;
		}
		// The popup is shown only on the shortfall path, so callers can gate a purchase on the
		// return value alone.
		SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), BeanFactory.getLanguageContent(10064), PopupType.SingleBtn);
		return false;
	}
}
