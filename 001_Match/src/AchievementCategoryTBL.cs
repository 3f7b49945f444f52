/*
 * Reads the achievement categories from TBL/AchievementCategory into one list kept in file order.
 * Initialize fills it through LoadData and Destroy empties it, while lstRootCategory filters that
 * list for parentTID 0 each time it is read.
 */
using System.Collections.Generic;
using UnityEngine;

public class AchievementCategoryTBLData
{
	public int TID;
	public int parentTID;	// 0 : root category, otherwise the root it belongs to
	public int titleID;		// string
	public int priority;	// display order
}

//============================================================================
// <filename="AchievementCategoryTBL.cs">
// <summary> 업적 분류 테이블 (root categories and their branches) </summary>
// columns : TID, parentTID, titleID, priority
//============================================================================
public class AchievementCategoryTBL : Singleton<AchievementCategoryTBL>, ITable
{
	/// <summary>
	/// Rows keep file order and duplicate TIDs are kept; the list is not sorted by priority.
	/// </summary>
	public List<AchievementCategoryTBLData> lst { get; private set; }

	/// <summary> parentTID 가 0 인 분류 </summary>
	public List<AchievementCategoryTBLData> lstRootCategory { get { return this.lst.FindAll(a => a.parentTID == 0); } }

	public AchievementCategoryTBL()
	{
		this.lst = new List<AchievementCategoryTBLData>();
	}

	public override string ToString()
	{
		return string.Format("AchievementCategoryTBL({0})", this.lst.Count);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "AchievementCategory");
	}

	public void Destroy()
	{
		this.lst.Clear();
	}

	private bool LoadData(string path, string file)
	{
		// Cleared first so a second Initialize replaces the rows instead of appending; if Open
		// then fails the list stays empty.
		this.lst.Clear();

		TableReader tr = new TableReader();
		if (!tr.Open(path, file)) {
			return false;
		}
		int version;
		tr.ReadVersion(out version);

		string[] row;
		// A row needs four numeric columns: a short row throws IndexOutOfRangeException and a
		// non-number throws FormatException, ending the load.
		while (tr.ReadLine(out row)) {
			AchievementCategoryTBLData data = new AchievementCategoryTBLData();
			int index = 0;
			data.TID = int.Parse(row[index++]);			// 0
			data.parentTID = int.Parse(row[index++]);		// 1
			data.titleID = int.Parse(row[index++]);		// 2
			data.priority = int.Parse(row[index++]);		// 3
			this.lst.Add(data);
		}
		tr.Close();
		return true;
	}
}
