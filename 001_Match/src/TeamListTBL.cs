/*
 * Loads the teams used in the league into a dictionary keyed by team TID. Each team refers to its
 * group TID, its ace players, and its away and home flag names. SetResourceData later attaches a
 * TeamResourceData to a team found by group TID.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class TeamListData
{
	public int teamTID;
	public int teamGroupTID;
	public int foundationYear;
	public int championshipCount;
	public int teamUniform;
	public int teamGround;
	public int acePitcherTID;
	public int aceBatterTID;

	public TeamGroupData teamGroupData;
	public TeamResourceData teamResourceData;
	/// <summary>
	/// Index 0 holds the away flag and index 1 the home flag. The write-only homeFlag and awayFlag
	/// properties set them.
	/// </summary>
	public string[] teamFlag = new string[2];

	public string homeFlag { set { this.teamFlag[1] = value; } }
	public string awayFlag { set { this.teamFlag[0] = value; } }
}

//============================================================================
// <filename="TeamListTBL.cs">
// <summary> 실제 리그에서 사용할 팀 목록 </summary>
// TeamGroupTBL 에 플레이어 데이터까지 생성하고 TeamGroupTBL 과 PlayerTBL 의 정보를 채워 이 테이블을 완성한다.                                                                   
//============================================================================
public class TeamListTBL : Singleton<TeamListTBL>, ITable
{
	private Dictionary<int, TeamListData> dicData; // key : teamTID

	/// <summary> </summary>
	public TeamListTBL()
	{
		this.dicData = new Dictionary<int, TeamListData>();
	}

	/// <summary> </summary>
	public override string ToString()
	{
		return string.Format("TeamListTBL({0})", this.dicData.Count);
	}

	/// <summary> </summary>
	public bool Initialize()
	{
		return this.LoadData("TBL", "TeamList");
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
			TeamListData data = new TeamListData();
			int index = 0;
			data.teamTID = int.Parse(row[index++]);
			data.teamGroupTID = int.Parse(row[index++]);
			data.foundationYear = int.Parse(row[index++]);
			data.championshipCount = int.Parse(row[index++]);
			data.teamUniform = int.Parse(row[index++]);
			data.teamGround = int.Parse(row[index++]);
			data.acePitcherTID = int.Parse(row[index++]);
			data.aceBatterTID = int.Parse(row[index++]);
			// The away flag column comes before the home flag column.
			data.awayFlag = row[index++];
			data.homeFlag = row[index++];
			this.AddData(data);
		}
		tr.Close();
		return true;
	}

	private void AddData(TeamListData data)
	{
		// A repeated team TID throws ArgumentException.
		this.dicData.Add(data.teamTID, data);
	}

	public static Dictionary<int, TeamListData> GetDicData()
	{
		return Singleton<TeamListTBL>.Inst.dicData;
	}

	/// <summary> TID 로 검색 </summary>
	public static TeamListData GetData(int TID)
	{
		// There is no guard for TID 0 here. Any unknown TID logs an error and returns null.
		TeamListData data = null;
		if (!Singleton<TeamListTBL>.Inst.dicData.TryGetValue(TID, out data)) {
			Debug.LogErrorFormat("[TBL] {0} : team({1}) is not exists!", Singleton<TeamListTBL>.Inst.ToString(), TID);
		}
		return data;
	}

	/// <summary>
	/// Updates only the first matching team met while enumerating the dictionary, then stops. Other
	/// teams with the same group TID keep their previous value, and with no match nothing changes.
	/// </summary>
	public static void SetResourceData(int teamGroupTID, TeamResourceData teamResourceData)
	{
		foreach (KeyValuePair<int, TeamListData> e in Singleton<TeamListTBL>.Inst.dicData) {
			if (e.Value.teamGroupTID == teamGroupTID) {
				e.Value.teamResourceData = teamResourceData;
				return;
			}
		}
	}
}
