using System.Collections.Generic;

//-- Desc : the catch-motion conditions for easy catches of a ground ball (rows: see DHitCatchCondition)
public class DHitCatchMotion_Easy_GroundTBL : Singleton<DHitCatchMotion_Easy_GroundTBL>, ITable
{
	private List<DHitCatchCondition> listData = new List<DHitCatchCondition>();

	public override string ToString()
	{
		return string.Format("DHitCatchMotion_Easy_GroundTBL({0})", this.listData.Count);
	}

	public bool Initialize()
	{
		return DHitCatchCondition.Load("TBL", "DHitCatchMotion_Easy_Ground", this.listData);
	}

	public void Destroy()
	{
		this.listData.Clear();
	}

	public static List<DHitCatchCondition> GetData()
	{
		return Singleton<DHitCatchMotion_Easy_GroundTBL>.Inst.listData;
	}
}
