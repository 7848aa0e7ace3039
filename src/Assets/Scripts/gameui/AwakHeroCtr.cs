/*
 * Holds the awakening screen's view and model, and supplies the comparer that orders candidate
 * material heroes. The model is created on first read, so a caller can set awakHeroInfo before the
 * view loads, and the view reads it back when it loads. The comparer puts nulls last and puts
 * first the heroes that are easiest to give up.
 */
using Message;
using UnityEngine;

public class AwakHeroCtr : Controller<AwakHeroCtr>
{
	public AwakHeroView view;
	
	private AwakHeroModel _model;
	public AwakHeroModel  Model 
	{
		get
		{
			if(_model == null)
			{
				_model = new AwakHeroModel();
			}
			return _model;
		}
		set
		{
			_model = value;
		}
	}


    /// <summary>
    /// Comparison for List.Sort, where a negative result puts obj1 first. The order is: heroes not
    /// in a troop, then heroes with neither a second nor a wake skill, then unprotected heroes,
    /// then ascending rank, exp, cost, cId and uId. Example: obj1.troopId 3 with obj2.troopId 0
    /// returns 1, so obj1 sorts after obj2.
    /// </summary>
    public int SortHeroInfoByStatusAndStar(Message.Hero obj1, Message.Hero obj2)
    {
        int curBigerNum = 0;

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

        if (obj1.troopId > 0 && obj2.troopId <= 0)
        {
            return 1;
        }
        else if (obj1.troopId <= 0 && obj2.troopId > 0)
        {
            return -1;
        }

        if (obj1.secondSkillCId <= 0 && obj1.wakeSkillCId <= 0)
        {
            if (obj2.secondSkillCId > 0 || obj2.wakeSkillCId > 0)
            {
                return -1;
            }
        }
        if (obj1.secondSkillCId > 0 || obj1.wakeSkillCId > 0)
        {
            if (obj2.secondSkillCId <= 0 && obj2.wakeSkillCId <= 0)
            {
                return 1;
            }
        }

        if (obj1.@protected == false && obj2.@protected == true)
        {
            return -1;
        }
        else if (obj1.@protected == true && obj2.@protected == false)
        {
            return 1;
        }

        // This point is reached only when both heroes tie on troop, skill and protection status;
        // the config beans supply rank and cost.
        Data.Beans.t_herolistBean bean1 = BeanFactory.getHerolistBean(obj1.cId);
        Data.Beans.t_herolistBean bean2 = BeanFactory.getHerolistBean(obj2.cId);
        if (bean1.rank > bean2.rank)
        {
            curBigerNum = 1;
        }
        else if (bean1.rank < bean2.rank)
        {
            curBigerNum = -1;
        }
        else if (obj1.exp > obj2.exp)
        {
            curBigerNum = 1;
        }
        else if (obj1.exp < obj2.exp)
        {
            curBigerNum = -1;
        }
        else if (bean1.cost > bean2.cost)
        {
            curBigerNum = 1;
        }
        else if (bean1.cost < bean2.cost)
        {
            curBigerNum = -1;
        }
        else if (obj1.cId > obj2.cId)
        {
            curBigerNum = 1;
        }
        else if (obj1.cId < obj2.cId)
        {
            curBigerNum = -1;
        }
        else if (obj1.uId > obj2.uId)
        {
            curBigerNum = 1;
        }
        else if (obj1.uId < obj2.uId)
        {
            curBigerNum = -1;
        }
        else
        {
            curBigerNum = 0;
        }
        return curBigerNum;

    }
}
