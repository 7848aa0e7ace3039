/*
 * Loads one soldier type's current config, next-tier config and training event from the data and
 * bean singletons; updateModelData fills the fields and reports whether the config was found.
 */
using Data.Beans;
using DataConfig;
using Message;
using UnityEngine;

/// <summary>
/// 镇守和训练界面的一些处理方法 
/// </summary>
public class SoldierMianModel
{
    public int soldierType;			// 士兵类型
    public t_soldierBean curBean;	//  当前士兵的信息

    public t_soldierBean nextBean;	//   下一等级兵种的信息 ( nextBean == null 代表 最高级的兵种)
    public SoldierEvent curevent;	//  每个兵种的   训练状态


    public SoldierMianModel ()
    {
    }

    // 根据类型更新信息
    public bool updateModelData ( int type )
    {
        soldierType = type;
        var data = SingletonEx<DataMgr>.instance.getSoldierdata (soldierType);
        curBean = BeanFactory.getSoldierBean (data.soldierCid);
        if (curBean != null)
        {
            // The next tier is tried as cid + 1 (e.g. 2005 → 2006), then as the same arms at grade
            // + 1.
            nextBean = BeanFactory.getSoldierBean (data.soldierCid + 1);
            if (nextBean == null)
            {
                nextBean = BeanFactory.getSoldierBeanByType (curBean.arms, curBean.grade + 1, 1);
            }

            curevent = SingletonEx<DataMgr>.instance.getSoldierEventByType (soldierType);
            return true;
        }
        // On failure soldierType has already changed, but nextBean and curevent keep their old
        // values.
        Debug.LogError (soldierType + " 兵种的士兵配置找不到 dev  !!!!!!!");
        return false;
    }
}
