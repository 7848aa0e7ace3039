/*
 * Opens or refreshes the research skill screen for a SkillInfo. The show method stores the skill
 * in a lazily created model first. It then pushes the skill scene when no view is registered, or
 * asks the existing view to update. The loaded view reads the model afterwards, which is why the
 * model must be set before the scene is pushed.
 */
using Message;

public class YanJiuSkillCtr : Controller<YanJiuSkillCtr>
{
    public YanJiuSkillView view;

    private YanJiuSkillModel _model;

    #region 对外提供的方法
    public YanJiuSkillCtr()
    {

    }

    /*数据接口*/
    public YanJiuSkillModel Model
    {
        get
        {
            if (_model == null)
            {
                _model = new YanJiuSkillModel();
            }
            return _model;
        }
        set { _model = value; }
    }

    /// <summary>
    /// 设置data
    /// </summary>
    public void setModel(SkillInfo skillInfo)
    {
        Model.setModel(skillInfo);
    }

    /// <summary>
    /// 显示
    /// </summary>
    public void show(SkillInfo skillInfo = null)
    {
        // The model is replaced on every call, including a null SkillInfo, before either branch
        // runs.
        setModel(skillInfo);
        if (view == null)
        {
	        Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_YanJiuSkillView,typeof(SceneNormal));
        }
        else
        {
            refresh();
        }
    }

    /// <summary>
    /// 刷新
    /// </summary>
    public void refresh()
    {
        // This must only be called once a view has registered in the view field, as show ensures.
        view.updateData();
   
    }

    #endregion
}
