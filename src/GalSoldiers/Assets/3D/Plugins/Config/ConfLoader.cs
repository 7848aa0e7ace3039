using System.IO;
using UnityEngine;

/// <summary>
/// Gives the containers of Data.Containers.GameDataManager their tables: one file "&lt;Bean&gt;.bytes" a table in the folder
/// Config/ under the game's data path (Application.dataPath), opened between init and kill.
/// The tables ship as plain files. The callers pass a password to init (a different placeholder in Main, DLCView and
/// NewConfLoader); nothing is encrypted, so it opens nothing and is not checked.
/// </summary>
public class ConfLoader : SingletonTemplate<ConfLoader>
{
	private string mFolder;

	public void init(string password)
	{
		mFolder = Application.dataPath + "/Config/";
	}

	/// <summary>The table's bytes, or null when the file is absent (the container then logs it and stays empty).</summary>
	public Stream getStreamByteName(string name)
	{
		if (mFolder == null)
		{
			Logger.err("ConfLoader: " + name + " asked for before init");
			return null;
		}
		string path = mFolder + name;
		if (!File.Exists(path))
		{
			return null;
		}
		return new MemoryStream(File.ReadAllBytes(path));
	}

	public void kill()
	{
		mFolder = null;
	}
}
