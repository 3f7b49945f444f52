using System.Collections.Generic;
using UnityEngine;

//-- Desc : one commentary line (a sound file) of a commentary group, and the check (CommentatorCheckType) with its
//          parameter that decides whether it fits the current play
public class CommentatorListData
{
	public int TID;
	public int GroupTID;
	public int Func;
	public int Param;
	public string FileName;
}

//-- Desc : the commentary lines by group
//          Row: TID,GroupTID,Func(CommentatorCheckType),Param,FileName
public class CommentatorListTBL : Singleton<CommentatorListTBL>, ITable
{
	private Dictionary<int, List<CommentatorListData>> dicData = new Dictionary<int, List<CommentatorListData>>();
	private int rowCount = 0;

	public override string ToString()
	{
		return string.Format("CommentatorListTBL({0})", this.rowCount);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "CommentatorList");
	}

	public void Destroy()
	{
		this.dicData.Clear();
		this.rowCount = 0;
	}

	private bool LoadData(string path, string file)
	{
		Destroy();

		TableReader reader = new TableReader();
		if (!reader.Open(path, file, false))
			return false;

		int version;
		reader.ReadVersion(out version);

		string[] words;
		while (reader.ReadLine(out words))
		{
			int index = 0;
			CommentatorListData data = new CommentatorListData();
			data.TID = int.Parse(words[index++]);
			data.GroupTID = int.Parse(words[index++]);
			data.Func = int.Parse(words[index++]);
			data.Param = int.Parse(words[index++]);
			data.FileName = words[index++];

			List<CommentatorListData> list;
			if (!this.dicData.TryGetValue(data.GroupTID, out list))
			{
				list = new List<CommentatorListData>();
				this.dicData.Add(data.GroupTID, list);
			}
			list.Add(data);
			this.rowCount++;
		}

		reader.Close();
		return true;
	}

	/// <summary> The lines of the group in file order; null when the group has none. </summary>
	public static List<CommentatorListData> GetCommentatorListData(int GroupTID)
	{
		List<CommentatorListData> list = null;
		if (!Singleton<CommentatorListTBL>.Inst.dicData.TryGetValue(GroupTID, out list))
		{
			Debug.LogWarningFormat("[TBL] {0} : group({1}) is not exists!", Singleton<CommentatorListTBL>.Inst.ToString(), GroupTID);
		}
		return list;
	}
}
