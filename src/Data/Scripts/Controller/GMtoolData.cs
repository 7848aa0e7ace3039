/// <summary>
/// GM 指令设置的客户端开关 (GMService 写入, DataMgr 持有)
/// </summary>
public class GMtoolData
{
    /// <summary>GM "jiedi 1/0": 打开/关闭接敌</summary>
    public bool OpenJiedi;
}
