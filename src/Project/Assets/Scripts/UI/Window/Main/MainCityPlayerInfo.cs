/*
 * Player info panel for the main city, showing the avatar, name, level, energy and practice bars,
 * and VIP and fight-power numbers drawn with ImgFont. onWinOpen publishes this instance through
 * the static Singleton, binds the UI fields and adds the font image object to the pool. It then
 * draws everything and subscribes to three events, which OnDestroy removes again.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 信息视图
/// </summary>
public class MainCityPlayerInfo : BaseWindowBehavior
{
    /// <summary>
    /// 头像名称
    /// </summary>
    public Image ui_ImageAvatar;
    /// <summary>
    /// 玩家昵称
    /// </summary>
    public Text ui_NameText;
    /// <summary>
    /// 玩家等级
    /// </summary>
    public Text ui_PlayerLevel;
    /// <summary>
    /// 体力进度条
    /// </summary>
    public Image ui_ImagePhy;
    /// <summary>
    /// 经验进度条
    /// </summary>
    public Image ui_ImageExp;
    /// <summary>
    /// 体力数值展示
    /// </summary>
    public Text ui_TextValuePhy;
    /// <summary>
    /// 经验数值展示
    /// </summary>
    public Text ui_TextValueExp;

    /// <summary>
    /// VIP等级
    /// </summary>
    public ImgFont ui_ImgFontVip;

    /// <summary>
    /// 玩家战斗力
    /// </summary>
    public ImgFont ui_ImgFontFight;
    /// <summary>
    /// 图片物体池transform
    /// </summary>
    public Transform ui_ImageForFont;

    /// <summary>
    /// 奖励按钮
    /// </summary>
    public Button ui_ImageBtnReward;

    /// <summary>
    /// 等级礼包头像
    /// </summary>
    public RawImage ui_RawImageLevelRewaed;
    public Text ui_RewardtNumText;

    public Transform ui_RewardTip;

    /// <summary>
    /// 奖励礼包图片
    /// </summary>
    public Image ui_RewardImage;

    /// <summary>
    /// Set in onWinOpen, so Singleton returns null until a panel has opened.
    /// </summary>
    private static MainCityPlayerInfo instance;
    

    public static MainCityPlayerInfo Singleton
    {
        get { return instance; }
    }



  
    public override void onWinOpen()
    {
        base.onWinOpen();
        instance = this;
        this.AutoSetUIProperty(this);

        // The pool receives this image object before refreshView, whose ImgFont calls spawn pooled
        // images for each digit.
        SingletonBehaviour<MonoObjectPool>.Singleton.add(ui_ImageForFont.gameObject, 1, true);

        refreshView();
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101030, refreshView);
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101022, onFightPowerChanged);
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(5000004, onLevelChanged);
        rewardInit();
        

    }


    public override void refreshView(object obj = null)
    {
        base.refreshView(obj);
        ui_ImageAvatar.SetNativeSize();

        int currentValuePhy = SingletonTemplate<CharacterService>.Singleton.mEnergy;
        int maxValuePhy = SingletonTemplate<MallService>.Singleton.VIP.PhysicalCeiling;
        // Each bar is the current value over its ceiling as a float. For example, energy 30 of 120
        // gives 0.25 and the text 30/120; a ceiling of 0 makes this a float division by zero
        // rather than an exception.
        ui_ImagePhy.fillAmount = currentValuePhy * 1.0f / maxValuePhy;
        ui_TextValuePhy.text = string.Empty + currentValuePhy + "/" + maxValuePhy;

        int currentValueExp = SingletonTemplate<CharacterService>.Singleton.mPractice;
        int maxValueExp = SingletonTemplate<MallService>.Singleton.VIP.PracticeCeiling;
        ui_ImageExp.fillAmount = currentValueExp * 1.0f / maxValueExp;
        ui_TextValueExp.text = string.Empty + currentValueExp + "/" + maxValueExp;

        ui_PlayerLevel.text = SingletonTemplate<CharacterService>.Singleton.Level.ToString();
        ui_NameText.text = SingletonTemplate<CharacterService>.Singleton.mName;

        // VIP level and fight power are drawn digit by digit with the prefixes viplv and
        // zhandouli. They are re-laid out on each refresh because setTxt resets the previous
        // digits.
        ui_ImgFontVip.setTxt2(SingletonTemplate<MallService>.Singleton.VIP.Level.ToString(), ImgFont.viplv, "EVDATO_Font");

        ui_ImgFontFight.setTxt2(SingletonTemplate<CharacterService>.Singleton.mFightPower.ToString(), ImgFont.zhandouli, "EVDATO_Font");
  
    }

    /// <summary>
    /// Adds the phy power.
    /// </summary>
    public void OnAddPhyPower()
    {
    }
    /// <summary>
    /// Adds the exp.
    /// </summary>
    public void OnAddExp()
    {
    }
    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Removes the three subscriptions added in onWinOpen, along with the reward button's click
        // handlers.
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101030, refreshView);
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101022, onFightPowerChanged);
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(5000004, onLevelChanged);
        ui_ImageBtnReward.onClick.RemoveAllListeners();

    }

    /// <summary>
    /// Only the fight-power number is redrawn for this event, not the whole panel.
    /// </summary>
    private void onFightPowerChanged(BaseEvent e)
    {
        ui_ImgFontFight.setTxt2(SingletonTemplate<CharacterService>.Singleton.mFightPower.ToString(), ImgFont.zhandouli, "EVDATO_Font");
    }

    /// <summary>
    /// 等级改变时刷新等级奖励
    /// </summary>
    /// <param name="e"></param>
    private void onLevelChanged(BaseEvent e)
    {
        
        Debug.LogError("等级改变了！");
        rewardInit();
    }

    private void rewardClicked()
    {
    }
    public void rewardInit()
    {
    }
}
