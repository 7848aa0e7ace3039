/*
 * Controller for the skill-experience screen: Model is created on first read, and show pushes the
 * Scene_ObtainSkillExp scene as a SceneNormal through SceneManagerEx.
 */
using UnityEngine;
using Message;
using UnityEngine.Events;
using Data;

public class ObtainSkillExpCtr : Controller<ObtainSkillExpCtr>
{

    public ObtainSkillExpView view;
    private ObtainSkillExpModel _model;

    public ObtainSkillExpModel Model
    {
        get
        {
            // A null set through the setter is replaced by a new model on the next read.
            if (_model == null)
                _model = new ObtainSkillExpModel();
            return _model;
        }
        set
        {
            _model = value;
        }
    }

    public void show()
    {
       
        Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_ObtainSkillExp, typeof(SceneNormal));
    }

    public void refresh()
    {

    }



}
