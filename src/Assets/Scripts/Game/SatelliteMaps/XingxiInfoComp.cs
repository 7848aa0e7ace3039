/*
 * Only binds the UI fields of the given GameObject into this component through AutoSetGoProperty,
 * and keeps no state of its own.
 */
using UnityEngine;
using UnityEngine.UI;

using Data;
using Data.Beans;
using Data.Containers;

using Message;

public class XingxiInfoComp : ComponentEx
{

    public XingxiInfoComp()
    {


    }

    public void DoStart(GameObject go){
		AutoSetGoProperty(this, go);
    }



}
