/*
 * Fills the tile-menu panel for a random map event with its title, description, 3D model and
 * remaining time. update calls reset, re-registers the tileMenuEnable handler, reads the event
 * config by cId, builds the model under ui_modelPos, and starts a one-second timer that drives
 * countdown. Unlike the caravan panel, the countdown never stops the timer or refreshes the menu;
 * it only stops redrawing once time runs out. The model is reused when its name matches, and the
 * temporary render texture is released and taken again on each update.
 */
using UnityEngine;
using UnityEngine.UI;

using Data.Beans;
using NewResourceSolution;
using Message;

public class RandomEvtComp : ComponentEx
{
    public Text ui_titleText;
    public RawImage ui_modelRawImage;
    public Camera ui_modelCamera;
    public Transform ui_modelPos;

    public Text ui_remainTimeText;
    public Text ui_descText;

    public MapRandomEvent evt;
    /// <summary>
    /// Timer id from AddTimer; it is stopped only by reset.
    /// </summary>
    public long timer;
    public long remainTime;
    public GameObject evtModel;
    private RenderTexture modelRender;

    public void DoStart(GameObject go)
    {
        AutoSetGoProperty(this, go);
    }

    public override void origin_Start(params object[] param)
    {
        base.origin_Start(param);
        addListener();
    }

    public void update(MapRandomEvent evt)
    {
        reset();
        addListener();

        this.evt = evt;
        t_random_eventBean config = BeanFactory.getRandomEvtById(evt.cId);
        string modelName = ToolsEx.getRandomEvtModelName(evt);
        createUIModel(modelName);
        ui_titleText.text = config.name;
        ui_descText.text = config.eventdescription;
        
        // The value is kept as a long here and cast to int only when it is formatted.
        remainTime = ToolsEx.getRemainTime(evt.endTime);
        updateRemainText();
        // The timer gets -1 as its third argument whatever the remaining time; countdown itself
        // decides when to stop updating the text.
        timer = Singleton<TimeInfoMgr>.instance.AddTimer(1, countdown, -1, string.Empty);
    }


    private void removeListener()
    {
        GlobalED.removeListener(EventId.tileMenuEnable, playRandomEvtModelAnimation);
    }

    private void addListener()
    {
        removeListener();
        GlobalED.addListener(EventId.tileMenuEnable, playRandomEvtModelAnimation);
    }

    /// <summary>
    /// The default null argument lets createUIModel call this directly with the same active-panel
    /// guard as the event.
    /// </summary>
    private void playRandomEvtModelAnimation(BaseEvent data = null)
    {
        if (gameObject != null && gameObject.activeSelf && evtModel != null)
        {
            var anim = ToolsEx.FindScriptInChild<Animation>(evtModel);
            anim.PlayExt(AnimStateEnum.all);
        }
    }
    
    public void countdown()
    {
        remainTime--;
        // Going from 0 to -1 skips the redraw, so the text stays at the last value shown, zero,
        // while the timer keeps ticking.
        if (remainTime >= 0)
        {
            updateRemainText();
        }
    }

    public void updateRemainText()
    {
        ui_remainTimeText.text = ToolsEx.getColorTextWithColor(BeanFactory.getLanguageContent(30122), ColorEx.yellowNormal) + ToolsEx.CoverttoCountdown((int)remainTime);
    }

    private void createUIModel(string name)
    {
        if (evtModel != null && !evtModel.name.Equals(name))
        {
            DestroyImmediate(evtModel);
        }

        if (evtModel == null)
        {
            evtModel = SingletonTemplate<Res>.Singleton.InstantiateModel(name);
        }
        if (evtModel != null)
        {
            // The anchor keeps its current position unless the name contains "3_". Once moved for
            // such a model, it stays there for later models as well.
            var localPos = ui_modelPos.localPosition;
            if (name.Contains("3_"))
            {
                localPos = new Vector3(0, -10, 30);
            }

            ui_modelPos.localPosition = localPos;
            evtModel.transform.parent = ui_modelPos;
            evtModel.transform.localScale = Vector3.one * 10;
            evtModel.transform.localPosition = Vector3.zero;
            evtModel.setLayer(Const.UIMode);
            // The rotation differs from the caravan panel, and no local rotation is set on the
            // model itself.
            ui_modelPos.setLocalRotation(-20, 30, -10);
            // Playback goes through the handler's guard, so it is skipped while the panel is
            // inactive.
            playRandomEvtModelAnimation();
            evtModel.name = name;
        }
        if (modelRender != null)
        {
            // The camera target is cleared before releasing, so the camera never keeps a released
            // texture.
            ui_modelCamera.targetTexture = null;
            RenderTexture.ReleaseTemporary(modelRender);
        }
        RenderTexture render = createTexture("modelRender");
        modelRender = render;
        ui_modelCamera.targetTexture = render;
        ui_modelRawImage.texture = ui_modelCamera.targetTexture;
    }
    private RenderTexture createTexture(string name)
    {
        var render = RenderTexture.GetTemporary(300, 144, 1, RenderTextureFormat.ARGB32, RenderTextureReadWrite.sRGB);
        render.name = name;
        return render;
    }

    public void reset()
    {
        removeListener();
        Singleton<TimeInfoMgr>.instance.StopTimer(timer);
    }
}
