/*
 * Reads the UI setting table into a dictionary from TID to ChallengeUISettingData, which holds
 * only the string ID for the weekly point name, and serves lookups with the static GetData on the
 * singleton. A TID that was not loaded, including every TID before Initialize or after Destroy,
 * logs an error and gives null, so callers must check the result.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChallengeUISettingData
{
	public int pointStringTID;	// string : name of the weekly point
}

//============================================================================
// <filename="ChallengeUISettingTBL.cs">
// <summary> 챌린지 UI 설정 테이블 (key : uiSettingTID) </summary>
// columns : TID, pointStringTID
//============================================================================
public class ChallengeUISettingTBL : Singleton<ChallengeUISettingTBL>, ITable
{
	private Dictionary<int, ChallengeUISettingData> dicData;

	public ChallengeUISettingTBL()
	{
		this.dicData = new Dictionary<int, ChallengeUISettingData>();
	}

	public override string ToString()
	{
		return string.Format("ChallengeUISettingTBL({0})", this.dicData.Count);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "ChallengeUISetting");
	}

	public void Destroy()
	{
		this.dicData.Clear();
	}

	private bool LoadData(string path, string file)
	{
		// Cleared before opening, so a failed Open leaves the table empty rather than holding old
		// rows.
		this.dicData.Clear();

		TableReader tr = new TableReader();
		if (!tr.Open(path, file)) {
			return false;
		}
		int version;
		tr.ReadVersion(out version);

		string[] row;
		while (tr.ReadLine(out row)) {
			ChallengeUISettingData data = new ChallengeUISettingData();
			int index = 0;
			int TID = int.Parse(row[index++]);					// 0
			data.pointStringTID = int.Parse(row[index++]);		// 1
			// A repeated TID overwrites the earlier row instead of throwing.
			this.dicData[TID] = data;
		}
		tr.Close();
		return true;
	}

	/// <summary> TID 로 검색 </summary>
	public static ChallengeUISettingData GetData(int TID)
	{
		ChallengeUISettingData data = null;
		if (!Singleton<ChallengeUISettingTBL>.Inst.dicData.TryGetValue(TID, out data)) {
			Debug.LogErrorFormat("[TBL] {0} : setting({1}) is not exists!", Singleton<ChallengeUISettingTBL>.Inst.ToString(), TID);
		}
		return data;
	}
}
