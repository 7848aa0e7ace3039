/*
 * Fills one cell with a name and an icon from a '+'-separated entry string and its chronicle bean.
 * Field 2 is a language id, used as the name or as a format pattern, field 3 chooses what fills
 * that pattern, and field 1 is the icon id.
 */
using System;
using Data.Beans;
using UnityEngine;
using UnityEngine.UI;

public class AwardInfoCellComp : ComponentEx
{

	public Image ui_AwardIcon;       //显示标记
	public Text ui_AwardName;    //名字
	public AwardInfoCellComp ()
	{
	}

	public void DoStart(GameObject go,string str,t_chronicleBean bean)
	{
		this.AutoSetGoProperty<AwardInfoCellComp>(this,go);

		string[] items = str.split ('+');

		if (items [0].Equals ("1")) {

			// When field 0 is "1" and field 3 is "2", the pattern is filled with the recruit name
			// of each openfunction entry tagged "2". A later match overwrites an earlier one.
			if (items [3].Equals ("2")) {
				string functionStr = bean.openfunction;
				foreach (string item in functionStr.split (';')) {
					string[] itemIcon = item.split ('+');
					if (itemIcon [0].Equals ("2")) {
						t_recruitBean recruitBean = BeanFactory.getRecruitBeanById (Convert.ToInt32(itemIcon [1]));
						ui_AwardName.text = string.Format (BeanFactory.getLanguageContent(Convert.ToInt32 (items [2])), recruitBean.name);

					}
				}
			} else if (items [3].Equals ("7") || items [3].Equals ("8") || items [3].Equals ("3") || items [3].Equals ("4")) {
				string functionStr = bean.openfunction;
				foreach (string item in functionStr.split (';')) {
					string[] itemIcon = item.split ('+');
					if (itemIcon [0].Equals (items [3])) {
						ui_AwardName.text = string.Format (BeanFactory.getLanguageContent(Convert.ToInt32 (items [2])), itemIcon [1]);
					}
				}
			}else{
				ui_AwardName.text = BeanFactory.getLanguageContent (Convert.ToInt32 (items [2]));
			}


		} else {
			// Entries whose field 0 is not "1" fill the pattern with field 2 of the first
			// targetReward entry.
			string[] allAwardStr = bean.targetReward.split (';');

			string[] itemIcon = allAwardStr [0].split ('+');

			ui_AwardName.text = string.Format (BeanFactory.getLanguageContent(Convert.ToInt32 (items [2])),itemIcon[2]);
		}



		//奖励物品显示
		SingletonTemplate<Res>.Singleton.SetImageSprite (ui_AwardIcon, BeanFactory.getIconNameBeanById(Convert.ToInt32 (items [1])).pic);
	}
}
