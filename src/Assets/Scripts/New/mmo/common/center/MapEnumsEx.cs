// 大地图用到的枚举 (RegionMapManager / MapTile / MapTileMenu / MapTileInfoTag)
// EnumMapElementType 在 Common.Enums 里 (MapTileInfoTag 写全名), 其余代码直接写 EnumMapElementType: 用全局别名
global using EnumMapElementType = Common.Enums.EnumMapElementType;

namespace Common.Enums
{
    /// <summary>
    /// 地块类型, 由地块 id 的万位段决定 (RegionMapManager.GetMapElementTypeById): 值 = id / 10000
    /// </summary>
    public enum EnumMapElementType
    {
        invalid = 0,
        res = 10,           //资源地 100000-109999
        ZhangAi = 11,       //障碍 110000
        ZhuJiDi = 12,       //主基地 120000
        FenJiDi = 13,       //分基地 130000
        BingZhan = 14,      //兵站 140000
        ShaoSuo = 15,       //哨所 150000
        BaoLei = 16,        //堡垒 160000
        TaiKongYaoSai = 17, //太空要塞 170000
        YueQianZhan = 18,   //月前站 180000
        ShangDui = 19,      //星际商队 190000
    }
}

/// <summary>
/// 城市地块: 中心 / 周围一圈
/// </summary>
public enum EnumCityTileType
{
    invalid = 0,
    center = 1,
    around = 2,
}

/// <summary>
/// 地块归属 (MapTile.Belong): 0 是无主的自然地块; 表 t_button 的 buttonList0..3 依次对应 自然/自己/同盟/其他
/// </summary>
public enum EnumMapTileBelongType
{
    noExist = -1,
    nature = 0,
    own = 1,
    union = 2,
    peace = 3,
    friend = 4,
    enemy = 5,
}

/// <summary>
/// 大地图 UI 层 (RegionMapview.addToLayer)
/// </summary>
public enum EnumMapLayer
{
    groundLayer,
    infoLayer,
    marchPathLayer,
    marchFlagLayer,
    marchEventHandleLayer,
    marchCountDownLayer,
    marchEventNumLayer,
    mapMenuLayer,
}

/// <summary>
/// 大地图 3D 层 (RegionMapview.addTo3DLayer)
/// </summary>
public enum EnumMap3DLayer
{
    ground,
    sky,
}
