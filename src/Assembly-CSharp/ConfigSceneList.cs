/*
 * Reads the scene table into a name-keyed map so GetbyName can hand a scene its ordered resource
 * list. LoadData must run before any lookup. It clears the map first, so a reload replaces old
 * entries and a missing file leaves the map empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>场景里的一个资源: 资源包名 (不带 .aba), 资源类型 (ResourceTypes), 实例化后是否显示</summary>
public class SceneItem
{
	public string Path { get; set; }
	public string ResType { get; set; }
	public bool Visible { get; set; }
}

/// <summary>一个场景的资源列表</summary>
public class ConfigScene
{
	public List<SceneItem> rilist = new List<SceneItem>();
}

/// <summary>
/// 场景表: Application.dataPath/SceneList.txt, 纯文本, 一行一个资源:
///   场景名 资源包名 资源类型 显示(1/0)
/// 例: HeroInfo wnd_heroinfoview GAMEOBJECT_UIWINDOW 0   ("#" 开头的行是注释; 同一场景可有多行, 按行序加载)
/// </summary>
public static class ConfigSceneList
{
	public const string FileName = "SceneList.txt";

	private static readonly Dictionary<string, ConfigScene> mScenes = new Dictionary<string, ConfigScene>();

	public static void LoadData()
	{
		mScenes.Clear();
		string path = Application.dataPath + "/" + FileName;
		if (!File.Exists(path))
		{
			Debug.LogError("scene list not found: " + path);
			return;
		}
		foreach (string raw in File.ReadAllLines(path))
		{
			string line = raw.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
			{
				continue;
			}
			string[] cols = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			// Lines with fewer than three columns cannot name a resource, so they are logged and
			// skipped. Columns past the fourth are ignored.
			if (cols.Length < 3)
			{
				Debug.LogError("scene list bad line: " + line);
				continue;
			}
			ConfigScene scene;
			if (!mScenes.TryGetValue(cols[0], out scene))
			{
				scene = new ConfigScene();
				mScenes.Add(cols[0], scene);
			}
			// Visible is true when the flag column is absent or is exactly "1" or "true", so the
			// sample line ending in 0 gives false.
			scene.rilist.Add(new SceneItem { Path = cols[1], ResType = cols[2], Visible = cols.Length < 4 || cols[3] == "1" || cols[3] == "true" });
		}
	}

	public static ConfigScene GetbyName(string sceneName)
	{
		ConfigScene scene;
		mScenes.TryGetValue(sceneName, out scene);
		return scene;
	}
}
