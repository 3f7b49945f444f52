using System.Collections.Generic;
using UnityEngine;

//-- Desc : one game situation the AI checks (steals, pinch hitters / runners / fielders): Any (-1) in a field matches
//          every value; scoreUnit (the score difference seen from the attacking side) must lie in scoreUnitMin..scoreUnitMax.
public class AISituationData
{
	public int id;
	public BaseRunnerState runnerState;
	public ballCountType outCount;
	public ballCountType ballCount;
	public ballCountType strikeCount;
	public ScoreType scoreType;
	public int scoreUnitMin;
	public int scoreUnitMax;
}

//-- Desc : the AI situations by id, in file order for the first-match search (put the specific rows before the general ones)
//          Row: id,runnerState,outCount,ballCount,strikeCount,scoreType,scoreUnitMin,scoreUnitMax (-1 = Any)
public class AISituationTBL : Singleton<AISituationTBL>, ITable
{
	private Dictionary<int, AISituationData> dicData = new Dictionary<int, AISituationData>();
	private List<AISituationData> listData = new List<AISituationData>();

	public override string ToString()
	{
		return string.Format("AISituationTBL({0})", this.listData.Count);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "AISituation");
	}

	public void Destroy()
	{
		this.dicData.Clear();
		this.listData.Clear();
	}

	private bool LoadData(string path, string file)
	{
		Destroy();

		TableReader reader = new TableReader();
		if (!reader.Open(path, file, false))
			return false;

		int version;
		reader.ReadVersion(out version);

		string[] words;
		while (reader.ReadLine(out words))
		{
			int index = 0;
			AISituationData data = new AISituationData();
			data.id = int.Parse(words[index++]);
			data.runnerState = (BaseRunnerState)int.Parse(words[index++]);
			data.outCount = (ballCountType)int.Parse(words[index++]);
			data.ballCount = (ballCountType)int.Parse(words[index++]);
			data.strikeCount = (ballCountType)int.Parse(words[index++]);
			data.scoreType = (ScoreType)int.Parse(words[index++]);
			data.scoreUnitMin = int.Parse(words[index++]);
			data.scoreUnitMax = int.Parse(words[index++]);

			this.dicData.Add(data.id, data);
			this.listData.Add(data);
		}

		reader.Close();
		return true;
	}

	public static AISituationData GetData(int id)
	{
		AISituationData data = null;
		if (!Singleton<AISituationTBL>.Inst.dicData.TryGetValue(id, out data))
		{
			Debug.LogErrorFormat("[TBL] {0} : situation({1}) is not exists!", Singleton<AISituationTBL>.Inst.ToString(), id);
		}
		return data;
	}

	/// <summary> The first situation (file order) that matches; null when none does. </summary>
	public static AISituationData GetData(BaseRunnerState runnerState, int outCount, int ballCount, int strikeCount, int scoreType, int scoreUnit)
	{
		foreach (AISituationData data in Singleton<AISituationTBL>.Inst.listData)
		{
			if (data.runnerState != BaseRunnerState.Any && data.runnerState != runnerState) continue;
			if (data.outCount != ballCountType.Any && (int)data.outCount != outCount) continue;
			if (data.ballCount != ballCountType.Any && (int)data.ballCount != ballCount) continue;
			if (data.strikeCount != ballCountType.Any && (int)data.strikeCount != strikeCount) continue;
			if (data.scoreType != ScoreType.Any && (int)data.scoreType != scoreType) continue;
			if (scoreUnit < data.scoreUnitMin || data.scoreUnitMax < scoreUnit) continue;
			return data;
		}
		return null;
	}
}
