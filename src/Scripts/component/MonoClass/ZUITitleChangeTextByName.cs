using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 设置显示入口和文字，适用于ZUITable.
/// 切换字体的时候一样切换九宫图颜色
/// </summary>
public class ZUITitleChangeTextByName : ZUITableTitle
{
    /// <summary>
    /// 在 Inspector 中 ，显示入口
    /// </summary>
    public Text Label;
    /// <summary>
    /// 在 Inspector 中 ，九宫图入口
    /// </summary>
    public Image Back;
    /// <summary>
    /// 在 Inspector 中 ，切换九宫图颜色的图入口
    /// </summary>
    public Image ChangeImg;
    /// <summary>
    /// 切换图片颜色
    /// </summary>
    public Color ChangeColor;

    /// <summary>
    /// 声明一个正常的字体颜色
    /// </summary>
    public Color NormalColor = Color.white;
    
    /// <summary>
    /// 声明一个被选中的字体颜色
    /// </summary>
    public Color SelectedColor = Color.yellow;
    /// <summary>
    /// 声明一个正常的九宫图资源名称
    /// </summary>
    public string NormalSpriteName = "EVDATO_TY_donglong";
    /// <summary>
    /// 声明一个被选中的九宫图资源名称
    /// </summary>
    public string SelectedSpriteName = "EVDATO_TY_liangdonglong";

    /// <summary>
    /// 选中状态
    /// </summary>
    public override void Select()
    {
        // Label, Back and ChangeImg are each optional.
        base.Select();
        if(Label != null)
        {
            Label.color = SelectedColor;
        }
        if(Back != null)
        {
            // Uses the overload without an atlas name, unlike ZUITitleChangeSpriteByName.
            SingletonTemplate<Res>.Singleton.SetImageSprite(Back, SelectedSpriteName);
        }
        if(ChangeImg != null)
        {
            ChangeImg.color = Color.white;
        }
    }
    /// <summary>
    /// 取消选中状态
    /// </summary>
    public override void UnSelect()
    {
        base.UnSelect();
        if(Label != null)
        {
            Label.color = NormalColor;
        }
        if(Back != null)
        {
            SingletonTemplate<Res>.Singleton.SetImageSprite(Back, NormalSpriteName);
        }
        if(ChangeImg != null)
        {
            // If ChangeColor was never set, it is the all-zero Color, which is fully transparent.
            ChangeImg.color = ChangeColor;
        }
    }
    
    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Drops the references once destroyed.
        if(Label != null)
        {
            Label = null;
        }
        if(Back != null)
        {
            Back = null;
        }
        if(ChangeImg != null)
        {
            ChangeImg = null;
        }
    }
    
}
