/*
 * Holds the decompose screen's model and view and opens the screen. show() first writes the hero
 * id into the model. It then either redraws the already-loaded view, or pushes the scene, whose
 * view reads the same model once it has loaded. The class also provides the comparator that orders
 * the view's hero list, so heroes that can be decomposed come first.
 */
using Data;
using Data.Beans;
using Message;
using UnityEngine;
using UnityEngine.Events;

public class DecomposeSkillCtr : Controller<DecomposeSkillCtr>
{
	/// <summary>
	/// Set by DecomposeSkillView.OnLoadCompleted and null until then, so refresh() only reaches a
	/// loaded view.
	/// </summary>
	public DecomposeSkillView view;
    	

	DecomposeSkillModel _model;
    /// <summary>
    /// Created on first read, so setModel and the view always get an instance even if nothing
    /// assigned one.
    /// </summary>
    public DecomposeSkillModel Model
    {
        get
        {
            if (_model == null)
            {
                _model = new DecomposeSkillModel();
            }
            return _model;
        }
        set
        {
            _model = value;
        }
    }

	public bool isLoadView()
    {
        return view != null && view.RootObject != null;
    }

    public void setModel(long heroId = -1)
    {
        this.Model.setModel(heroId);
    }

	/// <summary>
	/// When the screen is already the top scene, only a redraw is needed. Otherwise pushing the
	/// scene loads the view, and its OnLoadCompleted reads the model set just above.
	/// </summary>
	public void show(long heroId = -1)
	{
		setModel(heroId);

		if (Singleton<SceneManagerEx>.instance.isTopScene(StrFixedScene.Scene_DecomposeSkillView))
		{
			refresh();
		}
		else
		{
			Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_DecomposeSkillView, typeof(SceneNormal));
		}

	}

	public void refresh()
	{
		if (isLoadView())
		{
			view.refresh();
		}
	}

	/// <summary>
	/// A negative result puts obj1 first. The checks run in order and the first that tells the
	/// heroes apart decides. Null heroes go last. Next come heroes outside a troop, then heroes
	/// with no second or wake skill, then unprotected heroes. A hero whose makeSkill is already
	/// decomposed goes after one whose skill is not, or who has no makeSkill. After that, lower
	/// rank, exp, cost, cId and finally uId come first. For example, two free heroes of rank 2 and
	/// rank 3 order the rank 2 hero first.
	/// </summary>
	public int SortHeroInfoByStatusAndStar(Hero obj1, Hero obj2)
    {
		int result = 0;

		if (obj1 == null && obj2 == null)
		{
			return 0;
		}

		if (obj1 != null && obj2 == null)
		{
			return -1;
		}

		if (obj1 == null && obj2 != null)
		{
			return 1;
		}

        if(obj1.troopId > 0 && obj2.troopId <= 0){
			return 1;
        }

        if(obj1.troopId <= 0 && obj2.troopId > 0){
			return -1;
        }

        if((obj1.secondSkillCId <= 0) && (obj1.wakeSkillCId <= 0 )){
            if((obj2.secondSkillCId > 0) || (obj2.wakeSkillCId > 0)){
                return -1;
            }
        }

        if( (obj1.secondSkillCId > 0) || (obj1.wakeSkillCId > 0 )){
            if((obj2.secondSkillCId <= 0) && (obj2.wakeSkillCId <= 0)){
                return 1;
            }
        }

        if (!obj1.@protected && obj2.@protected)
        {
            return -1;
        }

		if (obj1.@protected && !obj2.@protected)
		{
			return 1;
		}
		// Both list entries must exist, because their fields are read below without a null check.
		t_herolistBean herolistBean1 = BeanFactory.getHerolistBean(obj1.cId);
		t_herolistBean herolistBean2 = BeanFactory.getHerolistBean(obj2.cId);



		SkillModel skillModel1 = null;
		SkillModel skillModel2 = null;
		if (herolistBean1.makeSkill > 0)
		{
			skillModel1 = new SkillModel(herolistBean1.makeSkill, -1);
		}
		if (herolistBean2.makeSkill > 0)
		{
            skillModel2 = new SkillModel(herolistBean2.makeSkill, -1);

		}

        if ((herolistBean1.makeSkill > 0 && herolistBean2.makeSkill <= 0 && skillModel1 != null && skillModel1.isDecomposed()) ||
			(herolistBean1.makeSkill > 0 && herolistBean2.makeSkill > 0 && skillModel1.isDecomposed() && !skillModel2.isDecomposed()))
		{
			result = 1;
		}
        else if ((herolistBean1.makeSkill <= 0 && herolistBean2.makeSkill > 0 && skillModel2 != null && skillModel2.isDecomposed()) ||
			(herolistBean1.makeSkill > 0 && herolistBean2.makeSkill > 0 && !skillModel1.isDecomposed() && skillModel2.isDecomposed()))
        {
			result = -1;
        }
        else if (herolistBean1.rank > herolistBean2.rank)
        {
			result = 1;
        }
        else if (herolistBean1.rank < herolistBean2.rank)
		{
			result = -1;
		}
		else if (obj1.exp > obj2.exp)
		{
			result = 1;
		}
		else if (obj1.exp < obj2.exp)
		{
			result = -1;
		}
		else if (herolistBean1.cost > herolistBean2.cost)
		{
			result = 1;
		}
		else if (herolistBean1.cost < herolistBean2.cost)
		{
			result = -1;
		}
		else if (obj1.cId > obj2.cId)
		{
			result = 1;
		}
		else if (obj1.cId < obj2.cId)
		{
			result = -1;
		}
		else if (obj1.uId > obj2.uId)
		{
			result = 1;
		}
		else if (obj1.uId < obj2.uId)
		{
			result = -1;
		}
		else
		{
			result = 0;
		}
		return result;
    }


}
