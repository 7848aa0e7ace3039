/*
 * Draws the floating info tag above a map tile. updateData uses the tile's field and element type
 * to decide whether the tag shows. It then attaches a UIFollowModel to the tile's 3D tag anchor
 * and fills, in turn, the title and type icon, the declare-war countdown and the occupying union.
 * Troop-holding types subscribe to march events, so their badge refreshes when a march starts or
 * ends on their coordinate. A repeating timer lowers BattleRemainTime, whose setter redraws the
 * countdown text and slider. reset hides the tag, stops that timer and clears the tile.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Data.Beans;

public class MapTileInfoTag : ComponentEx {
    private Vector3 offsetCoord;

    public MapTile tile;

    public Image ui_bgName;
    public Image ui_leftTypeImage;
    public Image ui_occupyImage;
    public Text ui_titleText;
    public Image ui_middleTypeImage;
    public Image ui_numImage;
    public Image ui_numTipImage;
    public Text ui_numText;

    //战斗倒计时
    public Slider ui_countDownSlider;
    public Text ui_declareTitleText;
    public Text ui_declareUnionName;
    public Text ui_countDownText;
    public Image ui_bgDeclareName;

    public Image ui_bgUnionName;
    public Image ui_unionImage;
    public Text ui_unionName;

    private UIFollowModel follow;

    /// <summary>
    /// Handle of the countdown timer from TimeInfoMgr. It is stopped before a new one is added and
    /// on reset, so ticks do not keep running for a tile the tag no longer shows.
    /// </summary>
    private long timer;

    private long battleRemainTime = 0;

    /// <summary>
    /// Full countdown length. It starts at 1 and is set back to 1 when the configured value is
    /// zero, so the progress division in BattleRemainTime always has a nonzero divisor.
    /// </summary>
    private long totalTime = 1;

    public long BattleRemainTime
    {
        get { return battleRemainTime; }
        set
        {
            battleRemainTime = value;
            // Negative values are stored but do not redraw, so the text and slider keep their last
            // state once the countdown passes zero.
            if (battleRemainTime >= 0 &&
                ui_countDownText != null && 
                ui_countDownSlider != null)
            {
                // The slider shows the elapsed share. With totalTime 7200 and 1800 remaining, cost
                // is 5400 and progress is 0.75, filling toward 1 as time runs out.
                long cost = totalTime - battleRemainTime;
                this.ui_countDownText.text = StringUtils.NumberTimeFormat(battleRemainTime * 1000, "HH-MM-SS");
                float progress = (float)cost / (float)totalTime;
                this.ui_countDownSlider.value = progress;
            }
        }
    }

    public void DoStart(GameObject go)
    {
        this.AutoSetGoProperty(this, go);
    }

    public override void origin_Start(params object[] param)
    {
        base.origin_Start(param);
        SingletonEx<RegionMapviewCtr>.instance.addToLayer(gameObject, EnumMapLayer.infoLayer);
        // Vertical offset of one tile unit height at the current map scale; for example, unit
        // height 2 at scale 1.5 gives y = 3.
        offsetCoord = new Vector3(0, RegionMapManager.instance.tileUnitSize.y * RegionMapManager.instance.CurScale, 0);
        gameObject.SetActive(true);
        // Scale and rotation are reset after the tag is placed on the info layer, so it draws at
        // unit size and upright.
        gameObject.transform.localScale = Vector3.one;
        gameObject.transform.rotation = Quaternion.identity;
    }

    public void showCoordTest(MapTile mapTile)
    {
        tile = mapTile;
        // Hides every child of the tag, then re-enables only the title, which shows the coordinate
        // cast to ints; for example, (12.6, 7.0) gives "12,7".
        int count = gameObject.transform.childCount;
        int i = 0;
        Transform child;
        for (; i < count; i ++)
        {
            child = gameObject.transform.GetChild(i);
            child.gameObject.SetActive(false);
        }
        ui_titleText.gameObject.SetActive(true);
        ui_titleText.text = string.Format("{0},{1}", (int)tile.MCoord2.x, (int)tile.MCoord2.y);
        updatePosition();
    }

    public void updateData(MapTile mapTile)
    {
        tile = mapTile;
        // Names the object after the tile coordinate, for example tile_12,7, so a reused tag can
        // be told apart in the hierarchy.
        gameObject.name = string.Format("tile_{0},{1}", (int)tile.MCoord2.x, (int)tile.MCoord2.y);
        Common.Enums.EnumMapElementType elemetType = tile.elementType;
        var go_isShow = false;
        // Tiles with noField stay hidden, because go_isShow is never set to true for them.
        if (tile.fieldType != Message.EnumFieldType.noField)
        {
            // The handler is removed first and added back only for BingZhan, ShaoSuo and BaoLei,
            // so a tag reused for another of those field tile types no longer refreshes on march
            // events.
            GlobalED.removeListener(EventId.onUpdateMarchEvent, onUpdateMarchEvent);
            if (elemetType == Common.Enums.EnumMapElementType.BingZhan ||
                elemetType == Common.Enums.EnumMapElementType.ShaoSuo ||
                elemetType == Common.Enums.EnumMapElementType.BaoLei)
            {
                addListeners();
            }
            switch (elemetType)
            {
                case Common.Enums.EnumMapElementType.BingZhan:
                case Common.Enums.EnumMapElementType.BaoLei:
                case Common.Enums.EnumMapElementType.ShaoSuo:
                case Common.Enums.EnumMapElementType.YueQianZhan:
                    go_isShow = true;
                    break;
                case Common.Enums.EnumMapElementType.ZhuJiDi:
                case Common.Enums.EnumMapElementType.FenJiDi:
                case Common.Enums.EnumMapElementType.TaiKongYaoSai:
                    // City types show a tag only on the tile that getCityTileType reports as
                    // center, so the other tiles of the same city stay hidden.
                    EnumCityTileType type = RegionMapManager.instance.getCityTileType(tile.ElementTypeId);
                    if (type == EnumCityTileType.center)
                    {
                        go_isShow = true;
                    }
                    break;
                default:
                    break;
            }
        }
        this.gameObject.SetActive(go_isShow);
        // getOrAddComponent reuses any existing UIFollowModel. It is enabled only while the tag is
        // shown, so hidden tags stop tracking their anchor.
        this.follow = this.gameObject.getOrAddComponent<UIFollowModel>();
        this.follow.enabled = go_isShow;
        // Only shown tags are positioned and filled. Hidden tags skip every section update.
        if (go_isShow)
        {
            updatePosition();
            disMiddle();
            disDeclare();
            disOccupyUnion();
        }
    }

    public void addListeners()
    {
        GlobalED.addListener(EventId.onUpdateMarchEvent, onUpdateMarchEvent);
    }

    private void onUpdateMarchEvent(BaseEvent evt)
    {
        var data = evt.Data as Message.MarchEvent;
        if (this.tile != null)
        {
            // Refreshes only when the march starts or ends on this tile, so the waiting-troop
            // badge built in updateMiddleImage is recounted for it.
            if (ToolsEx.isEqualCoord(this.tile.MCoord2, data.endPoint) ||
                ToolsEx.isEqualCoord(this.tile.MCoord2, data.startPoint))
            {
                updateMiddleImage();
            }
        }
    }
    /// <summary>
    /// 显示标题和行军标识
    /// </summary>
    public void disMiddle()
    {
        var type = this.tile.elementType;
        // Every element type falls to default, so the title is always written before the frame and
        // icon.
        switch (type)
        {
            default:
                {
                    updateTiltle();
                    updateMiddleImage();
                    break;
                }
        }
    }

    public void disDeclare()
    {
        Message.DeclareWar decalreWar = null;
        if (this.tile.DataSd != null && this.tile.DataSd.declareWar != null)
        {
            decalreWar = this.tile.DataSd.declareWar;
        }
        // The section shows only when the tile's server data carries a declareWar. Otherwise the
        // widgets are hidden and only the earlier timer is stopped.
        var isShow = decalreWar != null;
        this.isShowDeclareWar(isShow);
        // Stops any earlier countdown before a new one may start, so repeated calls on a reused
        // tag do not leave older timers ticking.
        Singleton<TimeInfoMgr>.instance.StopTimer(this.timer);
        if (isShow)
        {
            // isDeclareWar selects between two language entries for the title and, further down,
            // between two anything beans for the countdown length.
            var ds = decalreWar.isDeclareWar ? BeanFactory.getLanguageContent(30115) : BeanFactory.getLanguageContent(30116);
            this.ui_declareTitleText.text = ds;
            this.ui_declareTitleText.FixWithContentText(true);

            // Shows the opposing side: a tile of the attacking union displays the defender's name,
            // and vice versa. A union that is neither leaves the text null.
            string unionName = null;
            //显示对立一方的联盟
            if (tile.DataSd.unionId == decalreWar.attackUnionId)
            {
                unionName = decalreWar.defendUnionName;
            }
            else if (tile.DataSd.unionId == decalreWar.defendUnionId)
            {
                unionName = decalreWar.attackUnionName;
            }
            this.ui_declareUnionName.text = unionName;
            this.ui_declareUnionName.color = Color.white;
            this.ui_declareUnionName.FixWithContentText(true);

            int beanId = decalreWar.isDeclareWar ? 86 : 87;

            // Repeating timer that calls countdown. It runs until disDeclare runs again or reset
            // stops it.
            timer = Singleton<TimeInfoMgr>.instance.AddTimer(1, countdown, -1);
            Data.Beans.t_anythingBean bean_t_anything = BeanFactory.getAnythingBean(beanId);
            if (bean_t_anything != null)
            {
                // The configured value is multiplied by 3600, so a value of 2 gives 7200. If the
                // bean is missing, totalTime keeps its earlier value.
                totalTime = (long)bean_t_anything.value * 3600;
                if (totalTime == 0)
                {
                    totalTime = 1;
                }
            }
            // Set after totalTime, so the setter's progress uses the new length.
            this.BattleRemainTime = ToolsEx.getRemainTime(decalreWar.endTime);
        }
    }

    /// <summary>
    /// 是否显示宣战状态
    /// </summary>
    /// <param name="isShow"></param>
    private void isShowDeclareWar(bool isShow)
    {
        ui_countDownSlider.gameObject.SetActive(isShow);
        ui_declareTitleText.gameObject.SetActive(isShow);
        ui_declareUnionName.gameObject.SetActive(isShow);
        ui_countDownText.gameObject.SetActive(isShow);
        ui_bgDeclareName.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// 宣战状态下的倒计时
    /// </summary>
    public void countdown()
    {
        // Each tick lowers the remaining count by one through the setter, which redraws only while
        // the count is zero or more.
        this.BattleRemainTime--;
        // Once the count is negative, the view is refreshed for the war end, unless the user's own
        // declare-war record involves this tile's union. The timer stays registered, so this check
        // repeats on every later tick.
        if (this.BattleRemainTime < 0)
        {
            Message.DeclareWar data = SingletonEx<DataMgr>.instance.user.decalreWar;
            if (data != null && (data.attackUnionId == tile.DataSd.unionId || data.defendUnionId == tile.DataSd.unionId))
            {
                return;
            }
            RegionMapManager.instance.refreshViewByDeclareWarEnd(tile.DataSd.unionId, tile.DataSd.declareWar);
        }
    }

    /// <summary>
    /// 显示占领的联盟
    /// </summary>
    public void disOccupyUnion()
    {
        var type = this.tile.elementType;
        string unionName = null;
        // Only YueQianZhan and TaiKongYaoSai tiles with a positive unionId show a union. Every
        // other case passes null, which hides the union widgets.
        switch (type)
        {
            case Common.Enums.EnumMapElementType.YueQianZhan:
            case Common.Enums.EnumMapElementType.TaiKongYaoSai:
                if (tile.DataSd != null && tile.DataSd.unionId > 0)
                {
                    unionName = tile.DataSd.unionName;
                }
                break;
            default:
                break;
            }
        setOccupyUnionName(unionName);
    }

    public void updatePosition()
    {
        if (this.follow == null)
        {
            follow = this.gameObject.getOrAddComponent<UIFollowModel>();
        }
        // Follows the anchor that MapTile3D.init found on the tile's 3D object, so tile and its
        // tile3D must be set first. The follow component is created here if updateData has not run
        // yet.
        follow.DoStart(this.tile.tile3D.uf_tileTagPos);
    }
    /// <summary>
    /// 更新背景和中部图片
    /// </summary>
    public void updateMiddleImage()
    {
        var type = tile.elementType;
        string imageName = null;
        string colorName = null;
        var isInUnionBattle = tile.isInUnionBattle;

        // Clears the badge, the left and middle icons and the title alignment first, so each type
        // below only switches on what it uses. The occupy marker simply follows IsOccupied.
        showNumCount(0);
        ui_occupyImage.gameObject.SetActive(tile.IsOccupied);
        ui_leftTypeImage.gameObject.SetActive(false);
        ui_titleText.alignment = TextAnchor.MiddleCenter;

        ui_middleTypeImage.gameObject.SetActive(false);
        var coord = tile.starId;
        switch (type)
        {
            case Common.Enums.EnumMapElementType.invalid:
                break;
            case Common.Enums.EnumMapElementType.res:
                break;
            case Common.Enums.EnumMapElementType.ZhuJiDi:
                {
                    // ZhuJiDi and FenJiDi use the red frame and the union-battle icon only when
                    // the tile is in a union battle and not owned. Both place their icon on the
                    // left.
                    if (isInUnionBattle && tile.Belong != EnumMapTileBelongType.own)
                    {
                        colorName = "regionMap_hongkuang3";
                        imageName = "regionMap_icon_mengzhan_zhujidi";
                    }
                    else
                    {
                        colorName = "regionMap_wanjiashilikuang";
                        imageName = "regionMap_icon_zhujidi";
                    }
                    setLeftImage(imageName);
                    break;
                }
            case Common.Enums.EnumMapElementType.FenJiDi:
                {
                    if (isInUnionBattle && tile.Belong != EnumMapTileBelongType.own)
                    {
                        colorName = "regionMap_hongkuang3";
                        imageName = "regionMap_icon_mengzhan_fenjidi";
                    }
                    else
                    {
                        colorName = "regionMap_wanjiashilikuang";
                        imageName = "regionMap_icon_fenjidi";
                    }
                    setLeftImage(imageName);
                    break;
                }
            case Common.Enums.EnumMapElementType.BingZhan:
                {
                    if (isInUnionBattle && tile.Belong != EnumMapTileBelongType.own)
                    {
                        colorName = "regionMap_hongkuang2";
                        imageName = "regionMap_icon_mengzhan_zhujidi";
                    }
                    else
                    {
                        colorName = "regionMap_xiaobeijingkuang";
                        imageName = "regionMap_icon_zhujidi";
                    }
                    setLeftImage(imageName);
                    // BingZhan, ShaoSuo and BaoLei count troops waiting at this coordinate. An
                    // owned tile shows the number and any other tile shows only the tip image; for
                    // example, 3 waiting troops on an owned tile display "3".
                    var troopItems = SingletonEx<DataMgr>.instance.getMarchWaitTroopItemsByCoord(coord, tile.MCoord2);
                    if (troopItems.Count > 0)
                    {
                        var isShowNum = tile.Belong == EnumMapTileBelongType.own;
                        showNumCount(troopItems.Count, isShowNum);
                    }
                    break;
                }
            case Common.Enums.EnumMapElementType.ShaoSuo:
                {
                    // Both branches pick the same frame and icon, so union-battle state does not
                    // change how this type looks.
                    if (isInUnionBattle && tile.Belong != EnumMapTileBelongType.own)
                    {
                        colorName = "regionMap_xiaobeijingkuang";
                        imageName = "regionMap_tag_shaosuo";
                    }
                    else
                    {
                        colorName = "regionMap_xiaobeijingkuang";
                        imageName = "regionMap_tag_shaosuo";
                    }
                    setMiddleImage(imageName);
                    var troopItems = SingletonEx<DataMgr>.instance.getMarchWaitTroopItemsByCoord(coord, tile.MCoord2);
                    if (troopItems.Count > 0)
                    {
                        var isShowNum = tile.Belong == EnumMapTileBelongType.own;
                        showNumCount(troopItems.Count, isShowNum);
                    }
                    break;
                }

            case Common.Enums.EnumMapElementType.BaoLei:
                {
                    if (isInUnionBattle && tile.Belong != EnumMapTileBelongType.own)
                    {
                        colorName = "regionMap_xiaobeijingkuang";
                        imageName = "regionMap_tag_baolei";
                    }
                    else
                    {
                        colorName = "regionMap_xiaobeijingkuang";
                        imageName = "regionMap_tag_baolei";
                    }
                    setMiddleImage(imageName);
                    var troopItems = SingletonEx<DataMgr>.instance.getMarchWaitTroopItemsByCoord(coord, tile.MCoord2);
                    if (troopItems.Count > 0)
                    {
                        var isShowNum = tile.Belong == EnumMapTileBelongType.own;
                        showNumCount(troopItems.Count, isShowNum);
                    }
                    break;
                }

            case Common.Enums.EnumMapElementType.TaiKongYaoSai:
                {
                    // TaiKongYaoSai and YueQianZhan get a middle icon but no troop badge.
                    colorName = "regionMap_xiaobeijingkuang";
                    imageName = "regionMap_tag_taikongyaosai";
                    setMiddleImage(imageName);
                    break;
                }
            case Common.Enums.EnumMapElementType.ShangDui:
                break;
            case Common.Enums.EnumMapElementType.YueQianZhan:
                {
                    colorName = "regionMap_xiaobeijingkuang";
                    imageName = "regionMap_tag_yueqianzhan";
                    setMiddleImage(imageName);
                    break;
                }

            case Common.Enums.EnumMapElementType.ZhangAi:
                break;
        }
        // The frame sprite is applied last, from whichever colorName the type chose.
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_bgName, colorName);
    }

    /// <summary>
    /// 左侧显示，主要显示主集，分集和城池
    /// </summary>
    /// <param name="imageName"></param>
    private void setLeftImage(string imageName)
    {
        // Occupied tiles skip the left icon and keep the title centered, because updateMiddleImage
        // has already switched the occupy marker on for them.
        if (tile.IsOccupied)
        {
            return;
        }
        ui_leftTypeImage.gameObject.SetActive(true);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_leftTypeImage, imageName);
        ui_leftTypeImage.SetNativeSize();
        // The title moves to left alignment only when the left icon is actually shown.
        ui_titleText.alignment = TextAnchor.MiddleLeft;
    }
    /// <summary>
    /// 中部显示，其他类型
    /// </summary>
    /// <param name="imageName"></param>
    private void setMiddleImage(string imageName)
    {
        ui_middleTypeImage.gameObject.SetActive(true);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_middleTypeImage, imageName);
        ui_middleTypeImage.SetNativeSize();
    }
    /// <summary>
    /// 显示名称
    /// </summary>
    public void updateTiltle()
    {
        this.ui_titleText.gameObject.SetActive(true);
        this.ui_titleText.text = ToolsEx.getTileNameByTile(tile, false);
        var type = tile.elementType;
        // TaiKongYaoSai, BaoLei and ShaoSuo use a fixed orange title. Every other type takes the
        // tile's land color.
        if (type == Common.Enums.EnumMapElementType.TaiKongYaoSai ||
            type == Common.Enums.EnumMapElementType.BaoLei ||
            type == Common.Enums.EnumMapElementType.ShaoSuo)
        {
            this.ui_titleText.color = ColorEx.orangeNormal;
        }
        else
        {
            this.ui_titleText.color = tile.landColor;
        }
    }

    public void showNumCount(int count,bool isShowNum = true)
    {
        // A count of zero or less hides all three badge parts, which is how showNumCount(0) in
        // updateMiddleImage clears the badge.
        if (count > 0)
        {
            // When isShowNum is true, the number shows with its background. When false, only the
            // tip image shows and the count stays hidden.
            if (isShowNum)
            {
                ui_numImage.gameObject.SetActive(true);
                ui_numTipImage.gameObject.SetActive(false);
                ui_numText.gameObject.SetActive(true);
                ui_numText.text = count.ToString();
            }
            else
            {
                ui_numImage.gameObject.SetActive(false);
                ui_numText.gameObject.SetActive(false);
                ui_numTipImage.gameObject.SetActive(true);
            }
        }
        else
        {
            ui_numImage.gameObject.SetActive(false);
            ui_numTipImage.gameObject.SetActive(false);
            ui_numText.gameObject.SetActive(false);
        }
    }

    public void setOccupyUnionName(string unionName = null)
    {
        // A null or empty name hides the background, icon and text together. The text is only
        // overwritten when a name is shown.
        var isShow = !unionName.isNullOrEmpty();

        ui_bgUnionName.gameObject.SetActive(isShow);
        ui_unionImage.gameObject.SetActive(isShow);
        ui_unionName.gameObject.SetActive(isShow);
        if (isShow)
        {
            ui_unionName.text = unionName;
        }
    }

    public void reset()
    {
        // Returns the tag to an idle, reusable state: hidden, not following, countdown stopped and
        // no tile, until updateData or showCoordTest assigns a new tile.
        gameObject.SetActive(false);
        if (follow != null)
        {
            follow.enabled = false;
        }
        Singleton<TimeInfoMgr>.instance.StopTimer(timer);
        tile = null;
    }
}
