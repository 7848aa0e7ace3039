/*
 * Spawns effects and models through the base EffectSys. Effects are kept in mEffectList so
 * SetPause can reach their EffectMono, and they are dropped from the list when the default end
 * callback fires. Once Destory runs, Generater returns null for every request.
 */
using UnityEngine;
using System.Collections.Generic;

public class EffectSystem : EffectSys
{
    public List<GameObject> mEffectList;
    public bool misDestroy = false;
    public override void Init(GameObject go, SceneEx _cur)
    {
        // base.Init runs first because mEffectRoot and mRoot, used on the next lines, come from
        // the base class.
        base.Init(go, _cur);
        mEffectList = new List<GameObject>();
        GraphTools.ResetTransformParent(mEffectRoot.transform, mRoot.transform);
    }
    /// <summary>
    /// 在某个点产生一个特效..
    /// </summary>
    public GameObject Generater(Vector3 _bornPos, int eftId, Event_Void_GameObject callback = null)
    {
        if (misDestroy)
        {
            return null;
        }

        EffectData effectData = EffectDataList.GetEffectByID(eftId);

        // An unknown id falls back to the entry with id 22.
        if (effectData == null)
        {
          effectData = EffectDataList.GetEffectByID(22);
        }
        GameObject item = Generater_base(_bornPos, effectData.name);
        LsyParticleScale scale = item.getOrAddComponent<LsyParticleScale>();
        scale.Scale = effectData.scalex;
        mEffectList.Add(item);

        EffectMono eft = item.AddComponent<EffectMono>();
        // With a custom callback, EffectEndCallBack is not wired, so the item stays in mEffectList
        // after it ends.
        if (callback == null)
        {
            eft.mCallBack = EffectEndCallBack;
        }
        else
        {
            eft.mCallBack = callback;
        }
       
        eft.SetLive((float)effectData.liveTime);//每个特效有一个默认的生命周期...
        eft.transform.parent = mEffectRoot.transform;
        eft.transform.position = _bornPos;
        eft.mData = effectData;
        item.SetGameObjectLayer(LayerMask.NameToLayer("UI3D"));

        return item;
    }
    private void EffectEndCallBack(GameObject _go)
    {
        mEffectList.Remove(_go);
    }
    /// <summary>
    /// 在某个点产生一个模型..暂时用来 产生封地
    /// </summary>
    public GameObject Generater_as_model(Vector3 _bornPos, string res)
    {
        // Models get no EffectMono and are not added to mEffectList, so SetPause does not reach
        // them.
        GameObject item = Generater_base(_bornPos, res);
        return item;
    }
    public override void Destory()
    {
        mEffectList.Clear();
        misDestroy = true;
    }
    public void SetPause(bool isPause)
    {
        for (int i = 0; i < mEffectList.Count; i++)
        {
            // Destroyed GameObjects compare equal to null in Unity, so entries that ended without
            // being removed are logged and skipped.
            if (mEffectList[i] == null)
            {
                Debug.LogError(": mEffectList[i] is null " + i);
                continue;
            }
            EffectMono effectmono = mEffectList[i].GetComponent<EffectMono>();
            if (effectmono == null)
            {
                Debug.LogError(mEffectList[i].name + ": effect have no effectmono");
                continue;
            }
            effectmono.SetPause(isPause);
        }
    }
}
