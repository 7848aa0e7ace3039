/*
 * Spawns and directs a group of ArmyAI soldiers marching along a path. Init stores the path, reads
 * its forward type and facing, then builds the soldiers. LoadSprites serves animation frames from
 * a static sprite cache shared by every instance and loads the matching asset on a miss.
 * ChangeStatus sends one status to every soldier, except that an attack order splits them at
 * random into attackers and dead. CreateSoldier clones the soldier template and registers the new
 * ArmyAI in ArmyObjectList, which ChangeStatus walks.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ArmyControl : ComponentEx
{
    public Transform trans;
    private List<ArmySoldierSD> armysdata;
    private GameObject soldier;
    private List<ArmyAI> ArmyObjectList;
    public static List<Sprite> AnimationSpriteRes;
    bool isflip;
    ScrollRawTexture marchpath;
    string forward;

    private int base_x;
    public void Init(Transform trans, Transform soldier, List<ArmySoldierSD> armysdata,ScrollRawTexture marchpath)
    {
        this.trans = trans;
        this.armysdata = armysdata;
        this.soldier = soldier.gameObject;
        this.marchpath = marchpath;
        forward = this.marchpath.GetForWardtype();
        // eulerAngles.z lies in 0–360, so a path at 45° or 300° sets isflip, while 90°–270° (for
        // example 180°) leaves it false.
        if (marchpath.angle.eulerAngles.z > 270 || marchpath.angle.eulerAngles.z < 90)
        {
            isflip = true;
        }

        AutoSetGoProperty(this, trans.gameObject);

        ArmyObjectList = new List<ArmyAI>();
        base_x = 0;

        InitSoldier();
    }

    public void LoadSprites(string name, string status, string forward, System.Action<List<Sprite>> load)
    {
        if (AnimationSpriteRes == null)
        {
            AnimationSpriteRes = new List<Sprite>();
        }
        string tempfilename = string.Format("{0}_{1}_{2}", name, status, forward);
        Debug.LogError(tempfilename);
        // This is a substring match, so every cached sprite whose name contains the
        // name_status_forward key is returned, such as numbered frames.
        var tempsprites = AnimationSpriteRes.Where(o => o.name.Contains(tempfilename)).ToList();
        if (tempsprites == null || tempsprites.Count == 0)//如果特效拆分资源没有在内存里
        {
            string filename = "animres_" + name;
            // On a cache miss, the whole animres_ asset for this name is loaded. All of its
            // sprites are appended to the cache, and the list is filtered again. If the load
            // fails, only an error is logged and the load callback is never called.
            _SceneCurrent.LoadAlone(filename, (GameObject obj) =>
              {

                  AnimationRes res = obj.GetComponent<AnimationRes>();
                  AnimationSpriteRes.AddRange(res.GetSprites());
                  tempsprites = AnimationSpriteRes.Where(o => o.name.Contains(tempfilename)).ToList();
                  if (load != null)
                  {
                      load(tempsprites);
                  }
              }, (string info) =>
              {
                  Debug.LogError("资源加载失败: " + filename);
              });
        }//end if(没加在资源。。。)
        else//资源已经加载在内存里
        {
            if (load != null)
            {
                load(tempsprites);
            }
        }
    }


    void InitSoldier()
    {
    }
    public void ChangeStatus(ArmyStatus status)
    {
        if (status == ArmyStatus.attack)
        {
            // The fixed seed gives the same sequence on every call, so for an unchanged list each
            // soldier gets the same outcome every time. Next(0,100) yields 0–99: the 59 values
            // 41–99 mean attack and the 41 values 0–40 mean dead.
            System.Random rd = new System.Random(253);
            ArmyObjectList.ForEach(army =>
            {
                int num = rd.Next(0, 100);
                if (num > 40)
                {
                    Debug.Log(num + "attack");
                    army.ChangeArmyStatus(ArmyStatus.attack);
                }
                else
                {
                    Debug.Log(num + "dead");
                    army.ChangeArmyStatus(ArmyStatus.dead);
                }
            });
        }
        else
        {
            ArmyObjectList.ForEach(army =>
            {
                army.ChangeArmyStatus(status);
            });
        }
    }
    ArmyAI CreateSoldier(int SoldierType, bool isflip)
    {
        GameObject obj = GameObject.Instantiate(soldier);
        obj.name = "army";
        obj.transform.SetParent(trans);
        // A 180° turn around Y mirrors the soldier horizontally for flipped paths.
        if (isflip)
        {
            obj.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        }
        else
        {
            obj.transform.rotation = Quaternion.identity;
        }
        // The clone is scaled up 100× under the parent transform.
        obj.transform.localScale = Vector3.one * 100f;
        ArmyAI ai = new ArmyAI();
        ai.Init(obj, SoldierType, this);
        // Each soldier gets the path's forward type, which can become the third part of the sprite
        // key LoadSprites searches for.
        ai.forward = forward;
        ArmyObjectList.Add(ai);
        return ai;
    }
}
