/*
 * Drives a hero detail screen that shows one hero at a time from either a list or a single hero
 * supplied by the HeroInfoCtr model. The model's curIndex selects the entry, and displayView
 * copies it into curHeroData before filling the header, the stat panel and the skill panel, all of
 * which read that field. The left and right buttons step curIndex and redraw behind a half-fade of
 * the middle panel. A global event rebuilds the list from DataMgr and finds the same hero again by
 * uId. Pressing any of the stat buttons spawns a sized description popup, and releasing or leaving
 * the button destroys it.
 */
using System;
using System.Collections.Generic;
using Data;
using Data.Beans;
using DG.Tweening;
using Priveza;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class HeroInfoView : UIView<HeroInfoView>
{
    public UnityEngine.Transform ui_HerosInfoView;
    public UnityEngine.UI.Button ui_BackButton;
    public UnityEngine.UI.Button ui_LeftButton;
    public UnityEngine.UI.Button ui_RightButton;
    public UnityEngine.UI.Button ui_ProtectButton;
    public UnityEngine.UI.Image ui_LockImage;
    public UnityEngine.UI.Text ui_ProtectText;
    public UnityEngine.Transform ui_MiddlePanel;
    public UnityEngine.UI.Image ui_ExpProgress;
    public UnityEngine.UI.Image ui_BingliProgress;
    public UnityEngine.UI.Image ui_TiliProgress;
    public UnityEngine.UI.Text ui_LevelText;
    public UnityEngine.UI.Text ui_BingliText;
    public UnityEngine.UI.Text ui_TiliText;
    public UnityEngine.UI.Text ui_ExpNumText;
    public UnityEngine.UI.Text ui_BingliNumText;
    public UnityEngine.UI.Text ui_TiliNumText;
    public UnityEngine.UI.Image ui_HeroImage;
    public UnityEngine.UI.Text ui_SoldierNumText;
    public UnityEngine.UI.Text ui_HeroLvText;
    public UnityEngine.UI.Text ui_SoldierLvText;
    public UnityEngine.UI.Text ui_HeroName;
    public UnityEngine.UI.Text ui_CostText;
    public UnityEngine.UI.Image ui_SoldierType;
    public UnityEngine.UI.Image ui_StarLv;
    public UnityEngine.UI.Button ui_HeroCardButton;
    public UnityEngine.Transform ui_HeroCardPanel;
    public UnityEngine.Transform ui_HeroDesBg;
    public UnityEngine.Transform ui_HerocardImage;
    public ZUIScrollText ui_HeroDesList;
    public UnityEngine.UI.Text ui_HeroTextText;
    public UnityEngine.UI.Text ui_HeroDesTitle;
    public UnityEngine.UI.Image ui_SoldierDingwei;
    public UnityEngine.UI.Text ui_HeroCostText;
    public UnityEngine.UI.Text ui_HeroDingweiText;
    public UnityEngine.UI.Text ui_BingzhongTypeText;
    public UnityEngine.UI.Image ui_BingzhongTypeIcon;
    public UIScrollRectEx ui_BingzhongSystem;
    public UnityEngine.Transform ui_BingzhongContent;
    public UnityEngine.UI.Button ui_FirstSkill;
    public UnityEngine.UI.Button ui_SecondSkill;
    public UnityEngine.UI.Button ui_ThirdSkill;
    public UnityEngine.UI.Button ui_ChaijieSkill;
    public UnityEngine.UI.Text ui_ChaijieText;
    private HeroSkillInfoComp skill1Comp;
    private HeroSkillInfoComp skill2Comp;
    private HeroSkillInfoComp skill3Comp;

    public UnityEngine.UI.Image ui_AttackIcon;
    public UnityEngine.UI.Image ui_DefenceIcon;
    public UnityEngine.UI.Image ui_GongchengIcon;
    public UnityEngine.UI.Image ui_MarchIcon;
    public UnityEngine.UI.Image ui_SkillIcon;
    public UnityEngine.UI.Text ui_AttackText;
    public UnityEngine.UI.Text ui_DefenceText;
    public UnityEngine.UI.Text ui_GongchengText;
    public UnityEngine.UI.Text ui_MarchText;
    public UnityEngine.UI.Text ui_SkillText;
    public UnityEngine.UI.Text ui_AttackNum;
    public UnityEngine.UI.Text ui_DefenceNum;
    public UnityEngine.UI.Text ui_GongchengNum;
    public UnityEngine.UI.Text ui_MarchNum;
    public UnityEngine.UI.Text ui_SkillNum;

    public UnityEngine.UI.Button ui_LevelButton;
    public UnityEngine.UI.Button ui_BingliButton;
    public UnityEngine.UI.Button ui_TiliButton;
    public UnityEngine.UI.Button ui_AttackButton;
    public UnityEngine.UI.Button ui_AttackParaButton;
    public UnityEngine.UI.Button ui_DefendButton;
    public UnityEngine.UI.Button ui_DefendParaButton;
    public UnityEngine.UI.Button ui_GongchengButton;
    public UnityEngine.UI.Button ui_GongchengParaButton;
    public UnityEngine.UI.Button ui_MarchButton;
    public UnityEngine.UI.Button ui_MarchParaButton;
    public UnityEngine.UI.Button ui_SkillTechButton;
    public UnityEngine.UI.Button ui_SkillTechParaButton;
    public UnityEngine.UI.Button ui_BingzhongButton;
    public UnityEngine.UI.Button ui_CostButton;
    public UnityEngine.UI.Button ui_DingweiButton;

    public UnityEngine.Transform ui_ShuxingDesImage;
    public UnityEngine.UI.Text ui_ShuxingDesText;

    /// <summary>
    /// Holds the description popup cloned by OnButtonDown; OnButtonExit destroys it, so at most one
    /// is meant to be alive between a press and its release.
    /// </summary>
    private GameObject curDesObj;

    /// <summary>
    /// True while the card's front image faces the viewer and false while the description side is
    /// shown; flipHeroCard and onfadeView toggle it together with the panel's rotation.
    /// </summary>
    bool isShowHeroCard = true;

    /// <summary>
    /// The hero now on screen, copied from curHeroList at curIndex in displayView; every display
    /// and button handler reads it, so it must be set before any of them run.
    /// </summary>
    c_HeroData curHeroData;
    /// <summary>
    /// Heroes that the left and right buttons page through; in single-hero mode it holds exactly
    /// one entry.
    /// </summary>
    List<c_HeroData> curHeroList;
    /// <summary>
    /// Chooses how refreshView updates the list: in list mode it replaces the whole list and
    /// re-finds the index, and in single mode it swaps only the current entry.
    /// </summary>
    bool isSingleHero = false;

    long btnEnable = 0;

    /// <summary>
    /// Binds the view to the controller, sets the localized labels and stat icons once, then turns
    /// the model's herosList into curHeroList before the first draw.
    /// </summary>
    protected override void OnLoadCompleted()
    {
        base.OnLoadCompleted();
        this.AutoSetGoProperty(this);
        SingletonEx<HeroInfoCtr>.instance.view = this;

        RootObject.SetActive(true);

        // The canvas renders through the shared main UI camera held by CommonCtr, so it lines up
        // with the other UI screens.
        ui_HerosInfoView.GetComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;
        this.curHeroList = new List<c_HeroData>();

        ui_ChaijieText.text = BeanFactory.getLanguageContent(30085);

        this.ui_AttackText.text = BeanFactory.getLanguageContent(10125);
        this.ui_DefenceText.text = BeanFactory.getLanguageContent(10126);
        this.ui_GongchengText.text = BeanFactory.getLanguageContent(10127);
        this.ui_MarchText.text = BeanFactory.getLanguageContent(10128);
        this.ui_SkillText.text = BeanFactory.getLanguageContent(10129);

        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_AttackIcon, BeanFactory.getIconNameBeanById(48).pic);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_DefenceIcon, BeanFactory.getIconNameBeanById(49).pic);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_GongchengIcon, BeanFactory.getIconNameBeanById(50).pic);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_MarchIcon, BeanFactory.getIconNameBeanById(51).pic);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_SkillIcon, BeanFactory.getIconNameBeanById(52).pic);

        this.skill1Comp = new HeroSkillInfoComp();
        this.skill2Comp = new HeroSkillInfoComp();
        this.skill3Comp = new HeroSkillInfoComp();

        // herosList may be either a whole list or one c_HeroData. A list is used as is, with the
        // index the model already carries. A single hero is wrapped in a one-element list and
        // curIndex is forced to 0 so displayView reads entry 0.
        if (SingletonEx<HeroInfoCtr>.instance.Model.herosList is List<c_HeroData>)
        {
            this.isSingleHero = false;
            this.curHeroList = SingletonEx<HeroInfoCtr>.instance.Model.herosList as List<c_HeroData>;
        }
        else if (SingletonEx<HeroInfoCtr>.instance.Model.herosList is c_HeroData)
        {
            this.isSingleHero = true;
            SingletonEx<HeroInfoCtr>.instance.Model.curIndex = 0;
            this.curHeroData = SingletonEx<HeroInfoCtr>.instance.Model.herosList as c_HeroData;
            curHeroList.Add(curHeroData);
        }

        // Runs last, because it needs curHeroList and the skill components created above.
        displayView();
    }

    /// <summary>
    /// Wires the navigation, decompose and lock buttons and the global refresh event, and gives
    /// every stat button the same press and release handlers.
    /// </summary>
    protected override void AddListener()
    {
        base.AddListener();
        ui_BackButton.onClick.AddListener(closeView);
        ui_LeftButton.onClick.AddListener(onLast);
        ui_RightButton.onClick.AddListener(onNext);
        ui_ChaijieSkill.onClick.AddListener(onResearchSkill);
        ui_ProtectButton.onClick.AddListener(onLockHero);
        // When event 101335 fires, refreshView reloads the hero data and redraws the screen;
        // OnDestroy removes this listener again.
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101335, refreshView);

        // Both onExit and onUp close the popup, so it goes away whether the pointer is released or
        // slides off the button.
        EventTriggerListener.Get(ui_LevelButton.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(ui_LevelButton.gameObject).onExit = OnButtonExit;
        EventTriggerListener.Get(ui_LevelButton.gameObject).onUp = OnButtonExit;

        EventTriggerListener.Get(ui_BingliButton.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(ui_BingliButton.gameObject).onExit = OnButtonExit;
        EventTriggerListener.Get(ui_BingliButton.gameObject).onUp = OnButtonExit;

        EventTriggerListener.Get(ui_TiliButton.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(ui_TiliButton.gameObject).onExit = OnButtonExit;
        EventTriggerListener.Get(ui_TiliButton.gameObject).onUp = OnButtonExit;

        EventTriggerListener.Get(ui_AttackButton.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(ui_AttackButton.gameObject).onExit = OnButtonExit;
        EventTriggerListener.Get(ui_AttackButton.gameObject).onUp = OnButtonExit;

        EventTriggerListener.Get(ui_AttackParaButton.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(ui_AttackParaButton.gameObject).onExit = OnButtonExit;
        EventTriggerListener.Get(ui_AttackParaButton.gameObject).onUp = OnButtonExit;

        EventTriggerListener.Get(ui_DefendButton.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(ui_DefendButton.gameObject).onExit = OnButtonExit;
        EventTriggerListener.Get(ui_DefendButton.gameObject).onUp = OnButtonExit;

        EventTriggerListener.Get(ui_DefendParaButton.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(ui_DefendParaButton.gameObject).onExit = OnButtonExit;
        EventTriggerListener.Get(ui_DefendParaButton.gameObject).onUp = OnButtonExit;

        EventTriggerListener.Get(ui_GongchengButton.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(ui_GongchengButton.gameObject).onExit = OnButtonExit;
        EventTriggerListener.Get(ui_GongchengButton.gameObject).onUp = OnButtonExit;

        EventTriggerListener.Get(ui_GongchengParaButton.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(ui_GongchengParaButton.gameObject).onExit = OnButtonExit;
        EventTriggerListener.Get(ui_GongchengParaButton.gameObject).onUp = OnButtonExit;

        EventTriggerListener.Get(ui_MarchButton.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(ui_MarchButton.gameObject).onExit = OnButtonExit;
        EventTriggerListener.Get(ui_MarchButton.gameObject).onUp = OnButtonExit;

        EventTriggerListener.Get(ui_MarchParaButton.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(ui_MarchParaButton.gameObject).onExit = OnButtonExit;
        EventTriggerListener.Get(ui_MarchParaButton.gameObject).onUp = OnButtonExit;

        EventTriggerListener.Get(ui_SkillTechButton.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(ui_SkillTechButton.gameObject).onExit = OnButtonExit;
        EventTriggerListener.Get(ui_SkillTechButton.gameObject).onUp = OnButtonExit;

        EventTriggerListener.Get(ui_SkillTechParaButton.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(ui_SkillTechParaButton.gameObject).onExit = OnButtonExit;
        EventTriggerListener.Get(ui_SkillTechParaButton.gameObject).onUp = OnButtonExit;

        EventTriggerListener.Get(ui_BingzhongButton.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(ui_BingzhongButton.gameObject).onExit = OnButtonExit;
        EventTriggerListener.Get(ui_BingzhongButton.gameObject).onUp = OnButtonExit;

        EventTriggerListener.Get(ui_CostButton.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(ui_CostButton.gameObject).onExit = OnButtonExit;
        EventTriggerListener.Get(ui_CostButton.gameObject).onUp = OnButtonExit;

        EventTriggerListener.Get(ui_DingweiButton.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(ui_DingweiButton.gameObject).onExit = OnButtonExit;
        EventTriggerListener.Get(ui_DingweiButton.gameObject).onUp = OnButtonExit;

    }

    /// <summary>
    /// Clones the hidden description template next to the pressed button, picks the language entry
    /// for that button, sizes the clone to its text and places it above the button.
    /// </summary>
    void OnButtonDown(GameObject go, BaseEventData eventData)
    {
        curDesObj = GameObject.Instantiate(ui_ShuxingDesImage.gameObject) as GameObject;
        // Parenting to the button's parent puts the popup in the same coordinate space as
        // go.transform.localPosition, which is used for placement below.
        curDesObj.transform.SetParent(go.transform.parent);
        curDesObj.transform.localPosition = Vector3.zero;
        curDesObj.transform.localScale = Vector3.one;

        // A desUid of 0 means the object matched none of the known buttons; all five "Para"
        // buttons share one entry.
        int desUid = 0;
        if (go == ui_LevelButton.gameObject)
        {
            desUid = 19817007;
        }
        else if (go == ui_BingliButton.gameObject)
        {
            desUid = 19817008;
        }
        else if (go == ui_TiliButton.gameObject)
        {
            desUid = 19817009;
        }
        else if (go == ui_BingzhongButton.gameObject)
        {
            desUid = 19817010;
        }
        else if (go == ui_CostButton.gameObject)
        {
            desUid = 19817011;
        }
        else if (go == ui_DingweiButton.gameObject)
        {
            desUid = 19817012;
        }
        else if (go == ui_AttackButton.gameObject)
        {
            desUid = 19817001;
        }
        else if (go == ui_DefendButton.gameObject)
        {
            desUid = 19817002;
        }
        else if (go == ui_GongchengButton.gameObject)
        {
            desUid = 19817003;
        }
        else if (go == ui_MarchButton.gameObject)
        {
            desUid = 19817004;
        }
        else if (go == ui_SkillTechButton.gameObject)
        {
            desUid = 19817005;
        }
        else if (go == ui_AttackParaButton.gameObject
            || go == ui_DefendParaButton.gameObject
            || go == ui_GongchengParaButton.gameObject
            || go == ui_MarchParaButton.gameObject
            || go == ui_SkillTechParaButton.gameObject)
        {
            desUid = 19817006;
        }

        // For an unmatched object the clone stays where it was created and is neither filled nor
        // activated.
        if (desUid <= 0)
        {
            return;
        }
        curDesObj.transform.FindChild("ShuxingDesText").GetComponent<UnityEngine.UI.Text>().text = BeanFactory.getLanguageContent(desUid);
        // Resizes the Text rect to fit its content, so the sizeDelta read next is the real text
        // height.
        ZUITools.FixTextBoundsToItsContent(curDesObj.transform.FindChild("ShuxingDesText").GetComponent<UnityEngine.UI.Text>());

        Vector2 desText = curDesObj.transform.FindChild("ShuxingDesText").GetComponent<RectTransform>().sizeDelta;
        // The popup takes the text height plus 10 and keeps its own width. For example, a 40 unit
        // text gives a 50 unit popup; its centre is then set at button y + 20 + 25, which keeps
        // its bottom edge 20 units above the button's pivot.
        curDesObj.GetComponent<RectTransform>().sizeDelta = new Vector2(curDesObj.GetComponent<RectTransform>().sizeDelta.x, desText.y + 10);
        curDesObj.transform.localPosition = new Vector3(go.transform.localPosition.x, go.transform.localPosition.y + 20 + curDesObj.GetComponent<RectTransform>().sizeDelta.y * 0.5f, go.transform.localPosition.z);
        curDesObj.SetActive(true);
    }

    /// <summary>
    /// Hides the popup and destroys it at once; the null check makes a second call, such as onUp
    /// followed by onExit, do nothing.
    /// </summary>
    void OnButtonExit(GameObject go, BaseEventData eventData)
    {
        if (curDesObj == null)
        {
            return;
        }
        curDesObj.SetActive(false);
        GameObject.DestroyImmediate(curDesObj);
    }

    /// <summary>
    /// Does the same as OnButtonExit for handlers that only pass event data.
    /// </summary>
    void OnButtonCancle( BaseEventData eventData)
    {
        if (curDesObj == null)
        {
            return;
        }
        curDesObj.SetActive(false);
        GameObject.DestroyImmediate(curDesObj);
    }

    /// <summary>
    /// Grays the decompose button and every child Image when the current hero has no decompose
    /// skill; the button stays clickable, and onResearchSkill repeats the same check.
    /// </summary>
    void setIsCanDecompse()
    {
        bool isCanDecompose = curHeroData.isHaveDecomposeSkill();

        WindowEventExtension.setToGrayIncludeChilds<UnityEngine.UI.Image>(ui_ChaijieSkill.gameObject, !isCanDecompose);
    }

    /// <summary>
    /// Clears the controller's view reference and removes the click listeners and the global event
    /// listener added in AddListener.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        SingletonEx<HeroInfoCtr>.instance.view = null;
        ui_BackButton.onClick.RemoveListener(closeView);
        ui_LeftButton.onClick.RemoveListener(onLast);
        ui_RightButton.onClick.RemoveListener(onNext);
        ui_ChaijieSkill.onClick.RemoveListener(onResearchSkill);
        ui_ProtectButton.onClick.RemoveListener(onLockHero);
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101335, refreshView);
    }

    /// <summary>
    /// Reloads every hero with its squad from DataMgr and sorts the list with the same comparer
    /// ArmyConfigCtr uses. In list mode it sets curIndex to wherever the current hero's uId now
    /// sits, so the same hero stays on screen even if sorting moved it; for example, a hero at
    /// index 2 that moves to index 0 keeps being shown, and the left button hides. In single mode
    /// only the one entry is replaced with fresh data. It then redraws.
    /// </summary>
    private void refreshView(BaseEvent evt)
    {
        List<c_HeroData> herosList = SingletonEx<DataMgr>.instance.getAllHerosWithSquad();
        herosList.Sort(SingletonEx<ArmyConfigCtr>.instance.SortHeroInfoByStatusAndStar);
        if (!this.isSingleHero)
        {
            for (int i = 0; i < herosList.Count; i++)
            {
                if (herosList[i].heroSD.uId == curHeroData.heroSD.uId)
                {
                    SingletonEx<HeroInfoCtr>.instance.Model.curIndex = i;
                }
            }
            this.curHeroList = herosList;
        }
        else
        {
            for (int i = 0; i < herosList.Count; i++)
            {
                if (herosList[i].heroSD.uId == curHeroData.heroSD.uId)
                {
                    this.curHeroList[SingletonEx<HeroInfoCtr>.instance.Model.curIndex] = herosList[i];
                }
            }
        }
        displayView();
    }

    /// <summary>
    /// Leaves the screen by popping the scene stack in SceneManagerEx.
    /// </summary>
    private void closeView()
    {
        Singleton<SceneManagerEx>.instance.PopScene();
    }

    /// <summary>
    /// If the hero has a decompose skill, it opens the skill detail for the makeSkill of the hero's
    /// herolist entry, passing the server uId or -1 when the hero has no server data. Otherwise it
    /// shows a localized notice for 2 seconds.
    /// </summary>
    public void onResearchSkill()
    {
        bool isCanDecompose = curHeroData.isHaveDecomposeSkill();
        if (isCanDecompose)
        {
            t_herolistBean herolistbean = BeanFactory.getHerolistBean(curHeroData.heroConfig.t_id);
            SingletonEx<CommonCtr>.instance.ShowSkillDetailByDecompose(herolistbean.makeSkill, curHeroData.heroSD == null ? -1 : curHeroData.heroSD.uId);
        }
        else
        {
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10191), 2f, true);
        }
    }

    /// <summary>
    /// Sends the hero's uId and its current protected flag to the controller; the lock icon and
    /// text change only when displayHeroInfo runs again.
    /// </summary>
    private void onLockHero()
    {
        SingletonEx<HeroInfoCtr>.instance.reqLockOrUnlockHero(curHeroData.heroSD.uId, curHeroData.heroSD.@protected);
    }

    /// <summary>
    /// Stops at the last index, so the index never runs past the list; the model index moves first
    /// and the redraw happens inside the fade callback.
    /// </summary>
    private void onNext()
    {
        if (SingletonEx<HeroInfoCtr>.instance.Model.curIndex + 1 < curHeroList.Count)
        {
            SingletonEx<HeroInfoCtr>.instance.Model.curIndex++;
            onfadeView();
        }
    }

    /// <summary>
    /// Stops at index 0, mirroring onNext.
    /// </summary>
    private void onLast()
    {
        if (SingletonEx<HeroInfoCtr>.instance.Model.curIndex > 0)
        {
            SingletonEx<HeroInfoCtr>.instance.Model.curIndex--;
            onfadeView();
        }
    }

    /// <summary>
    /// Fades the middle panel to half alpha over 0.5 s, redraws at the dimmed point, then fades
    /// back to full over 0.5 s, so the content switch happens while the panel is faded.
    /// </summary>
    private void onfadeView()
    {
        ui_MiddlePanel.gameObject.GetComponent<CanvasGroup>().DOFade(0.5f, 0.5f).OnComplete(() =>
        {
            // If the description side is showing, the card snaps back to its front with an instant
            // 180 degree turn and the two faces swap visibility, so a new hero always opens on its
            // image.
            if (!isShowHeroCard)
            {
                isShowHeroCard = !isShowHeroCard;
                ui_HeroCardPanel.Rotate(new Vector3(0, -180, 0));
                ui_HeroDesBg.gameObject.SetActive(!isShowHeroCard);
                ui_HerocardImage.gameObject.SetActive(isShowHeroCard);
            }
            displayView();
            ui_MiddlePanel.gameObject.GetComponent<CanvasGroup>().DOFade(1, 0.5f).OnComplete(() =>
            {

            });
        });
    }

    /// <summary>
    /// Turns the card in two half-turns of 0.5 s each and swaps the front image and the description
    /// background at the edge-on angle (-90 or -270), where neither face is visible. The button is
    /// disabled until the second half ends, so a click cannot start a second tween mid-flip.
    /// </summary>
    private void flipHeroCard()
    {
        isShowHeroCard = !isShowHeroCard;
        ui_HeroCardButton.interactable = false;
        if (isShowHeroCard)
        {
            ui_HeroCardPanel.DORotate(new Vector3(0, -270, 0), 0.5f).OnComplete(() =>
            {
                ui_HeroDesBg.gameObject.SetActive(!isShowHeroCard);
                ui_HerocardImage.gameObject.SetActive(isShowHeroCard);
                ui_HeroCardPanel.DORotate(new Vector3(0, -360, 0), 0.5f).OnComplete(() =>
                {
                    ui_HeroCardButton.interactable = true;
                });
            });
        }
        else
        {
            ui_HeroCardPanel.DORotate(new Vector3(0, -90, 0), 0.5f).OnComplete(() =>
            {
                ui_HeroDesBg.gameObject.SetActive(!isShowHeroCard);
                ui_HerocardImage.gameObject.SetActive(isShowHeroCard);
                ui_HeroCardPanel.DORotate(new Vector3(0, -180, 0), 0.5f).OnComplete(() =>
                {
                    ui_HeroCardButton.interactable = true;
                });
            });
        }
    }


    /// <summary>
    /// 界面显示
    /// </summary>
    public void displayView()
    {
        // The decompose button's Button component is switched on only when the model reports a
        // normal mode.
        this.ui_ChaijieSkill.enabled = SingletonEx<HeroInfoCtr>.instance.Model.isNormal;
        int herosNum = curHeroList.Count;
        int index = SingletonEx<HeroInfoCtr>.instance.Model.curIndex;
        // The arrows hide at the ends of the list. For example, with 3 heroes, index 0 hides the
        // left arrow and index 2 hides the right; a single hero hides both.
        ui_LeftButton.gameObject.SetActive(index == 0 ? false : true);
        ui_RightButton.gameObject.SetActive(index + 1 == herosNum ? false : true);
        // This assignment must come before the calls below, because each of them reads
        // curHeroData.
        this.curHeroData = this.curHeroList[SingletonEx<HeroInfoCtr>.instance.Model.curIndex];
        setIsCanDecompse();
        this.displayHeroInfo();
        this.displayPropertyPanel();
        this.displaySkillPanel();
        // A hero with no server data, shown from config alone, cannot be locked, so the protect
        // button is hidden.
        if (this.curHeroData.heroSD == null)
        {
            this.ui_ProtectButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 武将基本信息
    /// </summary>
    private void displayHeroInfo()
    {
        // The lock icon and label follow the protected flag; a hero without server data falls to
        // the unlocked look.
        if (curHeroData.heroSD != null && curHeroData.heroSD.@protected)
        {
            SingletonTemplate<Res>.Singleton.SetImageSprite(ui_LockImage, "hero_tubiao");
            ui_ProtectText.text = BeanFactory.getLanguageContent(10110);
        }
        else
        {
            SingletonTemplate<Res>.Singleton.SetImageSprite(ui_LockImage, "hero_tubiao2");
            ui_ProtectText.text = BeanFactory.getLanguageContent(10109);
        }
        if (curHeroData.heroSD != null)
        {
            // Experience is shown out of limit + 1. For example, a value of 30 with a limit of 99
            // gives a fill of 0.3 and the text "30/100".
            Message.VLimit exp = ToolsEx.getHeroExp(curHeroData.heroSD.exp, curHeroData.heroSD.cId);
            this.ui_ExpProgress.fillAmount = exp.value / (float)(exp.limit + 1);
            this.ui_ExpNumText.text = exp.value + "/" + (exp.limit + 1);
            t_anythingBean powerBean = BeanFactory.getAnythingBean(62);
            // The power maximum comes from anything bean 62, so the bar fills as current power
            // divided by that value.
            this.ui_TiliProgress.fillAmount = SingletonEx<DataMgr>.instance.getHeroPower(curHeroData.heroSD) / (float)powerBean.value;
            this.ui_TiliNumText.text = SingletonEx<DataMgr>.instance.getHeroPower(curHeroData.heroSD) + "/" + powerBean.value;
        }
        else
        {
            this.ui_ExpProgress.fillAmount = 0;
            this.ui_ExpNumText.text = "--/--";
            this.ui_TiliProgress.fillAmount = 0;
            this.ui_TiliNumText.text = "--/--";
        }
        // Troop strength is shown against the soldier limit for the hero's level and city; heroes
        // outside a troop show dashes.
        if (curHeroData.IsInTroop)
        {
            int soldierLimit = ToolsEx.getSoldierLimit(curHeroData.Level, curHeroData.city);
            this.ui_BingliProgress.fillAmount = curHeroData.heroSD.military / (float)soldierLimit;
            this.ui_BingliNumText.text = curHeroData.heroSD.military + "/" + soldierLimit;
            this.ui_SoldierNumText.text = curHeroData.heroSD.military.ToString();
        }
        else
        {
            this.ui_BingliProgress.fillAmount = 0;
            this.ui_BingliNumText.text = "--";
            this.ui_SoldierNumText.text = "--";
        }

        this.ui_LevelText.text = "Lv. " + curHeroData.Level;
        this.ui_BingliText.text = BeanFactory.getLanguageContent(10029);
        this.ui_TiliText.text = BeanFactory.getLanguageContent(10111);
        this.ui_HeroLvText.text = "Lv. " + curHeroData.Level;
        // The soldier level label displays the hero's attackDistance.
        this.ui_SoldierLvText.text = curHeroData.attackDistance.ToString();
        this.ui_HeroName.text = curHeroData.heroConfig.name;
        this.ui_CostText.text = "Cost " + curHeroData.heroConfig.cost;
        SingletonTemplate<Res>.Singleton.SetImageSprite(this.ui_SoldierType, curHeroData.soldierPic);
        SingletonTemplate<Res>.Singleton.SetImageSprite(this.ui_SoldierDingwei, curHeroData.heroConfig.tag);
        SingletonTemplate<Res>.Singleton.SetImageSprite(this.ui_StarLv, curHeroData.qualityPic);
        SingletonTemplate<Res>.Singleton.SetImageSprite(this.ui_HeroImage, curHeroData.heroConfig.big_card);
        this.ui_HeroDesTitle.text = BeanFactory.getLanguageContent(10122);
        this.ui_HeroTextText.text = BeanFactory.getLanguageContent(10123) + ": "+ curHeroData.heroConfig.name + "\n" + curHeroData.heroConfig.desc;
    }

    /// <summary>
    /// 显示基础属性
    /// </summary>
    private void displayPropertyPanel()
    {
        int level = curHeroData.Level;
        // The soldier config stores these stats as strings, so they are parsed to float here.
        ui_AttackNum.text = propertyText(level, curHeroData.heroConfig.attackRatio, curHeroData.heroConfig.attackGrow, float.Parse(curHeroData.soldierConfig.attack));
        ui_DefenceNum.text = propertyText(level, curHeroData.heroConfig.armorRatio, curHeroData.heroConfig.armorGrow, float.Parse(curHeroData.soldierConfig.armor));
        ui_GongchengNum.text = propertyText(level, curHeroData.heroConfig.siegeRatio, curHeroData.heroConfig.siegeGrow, float.Parse(curHeroData.soldierConfig.siege));

        // The speed fields are fixed-point with a 10000 scale, and integer division truncates the
        // result. For example, a speed of 15000 with a growth of 2000 at level 4 gives (15000 +
        // 6000) / 10000 = 2, shown with a green "(+0.20)" per-level gain.
        int march = (curHeroData.heroConfig.speed + (level - 1) * curHeroData.heroConfig.speedGrow) / 10000;
        ui_MarchNum.text = march + "<color=#00FF60> (+" + (curHeroData.heroConfig.speedGrow / 10000f).ToString("0.00") +")</color>";
        // The skill value uses the same fixed-point rule as march, applied to technic and
        // technicGrow.
        int skill = (curHeroData.heroConfig.technic + (level - 1) * curHeroData.heroConfig.technicGrow) / 10000;
        ui_SkillNum.text = skill + "<color=#00FF60> (+" + (curHeroData.heroConfig.technicGrow / 10000f).ToString("0.00") + ")</color>";
    }

    /// <summary>
    /// Fills the cost, role and troop-type labels, rebuilds the troop icon strip, then starts the
    /// three skill slots with their unlock state.
    /// </summary>
    private void displaySkillPanel()
    {
        this.ui_HeroCostText.text = "Cost  <color=white>" + curHeroData.heroConfig.cost + "</color>";
        this.ui_HeroDingweiText.text = BeanFactory.getLanguageContent(10112) + "  " + curHeroData.heroConfig.tagText;
        this.ui_BingzhongTypeText.text = BeanFactory.getLanguageContent(10113);
        ZUITools.FixTextBoundsToItsContent(this.ui_BingzhongTypeText, true, false);

        // The expressions i-- and i++ cancel, so i stays at 1. Each DestroyImmediate removes child
        // 1 at once and childCount drops, so the loop deletes every child except the first. For
        // example, 4 children take 3 passes.
        for (int i = 1; i < this.ui_BingzhongContent.childCount; i--, i++)
        {
            GameObject.DestroyImmediate(ui_BingzhongContent.GetChild(i).gameObject);
        }
        // Clones the hidden troop icon template and shows the clone with the current hero's
        // soldier sprite.
        GameObject interGo = GameObject.Instantiate(this.ui_BingzhongTypeIcon.gameObject) as GameObject;
        interGo.SetActive(true);
        interGo.transform.SetParent(this.ui_BingzhongContent);
        interGo.transform.localScale = Vector3.one;
        interGo.transform.localPosition = Vector3.zero;
        SingletonTemplate<Res>.Singleton.SetImageSprite(interGo.GetComponent<Image>(), curHeroData.soldierPic);

        // Saves the scroll offset before re-listing and repositioning, then restores it, so
        // rebuilding the strip does not jump the view.
        float key = ui_BingzhongSystem.GetOffset();
        ui_BingzhongSystem.ReListChildern();
        ui_BingzhongSystem.Reposition(true, true);
        ui_BingzhongSystem.GotoOffset(key);
        if (this.curHeroData.heroSD != null)
        {
            // The first slot is always open for a hero with server data and uses fristSkillCId.
            this.skill1Comp.DoStart(this.ui_FirstSkill.gameObject, curHeroData.heroSD.fristSkillCId, true, curHeroData.heroSD.canUseWakeSkill, 1,this.curHeroData.heroSD);
            t_anythingBean skillOpenBean = BeanFactory.getAnythingBean(55);
            bool isOpen = false;
            // The second slot opens once the hero level reaches the value of anything bean 55.
            if (curHeroData.Level >= skillOpenBean.value)
            {
                isOpen = true;
            }
            else
            {
                isOpen = false;
            }
            skill2Comp.DoStart(this.ui_SecondSkill.gameObject, curHeroData.heroSD.secondSkillCId, isOpen, curHeroData.heroSD.canUseWakeSkill, 2, this.curHeroData.heroSD);

            t_anythingBean skill3OpenLvBean = BeanFactory.getAnythingBean(76);
            t_anythingBean skill3OpenSkillLvBean = BeanFactory.getAnythingBean(77);

            t_skillBean aaSkillBean = BeanFactory.getSkillBean(curHeroData.heroSD.fristSkillCId);
            // The third, wake slot needs both a hero level of at least the value of anything bean
            // 76 and a first-skill level of at least the value of anything bean 77.
            if (curHeroData.Level >= skill3OpenLvBean.value && aaSkillBean.level >= skill3OpenSkillLvBean.value)
            {
                isOpen = true;
            }
            else
            {
                isOpen = false;
            }
            skill3Comp.DoStart(this.ui_ThirdSkill .gameObject, curHeroData.heroSD.wakeSkillCId ,isOpen, curHeroData.heroSD.canUseWakeSkill, 3, this.curHeroData.heroSD);
        }
        else
        {
            // A hero with no server data shows its config skill in the first slot, and the other
            // two slots get id 0 and stay locked.
            this.skill1Comp.DoStart(this.ui_FirstSkill.gameObject, this.curHeroData.heroConfig.skill,true,false, 1, this.curHeroData.heroSD);
            this.skill2Comp.DoStart(this.ui_SecondSkill.gameObject, 0, false, false, 2, this.curHeroData.heroSD);
            this.skill3Comp.DoStart(this.ui_ThirdSkill.gameObject, 0,false, false, 3, this.curHeroData.heroSD);
        }
    }

    /// <summary>
    /// Builds "value (+gain)" with the gain in green. The base is (grow × (level − 1) + ratio)
    /// scaled by 0.0001 and multiplied by the soldier stat, then truncated to int. For example,
    /// ratio 10000, grow 500, level 3 and a soldier stat of 100 give 11000 × 0.0001 × 100 = 110,
    /// and a gain of 500 × 0.0001 × 100 = 5.00, so the text is "110 (+5.00)".
    /// </summary>
    private string propertyText(int level, int ratioValue, int growValue, float soldierValue)
    {
        string text = string.Empty;
        int num = growValue * (level - 1) + ratioValue;
        text = (int)(num * 0.0001f * soldierValue) + "<color=#00FF60> (+" + (growValue * 0.0001f * soldierValue).ToString("0.00") + ")</color>";
        return text;
    }
}
