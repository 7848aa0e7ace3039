// Stand-in for the game's web servers (server-list index, server list, version list, notices, downloads):
// serves the files of one folder over HTTP on 127.0.0.1 and computes nothing.
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace GameServer
{
	public class HttpFiles : IDisposable
	{
		readonly HttpListener listener = new HttpListener();
		readonly string root;
		public readonly int Port;

		public HttpFiles(string folder, int port)
		{
			root = Path.GetFullPath(folder);
			Port = port;
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext ctx;
				try { ctx = listener.GetContext(); } catch { return; }
				string rel = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).TrimStart('/');
				string path = Path.GetFullPath(Path.Combine(root, rel));
				try
				{
					if (path.StartsWith(root) && File.Exists(path))
					{
						byte[] body = File.ReadAllBytes(path);
						ctx.Response.ContentLength64 = body.Length;
						ctx.Response.OutputStream.Write(body, 0, body.Length);
					}
					else ctx.Response.StatusCode = 404;
					Console.WriteLine("http " + ctx.Response.StatusCode + " /" + rel);
				}
				finally { ctx.Response.Close(); }
			}
		}

		public void Dispose() { listener.Close(); }
	}
}
