/*
 * Fills the tile-menu panel for a trade-caravan tile with the caravan's title, a 3D model, a
 * countdown, reward names and defender count and level. update is the entry point. It calls reset
 * to stop the previous timer and listener, re-registers the tileMenuEnable handler, looks up the
 * caravan config by the tile's trade data id, and then fills the texts. A one-second TimeInfoMgr
 * timer drives countdown, and when time runs out it asks RegionMapviewCtr to refresh the menu for
 * this tile. The model instance is kept between updates and reused when its name matches, while
 * the render texture is released and taken again on every update.
 */
using UnityEngine;
using UnityEngine.UI;

using Data.Beans;
using NewResourceSolution;
using Message;

public class MapTradeEvtComp : ComponentEx
{
    public Text ui_titleText;
    public RawImage ui_modelRawImage;
    public Camera ui_modelCamera;
    public Transform ui_modelPos;

    public Text ui_remainTimeText;
    public Text ui_rewardTxt; //奖励
    public Text ui_TroopNumTxt; //守军人数
    public Text ui_TroopLvTxt; //守军等级
    public Image ui_TroopIcon;

    /// <summary>
    /// Seconds left before the caravan leaves; countdown lowers it once per tick and it is clamped
    /// to 0 when already expired.
    /// </summary>
    private int remainTime;
    /// <summary>
    /// Id returned by AddTimer; it is passed to StopTimer both by reset and by countdown when the
    /// time reaches zero.
    /// </summary>
    private long timer;

    private MapTile _info;
    private GameObject evtModel;
    /// <summary>
    /// Temporary texture currently bound to ui_modelCamera; it is held here so createUIModel can
    /// release it with ReleaseTemporary before taking a new one.
    /// </summary>
    private RenderTexture modelRender;

    public void DoStart(GameObject go)
    {
        AutoSetGoProperty(this, go);
    }

    public override void origin_Start(params object[] param)
    {
        base.origin_Start(param);
        // addListener removes before adding, so this call and the one in update leave at most one
        // registration.
        addListener();
    }

