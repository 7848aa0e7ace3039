/*
 * Button subclass listed in a custom component menu; its click override just calls Button's own
 * handling.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.EventSystems;


[AddComponentMenu("MyTools/ZUI/OverSystem/ZUIButton", 1)]
public class ZUIButton : Button
{
	public ZUIButton() { }


	public override void OnPointerClick(PointerEventData eventData)
	{
		base.OnPointerClick(eventData);
	}


}
