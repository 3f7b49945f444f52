/*
 * Keeps the tough waist-height condition rows in a singleton list, filled by Initialize and
 * returned as they are by GetData.
 */
using System.Collections.Generic;

//-- Desc : the catch-motion conditions for tough catches at waist height (rows: see DHitCatchCondition)
public class DHitCatchMotion_Tough_WaistTBL : Singleton<DHitCatchMotion_Tough_WaistTBL>, ITable
{
	private List<DHitCatchCondition> listData = new List<DHitCatchCondition>();

	public override string ToString()
	{
		return string.Format("DHitCatchMotion_Tough_WaistTBL({0})", this.listData.Count);
	}

	public bool Initialize()
	{
		return DHitCatchCondition.Load("TBL", "DHitCatchMotion_Tough_Waist", this.listData);
	}

	public void Destroy()
	{
		this.listData.Clear();
	}

	/// <summary>
	/// An empty list comes back before Initialize succeeds or after Destroy.
	/// </summary>
	public static List<DHitCatchCondition> GetData()
	{
		return Singleton<DHitCatchMotion_Tough_WaistTBL>.Inst.listData;
	}
}
