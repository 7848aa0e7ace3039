/*
 * Instantiates the effect prefab named by EffectName through the Res singleton and parents it
 * under this object, keeping its local transform. It then moves the effect and every descendant
 * onto LayerName. Loading runs once in Awake with the inspector values, and LoadNow reloads with
 * new values, destroying the previous instance first.
 */
using System;
using UnityEngine;

/* 特效加载器 */
public class EffectLoader : MonoBehaviour
{
    public string EffectName = string.Empty;
    public string LayerName = "UIMode";

    private GameObject effectObj;

    void Awake()
    {
        loadEffect();
    }

    private void loadEffect()
    {
        if (string.IsNullOrEmpty(EffectName))
        {
            return;
        }
        if (effectObj != null)
        {
            UnityEngine.Object.Destroy(effectObj);
        }
        effectObj = SingletonTemplate<Res>.Singleton.InstantiateCEffect(EffectName);
        if (effectObj == null)
        {
            Debug.LogError(" Can't Load the effect! name is " + EffectName);
            return;
        }
        effectObj.transform.SetParent(this.transform, false);

        if (!string.IsNullOrEmpty(LayerName))
        {
            // The true argument includes inactive children, and the result also contains the
            // effect's own root transform, so the root is relayered too.
            Transform[] renders = effectObj.transform.GetComponentsInChildren<Transform>(true);
            foreach (Transform comp in renders)
            {
                comp.gameObject.layer = LayerMask.NameToLayer(LayerName);
            }
        }
    }

    /* 现行加载特效 */
    public GameObject LoadNow(string effect, string layer)
    {
        // With an empty effect name loadEffect returns early, so the previous instance is kept and
        // returned unchanged; if loading fails, the old instance is already destroyed and null is
        // returned.
        EffectName = effect;
        LayerName = layer;
        loadEffect();
        return effectObj;
    }
}
