using System.Collections.Generic;
using UnityEngine;

// 키 리스트 : the rows of one table read by TableReader, by key and in file order (optional first line "Ver.N")
// The table's parser makes a row's data and names its key; a repeated key replaces the earlier data in the
// lookup but both stay in the list; with unique, a repeated key throws, as Dictionary.Add does.
// Load starts from empty. ToString gives "name(rows)".
//==================================================================================================
public class KeyedList<T> where T : class
{
	public delegate T RowParser(string[] row, out int key);

	private string name;
	private RowParser parser;
	private bool unique;
	private Dictionary<int, T> dicData = new Dictionary<int, T>();
	private List<T> lstData = new List<T>();

	public KeyedList(string name, RowParser parser, bool unique = false)
	{
		this.name = name;
		this.parser = parser;
		this.unique = unique;
	}

	//-- every row in file order
	public List<T> List
	{
		get { return lstData; }
	}

	public override string ToString()
	{
		return string.Format("{0}({1})", name, lstData.Count);
	}

	public void Clear()
	{
		dicData.Clear();
		lstData.Clear();
	}

	public bool Load(string path, string file)
	{
		Clear();

		TableReader reader = new TableReader();
		if (!reader.Open(path, file))
			return false;

		int version;
		reader.ReadVersion(out version);

		string[] row;
		while (reader.ReadLine(out row))
		{
			int key;
			T data = parser(row, out key);
			if (unique)
				dicData.Add(key, data);
			else
				dicData[key] = data;
			lstData.Add(data);
		}

		reader.Close();
		return true;
	}

	//-- the data of a key, else null with the error "[TBL] name(rows) : what(key) is not exists!"
	public T Get(int key, string what)
	{
		T data = null;
		if (!dicData.TryGetValue(key, out data))
			Debug.LogErrorFormat("[TBL] {0} : " + what + "({1}) is not exists!", ToString(), key);
		return data;
	}
}