    public void update(MapTile info)
    {
        // Stops the timer of the tile shown before, so an old timer cannot keep decrementing
        // remainTime for the new tile.
        reset();
        addListener();
        _info = info;

        t_Interstellar_caravanBean config = BeanFactory.getInterstellarCaravanById(_info.DataDetailSD.mapTradeData.cId);
        // With no config the method returns here, after reset, addListener and _info have already
        // run; the model and texts of the previous tile stay as they were.
        if (config == null)
            return;

        string modelName = config.modelname;
        createUIModel(modelName);
        ui_titleText.text = config.name;
        // The cast result is also passed to AddTimer, so 90 seconds left starts a timer with 90 as
        // its third argument; zero or negative skips the timer and shows 0.
        remainTime = (int)ToolsEx.getRemainTime(_info.DataDetailSD.mapTradeData.endTime);
        if (remainTime > 0)
        {
            timer = Singleton<TimeInfoMgr>.instance.AddTimer(1, countdown, remainTime, string.Empty);
        }
        else
        {
            remainTime = 0;
        }

        updateRemainText();

        // The reward text comes from getPropName and lists the prop names of config.reward in
        // white.
        ui_rewardTxt.text = BeanFactory.getLanguageContent(10090) + ":" +
                            ToolsEx.getColorTextWithColor(getPropName(config.reward), Color.white);
        // Shows remaining against configured defenders; for example, 3 left of 10 displays "3/10".
        ui_TroopNumTxt.text = BeanFactory.getLanguageContent(20246) + ":" +
                              ToolsEx.getColorTextWithColor(_info.DataDetailSD.mapTradeData.remainTroopNum + "/" + config.troopsnumber, ColorEx.yellowNormal); //守军人数
        ui_TroopLvTxt.text = BeanFactory.getLanguageContent(20247) + ":" +
                             ToolsEx.getColorTextWithColor("LV." + config.troopslv_Client, ColorEx.yellowNormal); //守军等级
        // The defender icon is always taken from icon table entry 5, whatever the caravan.
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_TroopIcon, BeanFactory.getIconNameBeanById(5).pic);
    }


    private void removeListener()
    {
        GlobalED.removeListener(EventId.tileMenuEnable, playTradeEvtModelAnimation);
    }

    private void addListener()
    {
        removeListener();
        GlobalED.addListener(EventId.tileMenuEnable, playTradeEvtModelAnimation);
    }

    /// <summary>
    /// Replays the model animation whenever tileMenuEnable fires, but only while this panel is
    /// active and a model exists.
    /// </summary>
    private void playTradeEvtModelAnimation(BaseEvent data)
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
        // When the count goes from 1 to 0, the timer is stopped and the tile at MCoord2 is
        // refreshed; the text below still redraws once, showing zero.
        if (remainTime <= 0)
        {
            Singleton<TimeInfoMgr>.instance.StopTimer(timer);
            SingletonEx<RegionMapviewCtr>.instance.refreshMapTileMenu(_info.MCoord2);
        }

        updateRemainText();
    }

    public void updateRemainText()
    {
        if (ui_remainTimeText != null)
        {
            ui_remainTimeText.text = ToolsEx.getColorTextWithColor(BeanFactory.getLanguageContent(20245),
                                         ColorEx.yellowNormal) + ToolsEx.CoverttoCountdown(remainTime); //商队停留时间
        }
    }


    private void createUIModel(string name)
    {
        // A model whose stored name differs is destroyed at once so the null check below builds
        // the requested one; a matching name reuses the instance.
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
            var localPos = new Vector3(0, -1.4f, 25);
            // Model names containing "3_" get a different anchor position from the default one.
            if (name.Contains("3_"))
            {
                localPos = new Vector3(0, -10, 30);
            }

            // The anchor is moved first, then the model is parented at its origin, scaled 10x,
            // moved to the Const.UIMode layer and framed by rotating the anchor.
            ui_modelPos.localPosition = localPos;
            evtModel.transform.parent = ui_modelPos;
            evtModel.transform.localScale = Vector3.one * 10;
            evtModel.transform.localPosition = Vector3.zero;
            evtModel.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            evtModel.setLayer(Const.UIMode);
            ui_modelPos.setLocalRotation(357, 273, 29);

            var anim = ToolsEx.FindScriptInChild<Animation>(evtModel);
            anim.PlayExt(AnimStateEnum.all);
            // The requested name is stored on the instance so the next call can compare against
            // it.
            evtModel.name = name;
        }
        // The camera target is cleared before the old texture is released, so the camera never
        // keeps a released texture.
        if (modelRender != null)
        {
            ui_modelCamera.targetTexture = null;
            RenderTexture.ReleaseTemporary(modelRender);
        }
        // A fresh texture is taken even when no model could be instantiated.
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

    public string getPropName(string str)
    {
        string propName = string.Empty;
        // Entries are split on ';' and the part of each before '+' is parsed as a prop id; for
        // example, "1001+5;1002+3" gives the names of props 1001 and 1002 joined by ",". Ids with
        // no prop bean are skipped, and int.Parse throws on a non-numeric id.
        string[] datas = str.split(';');
        for (int i = 0; i < datas.Length; i++)
        {
            string[] propDatas = datas[i].split('+');
            t_propBean prop = BeanFactory.getPropBean(int.Parse(propDatas[0]));
            if (prop != null)
            {
                // The first name is added without a leading comma.
                if (string.IsNullOrEmpty(propName))
                {
                    propName += prop.name;
                }
                else
                {
                    propName = propName + "," + prop.name;
                }
            }
        }
        return propName;
    }

    public void reset()
    {
        removeListener();
        Singleton<TimeInfoMgr>.instance.StopTimer(timer);
    }
}
