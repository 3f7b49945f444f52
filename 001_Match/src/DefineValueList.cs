using System.Collections.Generic;
using UnityEngine;

// 정의값 리스트 : one value table keyed by an enum, read by TableReader
// Row: id,value   (with versioned, an optional first line "Ver.N"); a repeated id throws, as Dictionary.Add does.
// Load adds to what the list holds. A missing id gives default(T) with the error
// "[TBL] name(ids) : what(type) is not exists!". ToString gives "name(ids)".
//==================================================================================================
public class DefineValueList<T>
{
	public delegate T ValueParser(string text);

	private string name;
	private string what;
	private bool versioned;
	private ValueParser parser;
	private Dictionary<int, T> dicData = new Dictionary<int, T>();

	public DefineValueList(string name, string what, bool versioned, ValueParser parser)
	{
		this.name = name;
		this.what = what;
		this.versioned = versioned;
		this.parser = parser;
	}

	public override string ToString()
	{
		return string.Format("{0}({1})", name, dicData.Count);
	}

	public void Clear()
	{
		dicData.Clear();
	}

	public bool Load(string path, string file)
	{
		TableReader reader = new TableReader();
		if (false == reader.Open(path, file, false))
			return false;

		if (versioned)
		{
			int version;
			reader.ReadVersion(out version);
		}

		string[] buffer;
		while (reader.ReadLine(out buffer))
		{
			int id = int.Parse(buffer[0]);
			T value = parser(buffer[1]);
			dicData.Add(id, value);
		}

		reader.Close();
		return true;
	}

	//-- id : (int)type; type : the enum value itself, for the log
	public T GetValue<E>(int id, E type)
	{
		T value = default(T);
		if (false == dicData.TryGetValue(id, out value))
			Debug.LogErrorFormat("[TBL] {0} : " + what + "({1}) is not exists!", ToString(), type);
		return value;
	}
}
