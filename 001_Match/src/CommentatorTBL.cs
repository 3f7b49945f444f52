using System.Collections.Generic;
using UnityEngine;

//-- Desc : what the commentators say in one situation: up to five commentary groups (CommentatorListTBL GroupTID, 0 = empty)
//          played in order, and the priority against a commentary still playing
public class CommentatorData
{
	public CommentatorSoundType Situation;
	public int Priority;
	public int[] CommentatorList;

	public CommentatorData()
	{
		this.CommentatorList = new int[5];
	}
}

//-- Desc : the commentary of each situation
//          Row: Situation(CommentatorSoundType),Priority,Group1,Group2,Group3,Group4,Group5
public class CommentatorTBL : Singleton<CommentatorTBL>, ITable
{
	private Dictionary<CommentatorSoundType, CommentatorData> dicData = new Dictionary<CommentatorSoundType, CommentatorData>();

	public override string ToString()
	{
		return string.Format("CommentatorTBL({0})", this.dicData.Count);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "Commentator");
	}

	public void Destroy()
	{
		this.dicData.Clear();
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
			CommentatorData data = new CommentatorData();
			data.Situation = (CommentatorSoundType)int.Parse(words[index++]);
			data.Priority = int.Parse(words[index++]);
			for (int i = 0; i < data.CommentatorList.Length; ++i)
			{
				data.CommentatorList[i] = int.Parse(words[index++]);
			}

			this.dicData.Add(data.Situation, data);
		}

		reader.Close();
		return true;
	}

	/// <summary> null when the situation has no commentary. </summary>
	public static CommentatorData GetCommentatorData(CommentatorSoundType situation)
	{
		CommentatorData data = null;
		Singleton<CommentatorTBL>.Inst.dicData.TryGetValue(situation, out data);
		return data;
	}
}
