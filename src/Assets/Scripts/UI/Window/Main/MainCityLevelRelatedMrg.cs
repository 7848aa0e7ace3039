/*
 * Drives the main city's side buttons and count badges from character, mall and CDK state. Awake
 * binds the UI references, subscribes handlers to the global event dispatcher and runs displayAll
 * once. Most events lead back to displayAll, while a few ids refresh only the store, CDK or tower
 * part. displayAll reads the character level into mLevel and recomputes each button's visibility.
 * It then resizes both shrink containers so their layout follows the changed visibility, and
 * OnDestroy removes exactly the subscriptions Awake made.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 主城：与等级相关的逻辑都由这里开始
/// </summary>
public class MainCityLevelRelatedMrg : BaseWindowBehavior
{
    /// <summary>
    /// 最左侧的那一列按钮
    /// </summary>
    public UIScrollRectEx mZuiList;

    /// <summary>
    /// 伸缩控件
    /// </summary>
    public MainCityShrinkFunction Shrink;
    /// <summary>
    /// Container for the activity buttons; several display methods call its ReSize after toggling
    /// one of its children.
    /// </summary>
    public MainCityShrinkFunction activityShrink;

    private UnityEngine.Transform ui_hongbao;

    private UnityEngine.Transform ui_RedPackageCountDown;
    private UnityEngine.Transform ui_jiazuzhan;
    private UnityEngine.Transform ui_jiazuzhanBtn;
    /// <summary>
    /// 左
    /// </summary>
    #region Declare
    [Header("按钮")]
    public GameObject RuneObj;
    public GameObject GuildObj;
    public GameObject mGoPet;

    public GameObject mGoHeishi;
    public GameObject mGoCdk;
    public GameObject mStarBuidObj;
    public GameObject FristPayObj;

    /// <summary>
    /// 右侧按钮GameObject
    /// </summary>
 
    public GameObject mObjActivityPet;
    public GameObject mObjActivitySlot;
    public GameObject mWorldBossBtn;
    public GameObject mShiFangShenqi;
    public GameObject mObjJiayuan;
    public GameObject mObjAdventure;
    #endregion

    [Header("角标")]
    public GameObject FameObj;
    #region Tips 角标
    /// <summary>
    /// 宠物是否有可收获的
    /// </summary>
    public GameObject mGoPetTip;
    public Text mTxtPetNum;
   
    public GameObject mGoSKillTip;
    public Text mTxtSkillNum;

    public GameObject mGoZhuangbeiTip;
    public Text mTxtZhuangbeiNum;


    public GameObject mGoBagTip;
    public Text mTxtBagNum;


    public GameObject mGoBaozangTip;
    public Text mTxtBaozangNum;
    /// <summary>
    /// 好友在线提示
    /// </summary>
    public Text mTxtFriendNum;

    public Text mTxtGiftNum;

    /// <summary>
    /// 活动在线提示
    /// </summary>
    public Text mTxtActivityNum;

    public GameObject StoreTip;

    public GameObject TowerTip;

    public Text mGongNengTip;
    public GameObject ObjBoxNum;
    public Text TxtBoxNum;

    /// <summary>
    /// 投资
    /// </summary>
    public GameObject TouZiObj;

    /// <summary>
    /// 宠物召回tip
    /// </summary>
    public GameObject mObjTipActivityPet;

    public GameObject mObjAdventureTip;
    
    #endregion

    #region Ui 右下

    public Text mTxtJiayuan;
    #endregion
    /// <summary>
    /// Character level cached at the start of displayAll. displayPet compares against it, so it
    /// must be set before the display calls.
    /// </summary>
    private int mLevel;
    private void Awake()
    {
        // Binds the UI fields before any handler or displayAll touches them.
        AutoSetUIProperty(this);
        // Each subscription here has a matching removeListener with the same id and handler in
        // OnDestroy; any new subscription needs its pair there too.
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101033, onPackageRefresh);
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101075, onPackageRefresh);
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101076, onPackageRefresh);
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101178, onPackageRefresh);

        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101080, displayerStore);
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101112, displayCDK);
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101030, displayTower);
        
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(5000004, refreshView);
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(5000014, onWindowOpen);

        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101077, refreshView);
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101101, refreshView);
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101185, displaySlotMechine);
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101186, displayBagTip);
        // Initial fill, so the buttons are correct before the first event arrives.
        displayAll();
    }

    /// <summary>
    /// 打开界面时调用，引导层有窗口时直接返回
    /// </summary>
    private void onWindowOpen(BaseEvent evt)
    {
        if (SingletonTemplate<WindowManager>.Singleton.hasWindowOnLayer(UILayer.Guide))
        {
            return;
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101033, onPackageRefresh);
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101075, onPackageRefresh);
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101076, onPackageRefresh);
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101178, onPackageRefresh);

        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101080, displayerStore);
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101112, displayCDK);
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101030, displayTower);
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(5000004, refreshView);
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(5000014, onWindowOpen);

        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101077, refreshView);
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101101, refreshView);

        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101185, displaySlotMechine);
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101186, displayBagTip);
    }

    public override void refreshView(object obj = null)
    {
        base.refreshView(obj);
        displayAll();
    }

    /// <summary>
    /// Every package-related event id rebuilds the whole view rather than a single badge.
    /// </summary>
    private void onPackageRefresh(BaseEvent e)
    {
        displayAll();
    }

    private void displayAll()
    {
        mLevel = SingletonTemplate<CharacterService>.Singleton.Level;
        displayRune();
        displayGuild();
        displayHeishi();
        displayPet();

        displayFriend();
        displayGift();       
        displaySlotMechine();
        displayWorldBoss();
        displayerStore();
        displayCDK();
        displayTower();
        displayerStarBuild();

        displayGongNeng();

        displayerFirstPay();
        displayShenQi();
        displayJiayuan();
        displayGuildFight();
        // Resizing last lets both containers lay out after all the visibility changes above.
        Shrink.ReSize();
        activityShrink.ReSize();
    }

    private void displayShenQi()
    {
        // Switch 7 is read, but the final SetActive(false) leaves the button hidden in every case.
        bool isOpen = BeanFactory.getSwitch(7);
        bool couldView = false;
        mShiFangShenqi.SetActive(isOpen && couldView);

        mShiFangShenqi.SetActive(false);
    }

    private void displayJiayuan()
    {
    }

    private void onHomeLandRefresh(BaseEvent evt)
    {
        displayGongNeng();
        displayJiayuan();
       
    }

    private void displayerFirstPay()
    {
        FristPayObj.SetActive(false);
        // The first-pay button shows only while the mall reports no payment; the activity
        // container is then resized.
        FristPayObj.SetActive(!SingletonTemplate<MallService>.Singleton.havePayed);
        activityShrink.ReSize();
    }

    
    /// <summary>
    /// 星座匹配功能没启用，默认屏蔽
    /// </summary>
    private void displayerStarBuild()
    {
        if (mStarBuidObj != null)
        {
            // Hides both the button and its parent object.
            bool isOpenStar = false;
            mStarBuidObj.SetActive(isOpenStar);
            mStarBuidObj.transform.parent.gameObject.SetActive(isOpenStar);
        }
    }

    private void displayTower(BaseEvent evt = null)
    {
        if(TowerTip == null)
        {
            return;
        }
    }

    /// <summary>
    /// The default null lets displayAll call this directly, while the same method also serves as an
    /// event handler.
    /// </summary>
    private void displayerStore(BaseEvent evt = null)
    {
        // The store badge shows only for a positive new-item count. That number is written into
        // the first child Text, if one exists.
        if (SingletonTemplate<MallService>.Singleton.newAllNum > 0)
        {
            StoreTip.gameObject.SetActive(true);
            Text tipText = StoreTip.GetComponentInChildren<Text>();

            if (tipText != null)
            {
                tipText.text = string.Format("{0}", SingletonTemplate<MallService>.Singleton.newAllNum); 
            }
        }
        else
        {
            StoreTip.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 符文
    /// </summary>
    private void displayRune()
    {
        if (RuneObj == null)
        {
            return;
        }
        // Shown unconditionally whenever the reference is set.
        RuneObj.SetActive(true);
    }
    /// <summary>
    /// 军团
    /// </summary>
    private void displayGuild()
    {
        if (GuildObj == null)
        {
            return;
        }
    }
    private void displayPet()
    {
        int isOpenPet = 0;
        
        if (mGoPet == null)
        {
            return;
        }

        // With the threshold at 0, the pet button and its parent show for any level of 0 or more.
        mGoPet.SetActive(mLevel >= isOpenPet);
        mGoPet.transform.parent.gameObject.SetActive(mLevel >= isOpenPet);

        if (mGoPetTip == null)
        {
            return;
        }
    }
    private void displayHeishi()
    {
    }
    private void displayGift()
    {
        // The count is fixed at 0, so the gift badge's parent is always hidden here.
        int giftNum = 0;
        if (giftNum > 0)
        {
            mTxtGiftNum.text = giftNum.ToString();
            mTxtGiftNum.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            mTxtGiftNum.transform.parent.gameObject.SetActive(false);
        }

        activityShrink.ReSize();
    }

    private void displayFriend()
    {
    }


    private void displayBagTip(BaseEvent evt)
    {
    }

    private void displayBag()
    {
        int num = 0;

        if (num > 0)
        {
            mGoBagTip.SetActive(true);
            mTxtBagNum.text = num.ToString();
        }
        else
        {
            mGoBagTip.SetActive(false);
        }
    }

    private void displayCDK(BaseEvent e = null)
    {
        // The CDK button shows only when the award list exists and has at least one entry.
        if (SingletonTemplate<CDKService>.Singleton.Awards == null ||
            SingletonTemplate<CDKService>.Singleton.Awards.Count == 0)
        {
            mGoCdk.SetActive(false);
        }
        else
        {
            mGoCdk.SetActive(true);
        }
        // Resizing here matters when the CDK event calls this method on its own, outside
        // displayAll.
        activityShrink.ReSize();
    }

    private void displaySlotMechine(BaseEvent e = null)
    {
    }

    private void displayGuildFight()
    {
        // Switch 110 is read, yet both branches end with the object inactive; only the switched-on
        // branch resizes the activity container.
        bool isOpenBaseTask = BeanFactory.getSwitch(110);

        if(!isOpenBaseTask)
        {
            ui_jiazuzhan.gameObject.SetActive(false);
        }
        else
        {
            ui_jiazuzhan.gameObject.SetActive(true);
            //indian里没有这个功能，暂时屏蔽
            ui_jiazuzhan.gameObject.SetActive(false);
            activityShrink.ReSize();
        }
    }

    private void displayWorldBoss(BaseEvent e = null)
    {  
        activityShrink.ReSize();
    }

    private void displayGongNeng()
    {
        // The count is fixed at 0, so this badge's parent is hidden on every call.
        int giftNum = 0;
        if (giftNum > 0)
        {
            mGongNengTip.transform.parent.gameObject.SetActive(true);
            mGongNengTip.text = giftNum.ToString();
        }
        else
        {
            mGongNengTip.transform.parent.gameObject.SetActive(false);
        }
    }





    /// <summary>
    /// Returns ui_jiazuzhanBtn, not the ui_jiazuzhan object that displayGuildFight toggles.
    /// </summary>
    public Transform GetJiaZuZhan()
    {
        return ui_jiazuzhanBtn;
    }

}
