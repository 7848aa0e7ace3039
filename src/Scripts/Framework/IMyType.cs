using UnityEngine;

/// <summary>
/// Contract for an object holding a Unity GameObject, a settable name and a readable description.
/// </summary>
public interface IMyType
{
    GameObject gameObject { get; set; }

    string GetName();

    string GetDesc();

    void SetName(string name);
}
