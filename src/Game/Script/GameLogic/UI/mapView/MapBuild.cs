/*
 * Drives the build menu opened on a map tile, where the player chooses between a FenCheng and a
 * YaoSai. show stores the star id and coordinate, then greys each option whose checks fail. The
 * checks combine tile conditions around the coordinate, prestige thresholds read from config
 * beans, and current counts from DataMgr. An allowed click hides the menu, fills MapBuildInfoCtr's
 * model and pushes the build info scene; a refused click shows a tip sub-view, a notification or a
 * popup naming the first failed rule. Open sub-views are tracked by name on popViewStack, and the
 * close button's sibling index moves as they open and close.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Message;
public class MapBuild : ComponentEx
{

    /// <summary>
    /// Holds the names of open child views, with the latest on top. hideChildView pops it, and
    /// onClose uses its count to choose between closing a child and hiding the whole menu.
    /// </summary>
    public Stack<string> popViewStack;

    public Button ui_closeButton;
    public Transform ui_buildMenuImage;
    public Text ui_buildMenuTitleText;

    public MapBuildCountTip countTipComp;
    public Button ui_tipButton;
    public Transform ui_countTip;
    public Transform ui_countTipBgImage;

    public Button ui_fenCheng;
    public Text ui_fenChengTypeText;
    public Text ui_fenChengTitleText;
    public Text ui_fenChengDesText;

    public Button ui_yaoSai;
    public Text ui_yaoSaiTypeText;
    public Text ui_yaoSaiTitleText;
    public Text ui_yaoSaiDesText;


    public Transform ui_buildCityTip;
    public Transform ui_buildCityTipImage;
    public Text ui_buildCityTipText;

    public Transform ui_dismantleSureView;
    public Text ui_dismantleSureText;
    public Text ui_dismantleTipText;

    PopUpViewComp comp;
    public int starId;
    public Vector2 coord;

    /// <summary>
    /// Built on first access and bound to ui_countTip with this menu as owner, so the UI fields
    /// must already be bound by DoStart.
    /// </summary>
    public MapBuildCountTip CountTipComp
    {
        get
        {
            if (countTipComp == null)
            {
                countTipComp = new MapBuildCountTip();
                countTipComp.DoStart(ui_countTip.gameObject, this);
            }
            return countTipComp;
        }
    }

    /// <summary>
    /// 要塞:第一个要塞需要的声望
    /// </summary>
    public int FirstYaoSaiPrestige
    {
        get
        {
            // This getter and the config getters below it read their bean anew on every access;
            // nothing is cached here.
            return BeanFactory.getAnythingBean(1).value;
        }
    }
    /// <summary>
    /// 要塞:每减少一个等级 增加的声望值
    /// </summary>
    public int perYaoSaiAddPrestige
    {
        get
        {
            return BeanFactory.getAnythingBean(2).value;
        }
    }

    /// <summary>
    /// 分城:第一个分城需要的声望
    /// </summary>
    public int FirstFenChengPrestige
    {
        get
        {
            return BeanFactory.getAnythingBean(3).value;
        }
    }

    /// <summary>
    /// 分城:每增加一个分城 增加的声望值
    /// </summary>
    public int perFenChengAddPrestige
    {
        get
        {
            return BeanFactory.getAnythingBean(4).value;
        }
    }

    /// <summary>
    /// 分城:分城数量上限
    /// </summary>
    public int maxFenChengCount
    {
        get
        {
            return BeanFactory.getAnythingBean(5).value;
        }
    }

    /// <summary>
    /// 分城:当前分城数量
    /// </summary>
    public int curFenChengCount
    {
        get
        {
             // Counts the FenJiDi cities DataMgr returns; curYaoSaiCount counts BingZhan cities
             // the same way.
             return SingletonEx<DataMgr>.instance.getCityByType(EnumMapElementType.FenJiDi).Count;
        }
    }

    /// <summary>
    /// 要塞:初始要塞声望值上限（指玩家拥有）
    /// </summary>
    public int initMaxPrestige
    {
        get
        {
            return BeanFactory.getAnythingBean(7).value;
        }
    }

    /// <summary>
    /// 要塞:拥有的折算成要塞数量
    /// </summary>
    public int disYaoSaiCount
    {
        get
        {
            // Integer division of the prestige range by the step, so 1000, 100 and 50 give 18. It
            // sets how many YaoSai rows the count tip lists, and a step of 0 makes this throw
            // DivideByZeroException.
            int count = (initMaxPrestige - FirstYaoSaiPrestige) / perYaoSaiAddPrestige;
            return count;
        }
    }

    /// <summary>
    /// 要塞:要塞数量上限
    /// </summary>
    public int maxYaoSaiCount
    {
        get
        {
            return BeanFactory.getAnythingBean(6).value;
        }
    }

    /// <summary>
    /// 要塞:当前要塞数量
    /// </summary>
    public int curYaoSaiCount
    {
        get
        {
            return SingletonEx<DataMgr>.instance.getCityByType(EnumMapElementType.BingZhan).Count;

        }
    }


    //建造分城的界面显示
    public bool isCanBuildFenCheng
    {
        get
        {
            // All five checks must pass and are evaluated left to right with short-circuit: the
            // tiles around coord belong to the player, isAllAroundCoordIsRes holds, there is
            // enough prestige for the first FenCheng, the cap is not reached, and there is enough
            // prestige for the next one.
            return isTileConnected() && SingletonEx<RegionMapviewCtr>.instance.isAllAroundCoordIsRes(coord) &&
                isCanBuildFirstFenCheng() && !isReachMaxFenChengCount() && isEnoughPrestigeForNextFenCheng();
        }
    }

    public bool isCanBuildYaoSai
    {
        get
        {
            // YaoSai has no tile checks, only the prestige and count rules.
            return isCanBuildFirstYaoSai() && !isReachMaxYaoSaiCount() && isEnoughPrestigeForNextYaoSai();
        }
    }

    

    public void DoStart(GameObject go)
    {
        this.AutoSetGoProperty(this, go);
        init();

    }

    public void init()
    {
        // A fresh stack on each init drops any child views recorded earlier.
        popViewStack = new Stack<string>();

        ui_countTip.gameObject.SetActive(false);

        ui_yaoSaiTypeText.gameObject.SetActive(false);
        ui_fenChengTypeText.gameObject.SetActive(false);

        //加上这项，解决返回按钮会点击不到
        ui_closeButton.transform.SetSiblingIndex(0);


        ui_buildMenuTitleText.text = BeanFactory.getLanguageContent(30004);
        ui_fenChengTitleText.text = BeanFactory.getLanguageContent(30063);
        ui_fenChengDesText.text = BeanFactory.getLanguageContent(30007);

        ui_yaoSaiTitleText.text = BeanFactory.getLanguageContent(30062);
        ui_yaoSaiDesText.text = BeanFactory.getLanguageContent(30008);
        ui_buildCityTipText.text = BeanFactory.getLanguageContent(30127);//"请首先将该区域与你的领地相连/或将相邻区域先占领"

        addListeners();
        // onClose, onClickTip and ToBuildFenCheng use comp, which exists only once init has run.
        comp = new PopUpViewComp();
    }

    public void addListeners()
    {
        // Removing first keeps a second call from registering each handler twice.
        removeListeners();
        ui_closeButton.onClick.AddListener(onClose);
        ui_tipButton.onClick.AddListener(onClickTip);
        ui_fenCheng.onClick.AddListener(ToBuildFenCheng);
        ui_yaoSai.onClick.AddListener(ToBuildYaoSai);
    }

    public void removeListeners()
    {
        ui_closeButton.onClick.RemoveListener(onClose);
        ui_tipButton.onClick.RemoveListener(onClickTip);
        ui_fenCheng.onClick.RemoveListener(ToBuildFenCheng);
        ui_yaoSai.onClick.RemoveListener(ToBuildYaoSai);
    }

    public void show(int starId, Vector2 coord)
    {
        // starId and coord must be set before updateData, because the tile checks read coord.
        this.starId = starId;
        this.coord = coord;
        gameObject.SetActive(true);
        ui_buildMenuImage.gameObject.SetActive(true);
        updateData();
    }

    private void updateData()
    {
        updateDataFenCheng();
        updateDataYaoSai();
    }

    private void updateDataFenCheng()
    {
        // Passes true when FenCheng cannot be built. The click handler is still registered, and
        // ToBuildFenCheng re-checks and explains the refusal.
        ui_fenCheng.gameObject.setToGrayIncludeChilds<Image>(!isCanBuildFenCheng);
    }

    private void updateDataYaoSai()
    {
        ui_yaoSai.gameObject.setToGrayIncludeChilds<Image>(!isCanBuildYaoSai);
    }

    private bool isTileConnected()
    {
        bool result = SingletonEx<RegionMapviewCtr>.instance.isAllAroundCoordBelongOwn(coord);
        return result;
    }

    private bool isCanBuildFirstFenCheng()
    {
        int pretige = SingletonEx<DataMgr>.instance.user.prestige.value;
        return FirstFenChengPrestige <= pretige;
    }

    private bool isReachMaxFenChengCount()
    {
        // True once the current count reaches or passes the cap.
        return maxFenChengCount <= curFenChengCount;
    }

    private bool isEnoughPrestigeForNextFenCheng()
    {
        int pretige = SingletonEx<DataMgr>.instance.user.prestige.value;
        return getNextFenChengPrestige() <= pretige;
    }

    //获取下一方城需要的声望大小
    private int getNextFenChengPrestige()
    {
        // Cost grows linearly with the existing count: with 2 FenCheng, a step of 100 and a first
        // cost of 500, the next one needs 700.
        int prestige = curFenChengCount * perFenChengAddPrestige + FirstFenChengPrestige;
        return prestige;
    }

    private bool isCanBuildFirstYaoSai()
    {
        int pretige = SingletonEx<DataMgr>.instance.user.prestige.value;
        return FirstYaoSaiPrestige <= pretige;
    }

    private bool isReachMaxYaoSaiCount()
    {
        return maxYaoSaiCount <= curYaoSaiCount;
    }

    private bool isEnoughPrestigeForNextYaoSai()
    {
        int pretige = SingletonEx<DataMgr>.instance.user.prestige.value;
        return getNextYaoSaiPrestige() <= pretige;
    }

    //获取下一要塞需要的声望大小
    private int getNextYaoSaiPrestige()
    {
        // Same linear rule as FenCheng: with 3 YaoSai, a step of 50 and a first cost of 100, the
        // next one needs 250.
        int prestige = curYaoSaiCount * perYaoSaiAddPrestige + FirstYaoSaiPrestige;
        return prestige;
    }

    public void hide()
    {
        gameObject.SetActive(false);
        //加上这项，解决返回按钮会点击不到
        ui_closeButton.transform.SetSiblingIndex(0);
    }

    /// <summary>
    /// 展示子界面
    /// </summary>
    /// <param name="childView"></param>
    public void showChildView(Transform childView)
    {
        // The name is pushed even if no child with that name is found, so each call must be
        // matched by one hideChildView. When the child exists, the close button is moved to the
        // slot one below the child's sibling index.
        popViewStack.Push(childView.name);
        Transform childTransform = this.gameObject.transform.FindChild(childView.name);
        if (childTransform != null)
        {
            childTransform.gameObject.SetActive(true);

            //加上这项，解决新打开界面会挡住返回按钮
            int index = childTransform.GetSiblingIndex();
            ui_closeButton.transform.SetSiblingIndex(index - 1);
        }
    }

    public void hideChildView()
    {
        // Pop throws on an empty stack, so this needs a matching showChildView. If other views
        // stay open, the close button goes one slot below the closed view's index; if none are
        // left, it returns to slot 0 as after init.
        string viewName = popViewStack.Pop();
        Transform childTransform = this.gameObject.transform.FindChild(viewName);
        if (childTransform != null)
        {
            //加上这项，解决新打开界面会挡住返回按钮
            int index = childTransform.GetSiblingIndex();

            childTransform.gameObject.SetActive(false);

            //加上这项，解决新打开界面会挡住返回按钮
            if (popViewStack.Count > 0)
            {
                index = index - 1;
            }
            else
            {
                index = 0;
            }

            ui_closeButton.transform.SetSiblingIndex(index);


        }
    }

    public void onClose()
    {
        if (popViewStack.Count > 0)
        {
            // With a child open, closing is handed to comp with popUpViewClose as the callback,
            // and that callback pops the top child. The menu itself is hidden only when no child
            // is open.
            comp.onCloseCurScene(popUpViewClose);
        }
        else
        {
            hide();
        }
    }

    void popUpViewClose()
    {
        hideChildView();
    }

    public void onClickTip()
    {
        // Content is rebuilt before the view is shown, so it reflects the current prestige and
        // counts.
        CountTipComp.updateData();
        showChildView(ui_countTip);
        comp.DoStart(ui_countTipBgImage.gameObject);
    }

    public void ToBuildFenCheng()
    {
        if (isCanBuildFenCheng)
        {
            ToBuild(MapBuildType.FenCheng);
        }
        else
        {
            // Tile problems come first: if the surrounding-tile checks fail, the connect tip
            // sub-view opens instead of a prestige popup.
            if (!(isTileConnected() && SingletonEx<RegionMapviewCtr>.instance.isAllAroundCoordIsRes(coord)))
            {
                //显示相应的内容
                showChildView(ui_buildCityTip);
                comp.DoStart(ui_buildCityTipImage.gameObject);
            }
            else
            {
                string tips = string.Empty;
                // Only the first failing rule sets the message, in this order: first-build
                // prestige, next-build prestige, cap. Each later check runs only while tips is
                // still empty, and the popup's single button just hides it.
                if (!isCanBuildFirstFenCheng())
                {
                    tips = BeanFactory.getLanguageContent(30029);
                }

                if (!isEnoughPrestigeForNextFenCheng() && string.IsNullOrEmpty(tips))
                {
                    tips = string.Format(BeanFactory.getLanguageContent(30030), getNextFenChengPrestige());
                }

                if (isReachMaxFenChengCount() && string.IsNullOrEmpty(tips))
                {
                    tips = BeanFactory.getLanguageContent(30031);
                }

                SingletonEx<CommonCtr>.instance.ShowThirdView<string>(null, tips, PopupType.SingleBtn, null, () =>
                  {
                      SingletonEx<CommonCtr>.instance.hidePopUpView();
                  });
            }
        }
    }

    public void ToBuildYaoSai()
    {
        if (isCanBuildYaoSai)
        {
            ToBuild(MapBuildType.YaoSai);
        }
        else
        {
            string tips = string.Empty;
            // Missing first-YaoSai prestige is shown as a short notification and returns without
            // the popup. Other refusals follow the same first-failure order as ToBuildFenCheng.
            if (!isCanBuildFirstYaoSai())
            {
                tips = BeanFactory.getLanguageContent(30033);
                SingletonEx<CommonCtr>.instance.view.AddNotify(tips, 2);//你的声望还不够令人起步以上对你之命令！
                return;
            }

            if (!isEnoughPrestigeForNextYaoSai() && string.IsNullOrEmpty(tips))
            {
                tips = string.Format(BeanFactory.getLanguageContent(30034), getNextYaoSaiPrestige());
            }

            if (isReachMaxYaoSaiCount() && string.IsNullOrEmpty(tips))
            {
                tips = BeanFactory.getLanguageContent(30032);
            }

            SingletonEx<CommonCtr>.instance.ShowThirdView<string>(null, tips, PopupType.SingleBtn, null, () =>
            {
                SingletonEx<CommonCtr>.instance.hidePopUpView();
            });
        }
    }

    public void ToBuild(MapBuildType buildType)
    {

        // The menu is hidden and the model is filled with create and this tile before the info
        // scene is pushed.
        hide();
        SingletonEx<MapBuildInfoCtr>.instance.setModel(starId, coord, MapBuildInfoHandleType.create, buildType);
        Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_MapBuildInfoView, typeof(SceneNormal));
    }

}
