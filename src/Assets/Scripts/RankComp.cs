/*
 * Fills one row of the ranking list from either a player entry or a union entry, and reacts to
 * taps on it. DoStart binds the widget fields to the row's GameObject and keeps the entry and the
 * GameObject for the click handler and the owning list. It then writes rank, name, star, level,
 * counts and prestige into the texts. The viewer's own row, or their union's row, gets a visible
 * frame and a gold name, and onMoveToMyRank blinks that frame after the list scrolls to it.
 */
using Data.Beans;
using DG.Tweening;
using Message;
using System;
using UnityEngine;
using UnityEngine.UI;

public class RankComp : ComponentEx
{
    [UI_Widget("Text_RankNum", false)]
    public Text ui_RankCellNumText;

    [UI_Widget("Text_BanggName", false)]
    public Text ui_CellNameText;

    [UI_Widget("Text_Position", false)]
    public Text ui_CellStarText;

    [UI_Widget("Text_Level", false)]
    public Text ui_CellLevelText;

    [UI_Widget("Text_OwenCityNum", false)]
    public Text ui_CellOwenNumText;

    [UI_Widget("Text_OccupyNum", false)]
    public Text ui_CellOccupyNumText;

    [UI_Widget("Text_Shili", false)]
    public Text ui_CellShiliText;

    [UI_Widget("Text_RankNum/Image_RankNum", false)]
    public Image ui_RankCellImage;

    [UI_Widget("UI_ImageFont_Rank", false)]
    public ImgFont ui_RankCellNumImageFont;

    [UI_Widget("Image_frame", false)]
    public Transform ui_ImageFrame;

    /// <summary>
    /// Set by DoStart. onClickCell and the list's locate action read these to tell player rows from
    /// union rows and to find the viewer's own row.
    /// </summary>
    public PlayerInfoInRank curPlayInfo;

    public UnionInfoInRank curUnionInfo;

    /// <summary>
    /// The row's GameObject, kept so the list can read its size and position when scrolling to it.
    /// </summary>
    public GameObject curGo;

    public void DoStart(GameObject go, PlayerInfoInRank playInfo, UnionInfoInRank unionInfo, bool isRankOut)
    {
        base.AutoSetGoProperty(this, go, new object[0]);
        this.curPlayInfo = playInfo;
        this.curUnionInfo = unionInfo;
        this.curGo = go;
        // Listeners are cleared before adding, so a GameObject passed to DoStart more than once
        // still opens one view per tap; the row must carry a Button.
        Button component = go.GetComponent<Button>();
        component.onClick.RemoveAllListeners();
        component.onClick.AddListener(new UnityEngine.Events.UnityAction(this.onClickCell));
        // Marks the extra row the list appends for an entry ranked beyond the shown entries by
        // swapping its background sprite.
        if (isRankOut)
        {
            SingletonTemplate<Res>.Singleton.SetImageSprite(go.GetComponent<Image>(), "UI_paihanggerenxianshitiao");
        }
        // The shown callers pass one entry and null for the other; if both were given, the union
        // block runs second and overwrites the player values.
        if (playInfo != null)
        {
            this.displayRank(playInfo.rank);
            this.ui_CellNameText.text = playInfo.userName;
            t_starDesBean starDesBean = BeanFactory.getStarDesBean(playInfo.starId);
            this.ui_CellStarText.text = starDesBean.name;
            // A player without a union shows a language text in this column instead of a blank.
            if (StringExtension.isNullOrEmpty(playInfo.unionName) || playInfo.unionName.Equals(string.Empty))
            {
                this.ui_CellLevelText.text = BeanFactory.getLanguageContent(10024);
            }
            else
            {
                this.ui_CellLevelText.text = playInfo.unionName + string.Empty;
            }
            this.ui_CellOwenNumText.text = playInfo.subCityCount + string.Empty;
            this.ui_CellOccupyNumText.text = playInfo.landCount + string.Empty;
            this.ui_CellShiliText.text = playInfo.prestige + string.Empty;
            // Each branch sets both the frame and the name color, so a row drawn highlighted
            // before is reset when it belongs to someone else.
            if (playInfo.userId == SingletonEx<DataMgr>.instance.user.userId)
            {
                this.ui_ImageFrame.gameObject.SetActive(true);
                this.ui_CellNameText.color = new Color(1f, 0.8509804f, 0.39215687f);
            }
            else
            {
                this.ui_ImageFrame.gameObject.SetActive(false);
                this.ui_CellNameText.color = Color.white;
            }
        }
        if (unionInfo != null)
        {
            this.displayRank(unionInfo.rank);
            this.ui_CellNameText.text = unionInfo.unionName;
            t_starDesBean starDesBean2 = BeanFactory.getStarDesBean(unionInfo.starId);
            this.ui_CellStarText.text = starDesBean2.name;
            this.ui_CellLevelText.text = unionInfo.level + string.Empty;
            this.ui_CellOwenNumText.text = unionInfo.memberCount + string.Empty;
            this.ui_CellOccupyNumText.text = unionInfo.fortCount + string.Empty;
            this.ui_CellShiliText.text = unionInfo.prestige + string.Empty;
            // myUnion is checked first, since a viewer outside any union has no id to compare.
            if (SingletonEx<DataMgr>.instance.user.myUnion != null && unionInfo.unionId == SingletonEx<DataMgr>.instance.user.myUnion.unionId)
            {
                this.ui_ImageFrame.gameObject.SetActive(true);
                this.ui_CellNameText.color = new Color(1f, 0.8509804f, 0.39215687f);
            }
            else
            {
                this.ui_ImageFrame.gameObject.SetActive(false);
                this.ui_CellNameText.color = Color.white;
            }
        }
    }

