using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using GameServer;
using Xunit.Sdk;

namespace GameTests
{
	/// <summary>
	/// The game run from its start as a player runs it, against the server stand-in:
	/// - in this process: the HTTP side serving a copy of src/GameData/Http on a free port, and one TCP game server a server of the
	///   served server list (in list order, each on a free port), all answering from the replies files given (tests/Assembly-CSharp.Tests/
	///   Replies/*.json; several files are merged, a later file's entry replacing an earlier one's);
	/// - a child process: the player stand-in (`dotnet UnityPlayer.dll DATA PERSISTENT`, a fresh persistent folder whose settings point
	///   at the HTTP port), as the game's static state allows one start a process.
	/// Use:
	///   using (var game = new GameSession("Replies/login.json"))
	///   {
	///       game.LogIn("Tester");                     // login screen -> type the account -> enter -> waits for the main city HUD
	///       game.Click("MissionButton");               // click NAME (name or path ending; NAME#2 = the second match)
	///       string screen = game.WaitFor("TaskView");  // frames until the screen shows the text; fails with the screen if it doesn't
	///       var sent = game.Requests&lt;Message.ReqLogin&gt;(); // what the server(s) received, of that class
	///   }
	/// Type(name, text) types into an input field and ends the edit; Frames(n) runs n frames (30 a second); Screen() is the open UI;
	/// Servers[i].Requests the requests that server i got; Log the game's output so far.
	/// </summary>
	public sealed class GameSession : IDisposable
	{
		/// <summary>The game servers of the served list, in list order.</summary>
		public readonly TcpReplies[] Servers;
		/// <summary>
		/// The free port the HTTP side listens on; the served files and ServerIndexConfig are
		/// rewritten to point at it.
		/// </summary>
		public readonly int HttpPort;
		/// <summary>The folder served over HTTP (a test may replace a file there before the game asks for it).</summary>
		public readonly string Served;
		private readonly HttpFiles http;
		private readonly string folder;
		private readonly Process game;
		private readonly BlockingCollection<string> lines = new BlockingCollection<string>();
		private readonly StringBuilder log = new StringBuilder();
		/// <summary>
		/// Counts the commands sent, so each command's end mark differs from every earlier one.
		/// </summary>
		private int marks;

		public GameSession(params string[] replies) : this(UnityEngine.RuntimePlatform.LinuxPlayer, replies)
		{
		}

		/// <summary>The game as on PLATFORM (what the player stand-in's Application.platform reports, its setting UNITY_PLATFORM).</summary>
		public GameSession(UnityEngine.RuntimePlatform platform, params string[] replies)
		{
			string repo = ConfigTableTests.RepoDir();
			folder = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));
			string served = Served = Directory.CreateDirectory(Path.Combine(folder, "http")).FullName;
			string merged = Path.Combine(folder, "replies.json");
			// Relative reply paths are taken from the test project folder; a key in a later file
			// replaces the same key in an earlier one.
			File.WriteAllText(merged, Merge(replies.Select(r => Path.IsPathRooted(r) ? r : Path.Combine(repo, "tests/Assembly-CSharp.Tests", r))));

			// Must be set before Pointed runs, since Pointed writes this port into the files.
			HttpPort = FreePort();
			var servers = new List<TcpReplies>();
			var ports = new Dictionary<string, int>();
			foreach (string file in Directory.GetFiles(Path.Combine(repo, "src/GameData/Http")))
			{
				string text = Pointed(file);
				// Each distinct port in the served files gets one TcpReplies, and a port seen
				// again reuses it. Servers keeps the order of first appearance.
				text = Regex.Replace(text, "\"Port\": *\"(\\d+)\"", m =>
				{
					if (!ports.TryGetValue(m.Groups[1].Value, out int port))
					{
						// Made with port 0; the port written back is the one this server reports.
						servers.Add(new TcpReplies(merged, 0));
						ports[m.Groups[1].Value] = port = servers[servers.Count - 1].Port;
					}
					return "\"Port\": \"" + port + "\"";
				});
				File.WriteAllText(Path.Combine(served, Path.GetFileName(file)), text);
			}
			Servers = servers.ToArray();
			// The HTTP side starts only after every served file is written.
			http = new HttpFiles(served, HttpPort);

			string persistent = Path.Combine(folder, "persistent");
			Directory.CreateDirectory(Path.Combine(persistent, "DLC"));
			File.WriteAllText(Path.Combine(persistent, "DLC", "ServerIndexConfig.bytes"), Pointed(Path.Combine(repo, "src/GameData/ResEx/AB_Android/ServerIndexConfig.bytes")));

