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
		return this.LoadData();
	}

	/// <summary> </summary>
	public void Destroy()
	{
		this.dicData.Clear();
	}

	/// <summary> </summary>
	private bool LoadData()
	{
		return true;
	}

	private void AddData(TeamListData data)
	{
		this.dicData.Add(data.teamTID, data);
	}

	/// <summary> TID 로 검색 </summary>
	public static TeamListData GetData(int TID)
	{
		TeamListData data = null;
		if (!Singleton<TeamListTBL>.Inst.dicData.TryGetValue(TID, out data)) {
			Debug.LogErrorFormat("[TBL] {0} : team({1}) is not exists!", Singleton<TeamListTBL>.Inst.ToString(), TID);
		}
		return data;
	}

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
