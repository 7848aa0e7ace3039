/*
 * Holds one value of several kinds, including a nested string-keyed map of further DicValue
 * entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class DicValue {

	public float floatValue;
	public int intValue;
	public bool boolValue;
	public string stringValue;
	public Vector2 vector2Value;
	public Transform transformValue;
	public Dictionary<string, DicValue> dValue;
}
