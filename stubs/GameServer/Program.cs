// Stand-in for the game's server: the console program. Usage: GameServer HTTP_FOLDER [HTTP_PORT [REPLIES_JSON TCP_PORT]]
using System;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length < 1 || args.Length == 3) { Console.WriteLine("usage: GameServer HTTP_FOLDER [HTTP_PORT [REPLIES_JSON TCP_PORT]]"); return 2; }
			int httpPort = args.Length > 1 ? int.Parse(args[1]) : 8800;
			using (new HttpFiles(args[0], httpPort))
			using (args.Length > 3 ? new TcpReplies(args[2], int.Parse(args[3])) : null)
			{
				Console.WriteLine("serving " + args[0] + " on http://127.0.0.1:" + httpPort + "/");
				if (args.Length > 3) Console.WriteLine("answering from " + args[2] + " on tcp 127.0.0.1:" + args[3]);
				Thread.Sleep(Timeout.Infinite);
			}
			return 0;
		}
	}
}
