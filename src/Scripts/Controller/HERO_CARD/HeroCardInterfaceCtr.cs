/*
 * Stores which tab to open in a lazily created model and pushes the hero card scene. It also
 * forwards skill-view calls to the view that registers itself on load, and skips each call while
 * no view is registered.
 */
using UnityEngine;
//武将卡牌txt数据控制器
public class HeroCardInterfaceCtr : Controller<HeroCardInterfaceCtr>
{
    public HeroCardInterfaceView view;
        
    private HeroCardModel _model;
    public HeroCardModel Model
    {
     get
     {
        // Creates the model on first access, so Model never returns null unless it has been set to
        // null.
        if(_model==null)
        {
                _model=new HeroCardModel();
        }
     return _model;
     }
      set
     {
                _model=value;
     }
    }


    //显示技能界面
    public void showSkillView(int type = 0)
    {
        if (view != null)
        {
            view.showSkillView(type);
        }
    }

    public void showSkillCategoryView(bool isShow = true)
    {
        if (view != null)
        {
            view.showSkillCategoryView(isShow);
        }
    }
    //研究技能成功
    public void yanjiuSkillCompelet(Message.SkillInfo info)
    {
        // Also requires the view's RootObject, not just a registered view.
        if (view != null && view.RootObject != null)
        {
            view.showSelectSkill(info);
        }
    }

    //默认是显示武将界面，可以转跳技能界面
    public void show(HeroCardShowTypeEnum showType = HeroCardShowTypeEnum.heroView)
    {
        // This must be set before PushScene, because the view's OnLoadCompleted reads it to pick
        // the tab.
        Model.showType = showType;
        SceneManagerEx.instance.PushScene(StrFixedScene.Scene_HeroCardInterface, typeof(SceneNormal));
    }
}
