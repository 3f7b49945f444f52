/*
 * Loads growth mission seasons into a list kept in file order and a dictionary keyed by season
 * TID, and both hold the same objects. Callers can walk the seasons in order, fetch one by index,
 * or fetch one by TID, and maxSeasonCount is the list's count.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mission
{
	public class MissionGrowGroupData
	{
		public int tID;		// season TID
		public int descID;	// string
	}

	//============================================================================
	// <filename="MissionGrowGroupTBL.cs">
	// <summary> 성장 미션 시즌 테이블 (in file order) </summary>
	// columns : tID, descID
	//============================================================================
	public class MissionGrowGroupTBL : Singleton<MissionGrowGroupTBL>, ITable
	{
		/// <summary>
		/// The list keeps every row, so with season TIDs 10, 20, 10 it has three entries and
		/// maxSeasonCount is 3, while the dictionary has two keys with 10 pointing to the third
		/// row.
		/// </summary>
		private List<MissionGrowGroupData> listData;
		private Dictionary<int, MissionGrowGroupData> dicData; // key : tID

		/// <summary> 시즌 수 </summary>
		public static int maxSeasonCount { get { return Singleton<MissionGrowGroupTBL>.Inst.listData.Count; } }

		public MissionGrowGroupTBL()
		{
			this.listData = new List<MissionGrowGroupData>();
			this.dicData = new Dictionary<int, MissionGrowGroupData>();
		}

		public override string ToString()
		{
			return string.Format("MissionGrowGroupTBL({0})", this.listData.Count);
		}

		public bool Initialize()
		{
			return this.LoadData("TBL", "MissionGrowGroup");
		}

		public void Destroy()
		{
			this.listData.Clear();
			this.dicData.Clear();
		}

		private bool LoadData(string path, string file)
		{
			// Destroy empties both collections, so they stay in step when the file is reloaded.
			this.Destroy();

			TableReader tr = new TableReader();
			if (!tr.Open(path, file)) {
				return false;
			}
			int version;
			tr.ReadVersion(out version);

			string[] row;
			while (tr.ReadLine(out row)) {
				MissionGrowGroupData data = new MissionGrowGroupData();
				int index = 0;
				data.tID = int.Parse(row[index++]);			// 0
				data.descID = int.Parse(row[index++]);		// 1
				this.listData.Add(data);
				this.dicData[data.tID] = data;
			}
			tr.Close();
			return true;
		}

		/// <summary> 시즌 목록 (file order) </summary>
		public static List<MissionGrowGroupData> GetList()
		{
			// Returns the table's own list rather than a copy, so a change made by a caller shows
			// in the table and in maxSeasonCount.
			return Singleton<MissionGrowGroupTBL>.Inst.listData;
		}

		/// <summary> 순서로 검색, 범위 밖이면 null </summary>
		public static MissionGrowGroupData GetDataByIndex(int index)
		{
			List<MissionGrowGroupData> lst = Singleton<MissionGrowGroupTBL>.Inst.listData;
			// With 3 seasons, indexes 0 to 2 return rows, while -1 or 3 return null without
			// logging, unlike GetDataByTID.
			if (index < 0 || lst.Count <= index) {
				return null;
			}
			return lst[index];
		}

		/// <summary> 시즌 TID 로 검색 </summary>
		public static MissionGrowGroupData GetDataByTID(int tID)
		{
			MissionGrowGroupData data = null;
			// An unknown season TID logs an error and returns null.
			if (!Singleton<MissionGrowGroupTBL>.Inst.dicData.TryGetValue(tID, out data)) {
				Debug.LogErrorFormat("[TBL] {0} : season({1}) is not exists!", Singleton<MissionGrowGroupTBL>.Inst.ToString(), tID);
			}
			return data;
		}
	}
}
