/*
 * Slider subclass listed in a custom component menu, adding no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.EventSystems;


[AddComponentMenu("MyTools/ZUI/OverSystem/ZUISlider", 6)]
public class ZUISlider : Slider
{
    public ZUISlider() { }
	
	  
}
