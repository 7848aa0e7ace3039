using UnityEngine;
using System;

/// <summary>
/// 这个代这不是collection 而是一个集成类型数据
/// </summary>
[Serializable]
public class ValueDataPair
{
    public string key;
    public valueTypeEnum type;
    /// <summary>
    /// The value is always held as text, whatever type says.
    /// </summary>
    public string value;
}
