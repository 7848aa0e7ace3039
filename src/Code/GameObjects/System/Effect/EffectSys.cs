/*
 * Init must run before Generater_base, because it creates mEffectRoot, under which every spawned
 * effect is placed. Generater_base never returns null. It always renames the result to the
 * requested name, so a fallback object still carries _name, and it places the object at the given
 * world position.
 */
using UnityEngine;

/// <summary>特效系统基类: 特效根节点, 按特效名生成特效 (资源包没有时用默认特效 eft_gun_bullet, 再没有则为空物体)</summary>
public class EffectSys : BaseSys
{
    public GameObject mRoot;
    public GameObject mEffectRoot;
    protected SceneEx mCurrent;

    public virtual void Init(GameObject go, SceneEx _cur)
    {
        mRoot = go;
        mCurrent = _cur;
        mEffectRoot = new GameObject("EffectRoot");
    }

    protected GameObject Generater_base(Vector3 _bornPos, string _name)
    {
        GameObject item = Res.Singleton.InstantiateCEffect(_name);
        if (item == null)
        {
            item = Res.Singleton.InstantiateCEffect("eft_gun_bullet");
        }
        if (item == null)
        {
            item = new GameObject(_name);
        }
        item.name = _name;
        item.transform.SetParent(mEffectRoot.transform);
        item.transform.position = _bornPos;
        return item;
    }
}
