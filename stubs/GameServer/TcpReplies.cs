// Stand-in for the game's server, TCP side: for each request frame it answers with the replies that a JSON file lists for
// the request's class name (and sends the "connect" entry on connect); it computes nothing and records what it received.
// Replies file: { "ReqX": [ { "ResY": {fields} }, ... ], "connect": [ ... ] } (// comments allowed); an item "drop" closes
// the connection at that point (after the replies listed before it), as a server that drops the player would, once: the next
// request of that class is answered by the items after it.
// Frame (both ways): [4-byte big-endian length of what follows][4-byte big-endian message id][protobuf-net body].
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Threading;
using ProtoBuf;

namespace GameServer
{
	public class TcpReplies : IDisposable
	{
		/// <summary>A request the server received: its class name and the deserialized object.</summary>
		public record Request(string Name, object Message);

		public readonly int Port;
		readonly TcpListener listener;
		static Dictionary<int, Type> byId;
		static Dictionary<string, Type> byName;
		static Dictionary<Type, int> idOf;
		readonly Dictionary<string, List<(Type type, JsonNode fields)>> replies = new Dictionary<string, List<(Type, JsonNode)>>();
		readonly List<Request> received = new List<Request>();
		readonly List<TcpClient> clients = new List<TcpClient>();
		static readonly JsonSerializerOptions json = new JsonSerializerOptions
		{
			IncludeFields = true,
			PreferredObjectCreationHandling = JsonObjectCreationHandling.Populate,
			UnmappedMemberHandling = JsonUnmappedMemberHandling.Disallow,
			Converters = { new JsonStringEnumConverter() },
		};

		public TcpReplies(string repliesPath, int port)
		{
			lock (json) if (byId == null) FindMessages();
			JsonObject root = JsonNode.Parse(File.ReadAllText(repliesPath), null, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }).AsObject();
			foreach (var entry in root)
			{
				if (entry.Key != "connect") TypeOf(entry.Key);
				var list = new List<(Type, JsonNode)>();
				foreach (JsonNode item in entry.Value.AsArray())
					if (item is JsonValue v)
					{
						if (!v.TryGetValue(out string word) || word != "drop") throw new ArgumentException("replies file: " + item.ToJsonString() + " is neither a reply nor \"drop\"");
						list.Add((null, null));
					}
					else foreach (var reply in item.AsObject())
					{
						Type t = TypeOf(reply.Key);
						Build(t, reply.Value);      // fail now on fields that the class does not have
						list.Add((t, reply.Value));
					}
				replies[entry.Key] = list;
			}
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			new Thread(Accept) { IsBackground = true }.Start();
		}

		/// <summary>The requests received so far, in order.</summary>
		public Request[] Requests { get { lock (received) return received.ToArray(); } }

		static void FindMessages()
		{
			byId = new Dictionary<int, Type>();
			byName = new Dictionary<string, Type>();
			idOf = new Dictionary<Type, int>();
			foreach (Type t in GameTypes())
			{
				Type ids = t.GetNestedType("MsgID");
				FieldInfo f = ids?.GetField("eMsgID");
				if (t.Namespace != "Message" || f == null) continue;
				int id = Convert.ToInt32(f.GetValue(null));
				if (byId.TryGetValue(id, out Type other)) Console.WriteLine("tcp: message id " + id + " of " + t.Name + " is also " + other.Name + "'s");
				else byId[id] = t;
				byName[t.Name] = t;
				idOf[t] = id;
			}
		}

		static Type[] GameTypes()
		{
			Assembly game = Assembly.Load("Assembly-CSharp");
			try { return game.GetTypes(); }
			catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); }
		}

		Type TypeOf(string name)
		{
			if (byName.TryGetValue(name, out Type t)) return t;
			throw new ArgumentException("replies file: no message class Message." + name + " with an MsgID");
		}

		static object Build(Type type, JsonNode fields)
		{
			return fields == null ? Activator.CreateInstance(type) : fields.Deserialize(type, json);
		}

		void Accept()
		{
			while (true)
			{
				TcpClient client;
				try { client = listener.AcceptTcpClient(); } catch { return; }
				lock (clients) clients.Add(client);
				new Thread(() => Serve(client)) { IsBackground = true }.Start();
			}
		}

		void Serve(TcpClient client)
		{
			try
			{
				client.NoDelay = true;
				NetworkStream stream = client.GetStream();
				bool open = Answer(stream, "connect");
				byte[] head = new byte[4];
				while (open && Read(stream, head))
				{
					byte[] body = new byte[ReadInt(head, 0)];
					if (body.Length < 4 || !Read(stream, body)) break;
					int id = ReadInt(body, 0);
					if (!byId.TryGetValue(id, out Type type)) { Console.WriteLine("tcp <- unknown message id " + id); continue; }
					object msg = Serializer.NonGeneric.Deserialize(type, new MemoryStream(body, 4, body.Length - 4));
					lock (received) received.Add(new Request(type.Name, msg));
					Console.WriteLine("tcp <- " + type.Name);
					open = Answer(stream, type.Name);
				}
			}
			catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is SocketException) { }
			finally
			{
				lock (clients) clients.Remove(client);
				client.Close();
			}
		}

		/// <summary>Sends the replies listed for the request; false when the list says "drop".</summary>
		bool Answer(NetworkStream stream, string request)
		{
			if (!replies.TryGetValue(request, out var list)) return true;
			for (int i = 0; i < list.Count; i++)
			{
				var (type, fields) = list[i];
				if (type == null) { list.RemoveRange(0, i + 1); Console.WriteLine("tcp -- drop"); return false; }
				var body = new MemoryStream();
				body.Write(new byte[8], 0, 8);
				Serializer.NonGeneric.Serialize(body, Build(type, fields));
				byte[] frame = body.ToArray();
				WriteInt(frame, 0, frame.Length - 4);
				WriteInt(frame, 4, idOf[type]);
				stream.Write(frame, 0, frame.Length);
				Console.WriteLine("tcp -> " + type.Name);
			}
			return true;
		}

		static bool Read(Stream s, byte[] buf)
		{
			for (int got = 0, n; got < buf.Length; got += n)
				if ((n = s.Read(buf, got, buf.Length - got)) <= 0) return false;
			return true;
		}

		static int ReadInt(byte[] b, int i) => (b[i] << 24) | (b[i + 1] << 16) | (b[i + 2] << 8) | b[i + 3];

		static void WriteInt(byte[] b, int i, int v) { b[i] = (byte)(v >> 24); b[i + 1] = (byte)(v >> 16); b[i + 2] = (byte)(v >> 8); b[i + 3] = (byte)v; }

		public void Dispose()
		{
			listener.Stop();
			lock (clients) foreach (TcpClient c in clients) c.Close();
		}
	}
}
