using UnityEngine;


/// <summary>
/// 主界面数据类，service
/// </summary>
public class MainInterfaceModel
{
	/// <summary>
	/// Holds no state; MainInterfaceCtr.Model creates it lazily on first read.
	/// </summary>
	public MainInterfaceModel ()
	{ 
	}

}
