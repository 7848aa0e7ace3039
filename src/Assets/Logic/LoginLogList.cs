using System;

/// <summary>登录日志 (LoginLogDownLoader 下载的 JSON); 下载后只检查能否解析, 内容无人读取</summary>
[Serializable]
public class LoginLogList
{
}
