using UnityEngine;

/// <summary>
/// 选星球界面的 "随机名字": 与默认名 (PlaceSelectCtr.GetRandomUserName) 同样由语言 20265 的名字前缀加数字组成, 每次数字随机
/// </summary>
public class RandName : SingletonTemplate<RandName>
{
    public string getRandomName()
    {
        return BeanFactory.getLanguageContent(20265) + Random.Range(0, 100000);
    }
}
