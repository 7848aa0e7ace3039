/*
 * Runs the ranking screen with a personal tab and a union tab. On load it registers with RankCtr,
 * sets fixed header texts and hooks the tab control. Tab changes go to onTableChanged, which
 * relabels the column headers and rebuilds the list from the ResRank in RankCtr's model. Each row
 * is a clone of a template cell filled by a RankComp, kept in RankCellCompList so the locate
 * button can find the viewer's row, scroll to it and blink it. The info button opens a popup
 * filled by RankInfoComp for the current tab.
 */
using Message;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RankView : UIView<RankView>
{
    [UI_Widget("Panel/ZUI_RankView", false)]
    public Transform ui_RankView;

    [UI_Widget("Panel/ZUI_RankView/Image_BG/Button_Back", false)]
    public Button ui_BackButton;

    [UI_Widget("Panel/ZUI_RankView/Text_Title", false)]
    public Text ui_TitleText;

    [UI_Widget("Panel/ZUI_RankView/Image_tag", false)]
    public ZUITable ui_RankTag;

    [UI_Widget("Panel/ZUI_RankView/Image_tag/Text_PersonalRank", false)]
    public Text ui_PersonalRankText;

    [UI_Widget("Panel/ZUI_RankView/Image_tag/Text_UnionRank", false)]
    public Text ui_UnionRankText;

    [UI_Widget("Panel/ZUI_RankView/Text_OrderNumber", false)]
    public Button ui_LocaltionBtn;

    [UI_Widget("Panel/ZUI_RankView/Text_OrderNumber/Text_Ranking", false)]
    public Text ui_MyRank;

    [UI_Widget("Panel/ZUI_RankView/Image_title/Text_Ranking", false)]
    public Text ui_RankNumText;

    [UI_Widget("Panel/ZUI_RankView/Image_title/Text_BanggString", false)]
    public Text ui_NameText;

    [UI_Widget("Panel/ZUI_RankView/Image_title/Text_ZiyuanString", false)]
    public Text ui_StarText;

    [UI_Widget("Panel/ZUI_RankView/Image_title/Text_LevelString", false)]
    public Text ui_LevelText;

    [UI_Widget("Panel/ZUI_RankView/Image_title/Text_OwenNumString", false)]
    public Text ui_OwenNumText;

    [UI_Widget("Panel/ZUI_RankView/Image_title/Text_OccupyString", false)]
    public Text ui_OccupyNumText;

    [UI_Widget("Panel/ZUI_RankView/Image_title/Text_ShiliString", false)]
    public Text ui_ShiliText;

    [UI_Widget("Panel/ZUI_RankView/Button_Info", false)]
    public Button ui_InfoButton;

    [UI_Widget("Panel/ZUI_RankView/Panel_add/ScrollView_Rank", false)]
    public ScrollRect ui_RankScrollView;

    [UI_Widget("Panel/ZUI_RankView/Panel_add/ScrollView_Rank/Panel_ChildPanel/ListCell_Rank", false)]
    public Transform ui_RankCell;

    [UI_Widget("Panel/ZUI_RankView/Panel_add/ScrollView_Rank/Panel_ChildPanel", false)]
    public Transform ui_RankContent;

    [UI_Widget("UI_ImageFont_Rank", false)]
    public Transform ui_ImageForFont;

    [UI_Widget("Panel", false)]
    public Transform ui_RankInfoPanel;

    private RankInfoComp rankInfoComp;

    /// <summary>
    /// displayView assigns the model's lists themselves to these two fields.
    /// </summary>
    private List<PlayerInfoInRank> playerRank;

    private List<UnionInfoInRank> unionRank;

    /// <summary>
    /// One entry per row built by displayView, in row order, including any appended own-rank row;
    /// onLocation searches it.
    /// </summary>
    private List<RankComp> RankCellCompList;

    protected override void OnLoadCompleted()
    {
        base.OnLoadCompleted();
        this.AutoSetGoProperty(this);
        // RankCtr.view is set only here, so it stays unset until this screen has loaded.
        SingletonEx<RankCtr>.instance.view = this;
        this.RootObject.SetActive(true);
        // Renders this canvas with the main UI camera held by the common view.
        GameObjectExtension.getComponent<UnityEngine.Canvas>(this.ui_RankView.gameObject).worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;
        SingletonBehaviour<MonoObjectPool>.Singleton.add(this.ui_ImageForFont.gameObject, 1, true);
        this.playerRank = new List<PlayerInfoInRank>();
        this.unionRank = new List<UnionInfoInRank>();
        this.RankCellCompList = new List<RankComp>();
        this.ui_TitleText.text = BeanFactory.getLanguageContent(10292);
        this.ui_PersonalRankText.text = BeanFactory.getLanguageContent(10293);
        this.ui_UnionRankText.text = BeanFactory.getLanguageContent(10088);
        this.ui_RankNumText.text = BeanFactory.getLanguageContent(10294);
        this.ui_StarText.text = BeanFactory.getLanguageContent(10266);
        // Rows are built only from onTableChanged, which the tab control calls on index changes.
        this.ui_RankTag.AddChangeIndexCallback(new Action<int>(this.onTableChanged));
        this.rankInfoComp = new RankInfoComp();
        this.rankInfoComp.DoStart(this.ui_RankInfoPanel.gameObject);
    }

    protected override void AddListener()
    {
        base.AddListener();
        base.AddListener();
        this.ui_BackButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnBack));
        this.ui_LocaltionBtn.onClick.AddListener(new UnityEngine.Events.UnityAction(this.onLocation));
        this.ui_InfoButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.onInfo));
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        this.ui_BackButton.onClick.RemoveListener(new UnityEngine.Events.UnityAction(this.OnBack));
        this.ui_LocaltionBtn.onClick.RemoveListener(new UnityEngine.Events.UnityAction(this.onLocation));
        this.ui_InfoButton.onClick.RemoveListener(new UnityEngine.Events.UnityAction(this.onInfo));
    }

    private void OnBack()
    {
        Singleton<SceneManagerEx>.instance.PopScene();
    }

    /// <summary>
    /// On the union tab, a viewer with no union gets the join-union view instead of a scroll.
    /// Otherwise the list scrolls to the viewer's row and that row blinks.
    /// </summary>
    private void onLocation()
    {
        if (this.ui_RankTag.CurrentIndex == 1 && SingletonEx<RankCtr>.instance.Model.rankInfo.myUnionInfo == null)
        {
            SingletonEx<JoinUnionCtr>.instance.openJoinUnionView(1);
            return;
        }
        RankComp myRankComp = new RankComp();
        // Rows are matched by player name or union name, not by id, and the first match in row
        // order wins.
        for (int i = 0; i < this.RankCellCompList.Count; i++)
        {
            RankComp rankComp = this.RankCellCompList[i];
            if (rankComp.curPlayInfo != null && rankComp.curPlayInfo.userName == SingletonEx<RankCtr>.instance.Model.rankInfo.selfInfo.userName)
            {
                myRankComp = rankComp;
                break;
            }
            if (rankComp.curUnionInfo != null && rankComp.curUnionInfo.unionName == SingletonEx<RankCtr>.instance.Model.rankInfo.myUnionInfo.unionName)
            {
                myRankComp = rankComp;
                break;
            }
        }
        Rect rect = this.ui_RankScrollView.gameObject.GetComponent<RectTransform>().rect;
        Vector2 vector = new Vector2(rect.width, this.ui_RankScrollView.gameObject.GetComponent<RectTransform>().rect.height);
        Vector2 sizeDelta = this.ui_RankContent.gameObject.GetComponent<RectTransform>().sizeDelta;
        Vector2 sizeDelta2 = myRankComp.curGo.GetComponent<RectTransform>().sizeDelta;
        Vector3 localPosition = this.ui_RankContent.gameObject.GetComponent<RectTransform>().localPosition;
        float y = myRankComp.curGo.transform.localPosition.y;
        // Content that fits inside the viewport cannot scroll, so the row is only blinked; this
        // also keeps num, the divisor below, above zero.
        if (sizeDelta.y <= vector.y)
        {
            myRankComp.onMoveToMyRank();
            return;
        }
        // num is the scrollable height and num2 the target distance scrolled from the top. The
        // tween maps them to verticalNormalizedPosition as (num - num2) / num, where 1 is the top;
        // num 1000 and num2 250 give 0.75.
        float num = sizeDelta.y - vector.y;
        float num2 = 0f;
        // A row within half a viewport of the top scrolls to the top (num2 0); if the content
        // already sits within 1 unit of the top, the row is only blinked.
        if (-y <= (double)vector.y * 0.5)
        {
            float num3 = localPosition.y;
            if (num3 > 1f || num3 < -1f)
            {
                num2 = 0f;
            }
            else
            {
                myRankComp.onMoveToMyRank();
                return;
            }
        }
        else if (sizeDelta.y + y >= vector.y)
        {
            // For a middle row, num2 puts the row's middle at the viewport's middle using half the
            // cell height and half the viewport. num3 is the current distance from that target,
            // and a gap within 1 unit skips the scroll.
            float num3 = -y - localPosition.y + sizeDelta2.y * 0.5f - vector.y * 0.5f;
            if (num3 > 1f || num3 < -1f)
            {
                num2 = -y - vector.y * 0.5f + sizeDelta2.y * 0.5f;
            }
            else
            {
                myRankComp.onMoveToMyRank();
                return;
            }
        }
        else
        {
            // Rows near the bottom: num3 compares the current position with the largest scroll
            // offset, and num2 is that offset plus half a cell. For example num 1000 and a cell
            // 100 high give num2 1050 and a target of -0.05.
            float num3 = localPosition.y - sizeDelta.y + vector.y;
            if (num3 > 1f || num3 < -1f)
            {
                num2 = sizeDelta.y - vector.y + sizeDelta2.y * 0.5f;
            }
            else
            {
                myRankComp.onMoveToMyRank();
                return;
            }
        }
        // Tweens verticalNormalizedPosition from its current value to the target over one second,
        // with the scroll view as the tween's target, and blinks the row when done.
        DG.Tweening.TweenSettingsExtensions.OnComplete<DG.Tweening.Core.TweenerCore<float, float, DG.Tweening.Plugins.Options.FloatOptions>>(DG.Tweening.TweenSettingsExtensions.SetTarget<DG.Tweening.Core.TweenerCore<float, float, DG.Tweening.Plugins.Options.FloatOptions>>(DG.Tweening.DOTween.To(() =>
        {
            return this.ui_RankScrollView.verticalNormalizedPosition;
        }
, delegate (float x)
        {
            this.ui_RankScrollView.verticalNormalizedPosition = x;
        }
, (num - num2) / num, 1f), this.ui_RankScrollView), delegate
        {
            myRankComp.onMoveToMyRank();
        }
);
    }

    private void onInfo()
    {
        // Shows the info panel as a custom popup, then fills it for the current tab.
        SingletonEx<CommonCtr>.instance.showThirdView(this.ui_RankInfoPanel, BeanFactory.getLanguageContent(30005)).setType(PopupType.Custom, null, null, null, null);
        this.rankInfoComp.displayView(this.ui_RankTag.CurrentIndex);
    }

    /// <summary>
    /// Index 0 is the personal tab and 1 the union tab; any other index keeps the old headers but
    /// still rebuilds through the union branch.
    /// </summary>
    private void onTableChanged(int curIndex)
    {
        if (curIndex == 0)
        {
            this.ui_NameText.text = BeanFactory.getLanguageContent(20083);
            this.ui_LevelText.text = BeanFactory.getLanguageContent(19802009);
            this.ui_OwenNumText.text = BeanFactory.getLanguageContent(30063);
            this.ui_OccupyNumText.text = BeanFactory.getLanguageContent(10273);
            this.ui_ShiliText.text = BeanFactory.getLanguageContent(10296);
        }
        else if (curIndex == 1)
        {
            this.ui_NameText.text = BeanFactory.getLanguageContent(10298);
            this.ui_LevelText.text = BeanFactory.getLanguageContent(20046);
            this.ui_OwenNumText.text = BeanFactory.getLanguageContent(10295);
            this.ui_OccupyNumText.text = BeanFactory.getLanguageContent(10195);
            this.ui_ShiliText.text = BeanFactory.getLanguageContent(10297);
        }
        this.displayView();
    }

    private void displayView()
    {
        // Old RankComps are dropped along with their rows, so RankCellCompList matches the rows
        // now shown.
        this.RankCellCompList.Clear();
        int num = 0;
        // The template cell is skipped by advancing num. Every other child is destroyed at once,
        // which shrinks childCount, so num stays put.
        while (num < this.ui_RankContent.childCount)
        {
            if (this.ui_RankContent.GetChild(num) == this.ui_RankCell) { num++; continue; }
            UnityEngine.Object.DestroyImmediate(this.ui_RankContent.GetChild(num).gameObject);
        }
        if (this.ui_RankTag.CurrentIndex == 0)
        {
            this.playerRank = SingletonEx<RankCtr>.instance.Model.rankInfo.playerList;
            for (int i = 0; i < this.playerRank.Count; i++)
            {
                GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.ui_RankCell.gameObject);
                gameObject.SetActive(true);
                gameObject.transform.SetParent(this.ui_RankContent);
                gameObject.transform.localPosition = Vector3.zero;
                gameObject.transform.localScale = Vector3.one;
                RankComp rankComp = new RankComp();
                rankComp.DoStart(gameObject, this.playerRank[i], null, false);
                this.RankCellCompList.Add(rankComp);
            }
            // If the viewer's rank lies beyond the listed entries, for example rank 120 with 100
            // entries, an extra row flagged as out of range is appended and the caption uses a
            // fixed text. Otherwise the caption is a label plus the rank number.
            if (SingletonEx<RankCtr>.instance.Model.rankInfo.selfInfo.rank > this.playerRank.Count)
            {
                this.ui_MyRank.text = BeanFactory.getLanguageContent(10301);
                GameObject gameObject2 = UnityEngine.Object.Instantiate<GameObject>(this.ui_RankCell.gameObject);
                gameObject2.SetActive(true);
                gameObject2.transform.SetParent(this.ui_RankContent);
                gameObject2.transform.localPosition = Vector3.zero;
                gameObject2.transform.localScale = Vector3.one;
                RankComp rankComp2 = new RankComp();
                rankComp2.DoStart(gameObject2, SingletonEx<RankCtr>.instance.Model.rankInfo.selfInfo, null, true);
                this.RankCellCompList.Add(rankComp2);
                return;
            }
            this.ui_MyRank.text = BeanFactory.getLanguageContent(10302) + " " + SingletonEx<RankCtr>.instance.Model.rankInfo.selfInfo.rank;
            return;
        }
        else
        {
            this.unionRank = SingletonEx<RankCtr>.instance.Model.rankInfo.unionList;
            for (int j = 0; j < this.unionRank.Count; j++)
            {
                GameObject gameObject3 = UnityEngine.Object.Instantiate<GameObject>(this.ui_RankCell.gameObject);
                gameObject3.SetActive(true);
                gameObject3.transform.SetParent(this.ui_RankContent);
                gameObject3.transform.localPosition = Vector3.zero;
                gameObject3.transform.localScale = Vector3.one;
                RankComp rankComp3 = new RankComp();
                rankComp3.DoStart(gameObject3, null, this.unionRank[j], false);
                this.RankCellCompList.Add(rankComp3);
            }
            // A viewer without a union gets no extra row, only a caption text.
            if (SingletonEx<RankCtr>.instance.Model.rankInfo.myUnionInfo != null)
            {
                if (SingletonEx<RankCtr>.instance.Model.rankInfo.myUnionInfo.rank > this.unionRank.Count)
                {
                    this.ui_MyRank.text = BeanFactory.getLanguageContent(10301);
                    GameObject gameObject4 = UnityEngine.Object.Instantiate<GameObject>(this.ui_RankCell.gameObject);
                    gameObject4.SetActive(true);
                    gameObject4.transform.SetParent(this.ui_RankContent);
                    gameObject4.transform.localPosition = Vector3.zero;
                    gameObject4.transform.localScale = Vector3.one;
                    RankComp rankComp4 = new RankComp();
                    rankComp4.DoStart(gameObject4, null, SingletonEx<RankCtr>.instance.Model.rankInfo.myUnionInfo, true);
                    this.RankCellCompList.Add(rankComp4);
                    return;
                }
                this.ui_MyRank.text = BeanFactory.getLanguageContent(10303) + " " + SingletonEx<RankCtr>.instance.Model.rankInfo.myUnionInfo.rank;
                return;
            }
            else
            {
                this.ui_MyRank.text = BeanFactory.getLanguageContent(20031);
            }
            return;
        }
    }
}
