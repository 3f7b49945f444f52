using System.Collections.Generic;

//-- Desc : the catch-motion conditions for easy catches of a high fly ball (rows: see DHitCatchCondition)
public class DHitCatchMotion_Easy_High_FlyTBL : Singleton<DHitCatchMotion_Easy_High_FlyTBL>, ITable
{
	private List<DHitCatchCondition> listData = new List<DHitCatchCondition>();

	public override string ToString()
	{
		return string.Format("DHitCatchMotion_Easy_High_FlyTBL({0})", this.listData.Count);
	}

	public bool Initialize()
	{
		return DHitCatchCondition.Load("TBL", "DHitCatchMotion_Easy_High_Fly", this.listData);
	}

	public void Destroy()
	{
		this.listData.Clear();
	}

	public static List<DHitCatchCondition> GetData()
	{
		return Singleton<DHitCatchMotion_Easy_High_FlyTBL>.Inst.listData;
	}
}
