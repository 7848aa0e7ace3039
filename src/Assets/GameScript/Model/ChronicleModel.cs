using Message;
using Data.Containers;
using Data.Beans;


using UnityEngine.UI;

using UnityEngine;

/// <summary>
/// Holds the last server response and the selected title index. Index 0 is the galaxy title.
/// </summary>
public class ChronicleModel{
    /// <summary>
    /// 请求返回值
    /// </summary>
	public ResCheckChronicle res;

    /// <summary>
    /// 当前选中的编年史文件夹
    /// </summary>
	public int curChronicleIdx;

}
