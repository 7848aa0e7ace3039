/*
 * Displays one resource requirement for an upgrade as an icon, a name, a "need / have" text and a
 * bar. updateData reads the player's current amount. panduanRes builds a "need/have" string and
 * records in isEnough whether the amount suffices. updateCurData parses that string back to set
 * the colour, the bar fill and the sprites. DoStart(go, type, numRate) takes a ready-made string
 * instead, while DoStart(go) only binds the fields, so updateData must follow before anything is
 * shown.
 */
using ZyGames.Framework.Game.Component;
using UnityEngine.UI;
using ZyGames.Framework.Game.Component.UIInterface;
using UnityEngine;
using ZyGames.Framework.Event;
using Message;
using Data.Types;
public class UpgradeNeedrResCellComp : ComponentEx
{
    public Image ui_ResIcon = null;
    public Slider ui_ziyuanSlider = null;
    public Image ui_ziyuanbili = null;
    public Image ui_ziyuanSliderBg = null;
    public Text ui_ResNum = null;
    public Text ui_ResName = null;

    /// <summary>
    /// 升级条件是否充足
    /// </summary>
    public bool isEnough;
    public void DoStart(GameObject go, resType resourceType, string numRate)
    {
        AutoSetGoProperty(this, go);
        updateCurData(resourceType, numRate);
    }

    /// <summary>
    /// 更新当前资源显示
    /// </summary>
    private void updateCurData(resType resourceType, string numRate)
    {
        string ResName = string.Empty;
        string barBgImageName = string.Empty;
        string barImageName = string.Empty;
        string ResIconImageName = ToolsEx.getResImageName( resourceType );

        // energy reuses the water bar sprites; a type not listed here leaves the name and bar
        // sprite names empty.
        switch(resourceType)
        {
            case resType.titanium:
                ResName = "钛钢";
                barBgImageName = "tongyong_ziyuan02";
                barImageName = "tongyong_ziyuan022";
                break;
            case resType.crystal:
                ResName = "水晶";
                barBgImageName = "tongyong_ziyuan01";
                barImageName = "tongyong_ziyuan011";
                break;
            case resType.H2:
                ResName = "液态氢";
                barBgImageName = "tongyong_ziyuan03";
                barImageName = "tongyong_ziyuan033";
                break;
            case resType.water:
                ResName = "水";
                barBgImageName = "tongyong_ziyuan04";
                barImageName = "tongyong_ziyuan044";
                break;
            case resType.energy:
                ResName = "政令";
                barBgImageName = "tongyong_ziyuan04";
                barImageName = "tongyong_ziyuan044";
                break;
        }

        // numRate must hold one '/', with the required amount first and the owned amount second;
        // "---" in the first part means nothing is required.
        string[] numArrayRate = numRate.Split( '/' );
        if( numArrayRate[0].Equals( "---" ) )
        {
            ui_ResNum.text = "<color=white>" + numArrayRate[0] + "</color> /" + numArrayRate[1];
            ui_ziyuanSlider.value = 1;
        }
        else
        {
            // When the required amount is at most the owned amount, the text is white and the bar
            // is full.
            if( System.Convert.ToDouble( numArrayRate[0] ) <= System.Convert.ToDouble( numArrayRate[1] ) )
            {
                ui_ResNum.text = "<color=white>" + numArrayRate[0] + "</color> /" + numArrayRate[1];
                ui_ziyuanSlider.value = 1;
            }
            else
            {
                ui_ResNum.text = "<color=#FF0707>" + numArrayRate[0] + "</color> /" + numArrayRate[1];
                // Otherwise the bar shows the owned amount over the required amount, so need 500
                // and have 200 gives 0.4.
                ui_ziyuanSlider.value = (float)(System.Convert.ToDouble( numArrayRate[1] ) / System.Convert.ToDouble( numArrayRate[0] ));
            }
        }

        ui_ResName.text = ResName;
        SingletonTemplate<Res>.Singleton.SetImageSprite( ui_ziyuanSliderBg, barBgImageName );
        SingletonTemplate<Res>.Singleton.SetImageSprite( ui_ziyuanbili, barImageName );
        SingletonTemplate<Res>.Singleton.SetImageSprite( ui_ResIcon, ResIconImageName );
    }

    /// <summary>
    /// 升级条件满足
    /// </summary>
    public void DoStart(GameObject go)
    {
        AutoSetGoProperty(this, go);
    }

    /// <summary>
    /// 更新资源
    /// </summary>
    public void updateData(resType resourceType, int needNum)
    {
        int curNum = 0; // 当前己星拥有的资源
        // getRes gives the amount of this resource the player has now, and panduanRes compares it
        // with needNum.
        curNum = SingletonEx<DataMgr>.instance.getRes(resourceType);
        string numRate = panduanRes( needNum, curNum);
        updateCurData(resourceType, numRate);
    }

    /// <summary>
    /// 传出需要资源和需要利率
    /// </summary>
    private string panduanRes( int needNum, int curNum )
    {
        string numRate = string.Empty;
        // Reset on each call, so isEnough reflects only the latest requirement checked.
        isEnough = true;
        // A zero requirement gives "---/300" when 300 is owned, and updateCurData shows that as
        // satisfied.
        if( needNum == 0 )
        {
            numRate = "---" + "/" + curNum;
        }
        else if( needNum > curNum )
        {
            numRate = needNum.ToString() + "/" + curNum;
            isEnough = false;
        }
        else
        {
            // Reached when needNum equals or is below curNum, which counts as enough.
            numRate = needNum.ToString() + "/" + curNum;
        }

        return numRate;
    }
}
