/*
 * Binds one skill icon prefab to a SkillModel. DoStart fills the public UI fields from the
 * GameObject, adds a Button to the root if it has none, starts it non-interactable and hooks its
 * click to onClickSkill. updateData clears the click callback, stores the model and, when the
 * model is not null, draws the icon, the quality frame, an optional study-progress ring and a
 * count line whose wording depends on the model type. Clicks go to whatever handleCall the owner
 * assigns after updateData; a callback set before updateData is lost because reset clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Message;
/// <summary>
/// 技能角色卡界面的技能的核心 
/// 提供技能栏,技能库简单cell,技能详情的 UI预制体
/// ui_studyPercentGroup 表示学习进度的容器
/// skillButton 根据不同需求添加不同的回调方法
/// </summary>
public class BaseSkillItem : ComponentEx
{

    public Button skillButton;
    public Image ui_skillImage;                                  // 技能的logo
    public Image ui_skillQualityImage;                                       //品质
    public Transform ui_studyPercentGroup;                                   //  学习进度的容器 可动态创建 可隐藏
    public Image ui_studyPercentImage;                                       //  实际进度 为隐藏的class_LoopCircleImage1
    public Image ui_studyPreviewPercentImage;                                //  预览进度 为隐藏的class_LoopCircleImage0
    public Text ui_studyPercentNum;                                          //  进度数值
    public Text ui_studyPercentTitle;                                        //  进度 学习文字
    public Text ui_numText;                                                  //  技能等 or 当前已学习英雄的数量
    


    public SkillModel skillModel;
    /// <summary>
    /// Click handler supplied by the owner; reset, and so updateData and destroy, set it to null,
    /// so it must be assigned again after each updateData.
    /// </summary>
    public UnityAction<BaseSkillItem> handleCall;

    /// <summary>
    /// Must run before any other member: AutoSetGoProperty fills the UI fields from go, and init
    /// and addListeners then use skillButton and ui_studyPercentTitle.
    /// </summary>
    public void DoStart(GameObject go)                                                               
    {
        this.AutoSetGoProperty(this, go);
        init();
        addListeners();
    }
    public void setEnable(bool enable = true)
    {
        skillButton.interactable = enable;
    }
    public void init()
    {
        gameObject.SetActive(true);
        skillButton = gameObject.getOrAddComponent<Button>();
        // The button starts non-interactable, so the owner must call setEnable before clicks can
        // reach handleCall.
        setEnable(false);
        ui_studyPercentTitle.text = BeanFactory.getLanguageContent(30077);
    }

    public void addListeners()
    {
        // Clearing every listener first stops repeated calls from adding onClickSkill more than
        // once; it also drops any other listener on this button.
        removeListeners();
        skillButton.onClick.AddListener(onClickSkill);
    }

    public void removeListeners()
    {
        skillButton.onClick.RemoveAllListeners();
    }

    public void updateData(SkillModel skillModel)
    {
        // reset fills the fields again from the current gameObject and drops handleCall before the
        // new model is stored.
        reset();
        this.skillModel = skillModel;
        gameObject.SetActive(true);
        // A null model still shows the object but leaves the previous icon and texts in place.
        if(this.skillModel != null)
            disSkillImage();
        
    }

    /// <summary>
    /// 技能图片显示 三种状态技能卡资源
    /// </summary>
    public void disSkillImage()
    {
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_skillImage, skillModel.skillPic);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_skillQualityImage, skillModel.skillQualityPic);
        // The progress group shows only for a skill with info and a rate under 100; rate is a
        // percentage, e.g. rate 40 shows "40%" and sets the real ring's fillAmount to 0.6, the
        // part not yet learned, while the preview ring is emptied.
        if (skillModel.skillInfo != null && skillModel.skillInfo.rate < 100)
        {
            ui_studyPercentGroup.gameObject.SetActive(true);
            float percent = skillModel.skillInfo.rate / 100.0F;
            ui_studyPercentNum.text = skillModel.skillInfo.rate.ToString() + "%";
            ui_studyPercentImage.fillAmount= 1 - percent;
            ui_studyPreviewPercentImage.fillAmount=0;
            ui_studyPreviewPercentImage.transform.setLocalRotationZ(57.29578F * skillModel.skillInfo.rate);
        }
        else
            ui_studyPercentGroup.gameObject.SetActive(false);
        // Any modelType not listed leaves ui_numText as it was.
        switch (skillModel.modelType)
        {
            case SkillModelType.config:
                ui_numText.text = "Lv." + skillModel.skillConfig.level.ToString(); break;                          // 技能图鉴 等级
            case SkillModelType.skillPool:                                                         
                // skillPool with a rate under 100 shows "-/limit"; otherwise it shows free slots,
                // learnLimit minus the heroes already learning it, e.g. limit 5 with 2 heroes
                // gives "3/5", and with 5 heroes gives "0/5" with the 0 in a red color tag. This
                // case needs skillInfo and skillResearch to be set.
                if (skillModel.skillInfo.rate < 100)                                                                // 技能池 ：未研习技能 学习研究度/学习上限，已学习技能 当前英雄数量/学习上限
                {
                    ui_numText.text = "-/" + skillModel.skillResearch.learnLimit.ToString();
                }
                else
                {
                    int dis = (skillModel.skillResearch.learnLimit - skillModel.skillInfo.learnHeroIdList.Count);
                    if (dis == 0)
                    {
                        ui_numText.text = "<color=#FF0707>" + dis + "</color>" + "/" + skillModel.skillResearch.learnLimit.ToString();
                    }
                    else
                    {
                        ui_numText.text = dis + "/" + skillModel.skillResearch.learnLimit.ToString();
                    }
                }
                break;                   
            case SkillModelType.userHeroSkill:
                ui_numText.text = "Lv." + skillModel.skillConfig.level.ToString(); break;                            // 技能栏 :等级
        }
    }
    
    /// <summary>
    /// Forwards the click to handleCall when one is set; with none, only the log line runs.
    /// </summary>
    public void onClickSkill()
    {
        Debug.LogError("onClickSkill");
        if (handleCall != null)
            handleCall(this);
       
    }
    #region 提供分解相关的功能
    public void showDecomposeView()
    {
    }
    #endregion

    public void reset()
    {
        // Returns early when the GameObject is gone; otherwise fills the UI fields again and
        // clears the click handler.
        if (this.gameObject == null)
            return;
        this.AutoSetGoProperty(this, this.gameObject);
        handleCall = null;
    }
    public void destroy()
    {
        // The handler is dropped before the object is destroyed immediately rather than at the end
        // of the frame.
        reset();
        GameObject.DestroyImmediate(this.gameObject);
    }
}
