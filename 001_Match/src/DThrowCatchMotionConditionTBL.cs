using System.Collections.Generic;
using UnityEngine;

//-- Desc : one row of DThrowCatchMotionConditionTBL (DThrowCatchFunc.SelectMotion): all its Count conditions must hold
//          for the row to pick Result, an id of DThrowCatchMotionInfoTBL.
public class DThrowCatchMotionCondition
{
	public int ID;
	public int Result;
	public int Count;
	public THROW_CATCH_CONDITION_TYPE[] ConditionType;
	public int[] ConditionParam;
}

//-- Desc : the conditions that choose the motion of a fielder receiving a throw, in order (the first matching row wins)
//          Row: ID,Result,Count,Type1,Param1,...,TypeCount,ParamCount (Type = THROW_CATCH_CONDITION_TYPE value)
public class DThrowCatchMotionConditionTBL : Singleton<DThrowCatchMotionConditionTBL>, ITable
{
	private List<DThrowCatchMotionCondition> listData = new List<DThrowCatchMotionCondition>();

	public override string ToString()
	{
		return string.Format("DThrowCatchMotionConditionTBL({0})", this.listData.Count);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "DThrowCatchMotionCondition");
	}

	public void Destroy()
	{
		this.listData.Clear();
	}

	private bool LoadData(string path, string file)
	{
		this.listData.Clear();

		TableReader reader = new TableReader();
		if (!reader.Open(path, file, false))
			return false;

		int version;
		reader.ReadVersion(out version);

		string[] words;
		while (reader.ReadLine(out words))
		{
			int index = 0;
			DThrowCatchMotionCondition data = new DThrowCatchMotionCondition();
			data.ID = int.Parse(words[index++]);
			data.Result = int.Parse(words[index++]);
			data.Count = int.Parse(words[index++]);

			if (data.Count < 0 || words.Length < index + data.Count * 2)
			{
				Debug.LogErrorFormat("[TBL] {0} : row({1}) has {2} conditions but {3} columns!", ToString(), data.ID, data.Count, words.Length);
				reader.Close();
				this.listData.Clear();
				return false;
			}

			data.ConditionType = new THROW_CATCH_CONDITION_TYPE[data.Count];
			data.ConditionParam = new int[data.Count];
			for (int i = 0; i < data.Count; ++i)
			{
				data.ConditionType[i] = (THROW_CATCH_CONDITION_TYPE)int.Parse(words[index++]);
				data.ConditionParam[i] = int.Parse(words[index++]);
			}

			this.listData.Add(data);
		}

		reader.Close();
		return true;
	}

	public static List<DThrowCatchMotionCondition> GetData()
	{
		return Singleton<DThrowCatchMotionConditionTBL>.Inst.listData;
	}
}
