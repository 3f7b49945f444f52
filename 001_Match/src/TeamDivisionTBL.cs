/*
 * Loads a two-column table that maps a team division number to a team TID, and returns the entry
 * for a given division.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
//--------------------------------------------
// 250만 예산 팀 구성 시 사용되는 팀 테이블
//--------------------------------------------
public class TeamDivisionData
{
	public int teamDivision;
	public int teamTID;
}

//============================================================================
// <filename="TeamDivisionTBL.cs">
// <summary> 팀 구성 테이블 </summary>
//============================================================================
public class TeamDivisionTBL : Singleton<TeamDivisionTBL>, ITable
{
	private Dictionary<int, TeamDivisionData> dicData;   // key : teamDivision

	/// <summary> </summary>
	public TeamDivisionTBL()
	{
		// The initial capacity of 2 only presizes the dictionary; it grows as more rows load.
		this.dicData = new Dictionary<int, TeamDivisionData>(2);
	}

	/// <summary> </summary>
	public override string ToString()
	{
		return string.Format("TeamDivisionTBL({0})", this.dicData.Count);
	}

	/// <summary> </summary>
	public bool Initialize()
	{
		return this.LoadData("TBL", "TeamDivision");
	}

	/// <summary> </summary>
	public void Destroy()
	{
		this.dicData.Clear();
	}

	/// <summary> </summary>
	private bool LoadData(string path, string file)
	{
		TableReader tr = new TableReader();
		if (!tr.Open(path, file)) {
			return false;
		}
		string[] row;
		while (tr.ReadLine(out row)) {
			TeamDivisionData data = new TeamDivisionData();
			int index = 0;
			data.teamDivision = int.Parse(row[index++]);
			data.teamTID = int.Parse(row[index++]);
			// The division is the key, so each division maps to exactly one team. A second row for
			// the same division throws ArgumentException.
			this.dicData.Add(data.teamDivision, data);
		}
		tr.Close();
		return true;
	}

	private void AddData(TeamDivisionData data)
	{

	}

	/// <summary> teamDivision 으로 검색 </summary>
	public static TeamDivisionData GetData(int teamDivision)
	{
		// Zero or negative divisions return null without logging. Positive values missing from the
		// table log an error and also return null.
		if (teamDivision <= 0) {
			return null;
		}
		TeamDivisionData data = null;
		if (!Singleton<TeamDivisionTBL>.Inst.dicData.TryGetValue(teamDivision, out data)) {
			Debug.LogErrorFormat("[TBL] {0} : team({1}) is not exists!", Singleton<TeamDivisionTBL>.Inst.ToString(), teamDivision);
		}
		return data;
	}
}
