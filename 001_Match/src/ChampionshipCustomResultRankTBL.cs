/*
 * Loads the prize-rate table, whose resultRate is a percent of the collected entry fees, into a
 * dictionary keyed by one long that packs championship type, cost option TID and rank type.
 * LoadData and GetData both build that key with MakeKey, so a lookup matches only the exact triple
 * read from a row; a miss logs an error and returns null.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChampionshipCustomResultRankData
{
	public enum RankType
	{
		None = 0,
		Winner = 1,
		Second = 2,
	}

	public int resultRate;	// percent of the collected entry fees
}

//============================================================================
// <filename="ChampionshipCustomResultRankTBL.cs">
// <summary> 커스텀 챔피언십 순위 상금 비율 (key : championship type, cost option, rank type) </summary>
// columns : TID, champType (ChampMode), costOptionTID, rankType, resultRate
//============================================================================
public class ChampionshipCustomResultRankTBL : Singleton<ChampionshipCustomResultRankTBL>, ITable
{
	private Dictionary<long, ChampionshipCustomResultRankData> dicData;

	public ChampionshipCustomResultRankTBL()
	{
		this.dicData = new Dictionary<long, ChampionshipCustomResultRankData>();
	}

	public override string ToString()
	{
		return string.Format("ChampionshipCustomResultRankTBL({0})", this.dicData.Count);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "ChampionshipCustomResultRank");
	}

	public void Destroy()
	{
		this.dicData.Clear();
	}

	private static long MakeKey(int champType, int costOptionTID, int rankType)
	{
		// champType sits from bit 40 up, costOptionTID as an unsigned 32-bit value in bits 8 to
		// 39, and rankType in the low 8 bits; for type 1, cost 3 and rank 2 this gives
		// 1099511627776 + 768 + 2 = 1099511628546. Only the low 8 bits of rankType are kept, so
		// 258 gives the same key as 2.
		return ((long)champType << 40) | ((long)(uint)costOptionTID << 8) | (long)(byte)rankType;
	}

	private bool LoadData(string path, string file)
	{
		this.dicData.Clear();

		TableReader tr = new TableReader();
		if (!tr.Open(path, file)) {
			return false;
		}
		int version;
		tr.ReadVersion(out version);

		string[] row;
		while (tr.ReadLine(out row)) {
			ChampionshipCustomResultRankData data = new ChampionshipCustomResultRankData();
			int index = 0;
			// Column 0, the TID, is skipped; rows are told apart only by the three key columns.
			index++;												// 0 : TID
			int champType = int.Parse(row[index++]);				// 1
			int costOptionTID = int.Parse(row[index++]);			// 2
			int rankType = int.Parse(row[index++]);				// 3
			data.resultRate = int.Parse(row[index++]);				// 4
			this.dicData[MakeKey(champType, costOptionTID, rankType)] = data;
		}
		tr.Close();
		return true;
	}

	public static ChampionshipCustomResultRankData GetData(int champType, int costOptionTID, ChampionshipCustomResultRankData.RankType rankType)
	{
		ChampionshipCustomResultRankData data = null;
		if (!Singleton<ChampionshipCustomResultRankTBL>.Inst.dicData.TryGetValue(MakeKey(champType, costOptionTID, (int)rankType), out data)) {
			Debug.LogErrorFormat("[TBL] {0} : type({1}) cost({2}) rank({3}) is not exists!", Singleton<ChampionshipCustomResultRankTBL>.Inst.ToString(), champType, costOptionTID, rankType);
		}
		return data;
	}
}
