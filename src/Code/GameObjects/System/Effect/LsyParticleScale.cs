/*
 * Scales the object uniformly by Scale. Zero or negative values are stored and applied as 1, so -2
 * gives scale 1.
 */
using UnityEngine;

/// <summary>特效整体缩放 (特效表 scalex): 设置时按比例缩放特效节点</summary>
public class LsyParticleScale : MonoBehaviour
{
    private double mScale = 1;

    public double Scale
    {
        get { return mScale; }
        set
        {
            mScale = value <= 0 ? 1 : value;
            transform.localScale = Vector3.one * (float)mScale;
        }
    }
}
