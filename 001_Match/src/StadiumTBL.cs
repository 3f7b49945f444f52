/*
 * Loads the stadium table, one StadiumData per row with its info, display paths and lens flare
 * paths. Each entry is indexed both by TID in a dictionary and in file order in a list. The two
 * collections hold the same objects, so a change made through one is visible through the other.
 * Lookups by TID use the dictionary, while GetFirstUsedData walks the list to respect file order.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;

public class StadiumDisplayData
{
	public string HRFlashPath;
	public string HRFirePath;
	public string displayPath;
	public string timePath;
}

public class StadiumLensFlareData
{
	public string path_day;
	public string path_night;
	public int changeInning;

	/// <summary>
	/// A path counts as absent when it is "0", empty or "-". isValid is true when either the day or
	/// the night path is present. For example, path_day "-" with path_night "flare_n" gives
	/// isDayPath false and isValid true.
	/// </summary>
	public bool isDayPath { get { return this.path_day != "0" && this.path_day != string.Empty && this.path_day != "-"; } }
	public bool isNightPath { get { return this.path_night != "0" && this.path_night != string.Empty && this.path_night != "-"; } }
	public bool isValid { get { return this.isDayPath || this.isNightPath; } }
}

public class StadiumInfoData
{
	public string name;
	public string regionName;
	public string szInitial = string.Empty;
	public int seatCount;
	public float penceL;
	public float penceC;
	public float penceR;
	public float length;
	public int home;
	public bool  isDome;
}

public class StadiumDirtyData
{
}

public class StadiumData
{
	public int TID;
	public int nameStringTID;
	public string resource;
	public string icon;
	public bool isUsed;
	public StadiumInfoData info;
	public StadiumDisplayData display;
	public StadiumLensFlareData lens;
	public StadiumDirtyData dirty;
}

//============================================================================
// <filename="StadiumTBL.cs">
// <summary> 경기장 사용 테이블 </summary>
//============================================================================
public class StadiumTBL : Singleton<StadiumTBL>, ITable
{
	private Dictionary<int, StadiumData> dicData;
	private List<StadiumData> listData;

	/// <summary> </summary>
	public StadiumTBL()
	{
		this.dicData = new Dictionary<int, StadiumData>();
		this.listData = new List<StadiumData>();
	}

	/// <summary> </summary>
	public override string ToString()
	{
		return string.Format("StadiumTBL({0})", this.dicData.Count);
	}

	/// <summary> </summary>
	public bool Initialize()
	{
		return this.LoadData("TBL", "Stadium");
	}

	/// <summary> </summary>
	public void Destroy()
	{
		this.dicData.Clear();
		this.listData.Clear();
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
			// Every sub-object is created before parsing, so info, display, lens and dirty are
			// never null on a loaded entry.
			StadiumData data = new StadiumData();
			data.info = new StadiumInfoData();
			data.display = new StadiumDisplayData();
			data.lens = new StadiumLensFlareData();
			data.dirty = new StadiumDirtyData();
			int index = 0;
			data.TID = int.Parse(row[index++]);						// 0
			data.info.name = row[index++];							// 1
			data.info.regionName = row[index++];					// 2
			data.nameStringTID = int.Parse(row[index++]);			// 3
			data.resource = row[index++];							// 4
			data.icon = row[index++];								// 5
			data.info.seatCount = int.Parse(row[index++]);			// 6
			data.info.penceL = float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture);			// 7
			data.info.penceC = float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture);			// 8
			data.info.penceR = float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture);			// 9
			data.info.length = float.Parse(row[index++], System.Globalization.CultureInfo.InvariantCulture);			// 10
			data.info.home = int.Parse(row[index++]);				// 11
			data.info.szInitial = row[index++];                     // 12
			// Only 1 sets the flag. 0 or any other integer means false.
			data.isUsed = int.Parse(row[index++]) == 1;				// 13
			data.info.isDome = int.Parse(row[index++]) == 1;		// 14

			// Columns 15 to 18 hold the four display paths and columns 19 to 21 the lens data, 22
			// columns in all.
			data.display.HRFlashPath = row[index++];
			data.display.HRFirePath = row[index++];
			data.display.displayPath = row[index++];
			data.display.timePath = row[index++];
			data.lens.path_day = row[index++];						// 0
			data.lens.path_night = row[index++];					// 1
			data.lens.changeInning = int.Parse(row[index++]);       // 2

			// A repeated TID makes Dictionary.Add throw ArgumentException, which stops the load
			// partway.
			this.dicData.Add(data.TID, data);
			this.listData.Add(data);
		}
		tr.Close();

		return true;
	}

	/// <summary>
	/// Logs an error and returns null when the TID is unknown.
	/// </summary>
	public static StadiumData GetData(int TID)
	{
		StadiumData data = null;
		if (!Singleton<StadiumTBL>.Inst.dicData.TryGetValue(TID, out data)) {
			Debug.LogErrorFormat("[TBL] {0} : stadium({1}) is not exists!", Singleton<StadiumTBL>.Inst.ToString(), TID);
		}
		return data;
	}

	/// <summary>
	/// Walks the dictionary, whose enumeration order is not guaranteed, so the order of the
	/// returned TIDs should not be relied on.
	/// </summary>
	public static List<int> GetUsableStadiumTIDs()
	{
		List<int> stadiumTIDs = new List<int>(Singleton<StadiumTBL>.Inst.dicData.Count);
		foreach (KeyValuePair<int, StadiumData> e in Singleton<StadiumTBL>.Inst.dicData) {
			if (e.Value.isUsed) { stadiumTIDs.Add(e.Key); }
		}
		return stadiumTIDs;
	}

	public static Dictionary<int, StadiumData> GetDicData()
	{
		return Singleton<StadiumTBL>.Inst.dicData;
	}

	public static List<StadiumData> GetListData()
	{
		return Singleton<StadiumTBL>.Inst.listData;
	}

	/// <summary>
	/// Scans in file order and returns the first stadium with isUsed set. Returns null without
	/// logging when none is set.
	/// </summary>
	public static StadiumData GetFirstUsedData()
	{
		for(int i = 0; i < Singleton<StadiumTBL>.Inst.listData.Count; i++) {
			if (Singleton<StadiumTBL>.Inst.listData[i].isUsed) {
				return Singleton<StadiumTBL>.Inst.listData[i];
			}
		}
		return null;
	}
}
