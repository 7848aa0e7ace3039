/*
 * Describes one configured scene item to instantiate: its bundle file name, resource type, initial
 * active flag and transform. The mutable processed flag is set once the item has been handled.
 */
using System;
using UnityEngine;

public class InnerGameObject
{
    public readonly bool activeInHierarchy;
    public readonly Vector3 pos;
    public bool processed;
    public readonly Vector3 rotation;
    public readonly Vector3 scale;
    public readonly string resFileName;
    public readonly string resType;
    public Action<GameObject> UISecondWindowsLoad;

    private InnerGameObject(string resourceFileName, string resourceType, bool activeInHierarchy, Vector3 position, Vector3 rotation, Vector3 scale)
    {
        this.resFileName = StrFixed.Add_After_assetbundle(resourceFileName);
        this.resType = resourceType;
        this.activeInHierarchy = activeInHierarchy;
        this.pos = position;
        this.rotation = rotation;
        this.scale = scale;
        this.UISecondWindowsLoad = null;
    }

    /// <summary>
    /// Uses zero position and rotation and unit scale. The constructor normalises the file name
    /// with StrFixed.Add_After_assetbundle, so resFileName can serve as a key beside names
    /// normalised the same way.
    /// </summary>
    public static InnerGameObject Create(string resourceFileName, string resourceType, bool activeInHierarchy)
    {
        InnerGameObject obj2 = new InnerGameObject(resourceFileName, resourceType, activeInHierarchy, Vector3.zero, Vector3.zero, new Vector3(1f, 1f, 1f));
        return obj2;
    }
}
