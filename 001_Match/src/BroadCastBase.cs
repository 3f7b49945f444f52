using System.Collections.Generic;

//-- Desc : one broadcast announcement: its type (a CommonBroadCastTBL id) and the values its text is filled with
public class BroadCastBase
{
	public int broadcastType { get; set; }
	public List<object> extraValues { get; private set; }

	public BroadCastBase()
	{
		extraValues = new List<object>();
	}
}
