/*
 * Shows one hero card in the army-config screen. The card has the hero art, the cost, a soldier
 * bar against a level-based cap, an in-troop label or a dimming mask, and a click that opens hero
 * details. DoStart must run before desplay, because desplay attaches the drag source to obj.
 * Dragging a card yields a clone from getDragObj and carries "-1_<hero uid>", which
 * SquadItemComponent.onDrop reads on the receiving slot.
 */
using UnityEngine.UI;
using UnityEngine;
using Message;

// 卡牌模型
public class HeroCardComponent : ComponentEx
{
    [AutoAssign]				    public Transform ui_HeroItem;
    [AutoAssign]				    public Text ui_daibingNun;
    [AutoAssign]				    public Text ui_zhuangtaiText;
    [AutoAssign]				    public Image ui_zhuangtaiTextBg;
    [AutoAssign]				    public Image ui_daibingNunBg;
    [AutoAssign]				    public Text ui_CostText;
    [AutoAssign]				    public Image ui_HeroImage;
    [AutoAssign]				    public Image ui_BlackMask;

    /// <summary>
    /// Root object of the card; both the drag source and the drag clone come from it.
    /// </summary>
    public GameObject obj; //用于拖动的obj

    public HeroInfoType curType = HeroInfoType.normal;//special1 为令牌怪专用
    
    /// <summary>
    /// Null for an empty squad slot, which routes onclick to the configure or notify branch.
    /// </summary>
    private c_HeroData data;//卡牌对应的数据
    private TroopHeroInfoComponent component;//卡牌模型

    public void DoStart(GameObject go)
    {
        AutoSetGoProperty(this, go);//卡牌组件初始化
        obj = go;
    }
    
    // 展示卡牌时的数据容错：1.英雄在队伍中和不在队伍中的数据；2.英雄心情图显示
    //! 处理武将详情界面复用问题,如修改默认武将角度后,回到布队界面后详情也会被修改为默认值
    public void desplay(c_HeroData squadData, HeroInfoType type)
    {
        data = squadData;//服务器数据，武将数据
        curType = type;
        component = new TroopHeroInfoComponent();//主要展示模块
        component.DoStart(ui_HeroItem.gameObject, squadData, TroopHeroInfoComponent.TroopHeroInfoType.detail);//点击跳转到详情的
        gameObject.getOrAddComponent<Button>().onClick.RemoveAllListeners();//移除所有监听，然后添加点击监听跳转到详情
        gameObject.getOrAddComponent<Button>().onClick.AddListener(onclick);
        ui_BlackMask.gameObject.SetActive(false);
        if (squadData != null && squadData.IsInTroop)//武将概况，当前带兵
        {
            // The selected city's buff is tried first, with the hero's own city as a fallback;
            // with neither, the cap uses level alone.
            CityBuff cBuff = DataMgr.instance.getCityBuff(SingletonEx<ArmyConfigCtr>.instance.Model.curCity.uId);
			if (cBuff == null && squadData.city != null)
			{
				cBuff = DataMgr.instance.getCityBuff(squadData.city.uId);
			}
            // Example: level 5 with heroArmyCount 200 gives a cap of 700, so 350 soldiers fill the
            // bar to 0.5.
            int guardLimit = squadData.Level * 100 + (cBuff == null ? 0 : cBuff.heroArmyCount);
            ui_daibingNun.text = squadData.heroSD.military + string.Empty;
            ui_daibingNunBg.fillAmount = squadData.heroSD.military / (float)guardLimit;
        }else
        {
            ui_daibingNun.text = "--";
            ui_daibingNunBg.fillAmount = 0;
        }
        if(squadData!=null)
        {
            ui_CostText.text = "cost " + squadData.heroConfig.cost;
            Res.Singleton.SetImageSprite(ui_HeroImage.GetComponent<Image>(), squadData.heroConfig.cardPic);
            if (curType == HeroInfoType.normal)
            {
                ZUIDrag drag = obj.getOrAddComponent<ZUIDrag>();
                // The "-1" position part marks a card dragged from the hero list rather than from
                // a squad slot.
                drag.CustomData = "-1" + "_" + squadData.heroSD.uId;
                drag.draggingObjCall = getDragObj;
                if(squadData!=null && squadData.IsInTroop)
            	{
                	ui_zhuangtaiText.text = BeanFactory.getLanguageContent(10068);
                	ui_zhuangtaiTextBg.gameObject.SetActive(true);
            	} else if (DataMgr.instance.isHeroInTroopWihtCid(squadData.heroSD.cId))
            	{
            	    ui_BlackMask.gameObject.SetActive(true);
            	}
            }
        }
    }
	/// <summary>
	/// Relies on component, which only desplay creates, and passes the currently selected troop
	/// index.
	/// </summary>
	public void qianfengIsOpen(bool isOpen)
	{
		component.isOpen(isOpen, SingletonEx<ArmyConfigCtr>.instance.Model.CurIndex);
	}
    /// <summary>
    /// The clone is anchored and pivoted at its centre so it follows the pointer by its middle
    /// while dragged.
    /// </summary>
    GameObject getDragObj()
    {
        GameObject _dragObj = (GameObject)GameObject.Instantiate(obj.gameObject);
        RectTransform _dragRTransform = (RectTransform)_dragObj.transform;
        _dragRTransform.anchorMin = Vector2.one * 0.5f;
        _dragRTransform.anchorMax = Vector2.one * 0.5f;
        _dragRTransform.pivot = Vector2.one * 0.5f;
        return _dragObj;
    }

    /// <summary>
    /// Ignored while the guide is open. An empty card on a main or branch base starts
    /// configuration; elsewhere it only shows a notice.
    /// </summary>
    public void onclick()
    {
        if (SingletonEx<NewbieCtr>.instance.isGuideOpen)
            return;
        if (data != null)
        {
            Debug.LogError("点击了英雄卡牌 " + data.heroSD.uId);
            SingletonEx<HeroInfoCtr>.instance.show(data,true);
        }
        else
        {
            if (SingletonEx<ArmyConfigCtr>.instance.view.curTroopInfo.type == EnumMapElementType.FenJiDi || SingletonEx<ArmyConfigCtr>.instance.view.curTroopInfo.type == EnumMapElementType.ZhuJiDi)
            {
                SingletonEx<ArmyConfigCtr>.instance.onNullArmyClick();
            }else
            {
                SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10357));
            }
        }
    }

    //令牌怪使用 默认是普通的
    public enum HeroInfoType
    {
        special1,  //用于在武将编队界面给令牌怪用的特殊显示
        normal     //正常时候的显示
    }

}
