/*
 * Holds the building list and city that the tree screen is built from. It answers lock questions
 * for single buildings by comparing each listed unlock condition with the owned buildings in that
 * list. The view registers itself in the view field when it loads, and onBack and moveToDes
 * forward to it only while it is set.
 */
using Data.Beans;
using Message;
using System;
using System.Collections.Generic;
using UnityEngine;

public class BuildingTreeModel
{
    public List<Building> buildingsList;
    public City city;
}

// MVC中的C
public class BuildingTreeCtr : Controller<BuildingTreeCtr>
{
    public BuildingTreeView view;
    #region  Model对象
    private BuildingTreeModel _model;

    /// <summary>
    /// Created on first read, so callers never get null, but they may get a model whose list and
    /// city are unset.
    /// </summary>
    public BuildingTreeModel Model
    {
        get
        {
            if (_model == null)
            {
                _model = new BuildingTreeModel();
            }
            return _model;
        }

        set
        {
            _model = value;
        }
    }
    #endregion
    public void onBack()
    {
        if (view != null && view.RootObject != null)
        {
            view.OnBack();
        }
    }

    public void moveToDes(int buildingId)
    {
        if (view != null)
        {
            view.moveToRelateBuilding(buildingId);
        }
    }

    /// <summary>
    /// Same test as isLockBuilding, except that conditions whose id prefix is 600 are skipped.
    /// </summary>
    public bool isLockCondition(int curbuildingId)
    {
        t_buildingBean buildingBean = BeanFactory.getBuildingInfoBean(curbuildingId);
        string buildingCondition = buildingBean.unlockCondition;
        bool isLock = false;
        if (!buildingCondition.isNullOrEmpty())
        {
            string[] conditionBuildingIds = buildingCondition.Split(';');
            foreach (string itemId in conditionBuildingIds)
            {
                int needBuildingId = Convert.ToInt32(itemId);
                //主城必须解锁
                if (needBuildingId / 100 != 600)
                {
                    for (int i = 0; i < SingletonEx<BuildingTreeCtr>.instance.Model.buildingsList.Count; i++)
                    {
                        int bId = SingletonEx<BuildingTreeCtr>.instance.Model.buildingsList[i].cId;
                        //解锁一级
                        if (needBuildingId - bId > 0 && needBuildingId - bId < 99 && needBuildingId / 100 == bId / 100)
                        {
                            // Example: condition 60305 against owned 60302 differs by 3 and shares
                            // the prefix 603, so the result is true. A condition with no owned
                            // building of the same prefix leaves the result false.
                            isLock = true;
                        }
                    }
                }
            }
        }
        return isLock;
    }

    /// <summary>
    /// Returns true when any condition id is 1 to 98 above an owned building id with the same
    /// id/100 prefix; every condition is checked, including prefix 600.
    /// </summary>
    public bool isLockBuilding(int curbuildingId)
    {
        t_buildingBean buildingBean = BeanFactory.getBuildingInfoBean(curbuildingId);
        string buildingCondition = buildingBean.unlockCondition;
        bool isLock = false;
        if (!buildingCondition.isNullOrEmpty())
        {
            string[] conditionBuildingIds = buildingCondition.Split(';');
            foreach (string itemId in conditionBuildingIds)
            {
                int needBuildingId = Convert.ToInt32(itemId);
                //主城未必解锁
                    for (int i = 0; i < SingletonEx<BuildingTreeCtr>.instance.Model.buildingsList.Count; i++)
                    {
                        int bId = SingletonEx<BuildingTreeCtr>.instance.Model.buildingsList[i].cId;
                        //解锁一级
                        if (needBuildingId - bId > 0 && needBuildingId - bId < 99 && needBuildingId / 100 == bId / 100)
                        {
                            isLock = true;
                        }
                    }


            }
        }
        return isLock;
    }
}
