/*
 * Drives a spawned visual effect: each physics step it moves the effect by mode, counts down its
 * lifetime and destroys it, optionally taking the followed object with it. The setters choose the
 * mode and speed: follow a target until it is reached, home across the ground plane toward a
 * moving object, or fly straight along a fixed direction. Update keeps flyAction 3 effects
 * stretched between a start and an end object and ticks an attached attack container. SetPause
 * freezes child particles and animators, and destruction from any cause runs mCallBack.
 */
using UnityEngine;

using System.Collections.Generic;
using System;

public class EffectMono : MonoBehaviour {

    /// <summary>
    /// Fllow uses HandleAction(), Attack uses HandleMoveFollow and Forward uses HandleMoveForward.
    /// None does no movement, and assigning it through mType logs an error.
    /// </summary>
    public enum EffectFllowType
    {
        None = 0,
        Fllow = 1,
        Attack = 2,
        Forward = 3,
    }
    public EffectData eftData = null;

    public Unit mUnit = null;
    private AttackContainer mAttackCounter = null;
    private SkillData mSkillComtainer = null;
    public AttackContainer atkCounter { get { return mAttackCounter; } }

    private EffectFllowType _mType = EffectFllowType.None;
    
    Vector3 mForward;
    public GameObject mFllowObj;
    public Vector3 mFllowLastPos;
    
    public GameObject mStartObj;
    /// <summary>
    /// 正常的回调
    /// </summary>
    public Event_Void_GameObject mCallBack;
    /// <summary>
    /// 特殊的到达自己的回调
    /// </summary>
    public Event_Void_GameObject mSpeialSelfDeadCallBack;
    private float mAtkRotationSpeed = 10.0F;

    private bool isDestorySelf = false;
    private float mLeftTime = 0;
    /// <summary>
    /// Speed in units per second; the setters overwrite this default.
    /// </summary>
    private float mSpeed = 0.05f;
    private bool isEnd = false;

    public EffectData mData = null;
    //碰撞器
    private GameObject mColliderObj;
    /// <summary>
    /// -1 顺 1
    /// </summary>
    int mMoveDir = 1;
    /// <summary>
    /// 是否暂停
    /// </summary>
    bool isPause = false;



    public bool isDeleteEndPos = true;

    /// <summary>
    /// 是否跟随销毁
    /// </summary>
    public bool isDeleteFloowObj = false;


    /// <summary>
    /// -1 means no earlier distance sample, which turns off the overshoot test in isReachEndPos.
    /// </summary>
    public float preDistance = -1;




    /// <summary>
    /// Both Pause and Play are passed true, so they act on nested systems as well. Resuming sets
    /// every animator's speed to 1, not to whatever speed it had before.
    /// </summary>
    public void SetPause(bool _Pause)
    {
        isPause = _Pause;
        List<ParticleSystem> partics = ToolsEx.FindScriptsInChild<ParticleSystem>(this.gameObject);
        for (int i = 0; i < partics.Count; i++)
        {
            if (isPause)
            {
                partics[i].Pause(true);
            }
            else
            {
                partics[i].Play(true);
            }
        }
        List<Animator> anis = ToolsEx.FindScriptsInChild<Animator>(this.gameObject);
        for (int i = 0; i < anis.Count; i++)
        {
            if (isPause)
            {
                anis[i].speed = 0.0f;
            }
            else
            {
                anis[i].speed = 1.0f;

            }
        }
    }
    void Start()
    {
        mMoveDir = 1;
        isPause = false;
    }

    /// <summary>
    /// The connect update runs before the pause check, so a paused beam still stays attached to
    /// both ends; only the attack container tick is held back.
    /// </summary>
    void Update()
    {
        if (eftData != null && eftData.flyAction == 3)
        {
            updateEffectConnect();
        }
        if (isPause)
        {
            return;
        }
        if (mAttackCounter != null)
        {
            mAttackCounter.UpdateEx();
        }
    }


    void FixedUpdate()
    {
        if (isPause)
        {
            return;
        }



        // Once isEnd is set only the lifetime countdown runs, with no movement.
        if (isEnd)
        {
            HandleEndLiveTime();
            return;
        }

        switch (mType)
        {
            case EffectFllowType.None:
                break;
            case EffectFllowType.Fllow:
                HandleAction();
                break;
            case EffectFllowType.Attack:
                HandleMoveFollow();
                break;
            case EffectFllowType.Forward:
                HandleMoveForward();
                break;
        }

        // The lifetime countdown runs after movement, so an effect can take its last step and then
        // expire in the same physics step.
        if (isDestorySelf)
        {
            HandleLiveTime();
        }
    }

