/*
 * Builds and drives the personal info screen. On load it registers with PersonalInfoCtr, fills its
 * labels with localized text, starts a repeating blink on three hint texts, asks for the player's
 * rank and fills three summary sections from DataMgr: personal details, force counts and resource
 * income. Clicking the force or resource section swaps the middle panel for a territory or
 * resource sub-view using CanvasGroup fades. Which sub-view is open is tracked by whether
 * territoryInfoComp or resourceInfoComp is non-null, and OnBack reads that to decide between
 * closing the sub-view and leaving the scene.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PersonalInfoView : UIView<PersonalInfoView>
{
    #region 引用控件
    //上面ui
    public Transform ui_PersonalInformationView;     //ui界面根节点
    public Button ui_BackButton;                     //关闭按钮
    public Text ui_TitleText;                        //界面标题

    /// <summary>
    /// A non-null value means the territory sub-view is open. onClickLand sets it, OnBack clears it
    /// and refreshLingdiPanel calls into it.
    /// </summary>
    public TerritoryInfoComp territoryInfoComp;     //领地信息
    /// <summary>
    /// A non-null value means the resource sub-view is open. displayResPanel sets it and OnBack
    /// clears it.
    /// </summary>
    public ResourceInfoComp resourceInfoComp;       //资源信息
    //下面ui
    public Transform ui_MiddleContentPlane;          //面板
    public Transform ui_ResInfoView;
    public Transform ui_TerritoryInfoView;

    public Button ui_PersonalIntroduce;             //显示排名   ui第一部分
    public Text ui_PlayerNameText;                   // 玩家名
    public Text ui_PlayerIdText;                     // ID
    public Text ui_WeiwangText;                       // 威望
    public Text ui_StarText;                         // 星象
    public Text ui_RankText;                         // 排名
    public Text ui_IntroduceTitleText;               // 玩家简介文本
    public Text ui_IntroduceText;                    // 玩家简介
    public Text ui_ClickRankText;                    //点击排行文本
    public Button ui_EditIntroButton;               // 编辑简介按钮

    public Button ui_ForceInfoPanel;               //势力信息ui第二部分
    public Text ui_UnionTitleText;                   // 行会
    public Text ui_UnionNameText;                    // 行会名
    public Text ui_UnionZhiweiText;                  // 职务
    public Text ui_ShangjiText;                      // 上级
    public Text ui_ShangjiUnionText;                 // 上级行会
    public Text ui_FroceInfoText;                    // 势力信息
    public Text ui_ClickForceText;                   // 点击势力
    public Text ui_WujiangTitleText;                 // 武将
    public Text ui_WujiangNumText;                   // 武将数
    public Text ui_TroopTitleText;                   // 部队
    public Text ui_TroopNumText;                    // 部队数
    public Text ui_BingliTitleText;                  // 兵力
    public Text ui_BingliNumText;                    // 兵力数
    public Text ui_LingdiTitleText;                  // 领地
    public Text ui_LingdiNumText;                    // 领地数量
    public Text ui_FenchengTitleText;                // 封城
    public Text ui_FenchengNumText;                  // 封城数量
    public Text ui_YaosaiTitleText;                  // 妖塞
    public Text ui_YaosaiNumText;                    // 妖塞数量
    public Button ui_ResourceInfoPanel;            //资源信息ui第三部分
    public Text ui_TaxTitleText;                     //岁入
    public Text ui_ResChanliangText;                 //资源产量
    public Text ui_ClickResText;                     //点击资源
    public Text ui_GoldText;                         //铜钱
    public Text ui_GoldNumText;                      //铜钱数量
    public Text ui_SteelText;                        //钢铁
    public Text ui_SteelNum;                         //钢铁数量
    public Text ui_CyrstalText;                      //晶石
    public Text ui_CyrstalNum;                       //晶石数量
    public Text ui_HText;                            //装备
    public Text ui_HNum;                             //装备数量
    public Text ui_WaterText;                        //兵书
    public Text ui_WaterNum;                         //兵书数量
    public Image ui_GoldImage;                         //铜钱
    public Image ui_SteelImage;                        //钢铁
    public Image ui_CyrstalImage;                      //晶石
    public Image ui_HImage;                            //装备
    public Image ui_WaterImage;                        //兵书

    #endregion

    /// <summary>
    /// Id returned by AddTimer for the repeating blink, kept so OnDestroy can stop that timer.
    /// </summary>
    private long shanshuoTime;

    protected override void OnLoadCompleted()
    {
        base.OnLoadCompleted();
        this.AutoSetGoProperty(this);
        // Registering before reqPersonalRank runs below means rsPersonalRank finds a view when the
        // reply comes back, instead of skipping it.
        SingletonEx<PersonalInfoCtr>.instance.view = this;
        RootObject.SetActive(true);

        // Renders this screen's canvas with the main UI camera held by the common view.
        this.ui_PersonalInformationView.gameObject.getComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;

        //设置按钮上的文本
        ui_TitleText.text = BeanFactory.getLanguageContent(10265);     //人物
        ui_IntroduceTitleText.text = BeanFactory.getLanguageContent(10268);   //玩家简介
        ui_ClickRankText.text = BeanFactory.getLanguageContent(10269);      //点击排行

        ui_UnionTitleText.text = BeanFactory.getLanguageContent(10088);     //行会
        ui_ShangjiText.text = BeanFactory.getLanguageContent(10270);         //上级
        ui_FroceInfoText.text = BeanFactory.getLanguageContent(10271);      //势力信息
        ui_ClickForceText.text = BeanFactory.getLanguageContent(10272);     //点击势力
        ui_WujiangTitleText.text = BeanFactory.getLanguageContent(10116);        //武将
        ui_TroopTitleText.text = BeanFactory.getLanguageContent(10241);           //部队
        ui_BingliTitleText.text = BeanFactory.getLanguageContent(10012);        //兵力
        ui_LingdiTitleText.text = BeanFactory.getLanguageContent(10273);        //领地
        ui_FenchengTitleText.text = BeanFactory.getLanguageContent(30063);      //封城
        ui_YaosaiTitleText.text = BeanFactory.getLanguageContent(30062);        //妖塞
        ui_TaxTitleText.text = BeanFactory.getLanguageContent(10274);            //岁入
        ui_ResChanliangText.text = BeanFactory.getLanguageContent(10275);        //资源产量
        ui_ClickResText.text = BeanFactory.getLanguageContent(10276);            //点击资源
        ui_GoldText.text = BeanFactory.getLanguageContent(10277);                //铜钱

        this.ui_SteelText.text = BeanFactory.getLanguageContent(10046);
        this.ui_CyrstalText.text = BeanFactory.getLanguageContent(10047);
        this.ui_HText.text = BeanFactory.getLanguageContent(10048);
        this.ui_WaterText.text = BeanFactory.getLanguageContent(10049);

        //设置资源图标
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_GoldImage, BeanFactory.getIconNameBeanById(6).pic);

        //文字闪烁
        shanshuo();
        // shanshuo runs once now, then every 4.5 s. Each run takes 2 s to fade out and 2 s to fade
        // back in, so one 4 s cycle ends before the next one starts.
        shanshuoTime = Singleton<TimeInfoMgr>.instance.AddTimer(4.5f, shanshuo, -1, string.Empty);

        //请求排名
        SingletonEx<PersonalInfoCtr>.instance.reqPersonalRank();

        //显示个人信息
        displayPersonalIntro();
        //显示势力信息
        displayForceInfo();
        //显示资源信息
        displayResInfo();
    }

    //添加监听事件
    protected override void AddListener()
    {
        base.AddListener();
        // Each listener added here is removed again in OnDestroy.
        this.ui_BackButton.onClick.AddListener(OnBack);
        this.ui_EditIntroButton.onClick.AddListener(editIntroduce);

        this.ui_PersonalIntroduce.onClick.AddListener(onClickRank);

        this.ui_ForceInfoPanel.onClick.AddListener(onClickLand);

        this.ui_ResourceInfoPanel.onClick.AddListener(onClickRes);
    }

    //关闭监听事件

    protected override void OnDestroy()
    {
        base.OnDestroy();
        this.ui_BackButton.onClick.RemoveListener(OnBack);
        this.ui_EditIntroButton.onClick.RemoveListener(editIntroduce);
        this.ui_PersonalIntroduce.onClick.RemoveListener(onClickRank);
        this.ui_ForceInfoPanel.onClick.RemoveListener(onClickLand);
        this.ui_ResourceInfoPanel.onClick.RemoveListener(onClickRes);

        // Stopping the timer ends the calls to shanshuo, which would otherwise keep starting fades
        // on this view's texts after it is destroyed.
        Singleton<TimeInfoMgr>.instance.StopTimer(shanshuoTime);
    }

    //文字闪烁
    private void shanshuo()
    {
        // The fade back to full alpha is chained through OnComplete, so it starts only after the 2
        // s fade to 0.2 has finished.
        ui_ClickResText.DOFade(0.2f, 2f).OnComplete(delegate()
        {
            ui_ClickResText.DOFade(1f, 2f);
        });
        ui_ClickForceText.DOFade(0.2f, 2f).OnComplete(delegate()
        {
            ui_ClickForceText.DOFade(1f, 2f);
        });
        ui_ClickRankText.DOFade(0.2f, 2f).OnComplete(delegate()
        {
            ui_ClickRankText.DOFade(1f, 2f);
        });
    }

    //返回
    private void OnBack()
    {
        // Title and panels are restored only if a sub-view is open. Both checks below are
        // independent, so if both fields were set, both sub-views would be closed.
        if (resourceInfoComp != null || territoryInfoComp != null)
        {
            ui_TitleText.text = BeanFactory.getLanguageContent(10265);    //人物
            if (resourceInfoComp != null)
            {
                // The field is cleared before the fade starts, so a second Back press during the
                // 0.5 s fade-out reaches the else branch and pops the scene.
                resourceInfoComp = null;

                // The sub-view fades out over 0.5 s, is hidden, and then the middle panel, left at
                // alpha 0 by the open step, is shown and faded back in over 1 s.
                ui_ResInfoView.gameObject.GetComponent<CanvasGroup>().DOFade(0, 0.5f).OnComplete(delegate()
                {
                    ui_ResInfoView.gameObject.SetActive(false);
                    ui_MiddleContentPlane.gameObject.SetActive(true);
                    ui_MiddleContentPlane.gameObject.GetComponent<CanvasGroup>().DOFade(1, 1);
                });
            }
            if (territoryInfoComp != null)
            {
                territoryInfoComp = null;

                ui_TerritoryInfoView.gameObject.GetComponent<CanvasGroup>().DOFade(0, 0.5f).OnComplete(delegate()
                {
                    ui_TerritoryInfoView.gameObject.SetActive(false);
                    ui_MiddleContentPlane.gameObject.SetActive(true);
                    ui_MiddleContentPlane.gameObject.GetComponent<CanvasGroup>().DOFade(1, 1);
                });
            }
        }
        else
        {
            // With no sub-view open, Back leaves the whole screen.
            Singleton<SceneManagerEx>.instance.PopScene();
        }
    }

    //编辑简介
    private void editIntroduce()
    {
        // Opens a shared text input popup with two localized strings and the value 100, using
        // onSureEdit as the confirm callback.
        SingletonEx<CommonCtr>.instance.showInputText(BeanFactory.getLanguageContent(10373), BeanFactory.getLanguageContent(10290), onSureEdit, 100);
    }

    //确认编辑
    private void onSureEdit(string personalDes)
    {
        // Only sends the new description. The displayed text changes in onModifySuc, which reads
        // it from DataMgr rather than from this argument.
        SingletonEx<ReqCtr>.instance.reqPersonalDes(personalDes);
    }

    //编辑简介完成
    public void onModifySuc()
    {
        // Reached through PersonalInfoCtr.onModifySuc. It copies the stored description and then
        // closes the input popup.
        ui_IntroduceText.text = SingletonEx<DataMgr>.instance.user.personalDes;
        SingletonEx<CommonCtr>.instance.hidePopUpView();
    }

    //点击显示排名
    private void onClickRank()
    {
        // Only sends a rank request. This view does nothing further here.
        SingletonEx<ReqCtr>.instance.reqRank();
    }
    //显示领地数量
    private void onClickLand()
    {
        ui_TitleText.text = BeanFactory.getLanguageContent(10279);    //领地
        // A new component is built on every click, on the territory view's object, before the fade
        // starts. Unlike the resource panel, this opens at once without waiting for server data.
        territoryInfoComp = new TerritoryInfoComp();
        territoryInfoComp.DoStart(ui_TerritoryInfoView.gameObject);

        // The middle panel fades out over 0.5 s, then the panels swap and the sub-view fades in
        // over 1 s. OnBack leaves the sub-view at alpha 0, so this fade-in is what makes it
        // visible again on the next open.
        ui_MiddleContentPlane.gameObject.GetComponent<CanvasGroup>().DOFade(0, 0.5f).OnComplete(delegate()
        {
            ui_TerritoryInfoView.gameObject.SetActive(true);
            ui_MiddleContentPlane.gameObject.SetActive(false);
            ui_TerritoryInfoView.gameObject.GetComponent<CanvasGroup>().DOFade(1, 1);
        });
    }

    //显示资源产量
    private void onClickRes()
    {
        // Only requests the current user's resource bonus. The panel opens when displayResPanel is
        // called with that data.
        SingletonEx<ReqCtr>.instance.reqResourceBonus(SingletonEx<DataMgr>.instance.user.userId);
    }
    /// <summary>
    /// Called through PersonalInfoCtr.refreshResPanel with the bonus data. The data is passed
    /// straight to ResourceInfoComp, and the panel swap mirrors onClickLand.
    /// </summary>
    public void displayResPanel(Message.ResResourceBonus res)
    {
        ui_TitleText.text = BeanFactory.getLanguageContent(10280);    //资源
        resourceInfoComp = new ResourceInfoComp();
        resourceInfoComp.DoStart(ui_ResInfoView.gameObject, res);

        ui_MiddleContentPlane.gameObject.GetComponent<CanvasGroup>().DOFade(0, 0.5f).OnComplete(delegate()
        {
            ui_ResInfoView.gameObject.SetActive(true);
            ui_MiddleContentPlane.gameObject.SetActive(false);
            ui_ResInfoView.gameObject.GetComponent<CanvasGroup>().DOFade(1, 1);
        });
    }

    //显示个人信息
    private void displayPersonalIntro()
    {
        ui_PlayerNameText.text = SingletonEx<DataMgr>.instance.user.userName;
        // Values are wrapped in color tags so the number shows in white after the label, for
        // example "ID:<color=white>10086</color>".
        ui_PlayerIdText.text = "ID:<color=white>" + SingletonEx<DataMgr>.instance.user.userId + "</color> ";
        ui_WeiwangText.text = BeanFactory.getLanguageContent(10053) + ": <color=white>" + SingletonEx<DataMgr>.instance.user.forces + "</color> "; //威望
        // The star description bean is looked up by the user's star id, and its name is shown
        // after the localized label.
        Data.Beans.t_starDesBean starDesBean = BeanFactory.getStarDesBean(SingletonEx<DataMgr>.instance.getUserStarId());
        ui_StarText.text = BeanFactory.getLanguageContent(10266) + ": <color=white>" + starDesBean.name + "</color> ";    //星象
        // A description that is null or empty shows a localized placeholder instead of a blank
        // line.
        if (SingletonEx<DataMgr>.instance.user.personalDes.isNullOrEmpty() || SingletonEx<DataMgr>.instance.user.personalDes.Equals(string.Empty))
        {
            ui_IntroduceText.text = BeanFactory.getLanguageContent(10291);
        }
        else
        {
            ui_IntroduceText.text = SingletonEx<DataMgr>.instance.user.personalDes;
        }
    }

    //显示势力信息
    private void displayForceInfo()
    {
        // A union id of 0 or less is treated as having no guild. It shows a placeholder name and
        // an empty job text.
        if (SingletonEx<DataMgr>.instance.user.myUnion.unionId <= 0)
        {
            ui_UnionNameText.text = BeanFactory.getLanguageContent(10278);//暂无行会
            ui_UnionZhiweiText.text = string.Empty;
        }
        else
        {
            ui_UnionNameText.text = SingletonEx<DataMgr>.instance.user.myUnion.unionName;
            ui_UnionZhiweiText.text = ToolsEx.getUnionJobStr(SingletonEx<DataMgr>.instance.user.myUnion.unionJobType);
        }

        // With no occupying union, both the label and the union name are hidden. The name text is
        // still set, so it is ready if these objects are shown again.
        if (SingletonEx<DataMgr>.instance.user.occupyUnion.unionId <= 0)
        {
            this.ui_ShangjiText.gameObject.SetActive(false);
            this.ui_ShangjiUnionText.gameObject.SetActive(false);
            this.ui_ShangjiUnionText.text = BeanFactory.getLanguageContent(30079);
        }
        else
        {
            this.ui_ShangjiText.gameObject.SetActive(true);
            this.ui_ShangjiUnionText.gameObject.SetActive(true);
            this.ui_ShangjiUnionText.text = SingletonEx<DataMgr>.instance.user.occupyUnion.unionName;
        }

        // Heroes with squads over the value of config entry 110. For example, 12 heroes and a
        // value of 30 give "<color=white>12</color>/30".
        ui_WujiangNumText.text = "<color=white>" + SingletonEx<DataMgr>.instance.getAllHerosWithSquad().Count + "</color>/" + BeanFactory.getAnythingBean(110).value;

        ui_LingdiNumText.text = "<color=white>" + SingletonEx<DataMgr>.instance.user.land.value + "</color>/" + SingletonEx<DataMgr>.instance.user.land.limit;

        int filengNum = 0;
        int yaoseNum = 0;

        // cityDic maps each key to a dictionary of cities. Every city is classified by its map
        // element type: FenJiDi adds to filengNum, and BingZhan or ShaoSuo adds to yaoseNum.
        foreach (Dictionary<string, Message.City> cityDic in SingletonEx<DataMgr>.instance.cityDic.Values)
        {
            foreach (Message.City city in cityDic.Values)
            {
                if (RegionMapManager.instance.GetMapElementTypeById(city.elementType) == EnumMapElementType.FenJiDi)
                {
                    filengNum++;
                }
                if (RegionMapManager.instance.GetMapElementTypeById(city.elementType) == EnumMapElementType.BingZhan || RegionMapManager.instance.GetMapElementTypeById(city.elementType) == EnumMapElementType.ShaoSuo)
                {
                    yaoseNum++;
                }
            }
        }

        int troopLimit = 0;
        int troopUse = 0;
        int bingliNum = 0;

        //所有城市　兵力　部队
        foreach (int mapelementId in SingletonEx<DataMgr>.instance.cityDic.Keys)
        {
            // One CityTroopGroup is built per cityDic key, and its cityTroop list is walked city
            // by city.
            CityTroopGroup regionItem = new CityTroopGroup(mapelementId);
            for (int i = 0; i < regionItem.cityTroop.Count; i++)
            {
                CityTroopItem cityItem = regionItem.cityTroop[i];
                //buff带兵数量
                Message.CityBuff buffer = SingletonEx<DataMgr>.instance.getCityBuff(cityItem.city.uId);
                // Only cities with a buff raise troopLimit. For example, buffs of 3 and 2 troops
                // give a limit of 5, and a city without a buff adds 0.
                if (buffer != null)
                {
                    troopLimit += SingletonEx<DataMgr>.instance.getCityBuff(cityItem.city.uId).troopsCount;
                }
                //城市内部队数量
                for (int j = 0; j < cityItem.troops.Count; j++)
                {
                    TroopItem troop = cityItem.troops[j];
                    if (troop.showHeroData != null)
                    {
                        troopUse++;
                    }
                }
                //城市内兵力数量
                bingliNum += ToolsEx.getCurCityBingli(cityItem);
            }
        }

        this.ui_TroopNumText.text = "<color=white>" + troopUse + "</color>/" + troopLimit;
        this.ui_BingliNumText.text = "<color=white>" + bingliNum + "</color>";

        // A limit of 0 or less shows "--" instead of a fraction such as "2/0".
        if (ToolsEx.getFenchengLimit() > 0)
        {
            ui_FenchengNumText.text = "<color=white>" + filengNum + "</color>/" + ToolsEx.getFenchengLimit();
        }
        else
        {
            ui_FenchengNumText.text = "--";
        }

        if (ToolsEx.getYaosaiLimit() > 0)
        {
            ui_YaosaiNumText.text = "<color=white>" + yaoseNum + "</color>/" + ToolsEx.getYaosaiLimit();
        }
        else
        {
            ui_YaosaiNumText.text = "--";
        }
    }

    //显示资源信息
    private void displayResInfo()
    {
        //五种资源
        Message.TaxViewInfo taxViewInfo = SingletonEx<DataMgr>.instance.taxViewInfo;
        // The gold figure is city tax plus NPC tax. For example, 300 and 120 show "420".
        int moneyNum = taxViewInfo.curTaxCityNum + taxViewInfo.curTaxNPCNum;
        ui_GoldNumText.text = moneyNum.ToString();

        ui_SteelNum.text = SingletonEx<DataMgr>.instance.user.steelRise.ToString();

        ui_CyrstalNum.text = SingletonEx<DataMgr>.instance.user.crystalRise.ToString();

        ui_HNum.text = SingletonEx<DataMgr>.instance.user.HRise.ToString();

        ui_WaterNum.text = SingletonEx<DataMgr>.instance.user.waterRise.ToString();

        // Icons come from icon beans looked up by id. The gold icon was already set in
        // OnLoadCompleted with id 6.
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_SteelImage, BeanFactory.getIconNameBeanById(1).pic);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_WaterImage, BeanFactory.getIconNameBeanById(4).pic);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_CyrstalImage, BeanFactory.getIconNameBeanById(2).pic);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_HImage, BeanFactory.getIconNameBeanById(3).pic);
    }

    //更新个人排名
    public void updateRank(int selfRank)
    {
        // Ranks above the value of config entry 123 show "--". For example, with a value of 100,
        // rank 150 shows "--" and rank 42 shows "42".
        if (selfRank > BeanFactory.getAnythingBean(123).value)
        {
            ui_RankText.text = BeanFactory.getLanguageContent(10267) + ": <color=white>--</color> ";
        }
        else
        {
            ui_RankText.text = BeanFactory.getLanguageContent(10267) + ": <color=white>" + selfRank + "</color> ";
        }
    }

    //刷新领地面板
    public void refreshLingdiPanel()
    {
        // Relies on territoryInfoComp, which onClickLand sets and OnBack clears.
        territoryInfoComp.refreshView();
    }
}
