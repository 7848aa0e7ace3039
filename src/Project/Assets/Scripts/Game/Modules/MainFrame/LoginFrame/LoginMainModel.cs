/*
 * Holds login-screen state: character lists, the locally saved name and code, and the queue
 * snapshot that LoginMainCtr.resQueue uses to estimate remaining wait time.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoginModel
{
    public List<CharacterInfo> HasCharacterList { get; private set; }
    public List<CharacterInfo> AllCharacterList { get; private set; }

    #region 手机本地保存的玩家数据

    public string UserName { get; set; }
    public string ActivationCode { get; set;}

    #endregion

    public long firstQueueTime = 0;
    public long firstQueueNum = 0;
    public int waitNum = 0;
    public int InQueueNum
    {
        get { return waitNum; }
    }
    public bool isInQueue = false;
}
