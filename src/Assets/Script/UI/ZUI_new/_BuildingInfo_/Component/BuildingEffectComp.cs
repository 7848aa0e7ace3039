/*
 * Fills one building-effect row with an effect description and its current and next values;
 * DoStart must receive the row's GameObject so the text fields are bound before being set.
 */
using ZyGames.Framework.Game.Component;
using UnityEngine.UI;
using ZyGames.Framework.Game.Component.UIInterface;
using UnityEngine;
using ZyGames.Framework.Event;
using Message;
using Data.Beans;
using Data.Types;
public class BuildingEffectComp : ComponentEx
{
    public Text ui_BuildingEffect = null;
    public Text ui_BuildingEffextCurNum = null;
    public Text ui_BuildingEffectNextNum = null;

    public void DoStart(GameObject go, string effectDes, string curValue, string nextValue)
    {
        AutoSetGoProperty(this, go);
        ui_BuildingEffect.text = effectDes;
        ui_BuildingEffextCurNum.text = curValue;
        ui_BuildingEffectNextNum.text = nextValue;
    }
}
