/*
 * ToggleGroup subclass listed in a custom component menu, with no added behaviour.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.EventSystems;


[AddComponentMenu("MyTools/ZUI/OverSystem/ZUIToggleGroup", 9)]
public class ZUIToggleGroup : ToggleGroup
{
    public ZUIToggleGroup() { }

}
