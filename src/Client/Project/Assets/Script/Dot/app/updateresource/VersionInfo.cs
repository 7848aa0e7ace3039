/// <summary>一个待下载的资源版本</summary>
public class VersionInfo
{
    public string Version;

    /// <summary>
    /// Its Version goes into the file-list URL built by FileListDownLoader.
    /// </summary>
    public VersionInfo(string version)
    {
        Version = version;
    }
}
