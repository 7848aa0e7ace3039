/*
 * Text subclass listed in a custom component menu, with no added behaviour.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Serialization;


[AddComponentMenu("MyTools/ZUI/OverSystem/ZUIText", 2)]
public class ZUIText : Text
{
    public ZUIText() { }

}
