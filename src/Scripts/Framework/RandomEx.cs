/// <summary>
/// 随机数: GetRandom(min, max) 取 [min, max) 的整数, CheckPercent(p) 以 p% 的概率为 true
/// </summary>
public static class RandomEx
{
	public static int GetRandom(int min, int max)
	{
		return UnityEngine.Random.Range(min, max);
	}

	public static bool CheckPercent(int percent)
	{
		return UnityEngine.Random.Range(0, 100) < percent;
	}
}
