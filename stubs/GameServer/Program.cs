// Stand-in for the game's server: the console program. Usage: GameServer HTTP_FOLDER [HTTP_PORT [REPLIES_JSON TCP_PORT...]]
// (one game server answering from the replies file on each TCP port, e.g. one port a server of the served server list).
using System;
using System.Collections.Generic;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length < 1 || args.Length == 3) { Console.WriteLine("usage: GameServer HTTP_FOLDER [HTTP_PORT [REPLIES_JSON TCP_PORT...]]"); return 2; }
			int httpPort = args.Length > 1 ? int.Parse(args[1]) : 8800;
			var tcp = new List<TcpReplies>();
			using (new HttpFiles(args[0], httpPort))
			{
				Console.WriteLine("serving " + args[0] + " on http://127.0.0.1:" + httpPort + "/");
				for (int i = 3; i < args.Length; i++)
				{
					tcp.Add(new TcpReplies(args[2], int.Parse(args[i])));
					Console.WriteLine("answering from " + args[2] + " on tcp 127.0.0.1:" + args[i]);
				}
				Thread.Sleep(Timeout.Infinite);
			}
			return 0;
		}
	}
}
