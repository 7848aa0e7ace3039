using UnityEngine;

/// <summary>
/// Exposes a readable and writable root GameObject for implementers.
/// </summary>
public interface IRootObject
{
    GameObject RootObject { get; set; }
}
