using System.Collections.Generic;
using UnityEngine;

public class AchievementTBLData
{
	public int subCategoryTID;	// AchievementCategoryTBL (branch category)
	public int group;			// achievement group : its steps are the rows of one group
	public int step;			// 1..max step of the group
	public int titleID;			// string
	public int detailStringID;	// string
	public int countMax;		// clear count
	public int linkType;		// scene to move to
	public int rewardTID;		// AchievementRewardTBL

	public bool Equal(int subCategoryTID, int step)
	{
		return this.subCategoryTID == subCategoryTID && this.step == step;
	}
}

//============================================================================
// <filename="AchievementTBL.cs">
// <summary> 업적 테이블 (one row per group and step) </summary>
// columns : TID, subCategoryTID, group, step, titleID, detailStringID, countMax, linkType, rewardTID
//============================================================================
public class AchievementTBL : Singleton<AchievementTBL>, ITable
{
	public List<AchievementTBLData> lst { get; private set; }

	public AchievementTBL()
	{
		this.lst = new List<AchievementTBLData>();
	}

	public override string ToString()
	{
		return string.Format("AchievementTBL({0})", this.lst.Count);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "Achievement");
	}

	public void Destroy()
	{
		this.lst.Clear();
	}

	private bool LoadData(string path, string file)
	{
		this.lst.Clear();

		TableReader tr = new TableReader();
		if (!tr.Open(path, file)) {
			return false;
		}
		int version;
		tr.ReadVersion(out version);

		string[] row;
		while (tr.ReadLine(out row)) {
			AchievementTBLData data = new AchievementTBLData();
			int index = 0;
			index++;												// 0 : TID
			data.subCategoryTID = int.Parse(row[index++]);			// 1
			data.group = int.Parse(row[index++]);					// 2
			data.step = int.Parse(row[index++]);					// 3
			data.titleID = int.Parse(row[index++]);				// 4
			data.detailStringID = int.Parse(row[index++]);			// 5
			data.countMax = int.Parse(row[index++]);				// 6
			data.linkType = int.Parse(row[index++]);				// 7
			data.rewardTID = int.Parse(row[index++]);				// 8
			this.lst.Add(data);
		}
		tr.Close();
		return true;
	}

	/// <summary> 그룹의 마지막 단계, 그룹이 없으면 0 </summary>
	public int GetMaxStep(int group)
	{
		int max = 0;
		for (int i = 0; i < this.lst.Count; ++i) {
			if (this.lst[i].group == group && this.lst[i].step > max)
				max = this.lst[i].step;
		}
		return max;
	}

	/// <summary> 그룹의 마지막 단계인지 </summary>
	public bool IsLastStep(int group, int step)
	{
		return step >= this.GetMaxStep(group);
	}

	/// <summary> 같은 분류, 같은 그룹의 단계들 (step 순). exceptStep 이면 step 자신은 뺀다 </summary>
	public List<AchievementTBLData> GetChildItemList(int subCategoryTID, int group, int step, bool exceptStep)
	{
		List<AchievementTBLData> result = this.lst.FindAll(a => a.subCategoryTID == subCategoryTID && a.group == group && (!exceptStep || a.step != step));
		result.Sort((a, b) => a.step.CompareTo(b.step));
		return result;
	}
}
