/// <summary>
/// 设备信息 (QuickSDKMgr.getMobileInfo 填写): 登录时发给服务器 (ReqLogin), 也用于按机型/屏幕调整分辨率 (DeviceDetector)
/// </summary>
public class MobileInfo
{
    /// <summary>
    /// Holds device details as strings and numbers; ToString joins them with '#' in a fixed order
    /// to send them as one value.
    /// </summary>
    public string MobileBrand { get; set; }
    public string MobileModel { get; set; }
    public string OSVesion { get; set; }
    public float ScreenW { get; set; }
    public float ScreenH { get; set; }
    public string UUID { get; set; }
    public string CpuFrequency { get; set; }
    public string CpuType { get; set; }

    public override string ToString()
    {
        // The order is brand, model, OS, width x height, UUID, CPU type, then frequency; a 1080 by
        // 1920 screen appears as 1080x1920.
        return MobileBrand + "#" + MobileModel + "#" + OSVesion + "#" + ScreenW + "x" + ScreenH + "#" + UUID + "#" + CpuType + "#" + CpuFrequency;
    }
}
