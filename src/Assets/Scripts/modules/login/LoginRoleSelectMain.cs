/*
 * Runs a role-selection screen inside a 3D login scene. On show, it finds the scene camera, the
 * anchor transforms and every UIRoleData, places the camera at WakeupPos and shows the roles in
 * the far view. A click or tap raycasts from mainCamera onto a role model; that role plays
 * PlayZhuanshen, then closeToRole starts the camera's "xuanren" animation, lifts the clicked model
 * with OnRoleUp and drops a copy of it under LoginRole through OnCreateLoginRole. The moving flag
 * blocks most input while these transitions run, and isStop ends the lift and landing coroutines
 * when backToFarView returns to the far view. The left and right buttons play camera Animation
 * clips to switch roles in the close view, and setCloseBtn chooses the panel for an existing or a
 * new profession.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class LoginRoleSelectMain : BaseWindow {

    /// <summary>
    /// Set by the constructor only when the runtime type is exactly LoginRoleSelectMain, so
    /// constructing a subclass leaves it unchanged.
    /// </summary>
    protected static LoginRoleSelectMain mSingleton = null;

    public Transform ui_PanelFay;

    public Transform ui_PanelClose;

    public Transform ui_PanelDetail;

    public Transform ui_PanelOld;

    public Transform ui_PanelNew;

    public Button ui_ImageLeft;

    public Button ui_ImageRight;

    public Button ui_ButtonCreate;

    public Button ui_ButtonSelect;

    public Button ui_ButtonFayBack;

    public Button ui_ImageRandom;

    public Button ui_BtnLogout;

    public InputField ui_InputField;

    public Text ui_TextName;

    public Text ui_TextProName;

    public Text ui_TextDes;

    public Text ui_OldName;

    public Text ui_OldLevel;

    public Text ui_TextLogout;

    public Text ui_Placeholder;

    public Text ui_TextInputField;

    public Text ui_TextCreate;

    public Text ui_TextSelect;

    public Text ui_SelectRoleTitleText;

    public Button ui_ButtonXingxiang1;

    public Button ui_ButtonXingxiang2;
 
    public Button ui_ButtonXingxiang3;


    /// <summary>
    /// Filled in onShow by a scene search and set to null in onClose; the role-switching loops in
    /// moveLeft and moveRight depend on onShow having run first.
    /// </summary>
    public UIRoleData[] AllRoleData;

    /// <summary>
    /// The role focused in the close view. closeToRole and the left/right switches set it,
    /// setCloseBtn and the Xingxiang buttons read it, and onClose clears it.
    /// </summary>
    private UIRoleData currenRole;

    public float UIAniTime = 0.5f;

    public Camera mainCamera;

    /// <summary>
    /// Camera pose for the far view; onShow and backToFarView copy it onto the camera.
    /// </summary>
    private Transform mWakeupPos;

    /// <summary>
    /// Camera pose used only when closeToRole jumps straight to the close view with isInit set.
    /// </summary>
    private Transform mLoginPos;

    private Transform mSixi;

    private Transform mJiumei;

    private Transform mLoginRole;

    /// <summary>
    /// Landing effect, created on first use by PlayLuoDiEffect and parented under mLoginRole.
    /// </summary>
    private Transform mLuodiEffect;

    /// <summary>
    /// Read only by onScreenSwiped, which returns early while this is false.
    /// </summary>
    private bool isClose = false;

    /// <summary>
    /// True while a pick or switch transition runs. PlayZhuanshen, closeToRole and
    /// moveLeft/moveRight set it; OnCreateLoginRole clears it after its two-second wait, and
    /// resetMoving clears it after a camera clip ends.
    /// </summary>
    private bool moving = false;

    /// <summary>
    /// setCloseBtn clears this for a profession not yet created; it becomes true again when the
    /// landing jump clip finishes in OnCreateLoginRole.
    /// </summary>
    private bool isCanCreate = true;

    /// <summary>
    /// Random interval in seconds between plays of sound 28. It starts at 0, so the first onUpdate
    /// plays the sound at once.
    /// </summary>
    private float yanhuaTime = 0f;

    private float yanhuaAddTime = 0f;

    /// <summary>
    /// Polled each frame by OnRoleUp and OnCreateLoginRole so backToFarView can end them;
    /// closeToRole resets it before starting them again.
    /// </summary>
    private bool isStop = false;

    /// <summary>
    /// Ids from CoroutineManager that let selectCurrentRole stop the lift and landing coroutines.
    /// </summary>
    private long OnRoleUpId = 0;

    private long OnCreateLoginRoleId = 0;

    public LoginRoleSelectMain(string name) : base(name) {
        if(this.GetType() == typeof(LoginRoleSelectMain)) {
            mSingleton = this;
        }
    }

    public static LoginRoleSelectMain Singleton {
        get {
            return mSingleton;
        }
    }

    /// <summary>
    /// The order matters: mSixi and mJiumei must be found before ResetActorState uses them, and the
    /// camera must be found before onUpdate can pick roles.
    /// </summary>
    protected override void onShow() {
        base.onShow();
        // Labels come from the language table by fixed ids.
        ui_Placeholder.text = BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_30047));
        ui_TextCreate.text = BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_30053));
        ui_TextSelect.text = BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_30054));
        ui_SelectRoleTitleText.text = "选择角色";

        GameObject Camera = null;
        if(Camera == null) {
            // If this path finds nothing, mainCamera keeps its earlier value and the camera pose
            // is not reset.
            Camera = GameObject.Find("EVDATO_xuanren_01/Login__/Xuanren Camera");
        }

        mWakeupPos = GameObject.Find("EVDATO_xuanren_01/Login__/WakeupPos").transform;
        mLoginPos = GameObject.Find("EVDATO_xuanren_01/Login__/LoginPos").transform;
        if(Camera!=null) {
            mainCamera = Camera.GetComponent<Camera>();
            // The Animator is turned off so it does not override the pose set by hand here;
            // closeToRole turns it back on to play "xuanren".
            Camera.GetComponent<Animator>().enabled = false;
            Camera.transform.position = mWakeupPos.position;
            Camera.transform.rotation = mWakeupPos.rotation;
        }

        // FindObjectsOfType only returns active objects, so the role models must be active in the
        // scene when the window shows.
        AllRoleData = GameObject.FindObjectsOfType<UIRoleData>();

        // Registered here rather than in addListeners; removeListeners removes it.
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(int.MinValue, onScreenSwiped);

        if(AllRoleData != null) {
            foreach(UIRoleData r in AllRoleData) {
                r.Show(true);
            }
        }

        ui_TextLogout.text = BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_5893));

        // The actor model is the first child of each of these nodes. ResetActorState animates
        // these child transforms, and closeToRole compares the clicked transform with mJiumei.
        mSixi = GameObject.Find("EVDATO_xuanren_01/Login__/Sixi").transform.GetChild(0);
        mJiumei = GameObject.Find("EVDATO_xuanren_01/Login__/Jiumei").transform.GetChild(0);
        mLoginRole = GameObject.Find("EVDATO_xuanren_01/Login__/LoginRole").transform;

        // With time 0, the far-view panel appears at once at full alpha.
        setupView(true, 0);
        ResetActorState();

        CheckRoleState();
    }

    protected override void OnAutoSetUIProperty() {
        this.AutoSetUIProperty(this);
    }

    /// <summary>
    /// Each button is cleared before a listener is added, so calling this again does not stack
    /// duplicate handlers.
    /// </summary>
    protected override void addListeners() {
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101029, OnCreateCharacterSucceed);
        ui_ButtonCreate.onClick.RemoveAllListeners();
        ui_ButtonSelect.onClick.RemoveAllListeners();
        ui_ButtonFayBack.onClick.RemoveAllListeners();
        ui_ImageRandom.onClick.RemoveAllListeners();
        ui_ImageLeft.onClick.RemoveAllListeners();
        ui_ImageRight.onClick.RemoveAllListeners();
        ui_BtnLogout.onClick.RemoveAllListeners();
        ui_ButtonXingxiang1.onClick.RemoveAllListeners();
        ui_ButtonXingxiang2.onClick.RemoveAllListeners();
        ui_ButtonXingxiang3.onClick.RemoveAllListeners();
        ui_ButtonCreate.onClick.AddListener(createCurrentRole);
        ui_ButtonSelect.onClick.AddListener(selectCurrentRole);
        ui_ButtonFayBack.onClick.AddListener(onBackToFar);
        ui_ImageRandom.onClick.AddListener(onChangeName);
        ui_ImageLeft.onClick.AddListener(onLeftClick);
        ui_ImageRight.onClick.AddListener(onRightClick);
        ui_BtnLogout.onClick.AddListener(onLogout);

        ui_ButtonXingxiang1.onClick.AddListener(chooseXingxiang1);
        ui_ButtonXingxiang2.onClick.AddListener(chooseXingxiang2);
        ui_ButtonXingxiang3.onClick.AddListener(chooseXingxiang3);

    }

    /// <summary>
    /// The null checks cover the case where onClose has already cleared the button fields.
    /// </summary>
    protected override void removeListeners() {
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(int.MinValue, onScreenSwiped);
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101029, OnCreateCharacterSucceed);
        if(ui_ImageLeft != null) {
            ui_ImageLeft.onClick.RemoveAllListeners();
        }
        if(ui_ImageRight != null) {
            ui_ImageRight.onClick.RemoveAllListeners();
        }
        if(ui_ButtonCreate != null) {
            ui_ButtonCreate.onClick.RemoveAllListeners();
        }
        if(ui_ButtonSelect != null) {
            ui_ButtonSelect.onClick.RemoveAllListeners();
        }
        if(ui_ButtonFayBack != null) {
            ui_ButtonFayBack.onClick.RemoveAllListeners();
        }
        if(ui_ImageRandom != null) {
            ui_ImageRandom.onClick.RemoveAllListeners();
        }
        if(ui_BtnLogout != null) {
            ui_BtnLogout.onClick.RemoveAllListeners();
        }
    }


    /// <summary>
    /// Picking runs only when no camera Animation clip is playing. A touch release takes priority,
    /// and the mouse is checked only when there are no touches.
    /// </summary>
    public override void onUpdate(float deltaTime) {
        yanhuaAddTime += deltaTime;
        // Example: after sound 28 plays, yanhuaTime might be 3.2, so the sound plays again once
        // about 3.2 seconds of deltaTime have added up.
        if(yanhuaAddTime >= yanhuaTime) {
            SingletonBehaviour<AudioManager>.Singleton.PlayUIMusicById(28);
            yanhuaAddTime = 0f;
            yanhuaTime = UnityEngine.Random.Range(1f, 5f);
        }

        if(mainCamera != null && mainCamera.GetComponent<Animation>()!=null) {
            if(mainCamera.GetComponent<Animation>().isPlaying) {
                return;
            }
        }

        if(Input.touchCount > 0) {
            Touch touch = Input.GetTouch(0);
            if(touch.phase == TouchPhase.Ended) {
                TryToSelectRole(Input.GetTouch(0).position);
            }
        }
        else if(Input.GetMouseButtonUp(0)) {
            TryToSelectRole(Input.mousePosition);
        }
    }

    private void CheckRoleState() {
    }

    /// <summary>
    /// Puts both actors back to their idle clip at local origin, which undoes the lift applied by
    /// OnRoleUp.
    /// </summary>
    private void ResetActorState() {
        AnimationExtension.PlayExt(mSixi.GetComponent<Animation>(), "XuanRenZuoZheDaiJi");
        AnimationExtension.PlayExt(mJiumei.GetComponent<Animation>(), "XuanRenZuoZheDaiJi");
        mSixi.localPosition = Vector3.zero;
        mJiumei.localPosition = Vector3.zero;
    }

    // 返回首界面
    private void onBackToFar() {
        if(moving) {
            return;
        }
        backToFarView(currenRole);
    }

    // 退出登录
    public void onLogout() {
        if(moving) {
            return;
        }
        SingletonTemplate<ConnectManager>.Singleton.logout();
    }

    /// <summary>
    /// Hides both panels first, then fades in only the one chosen by isTopView after time seconds.
    /// </summary>
    private void setupView(bool isTopView, float time) {
        if(isTopView) {
            ui_PanelFay.gameObject.SetActive(false);
            ui_PanelClose.gameObject.SetActive(false);
            startCoroutine(PanelChange(ui_PanelFay.gameObject, time));
        }
        else {
            ui_PanelFay.gameObject.SetActive(false);
            ui_PanelClose.gameObject.SetActive(false);
            startCoroutine(PanelChange(ui_PanelClose.gameObject, time));
        }
    }

    /// <summary>
    /// Waits, activates the panel, then raises CanvasGroup alpha by 0.5 per second. With waitTime
    /// 3.5, alpha starts at 0 and takes about 2 seconds to reach 1. With waitTime 0, it starts at 1
    /// and the loop runs once.
    /// </summary>
    private IEnumerator PanelChange(GameObject go, float waitTime) {
        yield return new WaitForSeconds(waitTime);
        go.SetActive(true);
        float alpha = (waitTime == 0) ? 1 : 0;
        CanvasGroup canvas = go.getOrAddComponent<CanvasGroup>();
        while(alpha <= 1f) {
            alpha += Time.deltaTime * 0.5f;
            canvas.alpha = alpha;
            yield return null;
        }
    }

    /// <summary>
    /// Gives the turn animation time to play before the close view starts: 2 seconds when RoleName
    /// is "SiXi_XuanRen(Clone)", otherwise 0.5 seconds.
    /// </summary>
    private IEnumerator OnWaiting(UIRoleData role, Transform target) {
        float upTime = 0;
        if(role.RoleName == "SiXi_XuanRen(Clone)") {
            upTime = 2;
        } else {
            upTime = 0.5f;
        }
        while(upTime > 0) {
            upTime -= Time.deltaTime;
            yield return null;
        }
        closeToRole(role, target);
    }

    // 人物位移
    private IEnumerator OnRoleUp(Transform target) {
        float upSpeed = 40;
        float upTime = 4;

        while(upTime > 0) {
            if(isStop) {
                yield break;
            }
            if(target == null) {
                yield break;
            }
            target.position += target.up * Time.deltaTime * upSpeed;
            upTime -= Time.deltaTime;
            yield return null;
        }
    }

    private IEnumerator OnCreateLoginRole(UIRoleData role) {
        // Destroy is deferred to the end of the frame, so the children stay in place and the index
        // loop reaches each of them.
        for(int i = 0; i < mLoginRole.childCount; ++i) {
            GameObject.Destroy(mLoginRole.GetChild(i).gameObject);
        }
        yield return new WaitForSeconds(2);
        // Input opens again here, about 2.2 seconds after the pick, because of the 0.2 second
        // delay in closeToRole plus this wait.
        moving = false;

        Transform target = CreateLoginRole(role);
        AnimationExtension.CrossFadeExt(target.GetComponent<Animation>(), "TiaoXia", 0.2f);
        // The copy starts 20 units above LoginRole and the tween below brings it to local origin
        // over 0.5 seconds.
        target.localPosition = new Vector3(0, 20, 0);
        // Profession 300 selects sound 27 and passes true to PlayLuoDiEffect; every other
        // profession uses sound 26 and false.
        if(role.Profession == 300) {
            SingletonBehaviour<AudioManager>.Singleton.PlayUIMusicById(27);
        } else {
            SingletonBehaviour<AudioManager>.Singleton.PlayUIMusicById(26);
        }
        if(target.name == "SiXi_XuanRen(Clone)") {
            target.localEulerAngles = new Vector3(0, 0, 0);
        } else {
            target.localEulerAngles = new Vector3(0, 13.02f, 0);
        }
        iTween.MoveTo(target.gameObject, iTween.Hash("position", Vector3.zero, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.5f));
        PlayLuoDiEffect(role.Profession == 300);

        // Polls until the jump clip stops, then crossfades to the "TiaoXiaDaiJi" loop and allows
        // creation. The loop ends without this if the target is gone or isStop is set.
        while(true) {
            if(target == null || isStop) {
                break;
            }
            if(target.GetComponent<Animation>().isPlaying==false) {
                AnimationExtension.CrossFadeExt(target.GetComponent<Animation>(), "TiaoXiaDaiJi", 0.2f);
                isCanCreate = true;
                break;
            }
            yield return null;
        }
    }

    /// <summary>
    /// The delay is 0.8 seconds when the flag is true and 0.5 seconds otherwise. After the first
    /// call creates the effect, later calls reuse that same object whatever the flag.
    /// </summary>
    private void PlayLuoDiEffect(bool isWoman) {
        float interval = isWoman ? 0.8f : 0.5f;
        delayCall(interval, () => {
            if(mLuodiEffect == null) {
                GameObject effect = null;
                if(isWoman) {
                    effect = SingletonTemplate<Res>.Singleton.InstantiateCEffect("Sence_luodiyannv");
                } else {
                    effect = SingletonTemplate<Res>.Singleton.InstantiateCEffect("Sence_luodiyan");
                }
                if(effect != null) {
                    mLuodiEffect = effect.transform;
                    mLuodiEffect.parent = mLoginRole;
                    mLuodiEffect.localPosition = Vector3.zero;
                }
            }
            if(mLuodiEffect != null) {
                // Turning the object off and on again replays the effect from the start.
                mLuodiEffect.gameObject.SetActive(false);
                mLuodiEffect.gameObject.SetActive(true);
            }
        });
    }

    /// <summary>
    /// Reuses one UIRoleData on the LoginRole node and rebuilds it for the given profession. The
    /// returned model's collider is turned off, so TryToSelectRole's raycast cannot hit the copy.
    /// </summary>
    private Transform CreateLoginRole(UIRoleData role) {
        UIRoleData r = mLoginRole.gameObject.getOrAddComponent<UIRoleData>();
        r.Profession = role.Profession;
        r.Show(false);
        Transform target = r.transform.GetChild(0);
        target.GetComponent<BoxCollider>().enabled = false;
        return target;
    }

    /// <summary>
    /// With isInit set, the camera jumps to mLoginPos and the copy is placed already idle. Without
    /// it, the camera animates, the clicked model jumps, and the other actor plays "HuiTouKan".
    /// After 0.2 seconds the panels are set, the close panel fades in after 3.5 seconds, and the
    /// lift and landing coroutines start.
    /// </summary>
    private void closeToRole(UIRoleData role, Transform target, bool isInit = false) {
        currenRole = role;
        if(isInit) {
            if(AllRoleData != null) {
                foreach(UIRoleData r in AllRoleData) {
                    r.Hide();
                }
            }
            if(role != null) {
                Animator anim = mainCamera.GetComponent<Animator>();
                anim.enabled = false;
                mainCamera.transform.position = mLoginPos.position;
                mainCamera.transform.rotation = mLoginPos.rotation;
                Transform targetNew = CreateLoginRole(role);
                if(targetNew.name == "SiXi_XuanRen(Clone)") {
                    targetNew.localEulerAngles = new Vector3(0, 0, 0);
                } else {
                    targetNew.localEulerAngles = new Vector3(0, 13.02f, 0);
                }
                AnimationExtension.CrossFadeExt(targetNew.GetComponent<Animation>(), "TiaoXiaDaiJi", 0.2f);
                setCloseBtn();
                setupView(false, 0f);
                ui_TextDes.text = currenRole.RoleDescribtion;
                ui_TextProName.text = currenRole.RoleName;
            }
        }
        else {
            if(AllRoleData != null) {
                foreach(UIRoleData r in AllRoleData) {
                    r.Hide();
                }
            }
            if(role != null) {
                moving = true;
                isStop = false;
                Animator anim = mainCamera.GetComponent<Animator>();
                anim.enabled = true;
                if(anim != null) {
                    anim.Play("xuanren", 0, 0);
                }
                AnimationExtension.CrossFadeExt(target.GetComponent<Animation>(), "TiaoXia", 0.2f);
                // Whichever of the two actors was not clicked plays "HuiTouKan".
                if(target != mJiumei) {
                    AnimationExtension.CrossFadeExt(mJiumei.GetComponent<Animation>(), "HuiTouKan", 0.2f);
                } else {
                    AnimationExtension.PlayExt(mSixi.GetComponent<Animation>(), "HuiTouKan");
                }
                delayCall(0.2f, () => {
                    setCloseBtn();
                    setupView(false, 3.5f);
                    // These run on CoroutineManager rather than the window's own startCoroutine;
                    // their ids are kept so selectCurrentRole can stop them.
                    OnRoleUpId = CoroutineManager.Singleton.startCoroutine(OnRoleUp(target));
                    OnCreateLoginRoleId = CoroutineManager.Singleton.startCoroutine(OnCreateLoginRole(role));
                    ui_TextDes.text = currenRole.RoleDescribtion;
                    ui_TextProName.text = currenRole.RoleName;
                });
            }
        }
    }
    /// <summary>
    /// isStop ends the lift and landing coroutines on their next frame. The far panel then fades in
    /// after 0.1 seconds, the actors reset, the roles show again, and the camera returns to
    /// mWakeupPos with its Animator off.
    /// </summary>
    private void backToFarView(UIRoleData role) {
        isStop = true;
        setupView(true, 0.1f);
        ResetActorState();
        if(AllRoleData != null) {
            foreach(UIRoleData r in AllRoleData) {
                r.Show(true);
            }
        }

        Animator anim = mainCamera.GetComponent<Animator>();
        anim.enabled = false;
        mainCamera.transform.position = mWakeupPos.position;
        mainCamera.transform.rotation = mWakeupPos.rotation;
    }

    private void resetMoving() {
        moving = false;
    }

    /// <summary>
    /// Needs currenRole to be set. An already created profession shows PanelOld; otherwise PanelNew
    /// shows and isCanCreate stays false until the landing clip ends.
    /// </summary>
    private void setCloseBtn() {
        if(SingletonTemplate<LoginService>.Singleton.isProfessionCreated(currenRole.Profession)) {
            ui_PanelOld.gameObject.SetActive(true);
            ui_PanelNew.gameObject.SetActive(false);
        }
        else {
			onChangeName();
            ui_PanelOld.gameObject.SetActive(false);
            ui_PanelNew.gameObject.SetActive(true);
			isCanCreate = false;
        }
    }

    private void createCurrentRole() {
    }


    //用户选择人物
    private void selectCurrentRole() {
        if(moving) {
            return;
        }
        CoroutineManager.Singleton.stopCoroutine(OnRoleUpId);
        CoroutineManager.Singleton.stopCoroutine(OnCreateLoginRoleId);
        if(currenRole != null) {
            if(!SingletonTemplate<LoginService>.Singleton.isProfessionCreated (currenRole.Profession)) {
				PlayerPrefs.SetInt ("key4",currenRole.Profession);
            }
        }
    }

    private void onChangeName() {
    }

    /// <summary>
    /// The raycast result is not checked directly. On a miss, hit.transform is null and the
    /// condition below rejects it. A hit must be on a child of an object that carries UIRoleData.
    /// </summary>
    private void TryToSelectRole(Vector3 pos) {
        if(moving) {
            return;
        }
        if(mainCamera == null) {
            return;
        }
        Ray ray = mainCamera.ScreenPointToRay(pos);
        RaycastHit hit;
        Physics.Raycast(ray, out hit);
        if(hit.transform != null && hit.transform.parent != null && hit.transform.parent.GetComponent<UIRoleData>() != null) {
            UIRoleData hitRole = hit.transform.parent.GetComponent<UIRoleData>();
            if(hitRole == null && hitRole == currenRole) {
                return;
            }
            PlayZhuanshen(hitRole, hit.transform);
        }
    }

    /// <summary>
    /// moving is set before the turn animation and stays set through OnWaiting and closeToRole
    /// until OnCreateLoginRole clears it.
    /// </summary>
    private void PlayZhuanshen(UIRoleData role, Transform target, bool isInit = false) {
        moving = true;
        role.PlayZhuanshen();
        startCoroutine(OnWaiting(role, target));
    }


    //创建角色成功
    private void OnCreateCharacterSucceed(BaseEvent e) {

        SingletonTemplate<CharacterService>.Singleton.reqClientOver();
        ConnectingService.show(false, false);

    }

    /// <summary>
    /// Hides the roles that still exist and drops the scene and UI references so they are searched
    /// for again on the next onShow.
    /// </summary>
    public override void onClose() {
        base.onClose();
        
        foreach(UIRoleData r in AllRoleData) {
            if(r != null) {
                r.Hide();
            }
        }

        currenRole = null;
        ui_PanelFay = null;
        ui_PanelClose = null;
        ui_PanelDetail = null;
        ui_PanelOld = null;
        ui_PanelNew = null;
        ui_ImageLeft = null;
        ui_ImageRight = null;
        ui_ButtonCreate = null;
        ui_ButtonSelect = null;
        ui_ButtonFayBack = null;
        ui_ImageRandom = null;
        ui_BtnLogout = null;
        ui_InputField = null;
        ui_TextName = null;
        ui_TextProName = null;
        ui_TextDes = null;
        mLuodiEffect = null;
        AllRoleData = null;
        mainCamera = null;
    }

    /// <summary>
    /// Returns early while the connecting overlay is showing, while isClose is false, while a
    /// transition runs, or when a Button is the selected UI object.
    /// </summary>
    private void onScreenSwiped(BaseEvent e) {
        if(ConnectingService.isShowing) {
            return;
        }
        if(!isClose || moving) {
            return;
        }
        if(UnityEngine.EventSystems.EventSystem.current != null) {
            GameObject sel = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
            if(sel != null) {
                if(sel.GetComponent<Button>() != null) {
                    return;
                }
            }
        }
    }

    private void onLeftClick() {
        if(currenRole != null && currenRole.LeftProfession > 0 && !moving) {
            moveLeft(currenRole);
        }
    }

    private void onRightClick() {
        if(currenRole != null && currenRole.RightProfession > 0 && !moving) {
            moveRight(currenRole);
        }
    }

    /// <summary>
    /// Plays the camera clip named by LeftAnimation. When reversed, speed is -1 and playback starts
    /// at the clip's end. Example: a 2-second reversed clip plays from time 2 back to 0, and
    /// resetMoving fires after 2 seconds. The role whose Profession equals LeftProfession becomes
    /// current and is shown, and every other role is hidden.
    /// </summary>
    private void moveLeft(UIRoleData role) {
        if(role != null) {
            string name = role.LeftAnimation;
            AnimationClip clip = mainCamera.GetComponent<Animation>().GetClipExt(name);
            if(clip != null) {
                moving = true;
                float time = mainCamera.GetComponent<Animation>()[name].length;
                mainCamera.GetComponent<Animation>()[name].speed = role.IsLeftReversed ? -1 : 1;
                mainCamera.GetComponent<Animation>()[name].wrapMode = WrapMode.Once;
                mainCamera.GetComponent<Animation>()[name].time = role.IsLeftReversed ? time : 0;
                mainCamera.GetComponent<Animation>().PlayExt(name);
                delayCall(time, resetMoving);
                foreach(UIRoleData r in AllRoleData) {
                    if(r.Profession == role.LeftProfession) {
                        currenRole = r;
                        r.Show(true);
                        r.showSkill();
                    }
                    else {
                        r.Hide();
                    }
                }
                ui_TextDes.text = currenRole.RoleDescribtion;
                ui_TextProName.text = currenRole.RoleName;
                setCloseBtn();
            }
            else {
                Debug.LogError("动画不存在: " + name);
            }
        }
    }

    /// <summary>
    /// Mirrors moveLeft, using the right-side clip, reversal flag and profession.
    /// </summary>
    private void moveRight(UIRoleData role) {
        if(role != null) {
            string name = role.RightAnimation;
            AnimationClip clip = mainCamera.GetComponent<Animation>().GetClipExt(name);
            if(clip != null) {
                moving = true;
                float time = mainCamera.GetComponent<Animation>()[name].length;
                mainCamera.GetComponent<Animation>()[name].speed = role.IsRightReversed ? -1 : 1;
                mainCamera.GetComponent<Animation>()[name].wrapMode = WrapMode.Once;
                mainCamera.GetComponent<Animation>()[name].time = role.IsRightReversed ? time : 0;
                mainCamera.GetComponent<Animation>().PlayExt(name);
                delayCall(time, resetMoving);
                foreach(UIRoleData r in AllRoleData) {
                    if(r.Profession == role.RightProfession) {
                        currenRole = r;
                        r.Show(true);
                        r.showSkill();
                    }
                    else {
                        r.Hide();
                    }
                }
                ui_TextDes.text = currenRole.RoleDescribtion;
                ui_TextProName.text = currenRole.RoleName;
                setCloseBtn();
            }
            else {
                Debug.LogError("动画不存在: " + name);
            }
        }
    }

	private void hideChangeXingxiangBtn(bool ishide){
		ui_ButtonXingxiang1.gameObject.SetActive(false);
		ui_ButtonXingxiang2.gameObject.SetActive(false);
		ui_ButtonXingxiang3.gameObject.SetActive(false);
	}

    /// <summary>
    /// These handlers check neither moving nor currenRole, so they rely on a role being focused.
    /// </summary>
    private void chooseXingxiang1(){
        currenRole.chooseXingxiang(1);
    }
    private void chooseXingxiang2(){
        currenRole.chooseXingxiang(2);
    }
    private void chooseXingxiang3(){
        currenRole.chooseXingxiang(3);
    }
}
