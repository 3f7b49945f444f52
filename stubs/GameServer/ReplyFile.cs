// Game-server stand-in (plain, not the real server): the payload of a reply or push, from replies/<NAME>.txt.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace GameServerStandIn
{
	/// <summary>
	/// One typed value a line, in wire order: <c>byte 3</c>, <c>bool true</c>, <c>i16</c>, <c>u16</c>, <c>i32</c>, <c>u32</c>, <c>i64</c>,
	/// <c>f32</c>, <c>f64</c>, <c>str TEXT</c> (uint16 character count + UTF-16LE), <c>stra TEXT</c> (uint16 byte count + ASCII).
	/// Blank lines and lines starting with # are skipped. <c>result N</c> sets the return code of an A_ reply (default 0 = OK);
	/// <c>push NAME</c> sends the packet NAME (payload NAME.txt) right after this one; <c>then NAME FILE</c>: once this one is sent,
	/// the reply or push NAME comes from FILE.txt (the server's state moved on); <c>room LAYOUT</c>: a match room's layout, of the
	/// mode whose reader takes it (the match-server role reads the room by it; default <c>quick</c>).
	/// </summary>
	public class ReplyFile
	{
		public ushort result;
		public byte[] payload = new byte[0];
		public readonly List<string> pushes = new List<string>();
		public readonly Dictionary<string, string> thens = new Dictionary<string, string>();
		public string room = "quick";

		/// <summary>Zero bytes enough that every count a handler reads is 0 (reading further gives 0 as well).</summary>
		public const int ZERO_PAYLOAD = 1024;

		public static ReplyFile Zero()
		{
			return new ReplyFile { payload = new byte[ZERO_PAYLOAD] };
		}

		public static ReplyFile Load(string path)
		{
			return Parse(File.ReadAllLines(path, Encoding.UTF8), path);
		}

		public static ReplyFile Parse(string[] lines, string source)
		{
			ReplyFile reply = new ReplyFile();
			MemoryStream stream = new MemoryStream();
			BinaryWriter w = new BinaryWriter(stream);
			for (int n = 0; n < lines.Length; n++)
			{
				string line = lines[n].Trim();
				if (line.Length == 0 || line.StartsWith("#"))
					continue;
				int space = line.IndexOf(' ');
				string type = (space < 0 ? line : line.Substring(0, space)).ToLowerInvariant();
				string value = space < 0 ? "" : line.Substring(space + 1);
				string num = value.Trim();
				CultureInfo ci = CultureInfo.InvariantCulture;
				try
				{
					switch (type)
					{
						case "result": reply.result = ushort.Parse(num, ci); break;
						case "push": reply.pushes.Add(num); break;
						case "room": reply.room = num; break;
						case "then": string[] then = num.Split((char[])null, StringSplitOptions.RemoveEmptyEntries); reply.thens[then[0]] = then[1]; break;
						case "byte": w.Write(byte.Parse(num, ci)); break;
						case "bool": w.Write((byte)(num == "1" || num.Equals("true", StringComparison.OrdinalIgnoreCase) ? 1 : 0)); break;
						case "i16": w.Write(short.Parse(num, ci)); break;
						case "u16": w.Write(ushort.Parse(num, ci)); break;
						case "i32": w.Write(int.Parse(num, ci)); break;
						case "u32": w.Write(uint.Parse(num, ci)); break;
						case "i64": w.Write(long.Parse(num, ci)); break;
						case "f32": w.Write(float.Parse(num, ci)); break;
						case "f64": w.Write(double.Parse(num, ci)); break;
						case "str":
							w.Write((ushort)value.Length);
							w.Write(Encoding.Unicode.GetBytes(value));
							break;
						case "stra":
							byte[] a = Encoding.ASCII.GetBytes(value);
							w.Write((ushort)a.Length);
							w.Write(a);
							break;
						default:
							throw new FormatException("unknown type '" + type + "'");
					}
				}
				catch (Exception e)
				{
					throw new FormatException(string.Format("{0}:{1}: {2}", source, n + 1, e.Message), e);
				}
			}
			w.Flush();
			reply.payload = stream.ToArray();
			return reply;
		}
	}
}
