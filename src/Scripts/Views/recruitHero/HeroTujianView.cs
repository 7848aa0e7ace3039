using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Message;

/// 原理：武将图鉴, 招募包 (HeroTujianCtr.Model.bagId) 能招到的武将: t_recruit.weight_common "武将ID+权重;..." (格式为所选), 每个一张武将卡牌
public class HeroTujianView : UIView<HeroTujianView>
{
	public Button ui_BackButton;
	public Transform ui_HeroListContent;
	public Transform ui_HeroCardItem;

	protected override void OnLoadCompleted ()
	{
		base.OnLoadCompleted ();
		AutoSetGoProperty (this);
		RootObject.SetActive (true);
		RecruitInfo bag = DataMgr.instance.getRecruitInfoById (SingletonEx<HeroTujianCtr>.instance.Model.bagId);
		List<c_HeroData> heroList = new List<c_HeroData> ();
		foreach (string hero in BeanFactory.getRecruitBeanById (bag.bagCId).weight_common.split (';')) {
			c_HeroData data = new c_HeroData ();
			data.initCId (hero.splitToIntArray ('+') [0]);
			heroList.Add (data);
		}
		for (int i = 0; i < heroList.Count; i++) {
			GameObject go = (GameObject)GameObject.Instantiate (ui_HeroCardItem.gameObject);
			go.SetActive (true);
			go.transform.SetParent (ui_HeroListContent);
			new HeroCardCellComponent ().DoStart (go, heroList, i);
		}
	}

	protected override void AddListener ()
	{
		base.AddListener ();
		ui_BackButton.onClick.AddListener (onBackClick);
	}

	private void onBackClick ()
	{
		Singleton<SceneManagerEx>.instance.PopScene ();
	}
}
