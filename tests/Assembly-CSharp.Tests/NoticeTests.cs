using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace GameTests
{
	/// <summary>J44: the notices of the notice file (NoticeUrl of the server list) in the player's language, opened from the login screen; the
	/// first is shown.</summary>
	public class NoticeTests
	{
		private static readonly string Repo = ConfigTableTests.RepoDir();

		private const string NoticeFile = "{\"Notice\": ["
			+ "{\"index\": 2, \"languageStr\": \"chinese\", \"title\": \"新区开放\", \"content\": \"星际二区今日开放\"},"
			+ "{\"index\": 1, \"languageStr\": \"chinese\", \"title\": \"停服维护\", \"content\": \"今晚十点停服维护一小时\"},"
			+ "{\"index\": 3, \"languageStr\": \"english\", \"title\": \"Maintenance\", \"content\": \"Down at ten\"}]}";

		[Fact]
		public void LoginNoticeButtonListsTheNoticesOfTheLanguageAndShowsTheFirst()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			string persistent = Path.Combine(Path.GetTempPath(), "notice-" + Guid.NewGuid().ToString("N"));
			string http = Directory.CreateDirectory(Path.Combine(persistent, "http")).FullName;
			Directory.CreateDirectory(Path.Combine(persistent, "DLC"));
			File.WriteAllText(Path.Combine(persistent, "DLC", "ServerIndexConfig.bytes"),
				File.ReadAllText(Path.Combine(Repo, "src/GameData/ResEx/AB_Android/ServerIndexConfig.bytes")).Replace("127.0.0.1:8800", "127.0.0.1:" + port));
			foreach (string f in Directory.GetFiles(Path.Combine(Repo, "src/GameData/Http")))
			{
				File.WriteAllText(Path.Combine(http, Path.GetFileName(f)), File.ReadAllText(f).Replace("127.0.0.1:8800", "127.0.0.1:" + port));
			}
			File.WriteAllText(Path.Combine(http, "notice.json"), NoticeFile);
			using (new GameServer.HttpFiles(http, port))
			{
				// the console player, a process of its own (the game's statics allow one start a process)
				ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
				foreach (string arg in new[] { typeof(UnityPlayer.Player).Assembly.Location, Path.Combine(Repo, "src/GameData/Data"), persistent })
				{
					start.ArgumentList.Add(arg);
				}
				using (Process p = Process.Start(start))
				{
					p.StandardInput.Write("frames 200\nscreen\nclick AnnouncementPanel\nframes 20\nscreen\nquit\n");
					string output = p.StandardOutput.ReadToEnd();
					p.WaitForExit();
					Assert.Contains("TextServer \"星际一区\"", output);
					string screen = output.Substring(output.LastIndexOf("AnnouncementView"));
					Assert.Contains("TitleText \"公告\"", screen);
					int first = screen.IndexOf("AnnouncementText \"停服维护\""), second = screen.IndexOf("AnnouncementText \"新区开放\"");
					Assert.True(first > 0 && second > first, screen);	// both notices of the language, sorted by index
					Assert.DoesNotContain("Maintenance", screen);	// not the player's language
					Assert.Contains("ContentText \"今晚十点停服维护一小时\"", screen);	// the first one is shown
				}
			}
			Directory.Delete(persistent, true);
		}
	}
}