			// Stdin carries the commands and stdout their answers. Stderr only feeds the log.
			var start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
			start.Environment["UNITY_PLATFORM"] = platform.ToString();
			foreach (string arg in new[] { typeof(UnityPlayer.Player).Assembly.Location, Path.Combine(repo, "src/GameData/Data"), persistent })
			{
				start.ArgumentList.Add(arg);
			}
			game = Process.Start(start);
			// A null line means stdout has closed. CompleteAdding then makes TryTake fail at once,
			// so Send does not wait out its timeout.
			game.OutputDataReceived += (s, e) => { if (e.Data != null) lines.Add(e.Data); else lines.CompleteAdding(); };
			// Stderr goes to the log at once; stdout lines reach the log only when Send takes
			// them.
			game.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (log) log.AppendLine(e.Data); };
			game.BeginOutputReadLine();
			game.BeginErrorReadLine();
		}

		/// <summary>The game's output so far (its Debug lines and the answers to the commands).</summary>
		public string Log { get { lock (log) return log.ToString(); } }

		/// <summary>The requests that the servers received so far, in order (all servers).</summary>
		public TcpReplies.Request[] Requests() => Servers.SelectMany(s => s.Requests).ToArray();

		/// <summary>The requests of class T that the servers received so far.</summary>
		public T[] Requests<T>() => Requests().Select(r => r.Message).OfType<T>().ToArray();

		/// <summary>Runs frames until a request of class T has reached a server (the socket may lag behind the screen), at most maxFrames.</summary>
		public T[] WaitForRequests<T>(int maxFrames = 60)
		{
			// The check comes before each frame, so no frame runs if the request is there already.
			for (int i = 0; i < maxFrames && Requests<T>().Length == 0; i++) Frames(1);
			return Requests<T>();
		}

		public void Frames(int n) => Send("frames " + n);

		public string Screen() => Send("screen");

		/// <summary>Clicks the first active object named NAME (or whose path ends with NAME; NAME#K the K-th); fails if there is none.</summary>
		public void Click(string name) => Expect(Send("click " + name), "no active object");

		/// <summary>Drags FROM onto TO (begin-drag, drag, drop, end-drag); fails if either is missing.</summary>
		public void Drag(string from, string to) => Expect(Send("drag " + from + " " + to), "no active object");

		/// <summary>Moves the active Slider NAME to VALUE.</summary>
		public void Slide(string name, float value) => Expect(Send("slide " + name + " " + value.ToString(System.Globalization.CultureInfo.InvariantCulture)), "no active slider");

		/// <summary>Types TEXT into the active input field NAME and ends the edit; fails if there is none.</summary>
		public void Type(string name, string text) => Expect(Send("type " + name + " " + text), "no active input field");

		/// <summary>Runs frames until the screen shows TEXT (at most maxFrames, 30 a second) and returns the screen; fails if it doesn't.</summary>
		public string WaitFor(string text, int maxFrames = 300)
		{
			// The game runs the frames itself; the default 300 frames is about 10 seconds at 30 a
			// second.
			if (!Send("wait " + maxFrames + " " + text).Contains("wait: ok"))
			{
				throw new XunitException("the screen did not show " + text + "\n" + Screen() + "\n--- game output (end) ---\n" + Tail());
			}
			return Screen();
		}

		/// <summary>From the start to the main city: waits for the login screen, types the account, presses enter, waits for the HUD.</summary>
		public string LogIn(string account = "Tester")
		{
			WaitFor("ButtonEnterGame");
			Type("InputFieldName", account);
			Click("ButtonEnterGame");
			return WaitFor("MainInterfaceView");
		}

		/// <summary>Sends one command and returns what the game printed until it was done.</summary>
		private string Send(string command)
		{
			// The echo runs after the command, so the mark line ends its answer. Unique marks keep
			// a late line from an earlier command from ending this one.
			string mark = "@@done " + (++marks);
			game.StandardInput.Write(command + "\necho " + mark + "\n");
			game.StandardInput.Flush();
			var answer = new StringBuilder();
			string line;
			// The 120-second limit applies to each line, not to the whole command.
			while (lines.TryTake(out line, TimeSpan.FromSeconds(120)))
			{
				lock (log) log.AppendLine(line);
				if (line == mark)
				{
					return answer.ToString();
				}
				answer.AppendLine(line);
			}
			throw new XunitException("the game stopped answering after: " + command + "\n" + Tail());
		}

		private void Expect(string answer, string failure)
		{
			if (answer.Contains(failure))
			{
				throw new XunitException(answer.Trim() + "\n" + Screen());
			}
		}

		private string Tail()
		{
			string all = Log;
			// Only the last 4000 characters, so a failure message stays readable.
			return all.Length > 4000 ? all.Substring(all.Length - 4000) : all;
		}

		private string Pointed(string file) => File.ReadAllText(file).Replace("127.0.0.1:8800", "127.0.0.1:" + HttpPort);

		private static string Merge(IEnumerable<string> files)
		{
			// The replies files may hold comments and trailing commas.
			var options = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };
			var all = new JsonObject();
			foreach (string file in files)
			{
				// A node that already has a parent can't be added to another object, hence
				// DeepClone. ToList copies the entries before any of them is moved.
				foreach (var entry in JsonNode.Parse(File.ReadAllText(file), null, options).AsObject().ToList())
				{
					all[entry.Key] = entry.Value?.DeepClone();
				}
			}
			return all.ToJsonString();
		}

		private static int FreePort()
		{
			var l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		public void Dispose()
		{
			try
			{
				// Quit is asked for first, with 10 seconds to exit before Kill. Errors are ignored
				// because the process may already be gone.
				game.StandardInput.Write("quit\n");
				game.StandardInput.Close();
				if (!game.WaitForExit(10000))
				{
					game.Kill();
				}
			}
			catch (Exception) { }
			game.Dispose();
			http.Dispose();
			foreach (TcpReplies s in Servers)
			{
				s.Dispose();
			}
			// An IOException leaves the temp folder behind rather than failing the test.
			try { Directory.Delete(folder, true); } catch (IOException) { }
		}
	}
}
