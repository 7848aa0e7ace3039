/*
 * Binds this component's fields to the given GameObject and does nothing else.
 */
using UnityEngine;
using UnityEngine.UI;

public class DismantleSureView : ComponentEx
{
    public void DoStart(GameObject go)
    {
        this.AutoSetGoProperty(this, go);
    }
    

}
