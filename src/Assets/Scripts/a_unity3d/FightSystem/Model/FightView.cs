/*
 * Runs the battle screen for one war report. On start it attaches the fight scene model and picks
 * a camera mount by screen aspect ratio. It places six battle nodes (negative keys for the own
 * side, positive for the enemy), hands their child transforms to BattleMono, and subscribes to
 * BattleSystem UI events. For each report step, showAllAttackStage chains three stages: pre-attack
 * skills, hero actions, then buff effects. Each stage flattens its effects into RoundTimeSkills,
 * and ShowOneSkill plays them one at a time, each after a timer that waits out the previous
 * effect's duration. Troop totals come from the hero list, HP events move the displayed remaining
 * counts, and a pool of at most ten buff text objects is reused.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;
using System.Collections.Generic;
using Data.Beans;

/// <summary>
/// OnLoadCompleted stores this instance as FightCtr's view, and ShowOneSkill reads its own index
/// and error check back through that reference.
/// </summary>
public class FightView : UIView<FightView> {


    #region UGUI
    public Text ui_txtselfName;         //我的名字
    public Text ui_txtenemyName;        //敌人名字
    public Text ui_midTxt;              //战斗回合1--30回合
    public Image ui_imgRoundPercent;    //战斗回合比例
    public Text ui_txtjiasu;            //加减速文本
    public Button ui_btnExit;           //退出战斗
    public Button ui_btnJiasu;          //加速按钮
    public Button ui_btnJiansu;         //减速按钮
    public Button ui_closeForPanel;    //关闭动态面板


    public Transform ui_FightMainInterfaceView;   //主要战斗ui父物体
    public Transform ui_FightMainInterface;       //主要战斗ui
    /// <summary>
    /// Keys -1..-3 are own-side nodes and 1..3 enemy nodes, added in starFight; hero positions
    /// (batpos) use the same keys, so getHeroTS can map a hero to its node.
    /// </summary>
    public Dictionary<int, Transform> battleNodeDict;         //战斗节点


    /// <summary>
    /// Taken from FightCtr's SceneModels cache when present, otherwise instantiated, then parented
    /// under this view's root in origin_Start.
    /// </summary>
    public GameObject um_fightSceneModel;           //战斗场景


    public Transform ui_FightResult;                //战斗结果
    public Image ui_imgresult;                      //战斗结果的图片 

    public Transform ui_headiconlist;              //头像列表
    public Transform ui_headicon;                 //头像Item



    public Transform ui_startfight;               //开始战斗特效
    public Transform ui_dynamicui;                 //暂时没有
    public Transform ui_headlist;                  //预设战斗小头像列表
 

    public Transform ui_dynamicPanel;              //动态面板
    public Transform ui_buff;                      //属性加成
    public Transform ui_buffTextPos;               //属性加成文本位置
    //生命值显示
    public Image ui_selfBloodSlider;
    public Text ui_selftBloodTxt;

    public Image ui_enemyBloodSlider;
    public Text ui_enemBloodTxt;


    //剩余兵力
    public int remainMySoldierTrueNum;
    /// <summary>
    /// Set only once in this class, to the starting totals in GenaralHeadIcon(); isHpChangeError
    /// compares them with the event-driven counts below.
    /// </summary>
    public int remainEnemySoldierTrueNum;

    //总兵力
    private int mySoldierTotalNum;
    private int enemySoldierTotalNum;


    //剩余兵力(根据_evt事件而改变的)
    private int remainMySoldierNum;
    /// <summary>
    /// Moved by every round_UI_HP event, so these drive the blood bars and texts shown to the
    /// player.
    /// </summary>
    private int remainEnemySoldierNum;

    //新手指引退出奖励战斗界面UID
    private long guideExitTimeId;

    //结算界面停留时间
    private int stayTime;
    #endregion

    #region 战斗数据
    private Dictionary<int, HeadIconComponent> dicHIData = new Dictionary<int, HeadIconComponent>();
    /// <summary>
    /// One head component per occupied battle position, keyed by batpos; the three round_ui
    /// handlers route their events through it.
    /// </summary>
    private Dictionary<int, HeadComponent> dicHeadComp = new Dictionary<int, HeadComponent>();
    #endregion


    #region buffList
    public List<Transform> buffTextList;
    #endregion



    #region 战报技能释放
    /// <summary>
    /// Index of the next entry of RoundTimeSkills that ShowOneSkill will play; reset to 0 at the
    /// start of each stage.
    /// </summary>
    public int curRoundTimeSkillIndex;
    //存放一个来回的战斗技能释放信息
    public List<c_WarSkillEffect> roundTimeSkills;
    #endregion
    /// <summary>
    /// Creates the list on first access, so callers never see null even before origin_Start.
    /// </summary>
    public List<c_WarSkillEffect> RoundTimeSkills
    {
        get 
        { 
            if (roundTimeSkills == null) 
            {
                roundTimeSkills = new List<c_WarSkillEffect>();
            }
            return roundTimeSkills;
        }
    }
    /// <summary>
    /// Continuation for the current stage, called by ShowOneSkill once every queued skill has been
    /// started; each stage overwrites it before playing.
    /// </summary>
    public Action RoundTimeSkillsEnd;


    public Camera Camera3d;
    public Transform CameraPos1;
    public Transform CameraPos2;
    /// <summary>
    /// Registering this view on FightCtr here, before origin_Start, lets FightCtr calls made during
    /// starFight reach the view. The canvas is pointed at the main UI camera so the battle UI
    /// renders.
    /// </summary>
    protected override void OnLoadCompleted()
    {
        base.OnLoadCompleted();
        AutoSetGoProperty(this);
        SingletonEx<FightCtr>.instance.view = this;
        this.RootObject.SetActive(true);
        //将画布的摄像机设为UI摄像机，解决战斗UI可见问题
        ui_FightMainInterface.gameObject.getComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;
       
    }
    /// <summary>
    /// The collections must be recreated before starFight adds the fixed node keys. Otherwise a
    /// second start would hit duplicate-key exceptions on battleNodeDict.Add.
    /// </summary>
    public override void origin_Start(){
        this.buffTextList = new List<Transform>();
        this.dicHIData = new Dictionary<int, HeadIconComponent>();
        this.dicHeadComp = new Dictionary<int, HeadComponent>();
        this.battleNodeDict = new Dictionary<int, Transform>();
        string sceneModelKey = "FightSceneModel";
        SingletonEx<FightCtr>.instance.isExit = false;
        if (SingletonEx<FightCtr>.instance.Model.SceneModels.ContainsKey(sceneModelKey))
        {
            this.um_fightSceneModel = SingletonEx<FightCtr>.instance.Model.SceneModels[sceneModelKey];
        }
        if (this.um_fightSceneModel == null)
        {
            this.um_fightSceneModel = Res.Singleton.InstantiateModel("FightSceneModel");
        }
        this.um_fightSceneModel.transform.SetParent(this.RootObject.transform);
        this.um_fightSceneModel.SetActive(true);
        this.initTransform();

        Camera3d = um_fightSceneModel.FindGameObject("Camera").GetComponent<Camera>();
        CameraPos1 = um_fightSceneModel.FindGameObject("cameraPos1").transform;
        CameraPos2 = um_fightSceneModel.FindGameObject("cameraPos2").transform;
        // Width over height picks the mount: 1920x1080 gives 1.78, so CameraPos2; 1024x768 gives
        // 1.33, so CameraPos1.
        float screenFloat = ToolsEx.screenSize().x / ToolsEx.screenSize().y;
        if (screenFloat < 1.5f)
        {
            Camera3d.transform.SetParent(CameraPos1);
        }
        else if (screenFloat >= 1.5f)
        {
            Camera3d.transform.SetParent(CameraPos2);
        }
        // Zeroing the local position after reparenting snaps the camera exactly onto the chosen
        // mount point.
        Camera3d.transform.localPosition = Vector3.zero;
        AudioManager.Singleton.PlayBGMById(3);
        starFight();
       
        //玩家名字
        this.ui_txtselfName.text = SingletonEx<FightCtr>.instance.Model._CurrentWarReport.atkUser.userName;
        this.ui_txtenemyName.text = SingletonEx<FightCtr>.instance.Model._CurrentWarReport.dfdUser.userName;
        // Round 0 shows "0" with an empty progress bar.
        this.setCurRoundNum(0);
    }

    /// <summary>
    /// 开始战斗
    /// </summary>
    public void starFight()
    {

        // Negative keys are the own side's three slots. Dictionary.Add throws if these keys
        // already exist, so starFight relies on origin_Start having just created a fresh
        // dictionary.
        battleNodeDict.Add(-1, this.um_fightSceneModel.FindGameObject("mine1").transform);
        battleNodeDict.Add(-2, this.um_fightSceneModel.FindGameObject("mine2").transform);
        battleNodeDict.Add(-3, this.um_fightSceneModel.FindGameObject("mine3").transform);

        


        battleNodeDict.Add(1, this.um_fightSceneModel.FindGameObject("enemy1").transform);
        battleNodeDict.Add(2, this.um_fightSceneModel.FindGameObject("enemy2").transform);
        battleNodeDict.Add(3, this.um_fightSceneModel.FindGameObject("enemy3").transform);

        Dictionary<int, List<Transform>> PosDic = new Dictionary<int, List<Transform>>();



        //阵型节点赋值
        Dictionary<int, Vector3> dic = ToolsEx.GetBattleNodeConfigPoint(false);
       
        // The config dictionary must hold every key from -3..-1 and 1..3, or the indexer throws
        // KeyNotFoundException. Each node is moved to its configured local position before its
        // children are collected.
        foreach (int key in this.battleNodeDict.Keys)
        {
            Transform tf = this.battleNodeDict[key];
            tf.transform.localPosition = dic[key];
            PosDic[key] = this.Get6Pos(tf);
        }
        //隐藏头像
        for (var i = 0; i < this.ui_headlist.childCount; i++)
        {
            this.ui_headlist.GetChild(i).gameObject.SetActive(false);
        }
       

        //在此之后战斗才真正开始
        BattleMono bm = this.RootObject.GetComponent<BattleMono>();
        // An existing BattleMono on the root is reused rather than adding a second component.
        if (bm == null)
        {
            bm = this.RootObject.AddComponent<BattleMono>();
        }
        // BattleMono gets the spawn points first, then FightCtr continues its start-up, then the
        // UI subscribes to battle events.
        bm.DoStart(PosDic);
        SingletonEx<FightCtr>.instance.StartAtferView();
        this.addListeners();
    }
    public void addListeners()
    {
        // Removing the handlers before adding them keeps repeated calls from stacking duplicate
        // subscriptions, as long as DeleteEventListen undoes AddEventListen.
        this.removeListeners();
        BattleSystem.instance.AddEventListen(EvtId.round_UI_HP, round_UI_HP);
        BattleSystem.instance.AddEventListen(EvtId.round_ui_skillRelease, round_ui_skillRelease);
        BattleSystem.instance.AddEventListen(EvtId.round_ui_buff, round_ui_buff);
    }
    public void removeListeners()
    {

        BattleSystem.instance.DeleteEventListen(EvtId.round_UI_HP, round_UI_HP);
        BattleSystem.instance.DeleteEventListen(EvtId.round_ui_skillRelease, round_ui_skillRelease);
        BattleSystem.instance.DeleteEventListen(EvtId.round_ui_buff, round_ui_buff);
    }

    private void initTransform()
    {
        // The buff text template stays hidden; popupBuffText clones it and activates each clone.
        this.ui_buffTextPos.gameObject.SetActive(false);
        this.ui_btnJiasu.gameObject.SetActive(true);
        this.ui_btnJiansu.gameObject.SetActive(false);
    }

    /// <summary>
    /// 数据是否出错
    /// </summary>
    /// <returns></returns>
    public bool isHpChangeError()
    {
        // Despite their names, myErr and enemyErr are true when the counts match. The method
        // returns true if either side's true count differs from its event-driven count, e.g. true
        // 500 against displayed 380.
        bool myErr = remainMySoldierTrueNum == remainMySoldierNum;
        bool enemyErr = remainEnemySoldierTrueNum == remainEnemySoldierNum;
        return !enemyErr || !myErr;
    }
    /// <summary>
    /// 弹出一个buffText
    /// </summary>
    /// <returns></returns>
    public Transform popupBuffText()
    {
        Transform obj = null;
        // The pool is first-in first-out. A reused object keeps its parent, and a new clone is
        // parented under the dynamic panel at its origin.
        if (this.buffTextList.Count > 0)
        {
            obj = this.buffTextList[0];
            this.buffTextList.RemoveAt(0);
        }
        else
        {
            obj = UnityEngine.Object.Instantiate<Transform>(this.ui_buffTextPos);
            obj.SetParent(this.ui_dynamicPanel);
            obj.localPosition = Vector3.zero;
        }
        // The scale is reset on both paths so a scale left over from a previous use, or from
        // reparenting, does not carry over.
        obj.localScale = Vector3.one;
        obj.gameObject.SetActive(true);
        return obj;

    }
    /// <summary>
    /// 释放一个buffText到List池
    /// </summary>
    /// <param name="obj"></param>
    public void pushBuffText(Transform obj)
    {

        // After OnDestroy sets isExit, returned objects are ignored and neither pooled nor
        // destroyed here.
        if (SingletonEx<FightCtr>.instance.isExit)
        {
            return;
        }
        if (obj == null)
        {
            return;
        }
        // The pool holds at most 10 idle objects. Any extra returned object has its text animation
        // stopped and is then destroyed.
        int mMaxCount = 10;

        obj.localPosition = Vector3.zero;
        obj.gameObject.SetActive(false);
        if (this.buffTextList.Count < mMaxCount)
        {
            this.buffTextList.Add(obj);
        }
        else
        {
            Text speText = obj.gameObject.FindGameObject("buffText").GetComponent<Text>();
            Animation ani = speText.GetComponent<Animation>();
            ani.Stop();
            UnityEngine.Object.Destroy(obj.gameObject);
        }
    }
    /// <summary>
    /// 销毁所有的buffText
    /// </summary>
    public void destoryAllBuffText()
    {
        // Only idle pooled objects are destroyed; texts currently popped out are not in the list
        // and are untouched. DestroyImmediate removes them at once during teardown.
        while (this.buffTextList.Count > 0)
        {
            Transform obj = this.buffTextList[0];
            this.buffTextList.RemoveAt(0);
            Text speText = obj.gameObject.FindGameObject("buffText").GetComponent<Text>();
            Animation ani = speText.GetComponent<Animation>();
            ani.Stop();
            UnityEngine.Object.DestroyImmediate(obj.gameObject);
        }
        this.buffTextList.Clear();
    }

    /// <summary>
    /// Fill is round divided by FightCtr's stepall, clamped to [0,1]. For example, round 15 of 30
    /// gives 0.5, and a round beyond stepall still shows a full bar.
    /// </summary>
    public void setCurRoundNum(int round)
    {

        this.ui_midTxt.text = round.ToString();
        float percent = (float)round / (float)SingletonEx<FightCtr>.instance.Model.stepall;
        percent = Mathf.Clamp(percent, 0, 1.0f);
        this.ui_imgRoundPercent.fillAmount = percent;
    }
    /// <summary>
    /// Called at the start of every stage so one stage's queue never leaks into the next.
    /// </summary>
    public void resetRoundTimeSkill()
    {
        this.RoundTimeSkills.Clear();
        curRoundTimeSkillIndex = 0;
    }
    #region 事件和功能函数
    protected override void AddListener()
    {
        base.AddListener();
        // Both the exit button and the panel close button run the same exit path.
        this.ui_btnExit.onClick.AddListener(this.OnExitFight);
        this.ui_closeForPanel.onClick.AddListener(this.OnExitFight);
        ui_btnJiasu.onClick.AddListener(this.OnSpeedUp);
        ui_btnJiansu.onClick.AddListener(this.OnSlowDown);
    }
    /// <summary>
    /// The buff texts are destroyed before isExit is set, and pushBuffText checks isExit to stop
    /// accepting returned objects once the view is gone.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        this.dicHIData = null;
        this.dicHeadComp = null;
        SingletonEx<FightCtr>.instance.DestoryByHand();

        AudioManager.Singleton.PlayBGMById(1);

        this.destoryAllBuffText();
        SingletonEx<FightCtr>.instance.isExit = true;
    }
    /// <summary>
    /// 通过pos获取角色的位置transform
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public Transform getHeroTS(int pos)
    {
        // Returns null when no node exists for pos.
        Transform heroTS = null;
        if(battleNodeDict.ContainsKey(pos))
            heroTS = battleNodeDict[pos];
        return heroTS;
    }

    /// <summary>
    /// 获取节点列表 最多6个节点
    /// </summary>
    private List<Transform> Get6Pos(Transform tf)
    {
        // Collects every direct child, in hierarchy order, whose name does not contain "uiPos"; a
        // null node yields an empty list.
        List<Transform> list = new List<Transform>();
        if (tf!=null)
        {
            for (int i = 0; i < (tf.childCount); i++)
            {
                Transform child = tf.GetChild(i);
                if (child.name.Contains("uiPos"))
                {
                    continue;
                }
                list.Add(child);

            }
        }
        return list;
    }
    #endregion

    #region 战斗部分
    /// <summary>
    /// 用头像数据初始化
    /// </summary>
    /// <param name="targetRoot"></param>
    /// <param name="hidata"></param>
    public void GenaralHeadIcon(Transform targetRoot,HeadIconData hidata)
    {
        // The minus sign becomes an underscore to match head object names: batpos -2 looks up
        // "head_2" and batpos 3 looks up "head3". A position without a matching head is skipped.
        string pos1 = hidata.batpos.ToString().Replace("-", "_");           //这个空有这个英雄就要生成ui头像 把大部分数据和头像实体给它
        Transform target = this.ui_headlist.gameObject.FindScriptInChilds<Transform>("head" + pos1);
        if (target == null)
        {
            return;
        }
        target.gameObject.SetActive(true);
        HeadComponent hc = new HeadComponent();
        hc.DoStart(target.gameObject, hidata);
        // Add throws if two heroes share a batpos.
        this.dicHeadComp.Add(hidata.batpos,hc);
    }

    /// <summary>
    /// 用数据初始化
    /// </summary>
    public void GenaralHeadIcon()
    {
        // Heroes with pos > 0 count toward the enemy total; all others, including pos 0, count
        // toward the own side. For example, own heroes with 300 and 200 soldiers give sum = 500.
        int sum = 0;
        int otherSum = 0;
        foreach (Message.WarHero role in SingletonEx<FightCtr>.instance.Model.mWarHeros.Values)
        {
            HeadIconData hidata = new HeadIconData();
            hidata.init(role);
            if (role.pos > 0)
            {
                otherSum += role.soldierBegin;
            }
            else
            {
                sum += role.soldierBegin;
            }
            this.GenaralHeadIcon(this.getHeroTS(role.pos), hidata);
        }
        // Total, displayed remaining and true remaining all start equal, so isHpChangeError
        // returns false until HP events arrive.
        this.mySoldierTotalNum = sum;
        this.enemySoldierTotalNum = otherSum;
        this.remainMySoldierNum = sum;
        this.remainEnemySoldierNum = otherSum;

        this.remainEnemySoldierTrueNum = otherSum;
        this.remainMySoldierTrueNum = sum;

        // Both bars start full, with the text "total/total" and the current value wrapped in a
        // white rich-text color tag.
        this.ui_selftBloodTxt.text = "<color=white>" + sum.ToString() + "</color>" + "/" + sum;
        this.ui_selfBloodSlider.fillAmount = (float)sum / (float)sum;

        this.ui_enemBloodTxt.text = "<color=white>" + otherSum.ToString() + "</color>" + "/" + otherSum;
        this.ui_enemyBloodSlider.fillAmount = (float)otherSum / (float)otherSum;
    }

    /// <summary>
    /// 播放开始战斗光效
    /// </summary>
    public void ShowStarFight()
    {
        this.ui_startfight.gameObject.SetActive(true);

        //1秒后隐藏
        Singleton<TimeInfoMgr>.instance.AddTimer(1.0f, () =>
        {
            if (this.ui_startfight != null)
            {
                this.ui_startfight.gameObject.SetActive(false);
            }
        });
    }

    /// <summary>
    /// 退出战斗
    /// </summary>
    public void OnExitFight()
    {
        // The battle is torn down and the previous scene restored before the map and report views
        // are shown again. The time scale is reset so any speed-up does not carry into other
        // screens.
        BattleSystem.instance.Destory();
        SceneManagerEx.instance.PopScene();
        SingletonEx<RegionMapviewCtr>.instance.hideView(false);
        SingletonEx<BattleReportCtr>.instance.view.Show();
        Time.timeScale = 1;
        //如果是进攻联盟城池战斗，退出时主界面直接调用联盟主界面
        if (SingletonEx<UnionMainCtr>.instance.view != null)
            SingletonEx<UnionMainCtr>.instance.view.Show();
    }

    /// <summary>
    /// 加速
    /// </summary>
    public void OnSpeedUp()
    {
        // Playback runs at 3x via the global Time.timeScale. The two speed buttons swap so only
        // one is visible at a time.
        if (Time.timeScale != 3)
        {
            Time.timeScale = 3;
        }
        this.ui_btnJiasu.gameObject.SetActive(false);
        this.ui_btnJiansu.gameObject.SetActive(true);
    }
    
    /// <summary>
    /// 减速
    /// </summary>
    public void OnSlowDown()
    {
        // Restores normal speed and swaps the speed buttons back.
        if (Time.timeScale != 1)
        {
            Time.timeScale = 1;
        }
        this.ui_btnJiasu.gameObject.SetActive(true);
        this.ui_btnJiansu.gameObject.SetActive(false);
    }

    /// <summary>
    ///胜利失败平局页面
    /// </summary>
    public void ShowResult()
    {
        // The result type decides both the result image and the music; 1 plays the win track, and
        // 0 or 2 play the other one.
        int resultType = ToolsEx.getReprotResultType(SingletonEx<FightCtr>.instance.Model._CurrentWarReport);
        Res.Singleton.SetImageSprite(this.ui_imgresult, ToolsEx.fightResult(resultType));
        ui_imgresult.SetNativeSize();
        this.ui_FightResult.gameObject.SetActive(true);
        //战斗结算音效
        AudioManager.Singleton.stopBGM();
        playFightResultMusic(resultType);
        //新手指引战斗，结算界面停留一段时间后自动退出战斗
        if (SingletonEx<NewbieCtr>.instance.isGuideOpen && SingletonEx<NewbieCtr>.instance.curIndex == 28)
        {
            // During newbie guide step 28, each tick of this 1-second timer calls guideExitFight.
            // From stayTime 2 the count reaches 0 on the second tick, which exits the fight. Any
            // earlier guide timer is stopped first so only one counts down.
            stayTime = 2;
            Singleton<TimeInfoMgr>.instance.StopTimer(guideExitTimeId);
            guideExitTimeId = Singleton<TimeInfoMgr>.instance.AddTimer(1f, guideExitFight, stayTime, string.Empty);
        }
    }

    /// <summary>
    /// 结算界面停留时间
    /// </summary>
    public void guideExitFight()
    {
        stayTime--;
        if (stayTime <= 0)
        {
            Singleton<TimeInfoMgr>.instance.StopTimer(guideExitTimeId);
            OnExitFight();
        }
    }

    /// <summary>
    /// 播放战斗结算界面音乐
    /// </summary>
    public void playFightResultMusic(int resultType)
    {
        // Result types other than 0, 1 or 2 play no music.
        if (resultType == 1)
        { 
            //胜利
            AudioManager.Singleton.PlayUIMusicById(5);
        }
        else if (resultType == 0 || resultType == 2)
        {
            //失败或者平局
            AudioManager.Singleton.PlayUIMusicById(6);
        }
    }


    #endregion


    #region 战报技能释放
    /// <summary>
    /// 战报技能释放阶段
    /// </summary>
    /// <param name="step"></param>
    public void showAllAttackStage(Message.ProcessStep step)
    {
        //显示释放总回合数(总的技能+普通攻击+触发buff技能待生效)
        int roundsAsum = 0;
        // The attack count is only logged; it does not affect playback.
        foreach (Message.HeroStepAction heroStep in step.actions)
        {
            roundsAsum += heroStep.atks.Count;
        }
        Debug.LogError("总释放技能数量：" + roundsAsum);
        // The stages run strictly in order: preAtk skills, then each hero's actions, then
        // buffEffects, and finally FightCtr.handleOneStepEnd. Each next stage starts from the
        // previous stage's end callback.
        showSkillAttackStage(step.preAtk, delegate()
        {
            //在军师技能表现阶段执行完毕后，执行普通攻击表现阶段
            showNormalAttackStage(step.actions, delegate()
            {
                showBuffBalanceStage(step.buffEffects, delegate()
                {
                    SingletonEx<FightCtr>.instance.handleOneStepEnd(null);
                });
            });
        });
    }

    /// <summary>
    /// 军师技能播放
    /// </summary>
    /// <param name="skillAttacks"></param>
    /// <param name="endAction"></param>
    public void showSkillAttackStage(List<Message.WarSkillEffect> skillAttacks,Action endAction)
    {
        Debug.LogError("技能释放阶段开始");
        this.resetRoundTimeSkill();


        // Pre-attack skills are queued as trigger-type effects, along with any buffs and
        // sub-skills nested in them.
        this.updateSortedRoundTimeSkills(skillAttacks, BuffHandleTypeEnum.trigger, SkillTriggerType.skills);
        this.RoundTimeSkillsEnd = endAction;
        this.ShowOneSkill();
    }
    /// <summary>
    /// 普通攻击阶段播放
    /// </summary>
    /// <param name="norAttacks"></param>
    /// <param name="endAction"></param>
    public void showNormalAttackStage(List<Message.HeroStepAction> norAttacks, Action endAction)
    {
        Debug.LogError("普通攻击阶段开始");
        this.resetRoundTimeSkill();
        foreach (Message.HeroStepAction norAction in norAttacks)
        {
            // Every hero's actions are flattened into one queue in list order. Each hero's atks
            // are marked obtain and its skills trigger.
            this.updateSortedRoundTimeSkills(norAction.atks, BuffHandleTypeEnum.obtain, SkillTriggerType.skills);
            this.updateSortedRoundTimeSkills(norAction.skills, BuffHandleTypeEnum.trigger, SkillTriggerType.skills);
        }
        this.RoundTimeSkillsEnd = endAction;
        this.ShowOneSkill();
    }

    /// <summary>
    /// 执行buff,增益减益,回血类
    /// </summary>
    /// <param name="buffBalances"></param>
    /// <param name="endAction"></param>
    public void showBuffBalanceStage(List<Message.WarSkillEffect> buffBalances, Action endAction)
    {
        Debug.LogError("buff效果类阶段开始");
        this.resetRoundTimeSkill();
        // Buff balance effects go through the same flattening as skills, so only type 1 entries
        // and their qualifying nested buffs are shown.
        this.updateSortedRoundTimeSkills(buffBalances, BuffHandleTypeEnum.trigger,SkillTriggerType.skills);
        this.RoundTimeSkillsEnd = endAction;
        this.ShowOneSkill();
    }
    public void showSkillAttackEffect(Message.WarSkillEffect skillAttack)
    {

    }
    public void showNoramAttackEffect(Message.HeroStepAction normalAttack, Action endAction)
    {
    }

    /// <summary>
    /// 全局战报技能播放，一次播放一个
    /// </summary>
    public void ShowOneSkill()
    {
        // Each call starts one queued effect and schedules FightCtr.handleOneSkillEnd after the
        // duration that ExeRoleAction returns. The index advances right away. When the index
        // reaches the count, which happens at once for an empty queue, the stage's end callback
        // runs. For a queue of three, calls play 0, 1 and 2, and the fourth call ends the stage.
        if (this.curRoundTimeSkillIndex < this.RoundTimeSkills.Count)
        {
            int curRound = SingletonEx<FightCtr>.instance.Model.stepIndex;
            int curSkillIndex = SingletonEx<FightCtr>.instance.view.curRoundTimeSkillIndex;
            if (SingletonEx<FightCtr>.instance.view.isHpChangeError())
            {
                // The check runs before the next effect plays, so the logged index minus one is
                // the effect that last changed HP.
                Debug.LogError("error round:" + curRound + " skillIndex:" + (SingletonEx<FightCtr>.instance.view.curRoundTimeSkillIndex - 1));
            }

            
            c_WarSkillEffect skillEft = RoundTimeSkills[curRoundTimeSkillIndex];
            SingletonEx<FightCtr>.instance.addCurShowWarSkill(skillEft);

            float needTime = BattleSystem.instance.mRoleSys.ExeRoleAction(skillEft);

            Singleton<TimeInfoMgr>.instance.AddTimer(needTime, () => { SingletonEx<FightCtr>.instance.handleOneSkillEnd(null); }, 1, string.Empty);
            curRoundTimeSkillIndex++;
        }
        else
        {
            if (this.RoundTimeSkillsEnd != null)
            {
                this.RoundTimeSkillsEnd();
            }
        }
    }

    /// <summary>
    /// 正式排序
    /// </summary>
    public void sortRoundTimeSkills()
    {

    }

    /// <summary>
    /// Walks the effect tree depth-first and appends, in order, each effect that qualifies and then
    /// its buffs, effects and skills. Skills mode keeps type 1 entries, buffs mode keeps entries
    /// whose bean has needTime 1, and effects mode adds nothing itself but still recurses. For
    /// example, skill A (type 1) holding buff B (needTime 1) and sub-skill C (type 1) yields A, B,
    /// C.
    /// </summary>
    public void updateSortedRoundTimeSkills(List<Message.WarSkillEffect> triggerSkillEffects,BuffHandleTypeEnum handleType,SkillTriggerType triggerType)
    {
        foreach (Message.WarSkillEffect triggerSkillEffect in triggerSkillEffects)
        {
            switch (triggerType)
            {
                case SkillTriggerType.skills:
                    if (triggerSkillEffect.type == 1)
                    {//类型：1军师技能2buff效果3骑兵缴械 显示全局的技能(真正有技能名字和头像的而不是buff)
                        c_WarSkillEffect skillEft = new c_WarSkillEffect(triggerSkillEffect);
                        skillEft.buffhandleType = handleType;
                        this.RoundTimeSkills.Add(skillEft);
                    }
                    break;
                case SkillTriggerType.effects:

                    break;
                case SkillTriggerType.buffs:
                    //需要显示需要延迟执行的Buff(不管什么类型的技能都应该获取和移除BUFF effect列表中有没有触发备援的 去显示备援的buff state list中有没有听过的buff 去显示)
                    //备注：在一些能生成需要显示的Buff的技能中的BUFF是不想显示字体特效的，而且在技能播放开始时也是不会显示的，比如立即执行的技能是不会显示字体的而是通过实体消失来判断是否技能执行
                    //e.g:忠勇 急救等
                    t_skillEffectBean bean = BeanFactory.getSkillEffectBeanByEftId(triggerSkillEffect.id);
                    if (bean != null && bean.needTime == 1)
                    {
                        c_WarSkillEffect skillEft = new c_WarSkillEffect(triggerSkillEffect);
                        skillEft.buffhandleType = handleType;
                        this.RoundTimeSkills.Add(skillEft);
                    }
                    break;
            }
            //Buffs
            if (triggerSkillEffect.buffs != null && triggerSkillEffect.buffs.Count > 0)
            {
                // Nested buffs are always tagged obtain and nested effects and skills trigger,
                // whatever handleType the caller passed in.
                this.updateSortedRoundTimeSkills(triggerSkillEffect.buffs, BuffHandleTypeEnum.obtain, SkillTriggerType.buffs);
            }
            //Effects
            if (triggerSkillEffect.effects != null && triggerSkillEffect.effects.Count > 0)
            {
                this.updateSortedRoundTimeSkills(triggerSkillEffect.effects, BuffHandleTypeEnum.trigger, SkillTriggerType.effects);
            }
            //技能
            if (triggerSkillEffect.skills != null && triggerSkillEffect.skills.Count > 0)
            {
                this.updateSortedRoundTimeSkills(triggerSkillEffect.skills, BuffHandleTypeEnum.trigger, SkillTriggerType.skills);
            }
        }
    }


    #endregion   

    #region -释放时期触发表现
    /// <summary>
    /// Positions without a head component are logged and ignored. A negative batPos moves the
    /// own-side bar, any other the enemy bar. For example, with total 500 and remaining 500,
    /// changeHp -120 gives 380, a fill of 0.76 and the text "380/500".
    /// </summary>
    public void round_UI_HP(object _parameter)
    {
        HP_evt _evt = _parameter as HP_evt;
        if (_evt != null)
        {
            int batPos = _evt.batPos;
            int changeHp = _evt.changeHp;
            if (!this.dicHeadComp.ContainsKey(batPos))
            {
                Debug.LogError("test:" + batPos);
                return;
            }
            this.dicHeadComp[batPos].UpdateHP(changeHp);
            if (batPos < 0)
            {
                this.remainMySoldierNum += changeHp;
                this.ui_selfBloodSlider.fillAmount = (float)(this.remainMySoldierNum) / (float)(this.mySoldierTotalNum);
                this.ui_selftBloodTxt.text = "<color=white>" + this.remainMySoldierNum + "</color>" + "/" + this.mySoldierTotalNum;
            }
            else
            {
                this.remainEnemySoldierNum += changeHp;
                this.ui_enemyBloodSlider.fillAmount = (float)(this.remainEnemySoldierNum) / (float)(this.enemySoldierTotalNum);
                this.ui_enemBloodTxt.text = "<color=white>" + this.remainEnemySoldierNum + "</color>" + "/" + this.enemySoldierTotalNum;
            }
        }
    }
    /// <summary>
    /// The release event goes only to the head at the unit's batpos; units without a head are
    /// ignored.
    /// </summary>
    public void round_ui_skillRelease(object param)
    {
        UnitPlayer up = param as UnitPlayer;
        if (up != null)
        {
            int batPos = up.rolePos.batpos;
            if (this.dicHeadComp.ContainsKey(batPos))
            {
                this.dicHeadComp[batPos].updateSkillRelease(up);
            }
        }
    }
    public void round_ui_buff(object param)
    {
        // Events that are not WarEffectData, or whose position has no head component, are dropped
        // without logging.
        WarEffectData data = param as WarEffectData;
        if (data == null)
        {
            return;
        }
        if (this.dicHeadComp.ContainsKey(data.batPos))
        {
            this.dicHeadComp[data.batPos].UpdateBuff(data);
        }
    }
    #endregion
}