    /// <summary>
    /// A null argument searches this effect's own children for the animation relay. Otherwise it
    /// searches the given collider object, which is also stored. The handlers are added with +=, so
    /// calling this twice makes each animation event run twice.
    /// </summary>
    public void SetColliderGameObject(GameObject _obj)
    {
        if (_obj == null)
        {
            EffectAnimation eftAni = ToolsEx.FindScriptInChild<EffectAnimation>(this.gameObject);
            if (eftAni != null)
            {
                eftAni.mCallBackString += new Event_VString(EventCallBack_String);
                eftAni.mCallBackInt += new Event_VInt(EventCallBack_Int);
            }
        }
        else
        {
            mColliderObj = _obj;
            EffectAnimation eftAni = ToolsEx.FindScriptInChild<EffectAnimation>(mColliderObj);
            if (eftAni != null)
            {
                eftAni.mCallBackString += new Event_VString(EventCallBack_String);
                eftAni.mCallBackInt += new Event_VInt(EventCallBack_Int);
            }
        }
    }


    void EventCallBack_String(string _p)
    {
    }
    /// <summary>
    /// The index is ignored; the attack property always comes from the skill's upgrade data. This
    /// relies on SetAttackerCounter having supplied both the skill and the container.
    /// </summary>
    void EventCallBack_Int(int _p)
    {
        int proid = mSkillComtainer.upgrade_data.ATKpro;
        ATKPropertyData atkdata = ATKPropertyDataList.GetATKpropertiesDataByID(proid);
        mAttackCounter.SetAtkPropertie(atkdata);
    }




    /// <summary>
    /// 随机获得一个固定的位置
    /// </summary>
    void RandomMoveFiex()
    {
        // Takes one step toward the last recorded follow position; it is used as the final step on
        // arrival.
        handleDeltaTimeMove(mFllowLastPos);
    }



    /// <summary>
    /// With a target, the effect homes in Attack mode. With none, it flies along the owning unit's
    /// facing, which needs mUnit to be a UnitRole. Calling this again clears isEnd.
    /// </summary>
    public void SetEffectAttackFollow(GameObject _g, float _speed)
    {
        if (_g != null)
        {
            mType = EffectFllowType.Attack;

            setFollowObj(_g);
        }
        else
        {
            mType = EffectFllowType.Forward;
            UnitRole mUnitRole = mUnit as UnitRole;
            mForward = mUnitRole.mUnitAction.RotationTF.forward;
            mForward.Normalize();

        }
        mSpeed = _speed;
        isEnd = false;
    }
    Vector3 temp_v3 = Vector3.zero;
    public Vector3 colliderSize = Vector3.one * 0.1f;
    /// <summary>
    /// Points the effect from start to end. With a LineRenderer it sets the two line ends.
    /// Otherwise it centres the effect and scales the mesh's X size to fill the gap: a mesh 2 units
    /// wide and a 6 unit gap give an X scale of 3. The collider size's Z is then set to 6.
    /// </summary>
    public void updateEffectConnect()
    {
        
        if (mFllowObj == null) { return;  }
        if (mStartObj == null) { return;  }
        Vector3 end = mFllowObj.transform.position;
        Vector3 start = mStartObj.transform.position;
        this.transform.forward = end - start;
        LineRenderer renderer = ToolsEx.FindScriptSelf_Children<LineRenderer>(this.gameObject);
        if (renderer != null)
        {
            Vector3[] posi = new Vector3[2] { start,end};
            renderer.SetPositions(posi);
        }
        else//如果没有线渲染,则进行变长
        {
            this.transform.position = (end + start) * 0.5f;
            float dis = Vector3.Distance(end , start);
            MeshFilter mesh = this.transform.GetComponentInChildren<MeshFilter>();
            if (mesh != null)
            {
                float len = mesh.mesh.bounds.size.x;
                mesh.transform.setScaleXYZ(dis / len, 1, 1);
                colliderSize = new Vector3(0.1f, 0.1f, dis);
            }
        }

        
    }

