/*
 * Maps SystemName values to an action or a display name. openSystem opens a window for RenWu and
 * HuoDong, shows a 2 second notice for LingChong, and does nothing for the other values.
 * getSystemName returns the localized name for each listed value.
 */
using UnityEngine;
using Message;

public class SystemCaller
{
	public static void openSystem(SystemName name)
	{
		switch (name)
		{
			case SystemName.XianJianDaHui:
				break;
			case SystemName.DuoBao:
				break;
			case SystemName.DuoRenFuBen:
				break;
			case SystemName.QianCengTa:
				break;
			case SystemName.DuoRenDuiJue:
				break;
			case SystemName.RenWu:
				WindowManager.Singleton.open("AssignmentMain");
				break;
			case SystemName.YiXiuGe:
				break;
			case SystemName.HuoDong:
				WindowManager.Singleton.open("PanelActivity");
				break;
			case SystemName.LingChong:
				SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(System.Convert.ToInt16(StrFixedLanguage.lang_5600)), 2f);
				break;
		}
	}

	public static void openSystem(int name)
	{
		// Any int is accepted. A value that matches no case falls through the switch and nothing
		// happens.
		openSystem((SystemName)name);
	}

	public static string getSystemName(int name)
	{
		// 1260 is the id used for any value not listed; for example, an unlisted value returns
		// language entry 1260.
		int strIndex = 1260;
		switch ((SystemName)name)
		{
			case SystemName.XianJianDaHui:
				strIndex = 5123;
				break;
			case SystemName.DuoBao:
				strIndex = 5124;
				break;
			case SystemName.DuoRenFuBen:
				strIndex = 5125;
				break;
			case SystemName.QianCengTa:
				strIndex = 5126;
				break;
			case SystemName.DuoRenDuiJue:
				strIndex = 5127;
				break;
			case SystemName.RenWu:
				strIndex = 5128;
				break;
			case SystemName.YiXiuGe:
				strIndex = 5129;
				break;
			case SystemName.HuoDong:
				strIndex = 5130;
                break;
            case SystemName.LingChong:
                strIndex = 5188;
                break;
		}
		return BeanFactory.getLanguageContent(strIndex);
	}
}
