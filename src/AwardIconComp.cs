/*
 * Fills one award icon cell from a '+'-separated entry. With isReward, field 1 is a prop id whose
 * icon is looked up and field 2 is the shown count. Otherwise field 1 is an icon id and the count
 * badge is hidden. The claimed mark follows isGet.
 */
using System;
using UnityEngine.UI;
using Data.Beans;
using UnityEngine;


public class AwardIconComp : ComponentEx
{
    public Transform ui_NumBgImage;
    public Text ui_AwardNum;
    public Transform ui_IsGet;

    private GameObject curGo;
   
    public void DoStart(GameObject go, bool isGet,bool isReward,string desStr)
    {
        this.AutoSetGoProperty(this, go);

        curGo = go;

        displayView(isGet, isReward,desStr);
    }

    public void displayView(bool isGet,bool isReward,string desStr)
    {
        // Field 0 is never read here: for "x+7+3" with isReward, prop 7 supplies the icon and "3"
        // the count.
        string[] desArr = desStr.split('+');
        if (isReward)
        {
            t_propBean propBean = BeanFactory.getPropBean(Convert.ToInt32(desArr[1]));
            Res.Singleton.SetImageSprite(curGo.GetComponent<Image>(), BeanFactory.getIconNameBeanById(Convert.ToInt32(propBean.icon)).pic);
            ui_NumBgImage.gameObject.SetActive(true);
            ui_AwardNum.text = desArr[2];
        }
        else
        {
            ui_NumBgImage.gameObject.SetActive(false);
            Res.Singleton.SetImageSprite(curGo.GetComponent<Image>(), BeanFactory.getIconNameBeanById(Convert.ToInt32(desArr[1])).pic);
        }

        ui_IsGet.gameObject.SetActive(isGet);
    }
}
