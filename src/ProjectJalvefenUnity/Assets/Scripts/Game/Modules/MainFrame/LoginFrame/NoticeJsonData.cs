using System;
using System.Collections.Generic;

/// <summary>公告文件 (JSON, 地址为服务器列表的 NoticeUrl)</summary>
[Serializable]
public class NoticesListJsonData
{
    public List<NoticeJsonData> Notice;
}

/// <summary>一条公告</summary>
[Serializable]
public class NoticeJsonData
{
    public int index;           // 排序
    public string languageStr;  // 语言, 同 Main.CurLanguage (t_language 的列名)
    public string title;
    public string content;
}
