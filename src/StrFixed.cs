/*
 * Holds shared name strings for scene objects, layers, shaders, cameras and prefixes, plus the
 * helper that gives asset bundle names their ".aba" suffix. The fields are public static and not
 * readonly, so any code can reassign them at runtime and every later reader sees the new value.
 */
using UnityEngine;

public class StrFixed
{
    public static string SceneEx_Common = "CommonSceneEx";
    public static string SceneEx_Login_M = "SceneEx_Login_M";
    public static string Layer_air_collider = "air_collider";
    public static string Layer_Road_collider = "Road_collider";
    public static string Layer_UnitShadow = "UnitShadow";
    public static string Layer_Water = "Water";

    public static string Fixed_collider = "collider";
    public static string Fixed_touchPlan = "touchPlan";
    public static string Fixed_itemlist = "itemlist";
    public static string Fixed_share_bake = "share_bake";

    public static string Fixed_Astar_lightmap_Camera = "Astar_lightmap_Camera";

    public static string Fixed_CameraRootPos =  "CameraRootPos";
    public static string Fixed_CameraMovePos = "CameraMovePos";
    public static string Fixed_CameraMovePos_S = "CameraMovePos_S";

    public static string Fixed_lightmap = "lightmap";

    public static string Fixed_static = "static";

	public static string Fixed_lightmap_terrain = "lightmap_terrain";

    public static string Fixed_Terrain = "Terrain";
    
    public static string Fixed_Camera_Shadow = "Camera_Shadow_Go";

    public static string Fixed_animationlist = "animationlist";



    /// <summary>
    /// This field has the same value as Fixed_collider.
    /// </summary>
    public static string Fixed_static_npc = "collider";
    public static string Fixed_static_t4m_lightmap = "t4m_lightmap";
    //摄像机初始位置
    public static string Fixed_Camera_scene_start = "Camera_scene_start";


    public static string Shader_Custom_GroundLightMap_Alpha_Unlit = "Custom/GroundLightMap_Alpha_Unlit";
    public static string Shader_Custom_GroundLightMap_Unlit = "Custom/GroundLightMap_Unlit";
    public static string Shader_Custom_GroundLightMap_Unlit_Shadow = "Custom/GroundLightMap_Unlit_Shadow";
	public static string Shader_Custom_T4M_GroundLightMap_Unlit_Shadow = "Custom/T4M/GroundLightMap_Unlit_Shadow";
    public static string Shader_Custom_Unlit_RimLight = "Custom/Unlit/RimLight";

    public static string Camera_UI = "UICamera";
    public static string Camera_Main = "MainCamera";

    public static string Pre_un = "un_";
    public static string Pre_alpha_ = "alpha_";

    public static string After_Colne = "(Clone)";
    public static string After_terrian = "_terrian";

    public static string Res_Font_ARIALN = "ARIALN";

    /// <summary>
    /// Null and "0" both map to "0". Otherwise the suffix is added only when ".aba" does not
    /// already occur anywhere in the name: "sky" becomes "sky.aba", while "sky.aba" and
    /// "sky.aba_old" are returned unchanged.
    /// </summary>
    public static string Add_After_assetbundle(string name)
    {
        if(name == null || name == "0")
        {
            return "0";
        }
        if (!name.Contains(GetAfterAB))
        {
            name += GetAfterAB;
        }
        return name;
    }

    /// <summary>
    /// This suffix is shared by every bundle name built in these files. ShareTextureManager and
    /// UIAtlasManager append it directly instead of going through Add_After_assetbundle.
    /// </summary>
    public static string GetAfterAB
    {
        get { return ".aba"; }
    }
}
