// Stand-in for the Unity player (the host program): it does what the startup scene and the player loop would do,
// creating the start object with Main on it and running frames (1/30 s of game time each), and obeys text commands:
// frames N | screen | click NAME | drag FROM TO | slide NAME VALUE | type NAME TEXT | wait N TEXT (frames until the screen shows TEXT, at most N; prints
// "wait: ok" or "wait: timeout") | echo TEXT (prints TEXT: a marker for programs that drive the player) | quit.
// NAME#K is the K-th (from 1) active match of NAME in screen order. Tests drive the same class in-process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityPlayer
{
	public class Player
	{
		public const float FrameTime = 1f / 30f;
		public readonly TextWriter Out;

		public Player(string dataPath, string persistentPath, TextWriter output = null)
		{
			Out = output ?? Console.Out;
			Directory.CreateDirectory(persistentPath);
			// the platform that Application.platform reports: UNITY_PLATFORM (a RuntimePlatform name, e.g. IPhonePlayer), else LinuxPlayer
			Engine.Init(Path.GetFullPath(dataPath), Path.GetFullPath(persistentPath),
				Enum.TryParse(Environment.GetEnvironmentVariable("UNITY_PLATFORM"), out RuntimePlatform platform) ? platform : RuntimePlatform.LinuxPlayer);
			new GameObject("Main").AddComponent<Main>();
		}

		// Runs n frames, paced at the game's frame rate so that sockets and downloads get real time.
		public void Frames(int n)
		{
			for (int i = 0; i < n && !Application.quitRequested; i++)
			{
				var start = DateTime.UtcNow;
				Engine.Frame();
				var left = TimeSpan.FromSeconds(FrameTime) - (DateTime.UtcNow - start);
				if (left > TimeSpan.Zero) Thread.Sleep(left);
			}
		}

		// Runs frames until the open UI shows `text` (in a name or a widget's text), at most maxFrames; true if it did.
		public bool FramesUntil(string text, int maxFrames = 900)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (ScreenText().Contains(text)) return true;
				Frames(1);
			}
			return ScreenText().Contains(text);
		}

		public string ScreenText()
		{
			var sb = new StringBuilder();
			foreach (var root in Engine.Roots.ToList())
				Print(root.transform, 0, sb);
			return sb.ToString();
		}

		static bool IsUI(Transform t)
		{
			return t is RectTransform || t.GetComponentInChildren<RectTransform>(true) != null;
		}

		static void Print(Transform t, int depth, StringBuilder sb)
		{
			if (t == null || !t.gameObject.activeSelf || t.gameObject.hideFlags != HideFlags.None || !IsUI(t)) return;
			sb.Append(new string(' ', depth * 2)).Append(t.name);
			var go = t.gameObject;
			var input = go.GetComponent<InputField>();
			var text = go.GetComponent<Text>();
			var image = go.GetComponent<Image>();
			var raw = go.GetComponent<RawImage>();
			var toggle = go.GetComponent<Toggle>();
			var slider = go.GetComponent<Slider>();
			if (input != null) sb.Append(" [").Append(input.text).Append(']');
			else if (text != null) sb.Append(" \"").Append(text.text).Append('"');
			if (image != null && image.sprite != null) sb.Append(" <").Append(image.sprite.name).Append('>');
			if (raw != null && raw.texture != null) sb.Append(" <").Append(raw.texture.name).Append('>');
			if (toggle != null) sb.Append(toggle.isOn ? " (on)" : " (off)");
			if (slider != null) sb.Append(" =").Append(slider.value);
			sb.Append('\n');
			for (int i = 0; i < t.childCount; i++) Print(t.GetChild(i), depth + 1, sb);
		}

		// The first active GameObject whose name, or path ending, is `name`; `name#K` the K-th such (from 1).
		public GameObject Find(string name)
		{
			int k = 1, hash = name.LastIndexOf('#');
			if (hash > 0 && int.TryParse(name.Substring(hash + 1), out k)) name = name.Substring(0, hash);
			else k = 1;
			foreach (var root in Engine.Roots.ToList())
			{
				var found = Find(root.transform, name, "", ref k);
				if (found != null) return found;
			}
			return null;
		}

		static GameObject Find(Transform t, string name, string parentPath, ref int k)
		{
			if (!t.gameObject.activeSelf) return null;
			string path = parentPath.Length == 0 ? t.name : parentPath + "/" + t.name;
			if ((t.name == name || path.EndsWith("/" + name)) && --k == 0) return t.gameObject;
			for (int i = 0; i < t.childCount; i++)
			{
				var found = Find(t.GetChild(i), name, path, ref k);
				if (found != null) return found;
			}
			return null;
		}

		public bool Click(string name)
		{
			var go = Find(name);
			if (go == null) { Out.WriteLine("no active object " + name); return false; }
			var data = new PointerEventData(EventSystem.current) { position = Vector2.zero, pointerPress = go };
			ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerDownHandler);
			ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerUpHandler);
			ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerClickHandler);
			Engine.Press(go);
			return true;
		}

		// Drags FROM onto TO as a pointer would: begin-drag and drag on FROM, drop on TO, end-drag on FROM.
		public bool Drag(string from, string to)
		{
			var src = Find(from);
			if (src == null) { Out.WriteLine("no active object " + from); return false; }
			var data = new PointerEventData(EventSystem.current) { position = Vector2.zero, pointerDrag = src, pointerPress = src };
			ExecuteEvents.ExecuteHierarchy(src, data, ExecuteEvents.pointerDownHandler);
			ExecuteEvents.ExecuteHierarchy(src, data, ExecuteEvents.beginDragHandler);
			ExecuteEvents.ExecuteHierarchy(src, data, ExecuteEvents.dragHandler);
			// TO is looked up once the drag is on: games show drop areas only while something is dragged.
			var dst = Find(to);
			data.pointerEnter = dst;
			if (dst != null) ExecuteEvents.ExecuteHierarchy(dst, data, ExecuteEvents.dropHandler);
			ExecuteEvents.ExecuteHierarchy(src, data, ExecuteEvents.endDragHandler);
			ExecuteEvents.ExecuteHierarchy(src, data, ExecuteEvents.pointerUpHandler);
			if (dst == null) Out.WriteLine("no active object " + to);
			return dst != null;
		}

		// Moves an active Slider to VALUE, as dragging its handle would.
		public bool Slide(string name, float value)
		{
			var go = Find(name);
			var slider = go != null ? go.GetComponent<Slider>() : null;
			if (slider == null) { Out.WriteLine("no active slider " + name); return false; }
			slider.value = value;
			return true;
		}

		public bool Type(string name, string text)
		{
			var go = Find(name);
			var input = go != null ? go.GetComponent<InputField>() : null;
			if (input == null) { Out.WriteLine("no active input field " + name); return false; }
			input.text = text;
			input.onEndEdit.Invoke(text);
			return true;
		}

		// Obeys one command line; false when the player should stop.
		public bool Command(string line)
		{
			var parts = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 0) return true;
			switch (parts[0])
			{
				case "frames": Frames(parts.Length > 1 ? int.Parse(parts[1]) : 1); break;
				case "screen": Out.Write(ScreenText()); break;
				case "click": if (parts.Length > 1) Click(line.Trim().Substring(6).Trim()); break;
				case "type": if (parts.Length > 1) Type(parts[1], parts.Length > 2 ? parts[2] : ""); break;
				case "wait": if (parts.Length > 2) Out.WriteLine(FramesUntil(parts[2], int.Parse(parts[1])) ? "wait: ok" : "wait: timeout"); break;
				case "drag": if (parts.Length > 2) Drag(parts[1], parts[2]); break;
				case "slide": if (parts.Length > 2) Slide(parts[1], float.Parse(parts[2], System.Globalization.CultureInfo.InvariantCulture)); break;
				case "echo": Out.WriteLine(line.Trim().Substring(4).Trim()); break;
				case "quit": return false;
				default: Out.WriteLine("commands: frames N | screen | click NAME | drag FROM TO | slide NAME VALUE | type NAME TEXT | wait N TEXT | echo TEXT | quit"); break;
			}
			return !Application.quitRequested;
		}

		public static int Main(string[] args)
		{
			string repo = FindRepo();
			string data = args.Length > 0 ? args[0] : Path.Combine(repo, "src/GameData/Data");
			string persistent = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "unityplayer-persistent");
			var player = new Player(data, persistent);
			player.Frames(1);
			string line;
			while ((line = Console.ReadLine()) != null)
				if (!player.Command(line)) break;
			return 0;
		}

		static string FindRepo()
		{
			var dir = new DirectoryInfo(AppContext.BaseDirectory);
			while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "src/GameData"))) dir = dir.Parent;
			return dir != null ? dir.FullName : Directory.GetCurrentDirectory();
		}
	}
}
