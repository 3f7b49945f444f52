using System.Collections.Generic;
using UnityEngine;

// 그룹 리스트 : the rows of one table read by TableReader, grouped by a key (optional first line "Ver.N")
// The table's parser makes a row's data and names its key; the rows of a key keep the file order.
// Load adds to what the list holds (Clear first for a fresh load). ToString gives "name(rows)".
//==================================================================================================
public class GroupList<T>
{
	public delegate T RowParser(string[] row, out int key);

	private string name;
	private RowParser parser;
	private Dictionary<int, List<T>> dicData = new Dictionary<int, List<T>>();
	private int rowCount = 0;

	public GroupList(string name, RowParser parser)
	{
		this.name = name;
		this.parser = parser;
	}

	public override string ToString()
	{
		return string.Format("{0}({1})", name, rowCount);
	}

	public void Clear()
	{
		dicData.Clear();
		rowCount = 0;
	}

	public bool Load(string path, string file)
	{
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

			List<T> lst = null;
			if (!dicData.TryGetValue(key, out lst))
			{
				lst = new List<T>();
				dicData.Add(key, lst);
			}
			lst.Add(data);
			rowCount++;
		}

		reader.Close();
		return true;
	}

	//-- every group's list (to sort them after a load)
	public Dictionary<int, List<T>>.ValueCollection Lists
	{
		get { return dicData.Values; }
	}

	public bool TryGetList(int key, out List<T> lst)
	{
		return dicData.TryGetValue(key, out lst);
	}

	//-- the list of a key, else null with the error "[TBL] name(rows) : what(key) is not exists!"
	public List<T> GetList(int key, string what)
	{
		List<T> lst = null;
		if (!dicData.TryGetValue(key, out lst))
			Debug.LogErrorFormat("[TBL] {0} : " + what + "({1}) is not exists!", ToString(), key);
		return lst;
	}
}
