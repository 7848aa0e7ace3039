/*
 * Shows one unlock condition for a building as its name followed by "Lv." and its level. When the
 * current city has a building in the same id group whose id is below the required one, the text
 * turns red and the row becomes clickable to jump to that building. The label is then resized to
 * fit its text, and the row's RectTransform takes the same size.
 */
using System.Collections.Generic;
using Data.Beans;
using ZyGames.Framework.Game.Component;
using UnityEngine.UI;
using UnityEngine;
using ZyGames.Framework.Event;

public class LockConditionComp : ComponentEx
{
    public Text ui_lockConditionText = null;
    GameObject curGo = null;
    t_buildingBean curBean = null;
    public void DoStart( GameObject go,  t_buildingBean bean )
    {
        AutoSetGoProperty( this, go );
        curGo = go;
        curBean = bean;
        List<Message.Building> buildingList = SingletonEx<DataMgr>.instance.getCityById( SingletonEx<BuildingInfoCtr>.instance.Model.cityId ).buildingList;
        for( int i = 0; i < buildingList.Count; i++)
        {
            Message.Building tempDingding = buildingList[i];
            // Integer division groups ids by hundreds, so 1203/100 and 1207/100 both give 12; only
            // buildings in the required one's group are compared.
            if( tempDingding.cId / 100 == bean.t_id / 100)
            {
                if(tempDingding.cId < bean.t_id)
                {
                    ui_lockConditionText.color = new Color( 255 / 255f, 7 / 255f, 7 / 255f ); // 添加点击事件
                    curGo.GetComponent<Button>().onClick.AddListener( onSkipTobuilding );
                }
                else
                {
                    curGo.GetComponent<Button>().onClick.RemoveListener( onSkipTobuilding );
                }
            }
        }


        string tipsStr = bean.name + " Lv." + bean.level;
        // Appends the name and level, so any text already in the label stays in front of it.
        ui_lockConditionText.text += tipsStr;
        ZUITools.FixTextBoundsToItsContent( ui_lockConditionText, true, false, 0f );
        curGo.GetComponent<RectTransform>().sizeDelta = ui_lockConditionText.GetComponent<RectTransform>().sizeDelta;
    }

    // 跳转至相关建筑
    private void onSkipTobuilding()
    {
        SingletonEx<BuildingInfoCtr>.instance.moveToConditionBuilding(curBean.t_id);
    }
}
