/*
 * Checks that the shipped binary config tables are exactly what TableBuilder makes from their text
 * sources, and that the game's data containers read them. RepoDir finds the repository by climbing
 * from the test output folder or from the caller's source path; GameSession uses it too. The
 * second test builds the tables into a temporary folder, starts the engine on it, loads every
 * container between the loader's init and kill, then deletes the folder.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Data.Containers;
using Xunit;

namespace GameTests
{
	/// <summary>The config tables: src/GameData/Tables/&lt;Bean&gt;.txt is built into src/GameData/Data/Config/&lt;Bean&gt;.bytes
	/// (BUILD_TABLES=1 dotnet test tests/Assembly-CSharp.Tests --filter ConfigTableTests rebuilds them).</summary>
	[Collection("Engine")]
	public class ConfigTableTests
	{
		/// <summary>The repository: above the test's output folder, or (when built elsewhere with --artifacts-path) above this source file.</summary>
		internal static string RepoDir([CallerFilePath] string sourceFile = "")
		{
			// The output folder is tried first; the compile-time source path is the fallback for
			// builds whose output lies outside the repository.
			foreach (string start in new[] { AppContext.BaseDirectory, sourceFile })
			{
				// GetDirectoryName gives null at a root, which ends the climb.
				for (string dir = start; !string.IsNullOrEmpty(dir); dir = Path.GetDirectoryName(dir))
				{
					if (Directory.Exists(Path.Combine(dir, "src", "GameData")))
					{
						return dir;
					}
				}
			}
			throw new DirectoryNotFoundException("src/GameData not found above " + AppContext.BaseDirectory);
		}

		[Fact]
		public void ShippedTablesAreTheBuildOfTheirText()
		{
			string tables = Path.Combine(RepoDir(), "src", "GameData", "Tables");
			string shipped = Path.Combine(RepoDir(), "src", "GameData", "Data", "Config");
			// With BUILD_TABLES=1 the shipped files are rewritten first, so the checks below then
			// pass against the fresh build.
			if (Environment.GetEnvironmentVariable("BUILD_TABLES") == "1")
			{
				TableBuilder.Build(tables, shipped);
			}
			// Both directions are checked: no .bytes without its .txt, and every .txt has a
			// byte-identical .bytes.
			foreach (string bytes in Directory.GetFiles(shipped, "*.bytes"))
			{
				Assert.True(File.Exists(Path.Combine(tables, Path.GetFileNameWithoutExtension(bytes) + ".txt")), bytes + " has no text");
			}
			foreach (string txt in Directory.GetFiles(tables, "*.txt"))
			{
				string bytes = Path.Combine(shipped, Path.GetFileNameWithoutExtension(txt) + ".bytes");
				Assert.True(File.Exists(bytes), bytes + " is missing: rebuild with BUILD_TABLES=1");
				Assert.True(TableBuilder.BuildTable(txt).AsSpan().SequenceEqual(File.ReadAllBytes(bytes)), bytes + " differs from " + txt);
			}
		}

		[Fact]
		public void ContainersReadTheTablesThroughConfLoader()
		{
			string data = Path.Combine(Path.GetTempPath(), "conftables-" + Guid.NewGuid().ToString("N"));
			TableBuilder.Build(Path.Combine(RepoDir(), "src", "GameData", "Tables"), Path.Combine(data, "Config"));
			UnityEngine.Engine.Init(data, Path.Combine(data, "persistent"));

			ConfLoader.Singleton.init("any");
			GameDataManager.Instance.loadAll();
			ConfLoader.Singleton.kill();

			Data.Beans.t_languageBean tip = GameDataManager.Instance.t_languageContainer.getMap()[20001];
			Assert.Equal("提示", tip.chinese);
			Assert.Equal("Notice", tip.english);
			Assert.Equal("", tip.chinese1);
			// Counts non-empty lines not starting with #, less one; four such lines expect three
			// entries.
			int textRows = Array.FindAll(File.ReadAllLines(Path.Combine(RepoDir(), "src", "GameData", "Tables", "t_languageBean.txt")), l => l.Length > 0 && !l.StartsWith("#")).Length - 1;
			Assert.Equal(textRows, GameDataManager.Instance.t_languageContainer.getList().Count);
			Directory.Delete(data, true);
		}
	}
}