    /// <summary>
    /// Shows a rank in one of three ways and hides the other two. Ranks 1 to 3 get a sprite each, 4
    /// to 300 get digits from the image font, and anything else, including 0, negatives and 301 or
    /// more, shows "--". For example 57 renders as image-font digits, while 301 shows "--".
    /// </summary>
    private void displayRank(int rank)
    {
        if (rank == 1 || rank == 2 || rank == 3)
        {
            this.ui_RankCellNumText.gameObject.SetActive(false);
            this.ui_RankCellNumImageFont.gameObject.SetActive(false);
            string sprName = "paihangbang_" + rank;
            SingletonTemplate<Res>.Singleton.SetImageSprite(this.ui_RankCellImage, sprName);
            this.ui_RankCellImage.gameObject.SetActive(true);
            return;
        }
        if (rank > 3 && rank <= 300)
        {
            this.ui_RankCellNumText.gameObject.SetActive(false);
            this.ui_RankCellNumImageFont.gameObject.SetActive(true);
            this.ui_RankCellImage.gameObject.SetActive(false);
            this.ui_RankCellNumImageFont.setTxt2(rank.ToString(), "paihangbang_0", "paihangbang", 1f, 1f);
            return;
        }
        this.ui_RankCellNumText.text = "--";
        this.ui_RankCellNumText.gameObject.SetActive(true);
        this.ui_RankCellNumImageFont.gameObject.SetActive(false);
        this.ui_RankCellImage.gameObject.SetActive(false);
    }

    /// <summary>
    /// Player rows take precedence and open the player detail view in the world context; union rows
    /// open the union view; a row with neither does nothing.
    /// </summary>
    private void onClickCell()
    {
        if (this.curPlayInfo != null)
        {
            SingletonEx<PowerDetailCtr>.instance.openPowerDetailView(this.curPlayInfo.userId, PowerDetailModel.OpenType.inWorld);
            return;
        }
        if (this.curUnionInfo != null)
        {
            SingletonEx<PowerDetailCtr>.instance.openUnionView(this.curUnionInfo.unionId);
        }
    }

    /// <summary>
    /// Chains four 0.25 second fades on the frame's CanvasGroup (out, in, out, in), so the frame
    /// blinks twice over one second and ends fully visible.
    /// </summary>
    public void onMoveToMyRank()
    {
        ShortcutExtensions46.DOFade(this.ui_ImageFrame.gameObject.GetComponent<CanvasGroup>(), 0f, 0.25f).OnComplete(delegate
        {
            ShortcutExtensions46.DOFade(this.ui_ImageFrame.gameObject.GetComponent<CanvasGroup>(), 1f, 0.25f).OnComplete(delegate
            {
                ShortcutExtensions46.DOFade(this.ui_ImageFrame.gameObject.GetComponent<CanvasGroup>(), 0f, 0.25f).OnComplete(delegate
                {
                    ShortcutExtensions46.DOFade(this.ui_ImageFrame.gameObject.GetComponent<CanvasGroup>(), 1f, 0.25f);
                });
            });
        });
    }
}
