/*
 * Loads team group entries and keeps them in three ways: by group number in a dictionary, in file
 * order in a list, and as distinct division values in order of first appearance. LoadData sends
 * every row through AddData so the three collections stay in step. The static getters return these
 * live collections, not copies.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;
//--------------------------------------------
// 250만 예산 팀 구성 및 자유선발 시 사용되는 팀정보 테이블
//--------------------------------------------
public class TeamGroupData
{
    public int teamGroupNo;
    public int teamNameFullNo;
    public int teamNameShortNo;
    public int teamMainColorTID;
    public int teamSubColorTID;
    public int teamSymbolColorTID;
    public int teamDivision;
}

//============================================================================
// <filename="TeamGroupTBL.cs">
// <summary> 팀 구성(내팀 뽑기) 테이블 </summary>
//============================================================================
public class TeamGroupTBL : Singleton<TeamGroupTBL>, ITable
{
	private Dictionary<int, TeamGroupData> dicData; // key : teamGroupTID
	private List<TeamGroupData> lstData;
	/// <summary>
	/// Holds each teamDivision value once. For example, rows with divisions 1, 2, 1 give [1, 2].
	/// </summary>
	private List<int>           lstLeagueIDs; // 있는 리그
	/// <summary> </summary>
	public TeamGroupTBL()
	{
        this.dicData = new Dictionary<int, TeamGroupData>(36);   // 팀 목표는 36팀.
        this.lstData = new List<TeamGroupData>(36);              // 팀 목표는 36팀.
        this.lstLeagueIDs = new List<int>(2);
    }

	/// <summary> </summary>
	public override string ToString()
	{
		return string.Format("TeamGroupTBL({0},{1})", this.dicData.Count, this.lstLeagueIDs.Count);
	}

	/// <summary> </summary>
	public bool Initialize()
	{
		return this.LoadData("TBL", "TeamGroup");
	}

	/// <summary> </summary>
	public void Destroy()
	{
		this.dicData.Clear();
        this.lstData.Clear();
		this.lstLeagueIDs.Clear();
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
			TeamGroupData data = new TeamGroupData();
			int index = 0;
            data.teamGroupNo = int.Parse(row[index++]);
            data.teamNameFullNo = int.Parse(row[index++]);
            data.teamNameShortNo = int.Parse(row[index++]);
            data.teamMainColorTID = int.Parse(row[index++]);
            data.teamSubColorTID = int.Parse(row[index++]);
            data.teamSymbolColorTID = int.Parse(row[index++]);
            data.teamDivision = int.Parse(row[index++]);
            // If the group number repeats, dicData.Add throws before the list is touched, so the
            // collections do not diverge on that row.
            this.AddData(data);
		}
		tr.Close();
		return true;
	}

	private void AddData(TeamGroupData data)
	{
		this.dicData.Add(data.teamGroupNo, data);
		this.lstData.Add(data);
		if (!this.lstLeagueIDs.Contains(data.teamDivision)) {
			this.lstLeagueIDs.Add(data.teamDivision);
		}
	}

	/// <summary> teamGroup TID 로 검색 </summary>
	public static TeamGroupData GetData(int teamGroupTID)
	{
		// Zero or negative TIDs return null silently. Unknown positive ones log an error and
		// return null.
		if (teamGroupTID <= 0) {
			return null;
		}
		TeamGroupData data = null;
		if (!Singleton<TeamGroupTBL>.Inst.dicData.TryGetValue(teamGroupTID, out data)) {
			Debug.LogErrorFormat("[TBL] {0} : team({1}) is not exists!", Singleton<TeamGroupTBL>.Inst.ToString(), teamGroupTID);
		}
		return data;
	}

	public static Dictionary<int, TeamGroupData> GetData()
	{
		return Singleton<TeamGroupTBL>.Inst.dicData;
	}

	public static List<TeamGroupData> GetListData()
	{
        return Singleton<TeamGroupTBL>.Inst.lstData;
	}

	public static List<int> GetLeagueIDs()
	{
		return Singleton<TeamGroupTBL>.Inst.lstLeagueIDs;
	}

	public static int GetRandomKey()
	{
		// Copies the keys into a list and picks one uniformly. Random.Range with int arguments
		// excludes the upper bound, so the index runs from 0 to Count − 1. With an empty table the
		// index is 0 and list[0] throws ArgumentOutOfRangeException.
		List<int> list = new List<int>();
		foreach (KeyValuePair<int, TeamGroupData> e in Singleton<TeamGroupTBL>.Inst.dicData) {
			list.Add(e.Key);
		}

		int randomKey = UnityEngine.Random.Range(0, list.Count);
		return list[randomKey];
	}
}
