using System;
using System.IO;
using System.Text;

// The beans' LoadData and the containers name DataInputStream from namespaces Data.Beans / Data.Containers without a using,
// so it lives in their parent namespace Data (the Beans_Ex files' `using Data.IO;` is met by Data/Namespaces.cs).
namespace Data
{
	/// <summary>
	/// Reads what java.io.DataOutputStream writes (big-endian): the config tables are rows of writeInt/writeUTF values in the
	/// order of each bean's LoadData.
	/// </summary>
	public class DataInputStream
	{
		private readonly Stream mStream;

		public DataInputStream(Stream stream)
		{
			mStream = stream;
		}

		/// <summary>Bytes left in the stream (the containers read rows until it is 0).</summary>
		public int Available()
		{
			return (int)Math.Min(int.MaxValue, mStream.Length - mStream.Position);
		}

		public int ReadInt()
		{
			byte[] b = ReadFully(4);
			return (b[0] << 24) | (b[1] << 16) | (b[2] << 8) | b[3];
		}

		/// <summary>Java's readUTF: an unsigned 2-byte length, then that many bytes of modified UTF-8
		/// (1 to 3 bytes a UTF-16 unit; U+0000 as C0 80, characters beyond U+FFFF as two encoded surrogates).</summary>
		public string ReadUTF()
		{
			byte[] l = ReadFully(2);
			int len = (l[0] << 8) | l[1];
			byte[] b = ReadFully(len);
			StringBuilder sb = new StringBuilder(len);
			int i = 0;
			while (i < len)
			{
				int c = b[i];
				if (c < 0x80)
				{
					sb.Append((char)c);
					i += 1;
				}
				else if ((c & 0xE0) == 0xC0 && i + 1 < len && (b[i + 1] & 0xC0) == 0x80)
				{
					sb.Append((char)(((c & 0x1F) << 6) | (b[i + 1] & 0x3F)));
					i += 2;
				}
				else if ((c & 0xF0) == 0xE0 && i + 2 < len && (b[i + 1] & 0xC0) == 0x80 && (b[i + 2] & 0xC0) == 0x80)
				{
					sb.Append((char)(((c & 0x0F) << 12) | ((b[i + 1] & 0x3F) << 6) | (b[i + 2] & 0x3F)));
					i += 3;
				}
				else
				{
					throw new FormatException("malformed modified UTF-8 at byte " + i + " of a " + len + "-byte string");
				}
			}
			return sb.ToString();
		}

		public void Close()
		{
			mStream.Close();
		}

		private byte[] ReadFully(int n)
		{
			byte[] b = new byte[n];
			int off = 0;
			while (off < n)
			{
				int r = mStream.Read(b, off, n - off);
				if (r <= 0)
				{
					throw new EndOfStreamException("config table ends inside a value");
				}
				off += r;
			}
			return b;
		}
	}
}
