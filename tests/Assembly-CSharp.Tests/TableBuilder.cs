using System;
using System.Collections.Generic;
using System.IO;

namespace GameTests
{
	/// <summary>
	/// Builds the game's config tables (the "&lt;Bean&gt;.bytes" files that ConfLoader hands to the containers) from text.
	/// One tab-separated file "&lt;Bean&gt;.txt" a table. Its first line names the columns as "name:int" or "name:utf",
	/// in the order in which the bean's LoadData reads them (ReadInt / ReadUTF); each further line is a row, one cell a column.
	/// Cells are taken as they are (the game itself turns a literal \n in texts into a line break); empty lines and lines
	/// starting with '#' are skipped. A row is written as java.io.DataOutputStream would: writeInt big-endian, writeUTF as
	/// an unsigned 2-byte length and modified UTF-8.
	/// </summary>
	public static class TableBuilder
	{
		/// <summary>
		/// Each "&lt;Bean&gt;.txt" becomes "&lt;Bean&gt;.bytes" in outDir, overwriting a file of
		/// that name. Files with other extensions are ignored.
		/// </summary>
		public static void Build(string txtDir, string outDir)
		{
			Directory.CreateDirectory(outDir);
			foreach (string txt in Directory.GetFiles(txtDir, "*.txt"))
			{
				File.WriteAllBytes(Path.Combine(outDir, Path.GetFileNameWithoutExtension(txt) + ".bytes"), BuildTable(txt));
			}
		}

		public static byte[] BuildTable(string txtFile)
		{
			// The first line that is neither empty nor a '#' comment is the header. A file that
			// holds only a header gives an empty table.
			string[] lines = File.ReadAllLines(txtFile);
			bool[] isInt = null;
			MemoryStream output = new MemoryStream();
			for (int n = 0; n < lines.Length; n++)
			{
				string line = lines[n];
				if (line.Length == 0 || line.StartsWith("#"))
				{
					continue;
				}
				string[] cells = line.Split('\t');
				string where = txtFile + " line " + (n + 1);
				if (isInt == null)
				{
					isInt = new bool[cells.Length];
					for (int i = 0; i < cells.Length; i++)
					{
						// Only the text after the last ':' is the type, so a column name may
						// itself contain ':'. A cell with no ':' at all is taken whole as its
						// type, so a bare "int" passes.
						string type = cells[i].Substring(cells[i].LastIndexOf(':') + 1);
						if (type != "int" && type != "utf")
						{
							throw new FormatException(where + ": column '" + cells[i] + "' must end in :int or :utf");
						}
						isInt[i] = type == "int";
					}
					continue;
				}
				// Split keeps empty cells, so a trailing tab makes one cell more than the header
				// and is refused here.
				if (cells.Length != isInt.Length)
				{
					throw new FormatException(where + ": " + cells.Length + " cells, the header has " + isInt.Length);
				}
				for (int i = 0; i < cells.Length; i++)
				{
					if (isInt[i])
					{
						if (!int.TryParse(cells[i], out int v))
						{
							throw new FormatException(where + ": column " + (i + 1) + " is not an int: '" + cells[i] + "'");
						}
						// The int is written big-endian, most significant byte first. For example,
						// 140000 (0x000222E0) is written as 00 02 22 E0.
						output.Write(new byte[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }, 0, 4);
					}
					else
					{
						WriteUTF(output, cells[i], where);
					}
				}
			}
			return output.ToArray();
		}

		private static void WriteUTF(Stream output, string s, string where)
		{
			List<byte> b = new List<byte>();
			foreach (char c in s)
			{
				// Char 0 is kept out of the one-byte branch and falls to the two-byte one as C0
				// 80, which is the modified UTF-8 form.
				if (c >= 1 && c <= 0x7F)
				{
					b.Add((byte)c);
				}
				else if (c <= 0x7FF)
				{
					b.Add((byte)(0xC0 | (c >> 6)));
					b.Add((byte)(0x80 | (c & 0x3F)));
				}
				else
				{
					// Each UTF-16 unit is encoded on its own, so a surrogate pair takes 3 + 3
					// bytes instead of UTF-8's 4.
					b.Add((byte)(0xE0 | (c >> 12)));
					b.Add((byte)(0x80 | ((c >> 6) & 0x3F)));
					b.Add((byte)(0x80 | (c & 0x3F)));
				}
			}
			// The limit counts encoded bytes, not chars. For example, 30000 chars of three bytes
			// each come to 90000 and are refused.
			if (b.Count > 0xFFFF)
			{
				throw new FormatException(where + ": a text cell is longer than 65535 bytes");
			}
			output.WriteByte((byte)(b.Count >> 8));
			output.WriteByte((byte)b.Count);
			output.Write(b.ToArray(), 0, b.Count);
		}
	}
}
