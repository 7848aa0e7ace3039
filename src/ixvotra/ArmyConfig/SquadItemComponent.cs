/*
 * Drives one squad slot of the selected troop. It renders the hero through a HeroCardComponent and
 * runs a recovery countdown for hurt, tired or drafted heroes. It also makes the panel both a drag
 * source and a drop target. A drop becomes "position_heroUid" and, after cost and soldier checks,
 * goes to ArmyConfigCtr.heroConfig, which sends the change to the server. Drag and drop only work
 * while the selected troop sits at a main or branch base, and the front slot locks for troops past
 * the city's forward allowance.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using Message;

/// <summary>
/// 布队界面上阵列表 
/// 1:代表后排
/// 3:代表前排
/// </summary>
public class SquadItemComponent : ComponentEx
{
    [AutoAssign]                public Image ui_positionBg;
    [AutoAssign]                public Text ui_TextPos;
    [AutoAssign]                public Transform ui_ImageBg;
    [AutoAssign]                public Transform ui_heroObj;
    [HideInInspector]           public ZUIDrag drag;
    [AutoAssign]                public Text ui_daojishiText;
    


    public Transform squadPanel;                    // Squad 的面板
    public c_HeroData squadData;                    // 武将数据 -- 有可能为空
    public int pos;                                 // 位置
    
    /// <summary>
    /// Countdown value, lowered by one on each timer callback and shown clamped at zero.
    /// </summary>
    private int remainTime;                         // 倒计时
    /// <summary>
    /// Kept so the next desplay on this slot can stop the countdown started for the previous hero.
    /// </summary>
    private long timerId;


	/// <summary>
	/// Pending placement as "position_heroUid", held in a field so the confirm popup's callback can
	/// still read it.
	/// </summary>
	private string _dropHeroStr = string.Empty;

    public void DoStart(Transform squadPanel)
    {
        AutoSetGoProperty(this, squadPanel.gameObject);
        this.squadPanel = squadPanel;
    }

    public void desplay(c_HeroData squad, int position, int troopId)
    {
        squadData = squad;
        pos = position;
        remainTime = 0;
        if(position == 1)
        {
            ui_TextPos.text = "后";
        
        }else if (position==2)
        {
            ui_TextPos.text = "中";
            

        }
        else if (position == 3)
        {
            ui_TextPos.text = "前";
            

        }
        var hcc = new HeroCardComponent();
        hcc.DoStart(ui_heroObj.gameObject);
        hcc.desplay(squad,HeroCardComponent.HeroInfoType.normal);
        // Stops any countdown from an earlier desplay before the slot is redrawn for new data.
        Singleton<TimeInfoMgr>.instance.StopTimer(timerId);
        ui_daojishiText.gameObject.SetActive(false);
		if (squad != null)
		{
            HeroStatusType heroStatus = squad.heroStatus;
			switch(heroStatus)
			{
				case HeroStatusType.hurt:
				case HeroStatusType.tired:
				case HeroStatusType.draft:
                    // Only the first status entry matching the hero's current status supplies the
                    // recovery time.
                    foreach (HeroStatus hs in squad.heroSD.statusList)
                    {
						if((int)heroStatus == hs.heroStatus)
						{
							remainTime = (int)ToolsEx.getRemainTime(hs.recoveryTime);
							break;
						}
                    }
                    if (remainTime > 0)
                    {
                        ui_daojishiText.gameObject.SetActive(true);
                        ui_daojishiText.text = ToolsEx.CoverttoCountdown(remainTime);
                        // Registered only when time remains, so an expired status shows no
                        // countdown text.
                        timerId = Singleton<TimeInfoMgr>.instance.AddTimer(1, addDraftTimerCB, remainTime);
                    }
					break;
			}
		}
        var drop = squadPanel.gameObject.getOrAddComponent<ZUIDrop>();
        drop.OnDropHandler = onDrop;
        drag = squadPanel.gameObject.getOrAddComponent<ZUIDrag>();
        // Occupied slots drag "position_uid", e.g. "3_1002", which lets a drop elsewhere move or
        // swap the hero.
        if (squad != null)
        {
			drag.CustomData = pos + "_" + squad.heroSD.uId;
            drag.draggingObjCall = getDragObj;
        }
		else{
			drag.enabled = false;
		}
            
        bool f_flag = true;
        if(SingletonEx<ArmyConfigCtr>.instance.view.curTroopInfo.type == EnumMapElementType.FenJiDi || SingletonEx<ArmyConfigCtr>.instance.view.curTroopInfo.type == EnumMapElementType.ZhuJiDi)
        {
            // Example: a forward allowance of 2 locks the front slot for CurIndex 2 and above but
            // leaves it open at index 1.
            if (SingletonEx<ArmyConfigCtr>.instance.Model.CurIndex > DataMgr.instance.getCityBuff(SingletonEx<ArmyConfigCtr>.instance.view.curTroopInfo.cityId).forward-1 && position==3)
            {
                drop.enabled = false;
                squadPanel.gameObject.getOrAddComponent<ZUIDrop>().enabled = false;
                f_flag = false;
            }else
            {
                drop.enabled = true;
                squadPanel.gameObject.getOrAddComponent<ZUIDrop>().enabled = true;
            }
            // The hero card's button follows the drop state, so a locked front slot also ignores
            // clicks.
            ui_heroObj.gameObject.getOrAddComponent<Button>().enabled = drop.enabled;
        }else
        {
            // Away from a base, dragging and dropping are both off. f_flag stays true, so the
            // front slot is not shown as locked.
            drop.enabled = false;
            squadPanel.gameObject.getOrAddComponent<ZUIDrop>().enabled = false;
            f_flag = true;
            drag.enabled = false;
        }
        hcc.qianfengIsOpen(f_flag); //前锋位置，锁定
    }

    /// <summary>
    /// Re-evaluates dragging after the hero list is shown or hidden. Only occupied slots at a main
    /// or branch base can be dragged, and only while the list is open.
    /// </summary>
    public void setDragEnable()
    {
        if(drag!=null)
        {
            if (squadData != null)
            {
                if (SingletonEx<ArmyConfigCtr>.instance.view.curTroopInfo.type == EnumMapElementType.FenJiDi || SingletonEx<ArmyConfigCtr>.instance.view.curTroopInfo.type == EnumMapElementType.ZhuJiDi)
                {
                    drag.enabled = SingletonEx<ArmyConfigCtr>.instance.Model.isShowHeroList;
                }
                else
                    drag.enabled = false;
            }
            else
                drag.enabled = false;
        }
    }

    public void addDraftTimerCB()
    {
        remainTime--;
        if(ui_daojishiText == null)
        {
            return;
        }
        ui_daojishiText.text = ToolsEx.CoverttoCountdown(remainTime < 0 ? 0 : remainTime);
    }
    #region 拖拽
    /// <summary>
    /// Any payload that does not split into exactly two parts is ignored. _dropHeroStr is reset
    /// first so a stale value cannot be sent.
    /// </summary>
    void onDrop(object customData)
    {
        Debug.LogError("上阵成功onDrop     " + customData);
		_dropHeroStr = string.Empty;
		var draged = customData.ToString().split('_');
		if (draged != null && draged.Length == 2) {	//1_1002
			// 上阵武将  从 武将ui_checkSelectPanel  队伍面板的面板拖动武将到上阵位置  
			// 从上阵位置拖动武将到队伍面板的面板 heroConfig  检查武将是否在队伍中，自己检查自己返回，交换位置处理
			//上阵 下阵 交换位置 
			// 后、中、前 1、2、3
            if(squadData!=null && squadData.heroSD!=null && squadData.heroSD.uId == long.Parse(draged[1]))
            {
                return;
            }
            // Over the troop's cost cap, a notice is shown and nothing is sent.
            if(SingletonEx<ArmyConfigCtr>.instance.isMorethanCostLimit(Convert.ToInt64(draged[1]), pos))
            {
                SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10308));
				return;
			}
            //! 直接上阵
			_dropHeroStr = pos + "_" + draged [1];
            Hero hero = DataMgr.instance.getHero(long.Parse(draged[1]));
            if (hero == null) return;
            // Moving in a hero who has no troop asks for confirmation when the current occupant
            // has more soldiers than a configured threshold. Otherwise the placement is sent at
            // once.
            if(hero.troopId <= 0)
            {
                //是否超过最大护盾值
                int militaryGuard = BeanFactory.getAnythingBean(59).value;
                if (squadData != null && squadData.heroSD != null && ((squadData.heroSD.military) > militaryGuard))
                {
                    SingletonEx<CommonCtr>.instance.ShowThirdView(string.Empty, BeanFactory.getLanguageContent(20312), PopupType.DoubleBtn).setOk(null, dropOneHero).setTitle(EnumPopupTitleType.tip);
                }
                else
                {
                    dropOneHero();
                }
            }else
            {
                dropOneHero();
            }
        }
	}

    /// <summary>
    /// Shared by the direct path and the popup's OK button; sends the stored placement with flag
    /// true.
    /// </summary>
    private void dropOneHero()
    {
        if (!string.IsNullOrEmpty(_dropHeroStr))
        {
            SingletonEx<ArmyConfigCtr>.instance.heroConfig(_dropHeroStr, true);
        }
    }


    /// <summary>
    /// Clones the slot's hero object centred on its pivot for use as the drag visual.
    /// </summary>
    GameObject getDragObj()
	{
        GameObject _dragObj = (GameObject)GameObject.Instantiate(ui_heroObj.gameObject);
        RectTransform _dragRTransform = (RectTransform)_dragObj.transform;
        _dragRTransform.anchorMin = Vector2.one * 0.5f;
        _dragRTransform.anchorMax = Vector2.one * 0.5f;
        _dragRTransform.pivot = Vector2.one * 0.5f;
        return _dragObj;
    }


    #endregion
}
