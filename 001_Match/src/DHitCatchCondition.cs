using System.Collections.Generic;
using UnityEngine;

//-- Desc : one row of a DHitCatchMotion_* table (DHitCatchFunc.CheckCondition): all its Count conditions must hold for
//          the row to pick Result, an id of DHitCatchMotionInfoTBL.
//          Row: ID,Result,Count,Type1,Param1,...,TypeCount,ParamCount (Type = HIT_CATCH_CONDITION_TYPE value)
public class DHitCatchCondition
{
	public int ID;
	public int Result;
	public int Count;
	public HIT_CATCH_CONDITION_TYPE[] ConditionType;
	public int[] ConditionParam;

	/// <summary>
	/// Reads every row of one condition table into list, in file order (the first matching row wins).
	/// False when the file cannot be opened or a row has fewer columns than its Count needs.
	/// </summary>
	public static bool Load(string path, string file, List<DHitCatchCondition> list)
	{
		list.Clear();

		TableReader reader = new TableReader();
		if (!reader.Open(path, file, false))
			return false;

		int version;
		reader.ReadVersion(out version);

		string[] words;
		while (reader.ReadLine(out words))
		{
			int index = 0;
			DHitCatchCondition data = new DHitCatchCondition();
			data.ID = int.Parse(words[index++]);
			data.Result = int.Parse(words[index++]);
			data.Count = int.Parse(words[index++]);

			if (data.Count < 0 || words.Length < index + data.Count * 2)
			{
				Debug.LogErrorFormat("[TBL] {0} : row({1}) has {2} conditions but {3} columns!", file, data.ID, data.Count, words.Length);
				reader.Close();
				list.Clear();
				return false;
			}

			data.ConditionType = new HIT_CATCH_CONDITION_TYPE[data.Count];
			data.ConditionParam = new int[data.Count];
			for (int i = 0; i < data.Count; ++i)
			{
				data.ConditionType[i] = (HIT_CATCH_CONDITION_TYPE)int.Parse(words[index++]);
				data.ConditionParam[i] = int.Parse(words[index++]);
			}

			list.Add(data);
		}

		reader.Close();
		return true;
	}
}
