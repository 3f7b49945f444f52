// Stand-in for JSONObject (the Unity JSON helper class): plain builder of the JSON values the game writes, printed as compact JSON.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

/// <summary>
/// Only builds and prints JSON. Unlike the library, it has no constructor that parses a JSON string
/// and no field getters, so JSON text cannot be read back through this stub.
/// </summary>
public class JSONObject
{
	public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL, BAKED }

	public Type type = Type.NULL;
	public List<JSONObject> list;
	public List<string> keys;
	public string str;
	public double n;
	public long i;
	public bool useInt;
	public bool b;

	public JSONObject() { }
	public JSONObject(Type t)
	{
		type = t;
		if (t == Type.OBJECT) { list = new List<JSONObject>(); keys = new List<string>(); }
		else if (t == Type.ARRAY) list = new List<JSONObject>();
	}

	public bool IsArray { get { return type == Type.ARRAY; } }
	public bool isContainer { get { return type == Type.ARRAY || type == Type.OBJECT; } }
	public int Count { get { return list == null ? -1 : list.Count; } }

	public JSONObject this[int index] { get { return list != null && index >= 0 && index < list.Count ? list[index] : null; } }
	public JSONObject this[string key]
	{
		get
		{
			if (type != Type.OBJECT) return null;
			int at = keys.IndexOf(key);
			return at < 0 ? null : list[at];
		}
	}

	static JSONObject Of(string s) { return s == null ? new JSONObject() : new JSONObject { type = Type.STRING, str = s }; }
	static JSONObject Of(long v) { return new JSONObject { type = Type.NUMBER, i = v, n = v, useInt = true }; }
	static JSONObject Of(double v) { return new JSONObject { type = Type.NUMBER, n = v, i = (long)v }; }
	static JSONObject Of(bool v) { return new JSONObject { type = Type.BOOL, b = v }; }

	public void Add(int val) { Add(Of(val)); }
	/// <summary>
	/// A null item is stored here as a JSON null, and an object keeps its type, with the item's
	/// index as its key. The library instead skips a null and turns an object that is added to into
	/// an array.
	/// </summary>
	public void Add(JSONObject obj)
	{
		if (type != Type.ARRAY && type != Type.OBJECT) { type = Type.ARRAY; list = new List<JSONObject>(); }
		if (type == Type.OBJECT) { keys.Add(list.Count.ToString(CultureInfo.InvariantCulture)); }
		list.Add(obj ?? new JSONObject());
	}

	public void AddField(string name, string val) { AddField(name, Of(val)); }
	public void AddField(string name, int val) { AddField(name, Of(val)); }
	public void AddField(string name, long val) { AddField(name, Of(val)); }
	public void AddField(string name, float val) { AddField(name, Of((double)val)); }
	public void AddField(string name, bool val) { AddField(name, Of(val)); }
	public void AddField(string name, JSONObject obj)
	{
		if (type != Type.OBJECT)
		{
			// a null or array value turns into an object; array items keep their index as key
			List<JSONObject> items = list ?? new List<JSONObject>();
			type = Type.OBJECT;
			list = items;
			keys = new List<string>();
			for (int k = 0; k < items.Count; k++) keys.Add(k.ToString(CultureInfo.InvariantCulture));
		}
		keys.Add(name);
		list.Add(obj ?? new JSONObject());
	}

	public void SetField(string name, string val) { SetField(name, Of(val)); }
	public void SetField(string name, JSONObject obj)
	{
		int at = type == Type.OBJECT ? keys.IndexOf(name) : -1;
		if (at < 0) AddField(name, obj);
		else list[at] = obj ?? new JSONObject();
	}

	public override string ToString()
	{
		StringBuilder sb = new StringBuilder();
		Write(sb);
		return sb.ToString();
	}

	void Write(StringBuilder sb)
	{
		switch (type)
		{
			case Type.STRING: Quote(sb, str); break;
			case Type.BAKED: sb.Append(str); break;
			case Type.NUMBER:
				if (useInt) sb.Append(i.ToString(CultureInfo.InvariantCulture));
				else if (double.IsNaN(n) || double.IsInfinity(n)) sb.Append("null");
				else sb.Append(n.ToString("R", CultureInfo.InvariantCulture));
				break;
			case Type.BOOL: sb.Append(b ? "true" : "false"); break;
			case Type.OBJECT:
				sb.Append('{');
				for (int k = 0; k < list.Count; k++)
				{
					if (k > 0) sb.Append(',');
					Quote(sb, keys[k]);
					sb.Append(':');
					list[k].Write(sb);
				}
				sb.Append('}');
				break;
			case Type.ARRAY:
				sb.Append('[');
				for (int k = 0; k < list.Count; k++)
				{
					if (k > 0) sb.Append(',');
					list[k].Write(sb);
				}
				sb.Append(']');
				break;
			default: sb.Append("null"); break;
		}
	}

	static void Quote(StringBuilder sb, string s)
	{
		sb.Append('"');
		foreach (char c in s ?? "")
		{
			switch (c)
			{
				case '"': sb.Append("\\\""); break;
				case '\\': sb.Append("\\\\"); break;
				case '\n': sb.Append("\\n"); break;
				case '\r': sb.Append("\\r"); break;
				case '\t': sb.Append("\\t"); break;
				case '\b': sb.Append("\\b"); break;
				case '\f': sb.Append("\\f"); break;
				default:
					if (c < 0x20) sb.Append("\\u").Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
					else sb.Append(c);
					break;
			}
		}
		sb.Append('"');
	}
}
