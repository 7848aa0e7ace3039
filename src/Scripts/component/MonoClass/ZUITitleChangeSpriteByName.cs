/*
 * Tab title that swaps its Image sprite on Select and UnSelect. The Image is resolved lazily and
 * added if missing. A sprite name is looked up in the EVDATO_TongYong, EVDATO_Menpai and
 * EVDATO_Daoju atlases in that order, stopping at the first success. One special name per state
 * goes straight to EVDATO_Daoju.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 设置显示入口和九宫图资源和sprite资源的名字，适用于ZUITable.
/// 切换图的时候一样切换配置的jpg资源
/// </summary>
public class ZUITitleChangeSpriteByName : ZUITableTitle
{
    /// <summary>
    /// 要设置九宫图的Image
    /// </summary>
    public Image sourceImage;
    /// <summary>
    /// 声明一个选中时候的资源名称字符串
    /// </summary>
    public string SelectedSpriteName = "EVDATO_TY_liangdonglong";
    /// <summary>
    /// 声明一个非选中时候的资源名称字符串
    /// </summary>
    public string UnSelectSpriteName = "EVDATO_TY_donglong";

    void Start()
    {
        if (null == sourceImage)
        {
            // getOrAddComponent ensures an Image exists even if none was assigned in the
            // Inspector.
            sourceImage = gameObject.getOrAddComponent<Image>();
        }
    }

    /// <summary>
    /// 设置九宫图和sprite
    /// </summary>
    public override void Select()
    {
        base.Select();
        // The same lazy lookup is repeated here because Select can run before Start.
        if (null == sourceImage)
        {
            sourceImage = gameObject.getOrAddComponent<Image>();
        }
        //EVDATO_DJ_daojukuang是在道具图库工程中的九宫图资源名称
        if (SelectedSpriteName == "EVDATO_DJ_daojukuang")
        {
            // The special name skips the fallback chain and loads only from EVDATO_Daoju.
            SingletonTemplate<Res>.Singleton.SetImageSprite(sourceImage, "EVDATO_Daoju", SelectedSpriteName);
        }
        else
        {
            // SetImageSprite returns false on a miss. For example, a name found in neither
            // EVDATO_TongYong nor EVDATO_Menpai is tried in EVDATO_Daoju, and the result of that
            // last try is not checked.
            if (!SingletonTemplate<Res>.Singleton.SetImageSprite(sourceImage, "EVDATO_TongYong", SelectedSpriteName))
            {
                if (!SingletonTemplate<Res>.Singleton.SetImageSprite(sourceImage, "EVDATO_Menpai", SelectedSpriteName))
                {
                    SingletonTemplate<Res>.Singleton.SetImageSprite(sourceImage, "EVDATO_Daoju", SelectedSpriteName);
                }
            }
        }
    }
    /// <summary>
    /// 取消选中的九宫格图和 sprite
    /// </summary>
    public override void UnSelect()
    {
        base.UnSelect();
        if (null == sourceImage)
        {
            sourceImage = gameObject.getOrAddComponent<Image>();
        }
        //EVDATO_TY_qitakuang是在道具图库工程中的九宫图资源名称
        if (UnSelectSpriteName == "EVDATO_TY_qitakuang")
        {
            SingletonTemplate<Res>.Singleton.SetImageSprite(sourceImage, "EVDATO_Daoju", UnSelectSpriteName);
        }
        else
        {
            // Same three-atlas order as Select, applied to the unselected sprite name.
            if (!SingletonTemplate<Res>.Singleton.SetImageSprite(sourceImage, "EVDATO_TongYong", UnSelectSpriteName))
            {
                if (!SingletonTemplate<Res>.Singleton.SetImageSprite(sourceImage, "EVDATO_Menpai", UnSelectSpriteName))
                {
                    SingletonTemplate<Res>.Singleton.SetImageSprite(sourceImage, "EVDATO_Daoju", UnSelectSpriteName);
                }
            }
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Drops the Image reference when the component is destroyed.
        sourceImage = null;
    }
}
