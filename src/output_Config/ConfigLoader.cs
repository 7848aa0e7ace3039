using System.Text;
using UnityEngine;

/// <summary>Reads a packaged JSON config file (e.g. map.bytes) the way GameConfig reads its packaged files, into T.</summary>
public class ConfigLoader
{
	public static T LoadJsonFile<T>(string fileName)
	{
		byte[] bytes = ResourceBundlePoolEVDATO.RequestResourceFileImmediate(fileName);
		if (bytes == null)
		{
			Logger.err("ConfigLoader: config file not found: " + fileName);
			return default(T);
		}
		return JsonUtility.FromJson<T>(Encoding.UTF8.GetString(bytes));
	}
}
