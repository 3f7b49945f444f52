/*
 * Holds the line-drive condition rows in a singleton list, loaded through DHitCatchCondition.Load
 * and read through GetData.
 */
using System.Collections.Generic;

//-- Desc : the catch-motion conditions for catches of a line drive (rows: see DHitCatchCondition)
public class DHitCatchMotion_Line_DriveTBL : Singleton<DHitCatchMotion_Line_DriveTBL>, ITable
{
	private List<DHitCatchCondition> listData = new List<DHitCatchCondition>();

	public override string ToString()
	{
		return string.Format("DHitCatchMotion_Line_DriveTBL({0})", this.listData.Count);
	}

	public bool Initialize()
	{
		return DHitCatchCondition.Load("TBL", "DHitCatchMotion_Line_Drive", this.listData);
	}

	public void Destroy()
	{
		// Clearing keeps the same list object, so callers that already hold it from GetData see
		// the rows of any later Initialize.
		this.listData.Clear();
	}

	public static List<DHitCatchCondition> GetData()
	{
		return Singleton<DHitCatchMotion_Line_DriveTBL>.Inst.listData;
	}
}
