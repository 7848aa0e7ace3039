/*
 * Holds data that is set per model and saved with the component: an Animation with a default clip
 * name and a list of dependent names, and materials each paired with the strings sd_tex and
 * sd_Property.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 挂在角色模型上: 动画 (Animation 与默认/依赖动画包名) 和需要换贴图的材质 (ModelAssetManager 加载时填贴图)
/// </summary>
public class CharactorHolder : MonoBehaviour
{
    public AnimDic aniDic = new AnimDic();
    public List<UnitMaterial> ulist = new List<UnitMaterial>();

    /// <summary>
    /// [Serializable] lets Unity save these nested classes' fields inside the component, so aniDic
    /// and ulist keep their contents.
    /// </summary>
    [Serializable]
    public class AnimDic
    {
        public Animation ani;
        public string defaultAnim;
        public List<string> depAnimList = new List<string>();
    }

    /// <summary>材质与它要的贴图 (贴图名, 属性名)</summary>
    [Serializable]
    public class UnitMaterial
    {
        public Material mat;
        public string sd_tex;
        public string sd_Property;
    }
}
