using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace GameTests
{
	/// <summary>The program's start (Main): splash, update screen, login screen; and the error popup when the server list can't be fetched.
	/// The game finds the server-list index through its settings file: the tests put a copy of ServerIndexConfig.bytes that points at their
	/// own port into the player's DLC folder (persistent/DLC, read before the packaged file).</summary>
	[Collection("Engine")]
	public class StartTests
	{
		private static readonly string Repo = ConfigTableTests.RepoDir();

		private static string Pointed(string file, int port)
		{
			// Every occurrence of the packaged address is rewritten; a file without it is copied
			// unchanged.
			return File.ReadAllText(file).Replace("127.0.0.1:8800", "127.0.0.1:" + port);
		}

		/// <summary>A fresh persistent folder whose settings point the game at the port.</summary>
		private static string Persistent(int port)
		{
			// A unique folder per run, so runs never share DLC or http files.
			string dir = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(dir, "DLC"));
			// Only the index config goes into DLC; everything else still comes from the packaged
			// data folder.
			File.WriteAllText(Path.Combine(dir, "DLC", "ServerIndexConfig.bytes"), Pointed(Path.Combine(Repo, "src/GameData/ResEx/AB_Android/ServerIndexConfig.bytes"), port));
			return dir;
		}

		private static int FreePort()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		[Fact]
		public void StartShowsSplashThenUpdateThenLoginWithVersionAndServer()
		{
			int port = FreePort();
			string persistent = Persistent(port);
			// Copies of the served files, each pointed at the same port.
			string http = Directory.CreateDirectory(Path.Combine(persistent, "http")).FullName;
			foreach (string f in Directory.GetFiles(Path.Combine(Repo, "src/GameData/Http")))
			{
				File.WriteAllText(Path.Combine(http, Path.GetFileName(f)), Pointed(f, port));
			}
			// The files are served only inside this using block; the player must finish its checks
			// before the block ends.
			using (new GameServer.HttpFiles(http, port))
			{
				// Runs in this process; TextWriter.Null throws away the player's printed output.
				UnityPlayer.Player player = new UnityPlayer.Player(Path.Combine(Repo, "src/GameData/Data"), persistent, TextWriter.Null);
				Assert.True(player.FramesUntil("PreCGSplashWindow", 30), player.ScreenText());
				Assert.True(player.FramesUntil("DLCView"), player.ScreenText());
				Assert.True(player.FramesUntil("TextServer \"星际一区\""), player.ScreenText());
				Assert.Contains("TextVersion \"版本号：1.0.0\"", player.ScreenText());
				// By the time the login screen shows, the update screen has been taken away.
				Assert.DoesNotContain("DLCView", player.ScreenText());
			}
			Directory.Delete(persistent, true);
		}

		/// <summary>The console player (a process of its own, as the game's statics allow one start a process) pointed at the port:
		/// what it prints over 150 frames and its screen then.</summary>
		private static string FirstFrames(int port)
		{
			string persistent = Persistent(port);
			// Both redirects are needed: commands are written to stdin and the whole stdout is
			// read back.
			ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
			foreach (string arg in new[] { typeof(UnityPlayer.Player).Assembly.Location, Path.Combine(Repo, "src/GameData/Data"), persistent })
			{
				start.ArgumentList.Add(arg);
			}
			using (Process p = Process.Start(start))
			{
				// quit ends the process, which is what lets ReadToEnd return.
				p.StandardInput.Write("frames 150\nscreen\nquit\n");
				// Read before WaitForExit: waiting first could block once the child fills the
				// output pipe.
				string output = p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				Directory.Delete(persistent, true);
				return output;
			}
		}

		/// <summary>No server on the port: the code's popup.</summary>
		[Fact]
		public void UnreachableServerListShowsTheRetryPopup()
		{
			// A fresh free port with nothing listening on it.
			string output = FirstFrames(FreePort());
			Assert.Contains("contentText \"获取服务器列表失败，是否重试？\"", output);
			Assert.DoesNotContain("LoginMainView", output);
		}

		/// <summary>A server list that downloads empty: the code's notice, then its retry and its popups.</summary>
		[Fact]
		public void EmptyServerListIsAskedAgain()
		{
			int port = FreePort();
			string http = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"))).FullName;
			// An empty file, not a missing one: the download succeeds but brings nothing.
			File.WriteAllText(Path.Combine(http, "serverlist.json"), "");
			string output;
			using (new GameServer.HttpFiles(http, port))
			{
				// The server is up only while the console player runs.
				output = FirstFrames(port);
			}
			Directory.Delete(http, true);
			Assert.Contains("contentText \"无法连接服务器，是否退出游戏？\"", output);
			Assert.Contains("contentText \"获取服务器列表失败，是否重试？\"", output);
			// Both popups appear, and the empty list is handled without any exception being
			// printed.
			Assert.DoesNotContain("Exception", output);
		}
	}
}
