/*
 * Loads TBL/AnimationShadow into a set of animator state names per AnimationShadowType, and
 * IsUseShadowUpdate answers whether a type and state are listed. Before Initialize every query
 * answers false.
 */
using System.Collections.Generic;
using UnityEngine;

//-- Desc : the animator states during which a player's shadow follows the animation (Animator.Update of the shadow), per kind of player
//          Row: ID,type(AnimationShadowType),stateName
public class AnimationShadowTBL : Singleton<AnimationShadowTBL>, ITable
{
	private Dictionary<AnimationShadowType, HashSet<string>> dicData = new Dictionary<AnimationShadowType, HashSet<string>>();
	/// <summary>
	/// Counts rows read, including a repeated type and state that the set keeps once, so ToString
	/// can show more than the stored names.
	/// </summary>
	private int rowCount = 0;

	public override string ToString()
	{
		return string.Format("AnimationShadowTBL({0})", this.rowCount);
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "AnimationShadow");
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
			int index = 1;		// column 0 is the row id
			AnimationShadowType type = (AnimationShadowType)int.Parse(words[index++]);
			string stateName = words[index++];

			HashSet<string> states;
			if (!this.dicData.TryGetValue(type, out states))
			{
				states = new HashSet<string>();
				this.dicData.Add(type, states);
			}
			states.Add(stateName);
			this.rowCount++;
		}

		reader.Close();
		return true;
	}

	public static bool IsUseShadowUpdate(AnimationShadowType type, string stateName)
	{
		// A null or empty name answers false before any lookup.
		if (string.IsNullOrEmpty(stateName))
		{
			return false;
		}

		HashSet<string> states;
		// The type must have rows and the name must match exactly, case included, under the sets'
		// default string comparer.
		return Singleton<AnimationShadowTBL>.Inst.dicData.TryGetValue(type, out states) && states.Contains(stateName);
	}
}