    /// <summary>
    /// setFollowObj must come first because updateEffectConnect does nothing until mFllowObj is
    /// set; endObj must not be null.
    /// </summary>
    public void SetEffectConnectTarget(GameObject startObj,GameObject endObj)
    {
        mStartObj = startObj;
        setFollowObj(endObj);
        updateEffectConnect();
    }

    /// <summary>
    /// 非伤害类特效
    /// </summary>
    /// <param name="_g"></param>
    /// <param name="_speed"></param>
    public void SetEffectFollow(GameObject _g, float _speed)
    {
        if (_g != null)
        {
            mType = EffectFllowType.Fllow;

            setFollowObj(_g);
        }
        else
        {
            mType = EffectFllowType.Forward;
            UnitRole mUnitRole = mUnit as UnitRole;
            mForward = mUnitRole.mUnitAction.RotationTF.forward;
            mForward.Normalize();

        }
        mSpeed = _speed;
        isEnd = false;
    }

    /// <summary>
    /// 向前方上移动,--不会到达终点
    /// </summary>
    /// <param name="_g"></param>
    /// <param name="_speed"></param>
    public void SetEffectForward(GameObject _g, float _speed)
    {
        if (_g != null)
        {

            mForward = _g.transform.position - this.transform.position;
            mForward.Normalize();
        }
        else
        {
            UnitRole mUnitRole = mUnit as UnitRole;
            mForward = mUnitRole.mUnitAction.RotationTF.forward;
            mForward.Normalize();

        }
        mType = EffectFllowType.Forward;
        mSpeed = _speed;
        isEnd = false;
    }


    /// <summary>
    /// A positive time restarts the countdown and clears isEnd, which is how UnitBuff refreshes a
    /// buff effect. Zero or less only stops counting, and leaves mLeftTime as it was.
    /// </summary>
    public void SetLive(float time)
    {
        if (time > 0)
        {
            isDestorySelf = true;
            mLeftTime = time;

            isEnd = false;
        }
        else
        {
            isDestorySelf = false;
        }
    }
    float reachLeftTime = 0.3f;
    EffectFllowType mType
    {
        get
        {
            return _mType;

        }
        set
        {
            _mType = value;
            if (_mType == EffectFllowType.None)
            {
                Debug.LogError("");
            }
        }
    }



    /// <summary>
    /// Snapshots the target's position, the unit direction to it and the starting distance.
    /// preDistance then gives the first isReachEndPos call a baseline; obj must not be null.
    /// </summary>
    public void setFollowObj(GameObject obj)
    {
        mFllowObj = obj;
        
        mFllowLastPos = obj.transform.position;
        nowPos = this.transform.position;

        mForward = mFllowLastPos - nowPos;
        mForward.Normalize();
        preDistance = Vector3.Distance(mFllowLastPos, nowPos);
        
    }
    Vector3 nowPos;
    /// <summary>
    /// Fires for every destruction, whether from this class's own end handling or from outside
    /// code.
    /// </summary>
    void OnDestroy()
    {
        if (mCallBack != null)
        {
            mCallBack(this.gameObject);
        }
    }



    /// <summary>
    /// If the followed object is gone, the effect keeps heading for the last position recorded.
    /// </summary>
    private void HandleAction()
    {
        //store to end pos
        Vector3 end = mFllowLastPos;
        if (mFllowObj!=null)
        {
            end = mFllowObj.transform.position;
            mFllowLastPos = end;
        }
        HandleUpdateMoveToEndPos(end);

    }

    /// <summary>
    /// A remaining time of exactly -1 is never counted down.
    /// </summary>
    private void HandleLiveTime()
    {
        if (mLeftTime != -1)
        {
            mLeftTime -= TimeInfoMgrBattle.fiexeddeltaTime;
            if (mLeftTime <= 0)
            {
                HandleEndLive();
            }
        }
    }
    public void HandleEndLive()
    {
        if (this.transform.name.Contains("bullet"))
        {

        }
        HandleDeleteFollowObj();
        GameObject.Destroy(this.gameObject);

    }
    void HandleDeleteFollowObj()
    {
        if (isDeleteFloowObj && mFllowObj != null)
        {
            GameObject.Destroy(mFllowObj);
        }
    }

    /// <summary>
    /// Counts down without the -1 check used in HandleLiveTime.
    /// </summary>
    public void HandleEndLiveTime()
    {
        mLeftTime -= TimeInfoMgrBattle.fiexeddeltaTime;
        if (mLeftTime <= 0)
        {
            HandleDeleteFollowObj();
            GameObject.Destroy(this.gameObject);
        }
    }

