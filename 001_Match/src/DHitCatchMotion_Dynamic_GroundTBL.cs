using System.Collections.Generic;

//-- Desc : the catch-motion conditions for dynamic (diving) catches of a ground ball; when no row matches the Tough_Ground rows are tried (rows: see DHitCatchCondition)
public class DHitCatchMotion_Dynamic_GroundTBL : Singleton<DHitCatchMotion_Dynamic_GroundTBL>, ITable
{
	private List<DHitCatchCondition> listData = new List<DHitCatchCondition>();

	public override string ToString()
	{
		return string.Format("DHitCatchMotion_Dynamic_GroundTBL({0})", this.listData.Count);
	}

	public bool Initialize()
	{
		return DHitCatchCondition.Load("TBL", "DHitCatchMotion_Dynamic_Ground", this.listData);
	}

	public void Destroy()
	{
		this.listData.Clear();
	}

	public static List<DHitCatchCondition> GetData()
	{
		return Singleton<DHitCatchMotion_Dynamic_GroundTBL>.Inst.listData;
	}
}
