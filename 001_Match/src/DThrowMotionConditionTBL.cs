using System.Collections.Generic;
using UnityEngine;

//-- Desc : one row of DThrowMotionConditionTBL (DThrowFunc.SelectMotion): all its Count conditions must hold for the
//          row to pick Result, or DoubleStepID when the throw takes the two-step motion; both are ids of DThrowMotionInfoTBL.
public class DThrowCondition
{
	public int ID;
	public int Result;
	public int DoubleStepID;
	public int Count;
	public THROW_CONDITION_TYPE[] ConditionType;
	public int[] ConditionParam;
}

//-- Desc : the conditions that choose a fielder's throwing motion, in order (the first matching row wins)
//          Row: ID,Result,DoubleStepID,Count,Type1,Param1,...,TypeCount,ParamCount (Type = THROW_CONDITION_TYPE value)
public class DThrowMotionConditionTBL : Singleton<DThrowMotionConditionTBL>, ITable
{
	private List<DThrowCondition> listData = new List<DThrowCondition>();

	public override string ToString()
	{
		return string.Format("DThrowMotionConditionTBL({0})", this.listData.Count);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "DThrowMotionCondition");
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
			DThrowCondition data = new DThrowCondition();
			data.ID = int.Parse(words[index++]);
			data.Result = int.Parse(words[index++]);
			data.DoubleStepID = int.Parse(words[index++]);
			data.Count = int.Parse(words[index++]);

			if (data.Count < 0 || words.Length < index + data.Count * 2)
			{
				Debug.LogErrorFormat("[TBL] {0} : row({1}) has {2} conditions but {3} columns!", ToString(), data.ID, data.Count, words.Length);
				reader.Close();
				this.listData.Clear();
				return false;
			}

			data.ConditionType = new THROW_CONDITION_TYPE[data.Count];
			data.ConditionParam = new int[data.Count];
			for (int i = 0; i < data.Count; ++i)
			{
				data.ConditionType[i] = (THROW_CONDITION_TYPE)int.Parse(words[index++]);
				data.ConditionParam[i] = int.Parse(words[index++]);
			}

			this.listData.Add(data);
		}

		reader.Close();
		return true;
	}

	public static List<DThrowCondition> GetData()
	{
		return Singleton<DThrowMotionConditionTBL>.Inst.listData;
	}
}
