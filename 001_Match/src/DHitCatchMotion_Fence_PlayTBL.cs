/*
 * Loads the fence-play condition rows into one shared list, which GetData exposes and Destroy
 * clears.
 */
using System.Collections.Generic;

//-- Desc : the catch-motion conditions for catches at the fence (rows: see DHitCatchCondition)
public class DHitCatchMotion_Fence_PlayTBL : Singleton<DHitCatchMotion_Fence_PlayTBL>, ITable
{
	private List<DHitCatchCondition> listData = new List<DHitCatchCondition>();

	public override string ToString()
	{
		return string.Format("DHitCatchMotion_Fence_PlayTBL({0})", this.listData.Count);
	}

	public bool Initialize()
	{
		return DHitCatchCondition.Load("TBL", "DHitCatchMotion_Fence_Play", this.listData);
	}

	public void Destroy()
	{
		this.listData.Clear();
	}

	/// <summary>
	/// Gives out the live list, so a list fetched earlier is also emptied by Destroy and refilled
	/// by a later Initialize.
	/// </summary>
	public static List<DHitCatchCondition> GetData()
	{
		return Singleton<DHitCatchMotion_Fence_PlayTBL>.Inst.listData;
	}
}