    #region 定向
    /// <summary>
    /// 跟随物体target走，始终看向target
    /// </summary>
    void HandleMoveFollow()
    {
        if (mFllowObj == null)
        {
            isEnd = true;
            GameObject.Destroy(this.gameObject);
            return;
        }

        Vector3 fdir = mFllowObj.transform.position - this.transform.position;
        fdir.y = 0;
        fdir.Normalize();

        HandleAction(fdir);
    }
    /// <summary>
    /// 行动
    /// </summary>
    /// <param name="_Direction"></param>
    void HandleAction(Vector3 _Direction)
    {
        this.transform.forward = _Direction;
        Vector3 pos = this.transform.position;
        pos += _Direction * mSpeed * TimeInfoMgrBattle.fiexeddeltaTime;
        this.transform.position = pos;
    }

    /// <summary>
    /// 通过update事件,等待到达endpos之后执行逻辑
    /// </summary>
    /// <param name="endPos"></param>
    public void HandleUpdateMoveToEndPos(Vector3 endPos)
    {
        if (isReachEndPos())
        {
            HandleReachEndPos();

            if(reachLeftTime<0.3f)
            {
            }

            if (mFllowObj != null)
            {
                reachLeftTime += TimeInfoMgrBattle.fiexeddeltaTime;
            }

        }
        else
        {
            handleDeltaTimeMove(endPos);
        }
    }
    /// <summary>
    /// 通过delta事件,移动
    /// </summary>
    /// <param name="endPos"></param>
    public void handleDeltaTimeMove(Vector3 endPos)
    {
        Vector3 currentPos = this.transform.position;


        Vector3 fdir = endPos - currentPos;
        fdir.Normalize();

        currentPos += fdir * mSpeed * TimeInfoMgrBattle.fiexeddeltaTime;

        this.transform.position = currentPos;

        this.transform.LookAt(mFllowLastPos);

    }



    /// <summary>
    /// ReferenceEquals skips Unity's overloaded null check, so a destroyed but still referenced
    /// target keeps the test active. Arrival means either the distance grew by over 0.1 since the
    /// last call, an overshoot, or it is below one step. With a unit-length mForward, speed 10 and
    /// step 0.02, one step is 0.2, so 0.15 counts as arrived. A rise from 0.3 to 0.45 counts as an
    /// overshoot.
    /// </summary>
    public bool isReachEndPos()
    {

        bool isEnd1 = false;
        if (!ReferenceEquals(mFllowObj, null))
        {
            Vector3 currentPos = this.transform.position;

            float dis2 = Vector3.Distance(currentPos, mFllowLastPos);
            if (dis2 - preDistance > 0.1f && preDistance!=-1)
            {
                isEnd1 = true;
            }
            else
            {
                float offsetDis = Vector3.Distance(Vector3.zero, mForward) * mSpeed * TimeInfoMgrBattle.fiexeddeltaTime*1.0f;
                if (dis2 < offsetDis)
                {
                    isEnd1 = true;
                }
            }
            // Stored on every call, so the overshoot test always compares consecutive steps.
            preDistance = dis2;
        }


        return isEnd1;
    }


    /// <summary>
    /// Takes one last step, requests destruction and then runs the special callback. The GameObject
    /// is still valid during that callback because destruction is deferred.
    /// </summary>
    public void HandleReachEndPos()
    {

        RandomMoveFiex();


        HandleEndLive();


        if (mSpeialSelfDeadCallBack != null)
        {
            mSpeialSelfDeadCallBack(this.gameObject);
        }
    }

    #endregion

    #region 投射

    void HandleMoveForward()
    {
        HandleAction(mForward);
    }
    #endregion


    #region 攻击能力挂钩

    /// <summary>
    /// Replaces the container's end callback, so the attack's end can destroy this effect; mData
    /// must be set by then.
    /// </summary>
    public void SetAttackerCounter(AttackContainer _attack, SkillData _skill)
    {
        mAttackCounter = _attack;


        mAttackCounter.mEndCallBack = AttackerEndCallBack;
        mSkillComtainer = _skill;
    }
    public void AttackerEndCallBack()
    {
        if (mData.isdelete > 0)
        {
            HandleEndLive();
        }
    }

    #endregion 


}
