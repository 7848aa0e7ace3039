/*
 * Sets mPressed when a pointer goes down on this ZUIPointerEffect and clears it when the pointer
 * comes up. The base handler runs first each time, so the inherited pointer effect still plays.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core.Easing;
using UnityEngine.EventSystems;

public class ButtonLongPress : ZUIPointerEffect
{
    public int PressedTimeDelta = 300;
    private bool mPressed = false;
    private float mPressedTime = 0;
    
    public void Start()
    {
       
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        base.OnPointerDown(eventData);
        mPressed = true;
    }
    private void Update()
    {

    }
    public override void OnPointerUp(PointerEventData eventData)
    {
        base.OnPointerUp(eventData);
        mPressed = false;
    }
}
