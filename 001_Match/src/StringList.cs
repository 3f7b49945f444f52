using System.Collections.Generic;
using UnityEngine;

// 스트링 리스트 : one text table read by TableReader
// Row: id,text(contryType 0),text(contryType 1)   (optional first line "Ver.N")
// contryType selects the text column; a missing or empty column falls back to contryType 0.
// Text is not quoted, so it holds no ','; "\n" (two characters) stands for a line break.
//==================================================================================================
public class StringList
{
	private string name;
	private Dictionary<int, string[]> dicData = new Dictionary<int, string[]>();

	public StringList(string name, bool res)
	{
		this.name = name;
	}

	public override string ToString()
	{
		return string.Format("{0}({1})", name, dicData.Count);
	}

	public void Clear()
	{
		dicData.Clear();
	}

	//-- res : from the Resources folder TBL, else through the asset manager's tables
	public bool Load(string file, bool res)
	{
		TableReader reader = new TableReader();
		if (false == (res ? reader.Open("TBL/" + file, true) : reader.Open("TBL", file, false)))
			return false;

		int version;
		reader.ReadVersion(out version);

		string[] buffer;
		while (reader.ReadLine(out buffer))
		{
			int id = int.Parse(buffer[0]);
			if (dicData.ContainsKey(id))
			{
				Debug.LogErrorFormat("[TBL] {0} : string({1}) is duplicated!", ToString(), id);
				continue;
			}

			string[] texts = new string[buffer.Length - 1];
			for (int i = 1; i < buffer.Length; i++)
				texts[i - 1] = buffer[i].Replace("\\n", "\n");
			dicData.Add(id, texts);
		}

		reader.Close();
		return true;
	}

	public string GetString(int id, int contryType = 0)
	{
		string[] texts;
		if (false == dicData.TryGetValue(id, out texts))
			return null;

		if (0 <= contryType && contryType < texts.Length && false == string.IsNullOrEmpty(texts[contryType]))
			return texts[contryType];
		return texts.Length > 0 ? texts[0] : null;
	}
}
