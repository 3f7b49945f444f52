using UnityEngine;

// 열거형 값 리스트 : one value table keyed by an enum, read by TableReader
// Row: id,value   (optional first line "Ver.N"); id = the enum's numeric value, 0 <= id < count.
// Every id must be present once: an id out of range or repeated, or a missing id, fails the load
// and leaves the list empty. ToString gives "name(rows)", as the table's own ToString did.
//==================================================================================================
public class EnumValueList
{
	private string name;
	private float[] data;
	private int rowCount = 0;

	//-- count : the enum's number of ids (its Max)
	public EnumValueList(string name, int count)
	{
		this.name = name;
		data = new float[count];
	}

	public override string ToString()
	{
		return string.Format("{0}({1})", name, rowCount);
	}

	public void Clear()
	{
		System.Array.Clear(data, 0, data.Length);
		rowCount = 0;
	}

	public bool Load(string path, string file)
	{
		Clear();

		TableReader reader = new TableReader();
		if (!reader.Open(path, file, false))
			return false;

		int version;
		reader.ReadVersion(out version);

		bool[] loaded = new bool[data.Length];
		string[] words;
		while (reader.ReadLine(out words))
		{
			int id = int.Parse(words[0]);
			if (id < 0 || data.Length <= id || loaded[id])
			{
				Debug.LogErrorFormat("[TBL] {0} : row({1}) is out of range or repeated!", ToString(), id);
				reader.Close();
				Clear();
				return false;
			}
			data[id] = float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture);
			loaded[id] = true;
			rowCount++;
		}

		reader.Close();

		if (rowCount != data.Length)
		{
			Debug.LogErrorFormat("[TBL] {0} : {1} rows, {2} expected!", ToString(), rowCount, data.Length);
			Clear();
			return false;
		}
		return true;
	}

	//-- id : (int)type; type : the enum value itself, for the log
	public float GetValue<T>(int id, T type)
	{
		if (id < 0 || data.Length <= id)
		{
			Debug.LogErrorFormat("[TBL] {0} : type({1}) find failed!", ToString(), type);
			return 0;
		}
		return data[id];
	}
}
