/*
 * Label for one NPC city. It shows "name Lv level", colours itself by which side holds the city,
 * and swaps its background sprite when selected. Clicking it reports the city bean and its list
 * index to SatelliteMapsCtr, which passes them on to the view.
 */
using System.Collections.Generic;
using Data;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using Data.Beans;
using Data.Containers;
using Message;
public class NpcCityName : ComponentEx
{

    public Text ui_CityName;

	private GameObject curGo;

	//当前选中的任务
	public t_npcCityInfoBean curBean ;

	private int curTaskIndex ;


    public NpcCityName()
    {


    }

    public void DoStart(GameObject go,t_npcCityInfoBean bean, int idx){
        AutoSetGoProperty(this, go);
        
		ui_CityName.text = bean.name+ " Lv" + bean.level;
		curGo = go;
		curBean = bean;
		curTaskIndex = idx;
		// Removing before adding keeps a single listener when DoStart runs again on the same
		// object.
		curGo.GetComponent<Button>().onClick.RemoveListener(selectTask);
		curGo.GetComponent<Button>().onClick.AddListener(selectTask);

        
    }

	public void refreshNpcStatus(){
		//当前总数据
		List<MapPosData> mapList = SingletonEx<SatelliteMapsCtr>.instance.Model.getMapPos(curBean.starId);
		// Scans this star's map entries for the one built from this bean: friend gives a cyan
		// tint, enemy red, anything else white. If no entry matches, the colour is left as it is.
		for (int i = 0; i < mapList.Count; i++) {
			MapPosData tData = mapList[i];
			if (tData.bean != null && curBean.t_id == tData.bean.t_id) {
				if (tData.bType == EnumBelongType.friend) {
					ui_CityName.color = new Color(50f/255,1, 254f/255);
				}else if (tData.bType == EnumBelongType.enemy) {
					ui_CityName.color = new Color(1, 7f/255, 7/255f);
				}else{
					ui_CityName.color = Color.white;
				}
				break;
			}
		}
	}

    private void selectTask()
    {
		SingletonEx<SatelliteMapsCtr>.instance.selectCurCity(curBean, curTaskIndex);
    }

	/// <summary>
	/// 选中NPC城池
	/// </summary>
	/// <param name="isSelect">Is selected.</param>
	public void refreshCitySelectStatus(bool isSelect){
		// Before DoStart has run there is no object to change.
		if (curGo == null) {
			return;
		}
		if (isSelect) {
			SingletonTemplate<Res>.Singleton.SetImageSprite(curGo.GetComponent<Image>(), "ditu_xuanxiangxuanzhong");
		}else{
			
			SingletonTemplate<Res>.Singleton.SetImageSprite(curGo.GetComponent<Image>(), "ditu_xuanxiang");
		}

	}
}
