using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 挂在场景根上: 网格分开打包的 MeshFilter (加载完成后 SceneBundleManager 从网格包填回 sharedMesh),
/// 以及要填共享贴图的材质 (贴图名, 属性名)
/// </summary>
public class SceneHolder : MonoBehaviour
{
    public List<MeshFilterPair> mflist = new List<MeshFilterPair>();
    public List<CharactorHolder.UnitMaterial> ulist = new List<CharactorHolder.UnitMaterial>();
}

/// <summary>场景里的一个 MeshFilter 与它的网格所在的包名</summary>
[Serializable]
public class MeshFilterPair
{
    public MeshFilter meshFilter;
    public string meshAbName;
}
